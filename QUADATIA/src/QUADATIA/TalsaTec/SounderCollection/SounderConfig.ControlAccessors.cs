/*
 * Provides one-line static accessors that take an untyped object, cast it to a specific settings
 * type and read or write a single member. The types are DFControlStruct, PortsParam,
 * DFAutoControlParam, DFSounderParam, ShowParam, ColorScheme and SounderParam. Small wrappers over
 * framework calls sit alongside them, covering parsing, string joining, directory and file
 * writing, INI writing, clock and culture lookup. The accessors keep no state of their own and do
 * no validation: every value lives on the instance the caller passes, and each value is stored
 * exactly as given. A wrong runtime type throws InvalidCastException, and a null instance throws
 * NullReferenceException at the member access.
 */
using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
namespace QUADATIA.TalsaTec.SounderCollection
{
    public static partial class SounderConfig
    {
        #region 设备配置
        /// <summary>
        /// Setters in this region share one pattern: cast the object to DFControlStruct and assign
        /// one member. C# rejects assigning through an unboxing cast, so this compiles only when
        /// DFControlStruct is a reference type. The value therefore lands on the caller's own
        /// instance, not on a copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainManualH(object b, uint value) => ((DFControlStruct)b).GainManualH = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainTVGKH(object b, uint value) => ((DFControlStruct)b).GainTVGKH = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainTVGBH(object b, uint value) => ((DFControlStruct)b).GainTVGBH = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPowerAbsorbSwitchH(object b, uint value) => ((DFControlStruct)b).PowerAbsorbSwitchH = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetElectricDetectSwitchH(object b, uint value) => ((DFControlStruct)b).ElectricDetectSwitchH = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFrequencyL(object b, uint value) => ((DFControlStruct)b).FrequencyL = value;
        /// <summary>
        /// Frequency L is read here rather than in the read region below, which has no frequency
        /// getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetFrequencyL(object b) => ((DFControlStruct)b).FrequencyL;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPulseWidthL(object b, uint value) => ((DFControlStruct)b).PulseWidthL = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPowerL(object b, uint value) => ((DFControlStruct)b).PowerL = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainManualL(object b, uint value) => ((DFControlStruct)b).GainManualL = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainTVGKL(object b, uint value) => ((DFControlStruct)b).GainTVGKL = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainTVGBL(object b, uint value) => ((DFControlStruct)b).GainTVGBL = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPowerAbsorbSwitchL(object b, uint value) => ((DFControlStruct)b).PowerAbsorbSwitchL = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetElectricDetectSwitchL(object b, uint value) => ((DFControlStruct)b).ElectricDetectSwitchL = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLastPingDepth(object b, uint value) => ((DFControlStruct)b).LastPingDepth = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRawDataUpload(object b, uint value) => ((DFControlStruct)b).RawDataUpload = value;
        /// <summary>
        /// The pulse mode setters take the DFSounderParam.DFPulseModle enum instead of uint. Any
        /// integer cast to that enum is accepted, because C# does not limit enum variables to their
        /// named values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPulseWidthModleL(object b, DFSounderParam.DFPulseModle value) => ((DFControlStruct)b).PulseWidthModleL = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPulseWidthModleH(object b, DFSounderParam.DFPulseModle value) => ((DFControlStruct)b).PulseWidthModleH = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoControlOptionL(object b, uint value) => ((DFControlStruct)b).AutoControlOptionL = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoControlOptionH(object b, uint value) => ((DFControlStruct)b).AutoControlOptionH = value;
        /// <summary>
        /// PortsParam members keep their own types (bool, int, string), unlike the uint fields of
        /// the control block above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsUseSounderV(object b, bool value) => ((PortsParam)b).IsUseSounderV = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSVPBaudrate(object b, int value) => ((PortsParam)b).SVPBaudrate = value;
        /// <summary>
        /// Unlike its neighbours, this setter takes the value as object and casts it to string. A
        /// non-string argument throws InvalidCastException, while null passes the cast and is
        /// stored as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSVPPort(object b, object e) => ((PortsParam)b).SVPPort = (string)e;
        #endregion

