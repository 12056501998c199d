/*
 * Loads instrument settings from named sections of an INI file into shared static settings
 * objects: high-frequency, low-frequency and combined automatic control, display marks, ports and
 * output. It also writes them all back to one file. Each loader receives the INI reader and
 * section name typed as object, casts them, and copies keys one by one into static fields. Loading
 * and saving therefore meet only through those shared objects and the agreed section and key
 * names. SaveParam recreates the file empty, has one helper write each section, then adds a
 * timestamp entry.
 */
using SounderCollection.DataStructs;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime;
using QUADATIA.TalsaTec.SounderCollection;
using HiMAX.Common.FunctionLib;
using System.Drawing.Drawing2D;



namespace QUADATIA.TalsaTec.SounderCollection
{
    #region 
    public static partial class SounderConfig
    {
        #region LoadHighAutoConfig
        //自动增益设置
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadHighAutoConfig(object oIniFile, object secName)
        {
            // Reads six keys from the given section into H_AutoControl in order. oIniFile must be
            // castable to INIClass and secName to string, or the cast throws InvalidCastException.
            // There is no try block, so a value Convert cannot parse throws out of the method:
            // fields assigned before it keep their new values and later ones keep their old
            // values. On a normal return the result is true.
            bool result = false;
            // Convert.ToBoolean on a string accepts "True" or "False" in any letter case, ignoring
            // surrounding white space; other text throws FormatException.
            H_AutoControl.IsAutoPower = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoPowerH"));
            H_AutoControl.IsAutoGain = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoGainH"));
            H_AutoControl.IsAutoThreshold = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoThresholdH"));
            H_AutoControl.AutoPowerValueH = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoPowerH_Value"));     //dB
            H_AutoControl.AutoGainValueH = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoGainH_Value"));       //dB 
            H_AutoControl.AutoThresholdValueH = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoThresholdH_Value"));
            result = true;
            return (result);
        }
        #endregion

