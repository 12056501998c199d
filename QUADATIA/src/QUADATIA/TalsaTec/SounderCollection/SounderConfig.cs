/*
 * Holds the sounder's settings as public static objects shared by the whole program, and fills the
 * DF group of them from an INI file. DFLoadParam resolves the file path, returns false if the file
 * is absent, then reads the Config path and each named section in a fixed order. Each loader
 * writes straight into its static object. Values are parsed with Convert, so a malformed entry
 * throws and leaves the sections read before it already applied. A few zero values are replaced
 * with fallbacks as they are read.
 */
using System;
using System.IO;
using HCollector.FunctionClass;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public static partial class SounderConfig
    {
        /// <summary>
        /// Filled by LoadDFSounderParam from the DFSounder section; being public static, every
        /// reader sees the values from the latest load.
        /// </summary>
        public static DFSounderParam DFSounderSet = new DFSounderParam();

        public static DFAutoControlParam DFAutoControl = new DFAutoControlParam();

        /// <summary>
        /// Control command values that LoadDFControlParam copies from the DFControl section.
        /// </summary>
        public static DFControlStruct DFControlCMD0 = new DFControlStruct();

        public static PortsParam DFPorts = new PortsParam();

        public static ShowParam ShowSet = new ShowParam();

        public static ColorScheme ColorSet = new ColorScheme();

        public static SounderParam SounderSet = new SounderParam();

        public static AutoControlParam H_AutoControl = new AutoControlParam();

        public static AutoControlParam L_AutoControl = new AutoControlParam();

        public static DFParams DF_AutoControl = new DFParams();

        public static MarkParam MarkSet = new MarkParam();

        public static PortsParam Ports = new PortsParam();

        public static global::SounderCollection.DataStructs.OutputParam Outputprm = new global::SounderCollection.DataStructs.OutputParam();
        /// <summary>
        /// Set from the Config section's SounderCfgPath key on each DFLoadParam that finds its
        /// file.
        /// </summary>
        static string SounderCfgPath;

        /// <summary>
        /// Passed as the third argument when DFLoadParam resolves SounderParam.ini.
        /// </summary>
        static string SounderAutoCfgPath;

        public static bool IsUseUSV;

        public static string UsvIP;


        /// <summary>
        /// Returns false only when the resolved file does not exist; otherwise it loads every
        /// section and returns true, or throws if a value fails to convert. The loaders' own bool
        /// results are ignored.
        /// </summary>
        public static bool DFLoadParam(string filePath)
        {
            string text = PubFunClass.MergeFilePath(filePath, "SounderParam.ini", SounderAutoCfgPath);
            if (!File.Exists(text))
            {
                return false;
            }
            INIClass iNIClass = new INIClass(text);
            SounderCfgPath = iNIClass.ReadString("Config", "SounderCfgPath");
            // Sections load in this order, so an exception in one stops the rest: objects already
            // filled keep their new values, while later ones keep those of the previous load.
            LoadDFSounderParam(iNIClass, "DFSounder");
            LoadDFAutoControlParam(iNIClass, "DFAutoControl");
            LoadDFControlParam(iNIClass, "DFControl");
            LoadDFPortsParam(iNIClass, "DFPorts");
            LoadShowConfig(iNIClass, "Show");
            LoadColorConfig(iNIClass, "Color");
            LoadMarkConfig(iNIClass, "Mark");
            LoadOutputConfig(iNIClass, "Output");
            return true;
        }

        private static bool LoadDFSounderParam(INIClass iniFile, string section)
        {
            DFSounderSet.Draft = Convert.ToDouble(iniFile.ReadString(section, "Draught"));
            DFSounderSet.IsDelay = Convert.ToBoolean(iniFile.ReadString(section, "IsDelay"));
            DFSounderSet.IsChangeEchoPhase = Convert.ToBoolean(iniFile.ReadString(section, "IsChangeEchoPhase"));
            DFSounderSet.MainScaleSpace = Convert.ToDouble(iniFile.ReadString(section, "MainScaleSpace"));
            DFSounderSet.SubScaleSpace = Convert.ToDouble(iniFile.ReadString(section, "SubScaleSpace"));
            // Built as a local and assigned whole: a default(Range) whose fields can be set
            // without a null error is a value type, so setting Max through the RulerRange property
            // would only change a copy.
            Range range = default(Range);
            range.Max = Convert.ToDouble(iniFile.ReadString(section, "RangeMax"));
            range.Min = Convert.ToDouble(iniFile.ReadString(section, "RangeMin"));
            DFSounderSet.RulerRange = range;
            // Integer casts to enums are not range-checked, so a number outside the enum's members
            // is stored as is.
            DFSounderSet.RulerUnit = (Unit)Convert.ToInt32(iniFile.ReadString(section, "DepthUnit"));
            DFSounderSet.VelocityFrom = (DFSounderParam.VelocityChoose)Convert.ToInt32(iniFile.ReadString(section, "VelocityFrom"));
            DFSounderSet.IsUseHeave = Convert.ToBoolean(iniFile.ReadString(section, "IsUseHeave"));
            return true;
        }

        /// <summary>
        /// Fills DFAutoControl from the DFAutoControl section; each H key and its matching L key
        /// set separate properties.
        /// </summary>
        private static bool LoadDFAutoControlParam(INIClass iniFile, string section)
        {
            // Convert.ToBoolean accepts only True or False text, case-insensitive and trimmed, so
            // a 1 or 0 here throws FormatException. The IsPercentageGate keys below are stored as
            // integers instead.
            DFAutoControl.IsAutoPowerH = Convert.ToBoolean(iniFile.ReadString(section, "IsAutoPowerH"));
            DFAutoControl.IsAutoPowerL = Convert.ToBoolean(iniFile.ReadString(section, "IsAutoPowerL"));
            DFAutoControl.IsAutoGainTVGBH = Convert.ToBoolean(iniFile.ReadString(section, "IsAutoGainTVGBH"));
            DFAutoControl.IsAutoGainTVGBL = Convert.ToBoolean(iniFile.ReadString(section, "IsAutoGainTVGBL"));
            DFAutoControl.IsAutoThresholdH = Convert.ToBoolean(iniFile.ReadString(section, "IsAutoThresholdH"));
            DFAutoControl.ThresholdH = Convert.ToInt32(iniFile.ReadString(section, "ThresholdH"));
            DFAutoControl.IsAutoThresholdL = Convert.ToBoolean(iniFile.ReadString(section, "IsAutoThresholdL"));
            DFAutoControl.ThresholdL = Convert.ToInt32(iniFile.ReadString(section, "ThresholdL"));
            // The parsed double is narrowed to float, so digits beyond float precision are lost
            // before the zero check.
            DFAutoControl.HighBlindZone = (float)Convert.ToDouble(iniFile.ReadString(section, "GainStep"));
            // The GainStep and PowerStep keys hold the high and low blind zones (the ones
            // DFAutoControlParam keeps and bottom detection uses). A stored 0 falls back to 0.5.
            DFAutoControl.HighBlindZone = DFAutoControl.HighBlindZone == 0f ? 0.5f : DFAutoControl.HighBlindZone;
            DFAutoControl.LowBlindZone = (float)Convert.ToDouble(iniFile.ReadString(section, "PowerStep"));
            // A stored PowerStep of 0 falls back to 1.
            DFAutoControl.LowBlindZone = DFAutoControl.LowBlindZone == 0f ? 1f : DFAutoControl.LowBlindZone;
            // In the default unchecked context the cast to byte keeps only the low eight bits: 300
            // becomes 44.
            DFAutoControl.ErrorValueNumH = (byte)Convert.ToInt32(iniFile.ReadString(section, "ErrorValueNumH"));
            DFAutoControl.ErrorValueNumL = (byte)Convert.ToInt32(iniFile.ReadString(section, "ErrorValueNumL"));
            DFAutoControl.TrackSpeedH = (byte)Convert.ToInt32(iniFile.ReadString(section, "TrackSpeedH"));
            DFAutoControl.TrackSpeedL = (byte)Convert.ToInt32(iniFile.ReadString(section, "TrackSpeedL"));
            // The stored integer becomes 0 or 1: "0" gives false and then 0, while any nonzero
            // value such as 5 gives true and then 1.
            DFAutoControl.IsPercentageGateH = Convert.ToByte(Convert.ToBoolean(Convert.ToInt32(iniFile.ReadString(section, "IsPercentageGateH"))));
            // Convert.ToUInt32 throws OverflowException on a negative value, which aborts the rest
            // of the load.
            DFAutoControl.PercentageGateH = Convert.ToUInt32(iniFile.ReadString(section, "PercentageGateH"));
            DFAutoControl.ValueGateH = (float)Convert.ToDouble(iniFile.ReadString(section, "ValueGateH"));
            DFAutoControl.IsPercentageGateL = Convert.ToByte(Convert.ToBoolean(Convert.ToInt32(iniFile.ReadString(section, "IsPercentageGateL"))));
            DFAutoControl.PercentageGateL = Convert.ToUInt32(iniFile.ReadString(section, "PercentageGateL"));
            DFAutoControl.ValueGateL = (float)Convert.ToDouble(iniFile.ReadString(section, "ValueGateL"));
            return true;
        }

        /// <summary>
        /// Copies the DFControl section key by key into DFControlCMD0; three keys replace a stored
        /// zero with a fallback right after reading.
        /// </summary>
        private static bool LoadDFControlParam(INIClass iniFile, string section)
        {
            DFControlCMD0.WorkMode = Convert.ToUInt32(iniFile.ReadString(section, "WorkMode"));
            DFControlCMD0.RangeLevel = Convert.ToUInt32(iniFile.ReadString(section, "RangeLevel"));
            // A RangeLevel of 0 becomes 3; any nonzero value is kept unchanged.
            DFControlCMD0.RangeLevel = DFControlCMD0.RangeLevel == 0u ? 3u : DFControlCMD0.RangeLevel;
            DFControlCMD0.PingMode = Convert.ToUInt32(iniFile.ReadString(section, "PingMode"));
            DFControlCMD0.PingRate = Convert.ToUInt32(iniFile.ReadString(section, "PingRate"));
            DFControlCMD0.SyncMode = Convert.ToUInt32(iniFile.ReadString(section, "SyncMode"));
            DFControlCMD0.Gain = Convert.ToUInt32(iniFile.ReadString(section, "Gain"));
            DFControlCMD0.GainMode = Convert.ToUInt32(iniFile.ReadString(section, "GainMode"));
            DFControlCMD0.TVGCurve = Convert.ToUInt32(iniFile.ReadString(section, "TVGCurve"));
            DFControlCMD0.TVGOffset = Convert.ToUInt32(iniFile.ReadString(section, "TVGOffset"));
            DFControlCMD0.BlankingDistance = Convert.ToUInt32(iniFile.ReadString(section, "BlankingDistance"));
            DFControlCMD0.ThresholdMode = Convert.ToUInt32(iniFile.ReadString(section, "ThresholdMode"));
            DFControlCMD0.FilterMode = Convert.ToUInt32(iniFile.ReadString(section, "FilterMode"));
            DFControlCMD0.FrequencyH = Convert.ToUInt32(iniFile.ReadString(section, "FrequencyH"));
            // A FrequencyH of 0 becomes 200000; FrequencyL below gets 24000 the same way.
            DFControlCMD0.FrequencyH = DFControlCMD0.FrequencyH == 0u ? 200000u : DFControlCMD0.FrequencyH;
            DFControlCMD0.PowerH = Convert.ToUInt32(iniFile.ReadString(section, "PowerH"));
            DFControlCMD0.PulseWidthH = Convert.ToUInt32(iniFile.ReadString(section, "PulseWidthH"));
            DFControlCMD0.GainH = Convert.ToUInt32(iniFile.ReadString(section, "GainH"));
            DFControlCMD0.TVGH = Convert.ToUInt32(iniFile.ReadString(section, "TVGH"));
            DFControlCMD0.ThresholdH = Convert.ToUInt32(iniFile.ReadString(section, "ThresholdH"));
            DFControlCMD0.BandwidthH = Convert.ToUInt32(iniFile.ReadString(section, "BandwidthH"));
            DFControlCMD0.GateH = Convert.ToUInt32(iniFile.ReadString(section, "GateH"));
            DFControlCMD0.FrequencyL = Convert.ToUInt32(iniFile.ReadString(section, "FrequencyL"));
            DFControlCMD0.FrequencyL = DFControlCMD0.FrequencyL == 0u ? 24000u : DFControlCMD0.FrequencyL;
            DFControlCMD0.PowerL = Convert.ToUInt32(iniFile.ReadString(section, "PowerL"));
            DFControlCMD0.PulseWidthL = Convert.ToUInt32(iniFile.ReadString(section, "PulseWidthL"));
            DFControlCMD0.GainL = Convert.ToUInt32(iniFile.ReadString(section, "GainL"));
            DFControlCMD0.TVGL = Convert.ToUInt32(iniFile.ReadString(section, "TVGL"));
            DFControlCMD0.ThresholdL = Convert.ToUInt32(iniFile.ReadString(section, "ThresholdL"));
            DFControlCMD0.BandwidthL = Convert.ToUInt32(iniFile.ReadString(section, "BandwidthL"));
            DFControlCMD0.GateL = Convert.ToUInt32(iniFile.ReadString(section, "GateL"));
            DFControlCMD0.OutputMode = Convert.ToUInt32(iniFile.ReadString(section, "OutputMode"));
            DFControlCMD0.OutputRate = Convert.ToUInt32(iniFile.ReadString(section, "OutputRate"));
            // Read from the PulseModleH and PulseModleL keys rather than keys matching the
            // property names, so the INI file must keep these shorter names.
            DFControlCMD0.PulseWidthModleH = (DFSounderParam.DFPulseModle)Convert.ToInt32(iniFile.ReadString(section, "PulseModleH"));
            DFControlCMD0.PulseWidthModleL = (DFSounderParam.DFPulseModle)Convert.ToInt32(iniFile.ReadString(section, "PulseModleL"));
            DFControlCMD0.DataFormat = Convert.ToUInt32(iniFile.ReadString(section, "DataFormat"));
            DFControlCMD0.BaudRate = Convert.ToUInt32(iniFile.ReadString(section, "BaudRate"));
            return true;
        }
    }
}