        #region 工具
        /// <summary>
        /// Returns the parsed IPAddress boxed as object and accepts dotted IPv4 or IPv6 text.
        /// Malformed text throws FormatException, and null throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ParseIPAddress(object b)
        {
            return IPAddress.Parse((string)b);
        }
        /// <summary>
        /// string.Concat treats a null argument as empty, so joining "ab" with null yields "ab". A
        /// non-string argument fails the cast before Concat runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object b, object e)
        {
            return string.Concat((string)b, (string)e);
        }
        /// <summary>
        /// DirectoryInfo.Create also builds missing parent folders and does nothing when the folder
        /// already exists. File.WriteAllText does not create directories, so writing a file into a
        /// new folder needs this call first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CreateDirectory(object b) => ((DirectoryInfo)b).Create();
        /// <summary>
        /// Creates the file or replaces its whole contents, writing UTF-8 without a byte-order
        /// mark. The first argument is the path and the second is the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteAllText(object b, object e)
        {
            File.WriteAllText((string)b, (string)e);
        }
        /// <summary>
        /// Returns local wall-clock time, so values follow the machine's time zone and daylight
        /// saving shifts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }
        /// <summary>
        /// Joins every element with no separator, and null elements count as empty. For {"a", null,
        /// "b"} the result is "ab", an empty array gives an empty string, and a null array throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatAll(object b)
        {
            return string.Concat((string[])b);
        }
        /// <summary>
        /// Unpacks four untyped arguments: the INIClass instance, then three strings passed in the
        /// same order to its WriteValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteIniValue(object b, object e, object g, object h) => ((HCollector.FunctionClass.INIClass)b).WriteValue((string)e, (string)g, (string)h);
        #endregion

