using System;
using System.Globalization;
using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    /// <summary>Which north the chart and the measured azimuths refer to.</summary>
    public enum NorthType
    {
        True = 0,
        TrueNorth = 0,
        /// <summary>The north the measuring tools turn their azimuths to (the grid's rotation taken off).</summary>
        MagneticNorthType = 0,
        Grid = 1,
        GridNorth = 1,
        /// <summary>The chart turns with the ship's heading.</summary>
        HeadUp = 2
    }

    public enum SpeedUnits
    {
        KMH,
        MPH,
        KTS
    }

    public enum DistanceUnits
    {
        SM,
        NM,
        KM
    }

    public enum AreaUnits
    {
        KM,
        NM,
        SM
    }

    /// <summary>The survey alarms: shallow water, speed and recording errors, and how loud they sound.</summary>
    public class AlarmsParam
    {
        public bool ShallowAlarm;
        public bool SpeedAlarm;
        public bool RecordErrorAlarm;
        /// <summary>Depth (m) under which the shallow alarm sounds.</summary>
        public double ShallowLimit = 2;
        /// <summary>Speed (m/s) over which the speed alarm sounds.</summary>
        public double SpeedLimit = 5;
        public int SoundSize = 50;
    }

    /// <summary>How a map window's tool bar looks: text under the icons, background, icon size.</summary>
    public class ToolStripParam
    {
        public bool ShowText;
        public bool Show3D;
        public string IconSize = string.Empty;
    }

    public partial class DisplayConfig
    {
        public NorthType NorthType = NorthType.True;
        public AlarmsParam AlarmsParam = new AlarmsParam();
        public ToolStripParam ToolStripSurvey = new ToolStripParam();
        public ToolStripParam ToolStripPlanline = new ToolStripParam();
        public ToolStripParam ToolStripResult = new ToolStripParam();

        private void LoadSurveyParams(INIClass ini)
        {
            NorthType = ReadEnum(ini, "NorthType", NorthType);
            DisplayUnits.CoordUnit = ReadEnum(ini, "CoordUnit", DisplayUnits.CoordUnit);
            DisplayUnits.SpeedUnit = ReadEnum(ini, "SpeedUnit", DisplayUnits.SpeedUnit);
            DisplayUnits.DistanceUnit = ReadEnum(ini, "DistanceUnit", DisplayUnits.DistanceUnit);
            DisplayUnits.AreaUnit = ReadEnum(ini, "AreaUnit", DisplayUnits.AreaUnit);
            AlarmsParam.ShallowAlarm = ReadBool(ini, "ShallowAlarm", AlarmsParam.ShallowAlarm);
            AlarmsParam.SpeedAlarm = ReadBool(ini, "SpeedAlarm", AlarmsParam.SpeedAlarm);
            AlarmsParam.RecordErrorAlarm = ReadBool(ini, "RecordErrorAlarm", AlarmsParam.RecordErrorAlarm);
            AlarmsParam.ShallowLimit = ReadDouble(ini, "ShallowLimit", AlarmsParam.ShallowLimit);
            AlarmsParam.SpeedLimit = ReadDouble(ini, "SpeedLimit", AlarmsParam.SpeedLimit);
            AlarmsParam.SoundSize = (int)ReadDouble(ini, "SoundSize", AlarmsParam.SoundSize);
            LoadToolStrip(ini, "ToolStripSurvey", ToolStripSurvey);
            LoadToolStrip(ini, "ToolStripPlanline", ToolStripPlanline);
            LoadToolStrip(ini, "ToolStripResult", ToolStripResult);
        }

        private void SaveSurveyParams(INIClass ini)
        {
            ini.WriteValue(Section, "NorthType", NorthType.ToString());
            ini.WriteValue(Section, "CoordUnit", DisplayUnits.CoordUnit.ToString());
            ini.WriteValue(Section, "SpeedUnit", DisplayUnits.SpeedUnit.ToString());
            ini.WriteValue(Section, "DistanceUnit", DisplayUnits.DistanceUnit.ToString());
            ini.WriteValue(Section, "AreaUnit", DisplayUnits.AreaUnit.ToString());
            ini.WriteValue(Section, "ShallowAlarm", AlarmsParam.ShallowAlarm.ToString());
            ini.WriteValue(Section, "SpeedAlarm", AlarmsParam.SpeedAlarm.ToString());
            ini.WriteValue(Section, "RecordErrorAlarm", AlarmsParam.RecordErrorAlarm.ToString());
            ini.WriteValue(Section, "ShallowLimit", AlarmsParam.ShallowLimit.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue(Section, "SpeedLimit", AlarmsParam.SpeedLimit.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue(Section, "SoundSize", AlarmsParam.SoundSize.ToString(CultureInfo.InvariantCulture));
            SaveToolStrip(ini, "ToolStripSurvey", ToolStripSurvey);
            SaveToolStrip(ini, "ToolStripPlanline", ToolStripPlanline);
            SaveToolStrip(ini, "ToolStripResult", ToolStripResult);
        }

        private static void LoadToolStrip(INIClass ini, string name, ToolStripParam param)
        {
            param.ShowText = ReadBool(ini, name + "ShowText", param.ShowText);
            param.Show3D = ReadBool(ini, name + "Show3D", param.Show3D);
            param.IconSize = ini.ReadString(Section, name + "IconSize") ?? param.IconSize;
        }

        private static void SaveToolStrip(INIClass ini, string name, ToolStripParam param)
        {
            ini.WriteValue(Section, name + "ShowText", param.ShowText.ToString());
            ini.WriteValue(Section, name + "Show3D", param.Show3D.ToString());
            ini.WriteValue(Section, name + "IconSize", param.IconSize);
        }

        private static T ReadEnum<T>(INIClass ini, string key, T defaultValue) where T : struct
        {
            T value;
            return Enum.TryParse(ini.ReadString(Section, key), out value) ? value : defaultValue;
        }

        private static double ReadDouble(INIClass ini, string key, double defaultValue)
        {
            double value;
            return double.TryParse(ini.ReadString(Section, key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }

    public partial class DisplayUnits
    {
        public SpeedUnits SpeedUnit = SpeedUnits.KTS;
        public DistanceUnits DistanceUnit = DistanceUnits.KM;
        public AreaUnits AreaUnit = AreaUnits.KM;
    }
}
