using System;
using System.Globalization;
using System.IO;
using System.Net;
using HCollector.FunctionClass;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// The section loaders and savers that SounderConfig's LoadParam, DFLoadParam and SaveParam call and no
    /// piece writes, and the two fields its pieces use and no piece declares. Each saver writes the keys its
    /// loader reads, in the forms that loader parses.
    /// </summary>
    public static partial class SounderConfig
    {
        /// <summary>
        /// The model name: read from the settings file's SetUp section, written into SaveParam's file.
        /// </summary>
        static string modelName;

        /// <summary>
        /// The settings file's name (under Setting\ for LoadParam), also put between the folder and the
        /// file names that SaveParam and DFSaveParam write.
        /// </summary>
        static string settingsFileName;

        /// <summary>
        /// Reads DFPorts from one section of SounderParam.ini, the way ReadPortsParam does, under the
        /// members' own names.
        /// </summary>
        private static bool LoadDFPortsParam(INIClass iniFile, string section)
        {
            DFPorts.IsUseSounderV = Convert.ToBoolean(iniFile.ReadString(section, "IsUseSounderV"));
            DFPorts.SounderVName = (SVPType)Convert.ToInt32(iniFile.ReadString(section, "SounderVName"));
            DFPorts.SVPBaudrate = Convert.ToInt32(iniFile.ReadString(section, "SVPBaudrate"));
            DFPorts.SVPPort = iniFile.ReadString(section, "SVPPort");
            try
            {
                DFPorts.DFLocalIPAdress = IPAddress.Parse(iniFile.ReadString(section, "DFLocalIPAdress"));
                DFPorts.DFRemoteIPAdress = IPAddress.Parse(iniFile.ReadString(section, "DFRemoteIPAdress"));
                DFPorts.DFControlPort = Convert.ToInt32(iniFile.ReadString(section, "DFControlPort"));
                DFPorts.DFDataPort = Convert.ToInt32(iniFile.ReadString(section, "DFDataPort"));
                DFPorts.selectMode = iniFile.ReadString(section, "selectMode");
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// 读取报警参数
        /// </summary>
        private static bool LoadAlarmConfig(INIClass ini, string section)
        {
            SounderSet.ShallowWaterAlarm = Convert.ToDouble(ini.ReadString(section, "ShallowWaterAlarm"));
            SounderSet.DepthChangeAlarm = Convert.ToDouble(ini.ReadString(section, "DepthChangeAlarm"));
            return true;
        }

        /// <summary>
        /// 读取双频声呐参数: the keys SaveDFSounderConfig writes.
        /// </summary>
        private static bool LoadDFSounderConfig(INIClass ini, string section)
        {
            DFSounderSet.ShoalScale = Convert.ToDouble(ini.ReadString(section, "ScaleRange"), NumberFormatInfo.InvariantInfo);
            DFSounderSet.IsTestScale = Convert.ToBoolean(ini.ReadString(section, "ScaleVisible"));
            DFSounderSet.HeaveAngle = Convert.ToDouble(ini.ReadString(section, "SubBeamAngle"));
            DFSounderSet.MainScaleSpace = Convert.ToDouble(ini.ReadString(section, "MainScaleSpace"), NumberFormatInfo.InvariantInfo);
            DFSounderSet.SubScaleSpace = Convert.ToDouble(ini.ReadString(section, "SubScaleSpace"), NumberFormatInfo.InvariantInfo);
            DFSounderSet.RulerRange = new Range(Convert.ToDouble(ini.ReadString(section, "Min"), NumberFormatInfo.InvariantInfo),
                Convert.ToDouble(ini.ReadString(section, "Max"), NumberFormatInfo.InvariantInfo));
            DFSounderSet.RulerUnit = (Unit)Convert.ToInt32(ini.ReadString(section, "ScaleUnit"));
            DFSounderSet.VelocityFrom = (DFSounderParam.VelocityChoose)Convert.ToInt32(ini.ReadString(section, "VelocityFrom"));
            DFSounderSet.IsUseHeave = Convert.ToBoolean(ini.ReadString(section, "IsUseHeave"));
            return true;
        }

        /// <summary>
        /// Reads back what SaveParam wrote (the same file), section by section, when the file is there.
        /// </summary>
        private static void LoadInstrumentSetup(string filePath)
        {
            string path = Path.GetFullPath(filePath + settingsFileName + "InstrumentSetup.INI");
            if (!File.Exists(path))
            {
                return;
            }
            INIClass iniFile = new INIClass(path);
            LoadDFAutoConfig(iniFile, "DFParams");
            LoadHighAutoConfig(iniFile, "H_AutoControl");
            LoadLowAutoConfig(iniFile, "L_AutoControl");
            LoadPortsConfig(iniFile, "Ports");
            LoadMarkConfig(iniFile, "MarkSet");
            LoadOutputConfig(iniFile, "Outputprm");
        }

        /// <summary>
        /// Notes in the file where it was saved.
        /// </summary>
        private static bool StatusParamSave(INIClass ini, string filePath)
        {
            ini.WriteValue("Status", "FilePath", filePath);
            return true;
        }

        /// <summary>
        /// Writes the dual-frequency auto control settings that LoadDFAutoConfig reads.
        /// </summary>
        private static bool ControllerParamSave(INIClass ini, string section, DFParams param)
        {
            ini.WriteValue(section, "IsAutoPowerH", param.IsAutoPowerH.ToString());
            ini.WriteValue(section, "IsAutoPowerL", param.IsAutoPowerL.ToString());
            ini.WriteValue(section, "IsAutoRange", param.IsAutoRange.ToString());
            ini.WriteValue(section, "IsAutoGainManualH", param.IsAutoGainManualH.ToString());
            ini.WriteValue(section, "IsAutoGainManualL", param.IsAutoGainManualL.ToString());
            ini.WriteValue(section, "IsAutoPulseWidthH", param.IsAutoPulseWidthH.ToString());
            ini.WriteValue(section, "IsAutoPulseWidthL", param.IsAutoPulseWidthL.ToString());
            ini.WriteValue(section, "AutoPulseModle", ((int)param.AutoPulseModle).ToString());
            ini.WriteValue(section, "ManualPulseModle", ((int)param.ManualPulseModle).ToString());
            ini.WriteValue(section, "AutoGainValueManualH", param.AutoGainValueManualH.ToString());
            ini.WriteValue(section, "AutoGainValueManualL", param.AutoGainValueManualL.ToString());
            ini.WriteValue(section, "AutoPowerValueH", param.AutoPowerValueH.ToString());
            ini.WriteValue(section, "AutoPowerValueL", param.AutoPowerValueL.ToString());
            ini.WriteValue(section, "AutoPulseWidthH", param.AutoPulseWidthH.ToString());
            ini.WriteValue(section, "AutoPulseWidthL", param.AutoPulseWidthL.ToString());
            ini.WriteValue(section, "RangeThresholds_Lower", param.RangeThresholdsLower.ToString());
            ini.WriteValue(section, "RangeThresholds_Upper", param.RangeThresholdsUpper.ToString());
            ini.WriteValue(section, "HRangeThresholds", param.HRangeThresholds.ToString());
            ini.WriteValue(section, "LRangeThresholds", param.LRangeThresholds.ToString());
            ini.WriteValue(section, "AutoRangeFactor", param.AutoRangeFactor.ToString());
            ini.WriteValue(section, "GainShift", param.GainShift.ToString());
            ini.WriteValue(section, "GainShiftUp", param.GainShiftUp.ToString());
            ini.WriteValue(section, "GainShiftDown", param.GainShiftDown.ToString());
            ini.WriteValue(section, "GainHistCounter", param.GainHistCounter.ToString());
            ini.WriteValue(section, "BadgainPersent", param.BadgainPersent.ToString());
            ini.WriteValue(section, "WidthHistCounter", param.WidthHistCounter.ToString());
            ini.WriteValue(section, "BadWidthPersent", param.BadWidthPersent.ToString());
            return true;
        }

        /// <summary>
        /// Writes one channel's auto control settings: H_AutoControl under the keys LoadHighAutoConfig reads,
        /// L_AutoControl under those LoadLowAutoConfig reads.
        /// </summary>
        private static bool ControllerParamSave(INIClass ini, string section, AutoControlParam param)
        {
            bool high = param == H_AutoControl;
            ini.WriteValue(section, high ? "AutoPowerH" : "AutoPowerL", param.IsAutoPower.ToString());
            ini.WriteValue(section, high ? "AutoGainH" : "AutoGainL", param.IsAutoGain.ToString());
            ini.WriteValue(section, high ? "AutoThresholdH" : "AutoThresholdL", param.IsAutoThreshold.ToString());
            ini.WriteValue(section, high ? "AutoPowerH_Value" : "PowerValueL", param.AutoPowerValueH.ToString());
            ini.WriteValue(section, high ? "AutoGainH_Value" : "GainValueL", param.AutoGainValueH.ToString());
            ini.WriteValue(section, high ? "AutoThresholdH_Value" : "ThresholdValueL", param.AutoThresholdValueH.ToString());
            return true;
        }

        /// <summary>
        /// Writes the ports that LoadPortsConfig reads.
        /// </summary>
        private static bool PortsParamSave(INIClass ini, string section, PortsParam param)
        {
            ini.WriteValue(section, "DataProvideMode", ((int)param.DataProvideMode).ToString());
            ini.WriteValue(section, "isDeviceConnected", param.isDeviceConnected.ToString());
            ini.WriteValue(section, "SounderVName", ((int)param.SounderVName).ToString());
            ini.WriteValue(section, "LocalIPAdress", param.LocalIPAdress.ToString());
            ini.WriteValue(section, "LocalPort", param.LocalPort.ToString());
            ini.WriteValue(section, "RemoteIPAdress", param.RemoteIPAdress.ToString());
            ini.WriteValue(section, "RemotePort", param.RemotePort.ToString());
            ini.WriteValue(section, "selectMode", param.selectMode);
            return true;
        }

        /// <summary>
        /// Writes the mark settings that LoadMarkConfig reads.
        /// </summary>
        private static bool MarkParamSave(INIClass ini, string section, MarkParam param)
        {
            ini.WriteValue(section, "DrawTransducerDepthFlag", param.DrawTransducerDepthFlag.ToString());
            ini.WriteValue(section, "SoundingLineColor", param.SoundingLineColor.ToArgb().ToString());
            ini.WriteValue(section, "DesignDepthLineColor", param.DesignDepthLineColor.ToArgb().ToString());
            ini.WriteValue(section, "DrawSoundingLine", param.DrawSoundingLineFlag.ToString());
            ini.WriteValue(section, "DrawDesignDepthLine", param.DrawDesignDepthLineFlag.ToString());
            ini.WriteValue(section, "DrawGridLines", param.DrawGridLines.ToString());
            ini.WriteValue(section, "DrawSgnalHead", param.DrawSgnalHead.ToString());
            ini.WriteValue(section, "DrawFillLevel", param.DrawFillLevel.ToString());
            ini.WriteValue(section, "FillLevelStyle", param.FillLevelStyle);
            return true;
        }

        /// <summary>
        /// Writes the output settings that LoadOutputConfig reads.
        /// </summary>
        private static bool OutputparamSave(INIClass ini, string section, global::SounderCollection.DataStructs.OutputParam param)
        {
            ini.WriteValue(section, "sLineName", param.UserInputedLineName);
            ini.WriteValue(section, "OutputFileType", param.OutputFileType.ToString());
            ini.WriteValue(section, "OutputDataType", param.OutputDataType.ToString());
            ini.WriteValue(section, "isOntheflySaveFile", param.SaveOriginalDataFlag.ToString());
            return true;
        }

        /// <summary>
        /// The write of the display, colour, sounder and auto-control savers: the writer is the settings
        /// file (INIClass) and obj the section.
        /// </summary>
        private static void WriteXmlAttribute(object writer, object obj, object name, string value)
        {
            WriteIniValue(writer, obj, name, value);
        }
    }
}