        #region 控制参数读取
        /// <summary>
        /// Getters in this region mirror the setters: each casts the instance and returns the
        /// member's current value. The uint fields come back as uint, so no sign conversion happens
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetControlCommand(object b) => ((DFControlStruct)b).ControlCommand;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetPingRate(object b) => ((DFControlStruct)b).PingRate;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetSoundSpeed(object b) => ((DFControlStruct)b).SoundSpeed;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetRange(object b) => ((DFControlStruct)b).Range;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetValidRange(object b) => ((DFControlStruct)b).ValidRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetTrackGateRatio(object b) => ((DFControlStruct)b).TrackGateRatio;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetShallowWaterAlarm(object b) => ((DFControlStruct)b).ShallowWaterAlarm;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetCalibratePlateDepth(object b) => ((DFControlStruct)b).CalibratePlateDepth;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetCalibrateWidth(object b) => ((DFControlStruct)b).CalibrateWidth;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetUPDataControlSwitch(object b) => ((DFControlStruct)b).UPDataControlSwitch;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetParasResetSwitch(object b) => ((DFControlStruct)b).ParasResetSwitch;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetPulseWidthH(object b) => ((DFControlStruct)b).PulseWidthH;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetPowerH(object b) => ((DFControlStruct)b).PowerH;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetGainManualH(object b) => ((DFControlStruct)b).GainManualH;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetGainTVGKH(object b) => ((DFControlStruct)b).GainTVGKH;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetGainTVGBH(object b) => ((DFControlStruct)b).GainTVGBH;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetPowerAbsorbSwitchH(object b) => ((DFControlStruct)b).PowerAbsorbSwitchH;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetElectricDetectSwitchH(object b) => ((DFControlStruct)b).ElectricDetectSwitchH;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetPulseWidthL(object b) => ((DFControlStruct)b).PulseWidthL;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetPowerL(object b) => ((DFControlStruct)b).PowerL;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetGainManualL(object b) => ((DFControlStruct)b).GainManualL;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetGainTVGKL(object b) => ((DFControlStruct)b).GainTVGKL;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetGainTVGBL(object b) => ((DFControlStruct)b).GainTVGBL;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetPowerAbsorbSwitchL(object b) => ((DFControlStruct)b).PowerAbsorbSwitchL;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetElectricDetectSwitchL(object b) => ((DFControlStruct)b).ElectricDetectSwitchL;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetLastPingDepth(object b) => ((DFControlStruct)b).LastPingDepth;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetRawDataUpload(object b) => ((DFControlStruct)b).RawDataUpload;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DFSounderParam.DFPulseModle GetPulseWidthModleL(object b) => ((DFControlStruct)b).PulseWidthModleL;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DFSounderParam.DFPulseModle GetPulseWidthModleH(object b) => ((DFControlStruct)b).PulseWidthModleH;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetAutoControlOptionL(object b) => ((DFControlStruct)b).AutoControlOptionL;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetAutoControlOptionH(object b) => ((DFControlStruct)b).AutoControlOptionH;
        /// <summary>
        /// PortsParam values are returned with their own types. The port name comes back boxed as
        /// object and needs a cast to string by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsUseSounderV(object b) => ((PortsParam)b).IsUseSounderV;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSVPBaudrate(object b) => ((PortsParam)b).SVPBaudrate;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSVPPort(object b) => ((PortsParam)b).SVPPort;
        /// <summary>
        /// Thresholds come from DFAutoControlParam, a type separate from the control block. Callers
        /// must pass that object here, not a DFControlStruct.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetThresholdH(object b) => ((DFAutoControlParam)b).ThresholdH;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetThresholdL(object b) => ((DFAutoControlParam)b).ThresholdL;
        /// <summary>
        /// Returns the Draft member of DFSounderParam as double.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSounderDraft(object b) => ((DFSounderParam)b).Draft;
        /// <summary>
        /// Hands back CultureInfo.InvariantCulture boxed as object. Formatting with it keeps a dot
        /// as decimal separator whatever the user's regional settings, so 1.5 prints as "1.5" and
        /// never "1,5".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInvariantCulture()
        {
            return System.Globalization.CultureInfo.InvariantCulture;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsAutoTrackRuler(object b) => ((DFSounderParam)b).IsAutoTrackRuler;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsAutoRange(object b) => ((DFSounderParam)b).IsAutoRange;
        /// <summary>
        /// Range and Unit come back with their own types rather than boxed, so callers need no
        /// further cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Range GetRulerRange(object b) => ((DFSounderParam)b).RulerRange;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Unit GetRulerUnit(object b) => ((DFSounderParam)b).RulerUnit;
        #endregion

        #region 显示参数
        /// <summary>
        /// Color.FromArgb(int) reads the top byte as alpha, then red, green and blue. For example,
        /// 0xFF0000FF (the int -16776961) gives opaque blue. Any value whose top byte is zero gives
        /// a fully transparent colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color ColorFromArgb(int b)
        {
            return Color.FromArgb(b);
        }
        /// <summary>
        /// Display setters pair a colour with a show flag for each overlay: bottom line, heave,
        /// track gate, wave, draft and grid. Each call writes one ShowParam member and leaves the
        /// others untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBottomLineColor(object b, Color value) => ((ShowParam)b).BottomLineColor = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowBottomLine(object b, bool value) => ((ShowParam)b).IsShowBottomLine = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeaveLineColor(object b, Color value) => ((ShowParam)b).HeaveLineColor = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowHeave(object b, bool value) => ((ShowParam)b).IsShowHeave = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrackGateColor(object b, Color value) => ((ShowParam)b).TrackGateColor = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowTrack(object b, bool value) => ((ShowParam)b).IsShowTrack = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWaveColor(object b, Color value) => ((ShowParam)b).WaveColor = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowWave(object b, bool value) => ((ShowParam)b).IsShowWave = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDraftColor(object b, Color value) => ((ShowParam)b).DraftColor = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowDraft(object b, bool value) => ((ShowParam)b).IsShowDraft = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridColor(object b, Color value) => ((ShowParam)b).GridColor = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowGrid(object b, bool value) => ((ShowParam)b).IsShowGrid = value;
        /// <summary>
        /// IsAcross is a lone flag on ShowParam with no colour partner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsAcross(object b, bool value) => ((ShowParam)b).IsAcross = value;
        /// <summary>
        /// WaveVel is the only double display value here and the only ShowParam member with both a
        /// setter and a getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWaveVel(object b, double value) => ((ShowParam)b).WaveVel = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetWaveVel(object b) => ((ShowParam)b).WaveVel;
        /// <summary>
        /// Stores a ColorScheme.ColorMode enum value, so the scheme is selected by mode value, not
        /// by free text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColorName(object b, ColorScheme.ColorMode value) => ((ColorScheme)b).ColorName = value;
        /// <summary>
        /// Splits on any of the given characters, and consecutive separators give empty entries.
        /// For example, "10,20,,30" split on ',' yields four parts, the third being "". A null or
        /// empty separator array splits on whitespace instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitString(object b, object e) => ((string)b).Split((char[])e);
        /// <summary>
        /// Returns the ColorSingal member boxed as object, and the caller casts it to its real
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColorSingal(object b) => ((ColorScheme)b).ColorSingal;
        /// <summary>
        /// Parses with the current culture and the default integer style, so surrounding whitespace
        /// and a leading sign are allowed. "42" gives 42, while "" or "4.2" throw FormatException.
        /// "3000000000" throws OverflowException because it exceeds int.MaxValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object b)
        {
            return int.Parse((string)b);
        }
        /// <summary>
        /// Works like GetColorSingal, returning the gradient member boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGradientColorSingal(object b) => ((ColorScheme)b).GradientColorSingal;
        #endregion

        #region 测深仪参数
        /// <summary>
        /// SounderParam setters mix types: frequencies, penetration, alarms, velocity and HError
        /// are double, while gains and TVG are int. An int argument widens to double implicitly at
        /// the call, but passing a double to an int setter needs an explicit cast by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHFrequency(object b, double value) => ((SounderParam)b).H_Frequency = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHShallowGain(object b, int value) => ((SounderParam)b).H_ShallowGain = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHTVG(object b, int value) => ((SounderParam)b).H_TVG = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLFrequency(object b, double value) => ((SounderParam)b).L_Frequency = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLPenetrate(object b, double value) => ((SounderParam)b).L_Penetrate = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLShallowGain(object b, int value) => ((SounderParam)b).L_ShallowGain = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLTVG(object b, int value) => ((SounderParam)b).L_TVG = value;
        /// <summary>
        /// The value is stored in the SounderM member of SounderParam.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSounderModle(object b, SounderModle value) => ((SounderParam)b).SounderM = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShallowWaterAlarm(object b, double value) => ((SounderParam)b).ShallowWaterAlarm = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDepthChangeAlarm(object b, double value) => ((SounderParam)b).DepthChangeAlarm = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSounderVelocity(object b, double value) => ((SounderParam)b).SounderVelocity = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsAutoRuler(object b, bool value) => ((SounderParam)b).IsAutoRuler = value;
        /// <summary>
        /// This ValidRange is a Range on SounderParam, distinct from the uint ValidRange that
        /// GetValidRange reads from DFControlStruct. Nothing in these accessors keeps the two in
        /// step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValidRange(object b, Range value) => ((SounderParam)b).ValidRange = value;
        /// <summary>
        /// HError is assigned unchanged, like every other SounderParam value here, with no range
        /// check in the accessor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHError(object b, double value) => ((SounderParam)b).HError = value;
        #endregion
    }
}
