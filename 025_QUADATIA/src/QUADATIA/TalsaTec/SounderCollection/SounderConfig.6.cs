using System;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using QUADATIA.TalsaTec.SounderCollection.DataStructs;
using HCollector.FunctionClass;
using QUADATIA.TalsaTec.Function;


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
            // Every settings object is created here before any member runs, so the save and set
            // helpers never meet a null group as long as no later code assigns null.
            Ports = new PortsParam();

            Outputprm = new global::SounderCollection.DataStructs.OutputParam();

            DFSounderSet = new DFSounderParam();

            DFControlCMD0 = new DFControlStruct();

            DFAutoControl = new DFAutoControlParam();

            // DFPorts is built with the bool overload of PortsParam while Ports uses the
            // parameterless one; the two are separate instances.
            DFPorts = new PortsParam(true);

            ShowSet = new ShowParam();

            ColorSet = new ColorScheme();

            SounderSet = new SounderParam();

            // High and low auto-control get separate instances, so changing one never changes the
            // other.
            H_AutoControl = new AutoControlParam();            

            L_AutoControl = new AutoControlParam();

            DF_AutoControl = new DFParams();

            MarkSet = new MarkParam();

            // USV use starts off; UsvIP only supplies the default address.
            IsUseUSV = false;

            UsvIP = "192.168.2.2";

            fbZiJeHaRU = "QUADATIA 多波束换能器阵USB通讯设备";

            NVkiwBXnCK = "USB Serial Port";
        }

        #region 添加函数格式段

        /// <summary>
        /// 保存DF自动控制参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool SaveDFAutoControl(object ini, object section)
        {
            // Each call writes one key/value pair into the given section; keys come from GetString
            // by numeric index, so a changed index writes under a different key and earlier saved
            // values will no longer be found on load.
            umRelfJW7ieAO4efusV(ini, section, GetString(4760), F83wbe5BZa9nYbDsU9m(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(2036), brwWAv5XZC53DlVhGdb(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(4780), MeNpBP5UiBDVtOW0vjG(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(4802), myciRQ5CdSSqivYry4P(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(4832), WRBrpK5zTMWiytSwUA7(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(4862), pPxKnVc7qGk9i4ff5yU(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(4886), yhLfNpc8gYXSE7Xh8nD(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(4920), Rcab1ickfOTJqHlCEfd(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(4950), GPvDWmcQWACFy0OkfQO(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(4984), XbtiN3cm2njK6IR7qkb(DF_AutoControl).ToString());
            // These two values are cast to int before ToString, so the file holds the numeric
            // value rather than a name; a loader must parse an integer and cast back.
            umRelfJW7ieAO4efusV(ini, section, GetString(2804), ((int)xEE33bcJ85E5q7EvkA4(DF_AutoControl)).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(2840), ((int)cEZG0AcRu5Yuc5v6Sqs(DF_AutoControl)).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(2570), TCiPuoc5yw2cZlMwaE9(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(2346), r72RmuccZTXpLmQ05po(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(2586), H44aqXcANvAJ4cV9Oo3(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(2644), UXIkm2cW0w4k0tov5nd(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(2612), SBFNf4c2WoBWWZMn4nd(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(2362), jrNpQKc10mY9DK7HO10(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(2420), JB8FwLcvQDMZ6GS8d3A(DF_AutoControl).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(2388), UJcqlmcDprjlA8q1745(DF_AutoControl).ToString());
            // The boolean flags are written with bool.ToString, giving "True" or "False"; the
            // loader reads them back through ToBool.
            umRelfJW7ieAO4efusV(ini, section, GetString(1106), DF_AutoControl.IsAutoRange.ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(1336), DF_AutoControl.IsAutoPowerL.ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(1308), DF_AutoControl.IsAutoPowerH.ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5014), DF_AutoControl.IsAutoGainManualL.ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5052), DF_AutoControl.IsAutoGainManualH.ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5090), DF_AutoControl.IsAutoPulseWidthL.ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5128), DF_AutoControl.IsAutoPulseWidthH.ToString());
            // Always returns true; no call here reports a failed write, so a caller cannot use the
            // result to detect one.
            return true;
        }

        /// <summary>
        /// 保存Mark参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool SaveMarkSet(object ini, object section)
        {
            umRelfJW7ieAO4efusV(ini, section, GetString(5166), d7P8xKcO1UEVQbLSfTE(MarkSet).ToString());
            // Colours are stored as their ARGB integer via ToArgb, so alpha is kept and the value
            // can be rebuilt from the same integer.
            umRelfJW7ieAO4efusV(ini, section, GetString(5190), CPA4itcw9rDu2b1guW3(MarkSet).ToArgb().ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5212), V5U63Ncs3tpFj8karIn(MarkSet).ToArgb().ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5242), bDulMocZR08a9HrliAN(MarkSet).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5274), FlxxLIcKWsZsga1VPr6(MarkSet).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5318), XZr6wGcjEEhp2Xy6BcW(MarkSet).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5352), lLHetbcpFq6dxUToGKj(MarkSet).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5384), X7K8fGceci4Lknyjlrv(MarkSet).ToString());
            // This value is passed as it is, without ToString, unlike the other entries in this
            // method.
            umRelfJW7ieAO4efusV(ini, section, GetString(5416), BD7FrGc06Jl20P9vNwl(MarkSet));
            return true;
        }

        /// <summary>
        /// 保存端口参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool SavePorts(object ini, object section)
        {
            umRelfJW7ieAO4efusV(ini, section, GetString(2956), Y4tSCtJbL0fdclpvYS5(Ports).ToString());
            // SounderVName is written as its integer value, so a loader must parse an int and cast
            // it back rather than match a name.
            umRelfJW7ieAO4efusV(ini, section, GetString(2986), ((int)Ports.SounderVName).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(3014), lolobLJFI0xqNiDwyu6(Ports).ToString());
            // This value is passed as it is, without ToString, unlike most entries here.
            umRelfJW7ieAO4efusV(ini, section, GetString(3040), IKju0pJlwqH99B5LSoZ(Ports));
            umRelfJW7ieAO4efusV(ini, section, GetString(5444), Ports.LocalIPAdress.ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5474), Ports.LocalPort.ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5496), Ports.RemoteIPAdress.ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5528), Ports.RemotePort.ToString());
            // selectMode is passed as it is, without ToString.
            umRelfJW7ieAO4efusV(ini, section, GetString(3182), Ports.selectMode);
            return true;
        }

        /// <summary>
        /// 保存输出参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool SaveOutput(object ini, object section)
        {
            // The first output value is passed as it is, without ToString; the remaining three are
            // converted with ToString.
            umRelfJW7ieAO4efusV(ini, section, GetString(5566), I7g2GCcPiaddCuuGRF8(Outputprm));
            umRelfJW7ieAO4efusV(ini, section, GetString(5598), vRQUA7cL5kY1QQdrpDC(Outputprm).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5632), SLlQUbcTZy1N69O0Gbu(Outputprm).ToString());
            umRelfJW7ieAO4efusV(ini, section, GetString(5660), CiEnMTcnc2fL4WPXHg9(Outputprm).ToString());
            return true;
        }

        /// <summary>
        /// Looks up the key or text with the given index. Every key written by the save methods
        /// goes through here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetString(int b)
        {
            return R1XgaUMBQLI3OrHa4Z.vpY0MuPnXuuwWW672r.mbOYhx87Pc(b);
        }

        /// <summary>
        /// Joins three values as strings; each argument must be a string or null, or the cast
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat(object b, object e, object g)
        {
            return string.Concat((string)b, (string)e, (string)g);
        }

        /// <summary>
        /// Returns false for a null or empty path and never throws for a missing file, as
        /// File.Exists does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object b)
        {
            return File.Exists((string)b);
        }

        /// <summary>
        /// The first argument must be an INIClass; the next two are passed to ReadString as its
        /// first and second string arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadIniString(object b, object e, object g)
        {
            return ((INIClass)b).ReadString((string)e, (string)g);
        }

        /// <summary>
        /// The RunParamGroup helpers only forward their two arguments and return the result
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RunParamGroup1(object b, object e)
        {
            return ieDfrCpHti(b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RunParamGroup2(object b, object e)
        {
            return xECfRccg5H(b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RunParamGroup3(object b, object e)
        {
            return ypOfjcqMs6(b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RunParamGroup4(object b, object e)
        {
            return tQrfggRfbb(b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RunParamGroup5(object b, object e)
        {
            return K40fAS98y6(b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RunParamGroup6(object b, object e)
        {
            return F4PifgOOvT(b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RunParamGroup7(object b, object e)
        {
            return X2hfyVnWe4(b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RunParamGroup8(object b, object e)
        {
            return TDVimqb5R5(b, e);
        }

        /// <summary>
        /// Parsing goes through ConvertTools, so how invalid or empty text is handled depends on
        /// StrToDouble.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ToDouble(object b)
        {
            return ConvertTools.StrToDouble((string)b);
        }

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

        /// <summary>
        /// The typed setters and getters cast their first argument to the named struct or class, so
        /// passing the wrong type throws InvalidCastException.
        /// </summary>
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
        /// byte.Parse throws FormatException for non-numeric text, OverflowException outside 0 to
        /// 255 and ArgumentNullException for null, unlike the ConvertTools helpers used elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte ToByte(object b)
        {
            return byte.Parse((string)b);
        }

        /// <summary>
        /// Unsigned values are parsed through ConvertTools; whether negative text is rejected or
        /// clamped depends on StrToUInt32.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint ToUInt32(object b)
        {
            return ConvertTools.StrToUInt32((string)b);
        }

        /// <summary>
        /// DFControlStruct is cast before the assignment, so the object passed must really be a
        /// DFControlStruct and must not be null.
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