        #region LoadLowAutoConfig
        /// <summary>
        /// Follows the same pattern as the high-frequency loader, filling L_AutoControl from this
        /// section's keys. A parse failure propagates to the caller after partial assignment, and a
        /// normal return always yields true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadLowAutoConfig(object oIniFile, object secName)
        {
            bool result = false;
            L_AutoControl.IsAutoPower = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoPowerL"));                          //是否启用自动功率 0 关闭 1 打开
            L_AutoControl.IsAutoGain = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoGainL"));                              //是否启用自动增益 0 关闭 1 打开
            L_AutoControl.IsAutoThreshold = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoThresholdL"));      //是否启用自动门限 0 关闭 1 打开                       
            L_AutoControl.AutoPowerValueH = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "PowerValueL"));             //0-100
            L_AutoControl.AutoGainValueH = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "GainValueL"));                      //0,15,30,45
            L_AutoControl.AutoThresholdValueH = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "ThresholdValueL"));
            result = true;
            return (result);
        }
        #endregion

        #region LoadDFAutoConfig
        /// <summary>
        /// Fills DF_AutoControl from one section: boolean switches first, then pulse modes, then
        /// the gain, power, pulse-width, range and histogram integers. Unlike the marks and output
        /// loaders it catches nothing, so the first unparseable value stops loading with earlier
        /// fields already updated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadDFAutoConfig(object oIniFile, object secName)
        {
            bool result = false;
            DF_AutoControl.IsAutoPowerH = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "IsAutoPowerH"));
            DF_AutoControl.IsAutoPowerL = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "IsAutoPowerL"));
            DF_AutoControl.IsAutoRange = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "IsAutoRange "));
            DF_AutoControl.IsAutoGainManualH = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "IsAutoGainManualH"));
            DF_AutoControl.IsAutoGainManualL = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "IsAutoGainManualL"));

            DF_AutoControl.IsAutoPulseWidthH = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "IsAutoPulseWidthH"));
            DF_AutoControl.IsAutoPulseWidthL = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "IsAutoPulseWidthL"));
            // The integer is cast to the PulseModle enum without a range check, so any value
            // converts; a number with no matching member is stored as that bare value.
            DF_AutoControl.AutoPulseModle = (SounderParam.PulseModle)Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoPulseModle"));   //0 CW, 1 LFM, 2 MIX
            DF_AutoControl.ManualPulseModle = (SounderParam.PulseModle)Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "ManualPulseModle"));
            DF_AutoControl.AutoGainValueManualH = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoGainValueManualH"));   
            DF_AutoControl.AutoGainValueManualL = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoGainValueManualL"));
            DF_AutoControl.AutoPowerValueH = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoPowerValueH"));
            DF_AutoControl.AutoPowerValueL = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoPowerValueL"));
            DF_AutoControl.AutoPulseWidthH = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoPulseWidthH"));
            DF_AutoControl.AutoPulseWidthL = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoPulseWidthL"));

            // Convert.ToInt32 on a string throws FormatException for non-numeric text and
            // OverflowException for values outside the Int32 range; either ends this loader at
            // that key.
            DF_AutoControl.RangeThresholdsLower = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "RangeThresholds_Lower"));
            DF_AutoControl.RangeThresholdsUpper = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "RangeThresholds_Upper"));
            DF_AutoControl.HRangeThresholds = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "HRangeThresholds"));
            DF_AutoControl.LRangeThresholds = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "LRangeThresholds"));
            DF_AutoControl.AutoRangeFactor = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "AutoRangeFactor"));
            DF_AutoControl.GainShift = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "GainShift"));         //上浮和下浮的增益值，0-15 dBv
            DF_AutoControl.GainShiftUp = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "GainShiftUp"));     //上浮的增益值，0-15 dBv
            DF_AutoControl.GainShiftDown = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "GainShiftDown")); //下浮的增益值，0-15 dBv
            DF_AutoControl.GainHistCounter = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "GainHistCounter"));
            DF_AutoControl.BadgainPersent = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "BadgainPersent"));
            DF_AutoControl.WidthHistCounter = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "WidthHistCounter"));
            DF_AutoControl.BadWidthPersent = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "BadWidthPersent"));
            result = true;
            return (result);
        }
        #endregion

        #region LoadMarkConfig
        /// <summary>
        /// Loads display options for MarkSet inside a catch-all, so any read or parse failure
        /// silently ends loading. Fields before the failing key are updated, the rest keep their
        /// previous values, and the method still returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadMarkConfig(object oIniFile, object secName)
        {
            try
            {
                MarkSet.DrawTransducerDepthFlag = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "DrawTransducerDepthFlag"));
                // Color.FromArgb(int) treats the number as packed 32-bit ARGB with alpha in the
                // top byte. For example, -16777216 (0xFF000000) gives opaque black, and 255 gives
                // fully transparent blue.
                MarkSet.SoundingLineColor = System.Drawing.Color.FromArgb(Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "SoundingLineColor")));
                MarkSet.DesignDepthLineColor = System.Drawing.Color.FromArgb(Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "DesignDepthLineColor")));
                MarkSet.DrawSoundingLineFlag = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "DrawSoundingLine "));
                MarkSet.DrawDesignDepthLineFlag = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "DrawDesignDepthLine"));
                MarkSet.DrawGridLines = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "DrawGridLines"));
                MarkSet.DrawSgnalHead = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "DrawSgnalHead"));

                MarkSet.DrawFillLevel = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "DrawFillLevel"));
                // FillLevelStyle is stored as the raw string with no parsing, so this line cannot
                // fail on content.
                MarkSet.FillLevelStyle = ((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "FillLevelStyle");
            }
            catch
            {
            }
            return (true);
        }
        #endregion

        #region LoadPortsConfig
        /// <summary>
        /// Mode, connection flag and type are read outside any try block, so a bad value there
        /// throws to the caller; only the network settings below have a fallback.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadPortsConfig(object oIniFile, object secName)
        {
            bool result = false;
            Ports.DataProvideMode = (DataProvideMode)Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "DataProvideMode"));
            Ports.isDeviceConnected = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "isDeviceConnected"));
            Ports.SounderVName = (SVPType)Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "SounderVName"));
            // If any of the five network reads fails, the catch resets all five, including ones
            // already parsed. For example, with a valid local address and port but malformed
            // RemoteIPAdress text, the local values just read are replaced by the fixed defaults.
            // IPAddress.Parse throws on null or malformed text, which sends control to the catch.
            try
            {
                Ports.LocalIPAdress = IPAddress.Parse(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "LocalIPAdress"));
                Ports.LocalPort = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "LocalPort"));
                Ports.RemoteIPAdress = IPAddress.Parse(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "RemoteIPAdress"));
                Ports.RemotePort = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "RemotePort"));
                Ports.selectMode = ((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "selectMode");
            }
            catch
            {
                // These fixed defaults, with UDP as the mode, are used whenever anything in the
                // block above throws.
                Ports.LocalIPAdress = IPAddress.Parse("192.168.1.11");
                Ports.LocalPort = 1068;
                Ports.RemoteIPAdress = IPAddress.Parse("192.168.1.4");
                Ports.RemotePort = 1055;
                Ports.selectMode = "udp";
            }
            result = true;
            return (result);
        }
        #endregion

        #region LoadOutputConfig
        /// <summary>
        /// Reads the line name and two output type numbers with no fallback, so a bad number throws
        /// to the caller; only the save flag below is guarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool LoadOutputConfig(object oIniFile, object secName)
        {
            bool result = false;
            // The line name is taken as raw text without conversion, so it cannot cause a parse
            // failure.
            Outputprm.UserInputedLineName = ((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "sLineName");  //测量测线名称
            Outputprm.OutputFileType = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "OutputFileType"));
            Outputprm.OutputDataType = Convert.ToInt32(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "OutputDataType"));
            // Text that Convert.ToBoolean rejects lands in the catch, which sets the flag to
            // false. Live saving therefore stays off unless the file holds a value Convert reads
            // as true.
            try
            {
                Outputprm.SaveOriginalDataFlag          = Convert.ToBoolean(((HCollector.FunctionClass.INIClass)oIniFile).IniReadValue((string)secName, "isOntheflySaveFile")); //是否实时记录测量数据,is在线随时保存mb8数据文件
            }
            catch
            {
                Outputprm.SaveOriginalDataFlag = false;                   //key,是否实时保存测量数据
            }
            result = true;
            return (result);
        }
        #endregion

        #region SaveParam
        //保存配置文件
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SaveParam(string filePath)
        {
            // Path.GetDirectoryName keeps the part before the last separator, and
            // DirectoryInfo.Create does nothing if the folder already exists. The file name is
            // built by plain concatenation, so the separator matters. With filePath "cfg\" the
            // folder is "cfg" and the file is "cfg\" + settingsFileName + "InstrumentSetup.INI".
            // With "cfg\run" the folder created is "cfg", and "run" becomes a prefix of the file
            // name.
            DirectoryInfo dir_info;
            dir_info = new System.IO.DirectoryInfo(Path.GetDirectoryName(filePath));
            dir_info.Create();
            // Writing empty text creates or truncates the file before any section is written, so
            // keys from an earlier save that the helpers no longer write do not remain.
            File.WriteAllText(Path.GetFullPath(filePath + settingsFileName + "InstrumentSetup.INI"), "");
            HCollector.FunctionClass.INIClass iniFile;
            iniFile = new HCollector.FunctionClass.INIClass(Path.GetFullPath(filePath + settingsFileName+ "InstrumentSetup.INI"));
            // Each save call writes its own section into the same file. Reloading depends on these
            // section names matching the ones passed to the section loaders.
            SounderConfig.StatusParamSave(iniFile, filePath);
            SounderConfig.ControllerParamSave(iniFile, "DFParams", DF_AutoControl);
            SounderConfig.ControllerParamSave(iniFile, "H_AutoControl", H_AutoControl);
            SounderConfig.ControllerParamSave(iniFile, "L_AutoControl", L_AutoControl);
            SounderConfig.PortsParamSave(iniFile, "Ports", Ports);
            SounderConfig.MarkParamSave(iniFile, "MarkSet", MarkSet);
            SounderConfig.OutputparamSave(iniFile, "Outputprm", Outputprm);
            // Builds the timestamp by concatenating year, month, day, a '#' separator, then hour,
            // minute and second; the '$' placed in slot 3 is replaced before joining. Numbers are
            // not zero-padded, so a single-digit month, day or time part takes one character and
            // the total length varies.
            System.DateTime aDateTime =  System.DateTime.Now;
            string DateString = "";
            string[] eDateString = { "", "", "", "$", "", "", "" };
            eDateString[0] = (aDateTime.Year).ToString();
            eDateString[1] = (aDateTime.Month).ToString();
            eDateString[2] = (aDateTime.Day).ToString();
            eDateString[3] = "#";
            eDateString[4] = (aDateTime.Hour).ToString();
            eDateString[5] = (aDateTime.Minute).ToString();
            eDateString[6] = (aDateTime.Second).ToString();
            DateString = String.Concat(eDateString);
            // The timestamp and modelName go into their own DATETIME and STATION sections of the
            // same file, after all parameter sections. The method returns true whenever it
            // finishes; a failing directory or file operation above throws instead.
            iniFile.IniWriteValue("DATETIME", "Current", DateString);
            iniFile.IniWriteValue("STATION", "Humidity", modelName);
            return (true);
        }
        #endregion
    }
    #endregion


}
