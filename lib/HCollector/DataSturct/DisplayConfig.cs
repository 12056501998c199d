using System;
using System.Globalization;
using System.IO;
using HCollector.FunctionClass;
using SCollector.FunctionClass;

namespace HCollector.DataSturct
{
    /// <summary>
    /// The display settings of the survey software (HiMaxSys.CurrentDisplayConfig), kept in an INI file.
    /// A product's settings derive from it and read and write their own entries of the same file;
    /// other subsystems' settings sit in other pieces of this partial class.
    /// </summary>
    public partial class DisplayConfig
    {
        /// <summary>
        /// The settings file; the program points it at its settings folder.
        /// </summary>
        public string displayFilePath = Path.Combine(HiMaxSys.Config.Path, "DisplayConfig.ini");

        /// <summary>
        /// How soundings are drawn.
        /// </summary>
        public RecordDisplay RecordParam = new RecordDisplay();

        /// <summary>
        /// Hours added to the receivers' UTC times to show local time.
        /// </summary>
        public double TimeZone = 8;
        public bool IsShowGrid;
        public bool IsShowLine;
        public bool ShowSurveyStatus;
        public bool ShowYawInfo;
        public bool ShowFixShip;
        public bool ShowDistCount;
        public bool AutoCatchLine;
        public bool AutoCatchNaviCoordLib;

        /// <summary>
        /// The window layout in use (LayoutPersistor keeps one layout file per name).
        /// </summary>
        public string CurrentLayoutName = LayoutPersistor.DefaultFilename;

        /// <summary>
        /// Reads the settings of this class (section "显示", keys named like the fields); false when the
        /// file does not exist. A missing or unreadable value keeps its default.
        /// </summary>
        public virtual bool LoadParam()
        {
            if (!File.Exists(displayFilePath))
            {
                return false;
            }
            INIClass ini = new INIClass(displayFilePath);
            double timeZone;
            if (double.TryParse(ini.ReadString(Section, "TimeZone"), NumberStyles.Float, CultureInfo.InvariantCulture, out timeZone))
            {
                TimeZone = timeZone;
            }
            LoadCondition(ini);
            IsShowGrid = ReadBool(ini, "IsShowGrid", IsShowGrid);
            IsShowLine = ReadBool(ini, "IsShowLine", IsShowLine);
            ShowSurveyStatus = ReadBool(ini, "ShowSurveyStatus", ShowSurveyStatus);
            ShowYawInfo = ReadBool(ini, "ShowYawInfo", ShowYawInfo);
            ShowFixShip = ReadBool(ini, "ShowFixShip", ShowFixShip);
            ShowDistCount = ReadBool(ini, "ShowDistCount", ShowDistCount);
            AutoCatchLine = ReadBool(ini, "AutoCatchLine", AutoCatchLine);
            AutoCatchNaviCoordLib = ReadBool(ini, "AutoCatchNaviCoordLib", AutoCatchNaviCoordLib);
            LoadSurveyParams(ini);
            string layoutName = ini.ReadString(Section, "CurrentLayoutName");
            if (!string.IsNullOrEmpty(layoutName))
            {
                CurrentLayoutName = layoutName;
            }
            return true;
        }

        /// <summary>
        /// Writes the settings of this class (the file and its folder are created when missing); false
        /// when the file can't be written.
        /// </summary>
        public virtual bool SaveParam()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(displayFilePath)));
                INIClass ini = new INIClass(displayFilePath);
                ini.WriteValue(Section, "TimeZone", TimeZone.ToString(CultureInfo.InvariantCulture));
                SaveCondition(ini);
                ini.WriteValue(Section, "IsShowGrid", IsShowGrid.ToString());
                ini.WriteValue(Section, "IsShowLine", IsShowLine.ToString());
                ini.WriteValue(Section, "ShowSurveyStatus", ShowSurveyStatus.ToString());
                ini.WriteValue(Section, "ShowYawInfo", ShowYawInfo.ToString());
                ini.WriteValue(Section, "ShowFixShip", ShowFixShip.ToString());
                ini.WriteValue(Section, "ShowDistCount", ShowDistCount.ToString());
                ini.WriteValue(Section, "AutoCatchLine", AutoCatchLine.ToString());
                ini.WriteValue(Section, "AutoCatchNaviCoordLib", AutoCatchNaviCoordLib.ToString());
                SaveSurveyParams(ini);
                ini.WriteValue(Section, "CurrentLayoutName", CurrentLayoutName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Save()
        {
            return SaveParam();
        }

        private const string Section = "显示";

        private static bool ReadBool(INIClass ini, string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(ini.ReadString(Section, key), out value) ? value : defaultValue;
        }
    }
}
