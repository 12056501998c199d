/*
 * Holds the default values for the global sounder configuration and the helpers that save them to
 * INI files. The static constructor gives each setting group a fresh parameter object before any
 * member is used. The Save methods read those shared objects and write one key per value into an
 * INI object and section chosen by the caller. Each key name comes from SounderConfigStrings,
 * looked up by number. The small internal helpers take object arguments, cast them to the concrete
 * parameter, INI or string type, and then read, set or convert a single value, so an argument of
 * the wrong type fails with InvalidCastException at the cast.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using HCollector.FunctionClass;


namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 全局配置参数设置
    /// </summary>
    public static partial class SounderConfig
    {
        /// <summary>
        /// 参数初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static SounderConfig()
        {
            // The runtime runs this constructor once, before the first static member of
            // SounderConfig is accessed, so every setting group below starts non-null and later
            // code can change fields on these instances.
            Ports = new PortsParam();

            // The global:: prefix is needed because, inside this namespace, a bare
            // SounderCollection would resolve to the enclosing QUADATIA.TalsaTec.SounderCollection
            // namespace instead of the separate root namespace that holds DataStructs.
            Outputprm = new global::SounderCollection.DataStructs.OutputParam();

            DFSounderSet = new DFSounderParam();

            DFControlCMD0 = new DFControlStruct();

            DFAutoControl = new DFAutoControlParam();

            // DFPorts uses the PortsParam constructor that takes true, while Ports uses the
            // parameterless one, so the two port sets can start from different defaults and should
            // not be merged.
            DFPorts = new PortsParam(true);

            ShowSet = new ShowParam();

            ColorSet = new ColorScheme();

            SounderSet = new SounderParam();

            H_AutoControl = new AutoControlParam();            

            L_AutoControl = new AutoControlParam();

            DF_AutoControl = new DFParams();

            MarkSet = new MarkParam();

            // USV use starts disabled, and the address on the next line is only its default value.
            IsUseUSV = false;

            UsvIP = "192.168.2.2";

            modelName = "QUADATIA 多波束换能器阵USB通讯设备";

            settingsFileName = "USB Serial Port";
        }

        #region 添加函数格式段

        /// <summary>
        /// 保存DF自动控制参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool SaveDFAutoControl(object ini, object section)
        {
            // Writes the DF automatic-control values in a fixed order, one key per value, and
            // takes each key's text from GetString using the number shown. Changing a number
            // renames the key stored in the file.
            WriteIniValue(ini, section, GetString(4760), GetDataType(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(2036), DF_AutoControl.Range.ToString());
            WriteIniValue(ini, section, GetString(4780), GetFrameRate(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(4802), GetSamplingRateL(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(4832), GetSamplingRateH(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(4862), GetSignalType(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(4886), GetStartFrequencyL(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(4920), GetEndFrequencyL(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(4950), GetStartFrequencyH(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(4984), GetEndFrequencyH(DF_AutoControl).ToString());
            // The pulse-width modes are cast to int before ToString, so the file holds the numeric
            // value rather than a member name.
            WriteIniValue(ini, section, GetString(2804), ((int)DF_AutoControl.PulseWidthModleL).ToString());
            WriteIniValue(ini, section, GetString(2840), ((int)DF_AutoControl.PulseWidthModleH).ToString());
            WriteIniValue(ini, section, GetString(2570), DF_AutoControl.PowerL.ToString());
            WriteIniValue(ini, section, GetString(2346), DF_AutoControl.PowerH.ToString());
            WriteIniValue(ini, section, GetString(2586), DF_AutoControl.GainManualL.ToString());
            WriteIniValue(ini, section, GetString(2644), GetGainAbsorbL(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(2612), GetGainDiffusionL(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(2362), DF_AutoControl.GainManualH.ToString());
            WriteIniValue(ini, section, GetString(2420), GetGainAbsorbH(DF_AutoControl).ToString());
            WriteIniValue(ini, section, GetString(2388), GetGainDiffusionH(DF_AutoControl).ToString());
            // The IsAuto flags go through bool.ToString, so each one is stored as the text True or
            // False.
            WriteIniValue(ini, section, GetString(1106), DF_AutoControl.IsAutoRange.ToString());
            WriteIniValue(ini, section, GetString(1336), DF_AutoControl.IsAutoPowerL.ToString());
            WriteIniValue(ini, section, GetString(1308), DF_AutoControl.IsAutoPowerH.ToString());
            WriteIniValue(ini, section, GetString(5014), DF_AutoControl.IsAutoGainManualL.ToString());
            WriteIniValue(ini, section, GetString(5052), DF_AutoControl.IsAutoGainManualH.ToString());
            WriteIniValue(ini, section, GetString(5090), DF_AutoControl.IsAutoPulseWidthL.ToString());
            WriteIniValue(ini, section, GetString(5128), DF_AutoControl.IsAutoPulseWidthH.ToString());
            // Returns true in every case, because the result of each WriteIniValue call is not
            // examined.
            return true;
        }

        /// <summary>
        /// 保存Mark参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool SaveMarkSet(object ini, object section)
        {
            // Follows the same pattern as the other Save methods: the caller supplies the INI
            // object and section, and this method only fills in the keys.
            WriteIniValue(ini, section, GetString(5166), GetIsShowMark(MarkSet).ToString());
            // Colors are stored as Color.ToArgb integers, which pack alpha, red, green and blue
            // into one signed 32-bit number. For example, opaque white becomes -1, because an
            // alpha of 255 sets the sign bit.
            WriteIniValue(ini, section, GetString(5190), GetMarkColor(MarkSet).ToArgb().ToString());
            WriteIniValue(ini, section, GetString(5212), GetMarkLineColor(MarkSet).ToArgb().ToString());
            WriteIniValue(ini, section, GetString(5242), GetIsShowMarkCode(MarkSet).ToString());
            WriteIniValue(ini, section, GetString(5274), GetIsShowMarkCoordinate(MarkSet).ToString());
            WriteIniValue(ini, section, GetString(5318), GetIsShowMarkDepth(MarkSet).ToString());
            WriteIniValue(ini, section, GetString(5352), GetIsShowMarkHead(MarkSet).ToString());
            WriteIniValue(ini, section, GetString(5384), GetIsShowMarkTime(MarkSet).ToString());
            // The head text is written exactly as returned, without ToString, unlike the flag and
            // color values above.
            WriteIniValue(ini, section, GetString(5416), GetMarkHeadText(MarkSet));
            return true;
        }

        /// <summary>
        /// 保存端口参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool SavePorts(object ini, object section)
        {
            // Port settings mix flags, numbers and plain strings, and SounderVName is stored as
            // its integer value, in the same way as the pulse-width modes.
            WriteIniValue(ini, section, GetString(2956), GetIsUseSounderV(Ports).ToString());
            WriteIniValue(ini, section, GetString(2986), ((int)Ports.SounderVName).ToString());
            WriteIniValue(ini, section, GetString(3014), GetSVPBaudrate(Ports).ToString());
            WriteIniValue(ini, section, GetString(3040), GetSVPPort(Ports));
            WriteIniValue(ini, section, GetString(5444), Ports.LocalIPAdress.ToString());
            WriteIniValue(ini, section, GetString(5474), Ports.LocalPort.ToString());
            WriteIniValue(ini, section, GetString(5496), Ports.RemoteIPAdress.ToString());
            WriteIniValue(ini, section, GetString(5528), Ports.RemotePort.ToString());
            // selectMode is passed straight to WriteIniValue without ToString, unlike the address
            // and port fields above it.
            WriteIniValue(ini, section, GetString(3182), Ports.selectMode);
            return true;
        }

        /// <summary>
        /// 保存输出参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool SaveOutput(object ini, object section)
        {
            // The output port name is stored as returned, and the baud rate, format and enable
            // flag are converted with ToString.
            WriteIniValue(ini, section, GetString(5566), GetPortName(Outputprm));
            WriteIniValue(ini, section, GetString(5598), GetBaundRate(Outputprm).ToString());
            WriteIniValue(ini, section, GetString(5632), GetOutputFormat(Outputprm).ToString());
            WriteIniValue(ini, section, GetString(5660), GetEnableOutput(Outputprm).ToString());
            return true;
        }

        /// <summary>
        /// Maps a number to text through SounderConfigStrings.Get, and every INI key name in the
        /// Save methods comes through here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetString(int b)
        {
            return SounderConfigStrings.Get(b);
        }

        /// <summary>
        /// Casts all three arguments to string before joining them, so a non-string argument throws
        /// InvalidCastException, while string.Concat treats a null argument as empty text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat(object b, object e, object g)
        {
            return string.Concat((string)b, (string)e, (string)g);
        }

        /// <summary>
        /// File.Exists returns false instead of throwing when the path is null, empty, invalid or
        /// not accessible, so callers only ever see true or false here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object b)
        {
            return File.Exists((string)b);
        }

        /// <summary>
        /// Casts the first argument to INIClass and passes the second and third arguments, cast to
        /// string, to ReadString in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadIniString(object b, object e, object g)
        {
            return ((INIClass)b).ReadString((string)e, (string)g);
        }

        /// <summary>
        /// This converter and the other ConvertTools-based ones leave the handling of empty or
        /// malformed text to ConvertTools.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ToDouble(object b)
        {
            return ConvertTools.StrToDouble((string)b);
        }

        /// <summary>
        /// The setter helpers cast their target first, so a parameter object of another type throws
        /// InvalidCastException before any field is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDraft(object b, double value)
        {
            ((DFSounderParam)b).Draft = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ToBool(object b)
        {
            return ConvertTools.StrToBool((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoTrackRuler(object b, bool value)
        {
            ((DFSounderParam)b).IsAutoTrackRuler = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoRange(object b, bool value)
        {
            ((DFSounderParam)b).IsAutoRange = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRulerRange(object b, Range value)
        {
            ((DFSounderParam)b).RulerRange = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32(object b)
        {
            return ConvertTools.StrToInt32((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRulerUnit(object b, Unit value)
        {
            ((DFSounderParam)b).RulerUnit = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetThresholdH(object b, int value)
        {
            ((DFAutoControlParam)b).ThresholdH = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetThresholdL(object b, int value)
        {
            ((DFAutoControlParam)b).ThresholdL = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHighBlindZone(object b, float value)
        {
            ((DFAutoControlParam)b).HighBlindZone = value;
        }

        /// <summary>
        /// Each blind-zone getter and setter pair reads and writes the same DFAutoControlParam
        /// instance through an object-typed argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetHighBlindZone(object b)
        {
            return ((DFAutoControlParam)b).HighBlindZone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLowBlindZone(object b, float value)
        {
            ((DFAutoControlParam)b).LowBlindZone = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetLowBlindZone(object b)
        {
            return ((DFAutoControlParam)b).LowBlindZone;
        }

        /// <summary>
        /// Unlike the other converters, this one calls byte.Parse directly. Text outside 0 to 255,
        /// such as "256", throws OverflowException, non-numeric text throws FormatException, and
        /// null throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte ToByte(object b)
        {
            return byte.Parse((string)b);
        }

        /// <summary>
        /// Converts the text to an unsigned value for the DFControlStruct setters below, which all
        /// take uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint ToUInt32(object b)
        {
            return ConvertTools.StrToUInt32((string)b);
        }

        /// <summary>
        /// DFControlStruct must be a reference type, because C# rejects assigning a field through
        /// an unboxing cast to a value type. The new value therefore lands on the object that was
        /// passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlCommand(object b, uint value)
        {
            ((DFControlStruct)b).ControlCommand = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSounderChannelModle(object b, uint value)
        {
            ((DFControlStruct)b).SounderChannelModle = value;
        }

        /// <summary>
        /// Reads back the channel mode stored by SetSounderChannelModle, from the same
        /// DFControlStruct instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetSounderChannelModle(object b)
        {
            return ((DFControlStruct)b).SounderChannelModle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPingRate(object b, uint value)
        {
            ((DFControlStruct)b).PingRate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSoundSpeed(object b, uint value)
        {
            ((DFControlStruct)b).SoundSpeed = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRange(object b, uint value)
        {
            ((DFControlStruct)b).Range = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValidRange(object b, uint value)
        {
            ((DFControlStruct)b).ValidRange = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrackGateRatio(object b, uint value)
        {
            ((DFControlStruct)b).TrackGateRatio = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShallowWaterAlarm(object b, uint value)
        {
            ((DFControlStruct)b).ShallowWaterAlarm = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCalibratePlateDepth(object b, uint value)
        {
            ((DFControlStruct)b).CalibratePlateDepth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCalibrateWidth(object b, uint value)
        {
            ((DFControlStruct)b).CalibrateWidth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUPDataControlSwitch(object b, uint value)
        {
            ((DFControlStruct)b).UPDataControlSwitch = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetParasResetSwitch(object b, uint value)
        {
            ((DFControlStruct)b).ParasResetSwitch = value;
        }

        /// <summary>
        /// The high-frequency, pulse-width and power setters store the unsigned value unchanged,
        /// since no range check is made here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFrequencyH(object b, uint value)
        {
            ((DFControlStruct)b).FrequencyH = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetFrequencyH(object b)
        {
            return ((DFControlStruct)b).FrequencyH;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPulseWidthH(object b, uint value)
        {
            ((DFControlStruct)b).PulseWidthH = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPowerH(object b, uint value)
        {
            ((DFControlStruct)b).PowerH = value;
        }
        #endregion 
    }
}
