using System;
using System.Globalization;
using System.Net;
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
        KPH = KMH,
        MPH,
        KTS,
        Knots = KTS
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

    /// <summary>
    /// The survey alarms: shallow water, speed, roll, pitch and heave, recording and device errors, memory,
    /// whether they sound and how loud.
    /// </summary>
    public class Alarms
    {
        public bool ShallowAlarm;
        public bool SpeedAlarm;
        public bool RecordErrorAlarm;
        public bool DeviceErrorAlarm;
        public bool RollAlarm;
        public bool PitchAlarm;
        public bool HeaveAlarm;
        public bool RAMAlarm;
        public bool AlarmSound = true;
        /// <summary>Depth (m) under which the shallow alarm sounds.</summary>
        public double ShallowLimit = 2;
        /// <summary>Speed (m/s) over which the speed alarm sounds.</summary>
        public double SpeedLimit = 5;
        /// <summary>Roll (degrees) from which the roll alarm sounds.</summary>
        public double RollLimit = 10;
        /// <summary>Heave (cm) from which the heave alarm sounds.</summary>
        public double HeaveLimit = 10;
        /// <summary>Pitch (degrees) from which the pitch alarm sounds.</summary>
        public double PitchLimit = 10;
        public int SoundSize = 50;
    }

    /// <summary>What the survey window sends besides the positions: the three mark texts, and where UDP output goes.</summary>
    public class TransmitParas
    {
        public string markStr1 = string.Empty;
        public string markStr2 = string.Empty;
        public string markStr3 = string.Empty;
        public IPAddress remoteIPAdress = IPAddress.Loopback;
        public int remotePort = 9000;
    }

    /// <summary>How a map window's tool bar looks: text under the icons, background, icon size.</summary>
    public class ToolStripParam
    {
        public bool ShowText;
        public bool Show3D;
        public string IconSize = string.Empty;
    }

    /// <summary>Automatic recording on a plan line: recording starts when the ship comes within Gate metres of one.</summary>
    public class AutoOnlineParam
    {
        public bool IsAutoOnLine;
        public double Gate = 10;
    }

    public partial class DisplayConfig
    {
        public NorthType NorthType = NorthType.True;
        public AutoOnlineParam AutoOnline = new AutoOnlineParam();
        public Alarms AlarmsParam = new Alarms();
        public TransmitParas transmitParas = new TransmitParas();
        public ToolStripParam ToolStripSurvey = new ToolStripParam();
        public ToolStripParam ToolStripPlanline = new ToolStripParam();
        public ToolStripParam ToolStripResult = new ToolStripParam();
        public FileLimit FileLimitParam = new FileLimit();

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
            AlarmsParam.DeviceErrorAlarm = ReadBool(ini, "DeviceErrorAlarm", AlarmsParam.DeviceErrorAlarm);
            AlarmsParam.RollAlarm = ReadBool(ini, "RollAlarm", AlarmsParam.RollAlarm);
            AlarmsParam.PitchAlarm = ReadBool(ini, "PitchAlarm", AlarmsParam.PitchAlarm);
            AlarmsParam.HeaveAlarm = ReadBool(ini, "HeaveAlarm", AlarmsParam.HeaveAlarm);
            AlarmsParam.RAMAlarm = ReadBool(ini, "RAMAlarm", AlarmsParam.RAMAlarm);
            AlarmsParam.AlarmSound = ReadBool(ini, "AlarmSound", AlarmsParam.AlarmSound);
            AlarmsParam.RollLimit = ReadDouble(ini, "RollLimit", AlarmsParam.RollLimit);
            AlarmsParam.PitchLimit = ReadDouble(ini, "PitchLimit", AlarmsParam.PitchLimit);
            AlarmsParam.HeaveLimit = ReadDouble(ini, "HeaveLimit", AlarmsParam.HeaveLimit);
            transmitParas.markStr1 = ini.ReadString(Section, "MarkStr1", transmitParas.markStr1);
            transmitParas.markStr2 = ini.ReadString(Section, "MarkStr2", transmitParas.markStr2);
            transmitParas.markStr3 = ini.ReadString(Section, "MarkStr3", transmitParas.markStr3);
            IPAddress address;
            if (IPAddress.TryParse(ini.ReadString(Section, "RemoteIP"), out address))
            {
                transmitParas.remoteIPAdress = address;
            }
            transmitParas.remotePort = (int)ReadDouble(ini, "RemotePort", transmitParas.remotePort);
            FileLimitParam.IsMarkNum = ReadBool(ini, "FileLimitIsMarkNum", FileLimitParam.IsMarkNum);
            FileLimitParam.LimitValue = (int)ReadDouble(ini, "FileLimitValue", FileLimitParam.LimitValue);
            FileLimitParam.IsFileSize = ReadBool(ini, "FileLimitIsFileSize", FileLimitParam.IsFileSize);
            FileLimitParam.IsTimeLength = ReadBool(ini, "FileLimitIsTimeLength", FileLimitParam.IsTimeLength);
            FileLimitParam.LimitTimeLength = ReadDouble(ini, "FileLimitTimeLength", FileLimitParam.LimitTimeLength);
            AutoOnline.IsAutoOnLine = ReadBool(ini, "AutoOnline", AutoOnline.IsAutoOnLine);
            AutoOnline.Gate = ReadDouble(ini, "AutoOnlineGate", AutoOnline.Gate);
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
            ini.WriteValue(Section, "DeviceErrorAlarm", AlarmsParam.DeviceErrorAlarm.ToString());
            ini.WriteValue(Section, "RollAlarm", AlarmsParam.RollAlarm.ToString());
            ini.WriteValue(Section, "PitchAlarm", AlarmsParam.PitchAlarm.ToString());
            ini.WriteValue(Section, "HeaveAlarm", AlarmsParam.HeaveAlarm.ToString());
            ini.WriteValue(Section, "RAMAlarm", AlarmsParam.RAMAlarm.ToString());
            ini.WriteValue(Section, "AlarmSound", AlarmsParam.AlarmSound.ToString());
            ini.WriteValue(Section, "RollLimit", AlarmsParam.RollLimit.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue(Section, "PitchLimit", AlarmsParam.PitchLimit.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue(Section, "HeaveLimit", AlarmsParam.HeaveLimit.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue(Section, "MarkStr1", transmitParas.markStr1);
            ini.WriteValue(Section, "MarkStr2", transmitParas.markStr2);
            ini.WriteValue(Section, "MarkStr3", transmitParas.markStr3);
            ini.WriteValue(Section, "RemoteIP", transmitParas.remoteIPAdress.ToString());
            ini.WriteValue(Section, "RemotePort", transmitParas.remotePort.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue(Section, "FileLimitIsMarkNum", FileLimitParam.IsMarkNum.ToString());
            ini.WriteValue(Section, "FileLimitValue", FileLimitParam.LimitValue.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue(Section, "FileLimitIsFileSize", FileLimitParam.IsFileSize.ToString());
            ini.WriteValue(Section, "FileLimitIsTimeLength", FileLimitParam.IsTimeLength.ToString());
            ini.WriteValue(Section, "FileLimitTimeLength", FileLimitParam.LimitTimeLength.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue(Section, "AutoOnline", AutoOnline.IsAutoOnLine.ToString());
            ini.WriteValue(Section, "AutoOnlineGate", AutoOnline.Gate.ToString(CultureInfo.InvariantCulture));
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

        /// <summary>An angle in degrees, in the coordinate unit (degrees, degrees and minutes ...).</summary>
        public string ValueWithUint(double degrees, CoordUnits unit)
        {
            return Units.ToFormatAngle(degrees, unit);
        }

        /// <summary>A short length (heave, draught) in metres: it is shown in metres whatever the distance unit.</summary>
        public string ValueWithUint(double meters, DistanceUnits unit)
        {
            return meters.ToString("0.00", CultureInfo.InvariantCulture) + " m";
        }
    }
}
