using System.Globalization;
using HCollector.DataSturct;

namespace HCollector.FunctionClass
{
    /// <summary>The survey settings of a project: its number, the device positions on the ship, the background map files, how lines are named and recorded.</summary>
    public partial class HiMaxTask
    {
        public ProjectInfo ProjectInfo = new ProjectInfo();
        public DevicePosition DevicePositionParam = new DevicePosition();
        public MapConfig MapParam = new MapConfig();
        public SurveyLineName SurveyLineNameConfig = new SurveyLineName();
        public RecordConditions RecordParam = new RecordConditions();

        private static readonly string[] DevicePositionKeys =
        {
            "GpsPosX", "GpsPosY", "TransducerPosX", "TransducerPosY", "PRHPosX", "PRHPosY", "PRHPosH",
            "HeadingOffset", "PitchOffset", "RollOffset"
        };

        private void LoadSurveyParam(INIClass ini)
        {
            ProjectInfo.ProjectNumber = ini.ReadString("工程信息", "工程编号", ProjectInfo.ProjectNumber);
            string files = ini.ReadString("工程图", "文件", "");
            MapParam.FilesName = files.Length == 0 ? new string[0] : files.Split('|');
            float[] values = DevicePositionValues();
            for (int i = 0; i < values.Length; i++)
                values[i] = (float)ReadDouble(ini, "设备位置", DevicePositionKeys[i], values[i]);
            SurveyLineName name = SurveyLineNameConfig;
            name.Head = ini.ReadString("测线命名", "Head", name.Head);
            name.UseHead = ini.ReadString("测线命名", "UseHead", name.UseHead.ToString()) == bool.TrueString;
            name.Code = (int)ReadDouble(ini, "测线命名", "Code", name.Code);
            name.UseCode = ini.ReadString("测线命名", "UseCode", name.UseCode.ToString()) == bool.TrueString;
            name.Increase = (int)ReadDouble(ini, "测线命名", "Increase", name.Increase);
            name.UseTime = ini.ReadString("测线命名", "UseTime", name.UseTime.ToString()) == bool.TrueString;
            RecordConditions r = RecordParam;
            r.Limit = (RecordLimit)(int)ReadDouble(ini, "录取参数", "Limit", (int)r.Limit);
            r.Interval = (MarkInterval)(int)ReadDouble(ini, "录取参数", "Interval", (int)r.Interval);
            r.TimeInterval = ReadDouble(ini, "录取参数", "TimeInterval", r.TimeInterval);
            r.DistanceInterval = ReadDouble(ini, "录取参数", "DistanceInterval", r.DistanceInterval);
            r.PositionDelay = (int)ReadDouble(ini, "录取参数", "PositionDelay", r.PositionDelay);
            r.PPSDelay = (int)ReadDouble(ini, "录取参数", "PPSDelay", r.PPSDelay);
            r.IsReturnMarkData = ini.ReadString("录取参数", "IsReturnMarkData", r.IsReturnMarkData.ToString()) == bool.TrueString;
            r.FileMaxSize = (int)ReadDouble(ini, "录取参数", "FileMaxSize", r.FileMaxSize);
            DevicePosition p = DevicePositionParam;
            p.GpsPosX = values[0]; p.GpsPosY = values[1];
            p.TransducerPosX = values[2]; p.TransducerPosY = values[3];
            p.PRHPosX = values[4]; p.PRHPosY = values[5]; p.PRHPosH = values[6];
            p.HeadingOffset = values[7]; p.PitchOffset = values[8]; p.RollOffset = values[9];
        }

        private void SaveSurveyParam(INIClass ini)
        {
            ini.WriteValue("工程信息", "工程编号", ProjectInfo.ProjectNumber);
            ini.WriteValue("工程图", "文件", string.Join("|", MapParam.FilesName));
            float[] values = DevicePositionValues();
            for (int i = 0; i < values.Length; i++)
                ini.WriteValue("设备位置", DevicePositionKeys[i], values[i].ToString("R", CultureInfo.InvariantCulture));
            SurveyLineName name = SurveyLineNameConfig;
            ini.WriteValue("测线命名", "Head", name.Head);
            ini.WriteValue("测线命名", "UseHead", name.UseHead.ToString());
            ini.WriteValue("测线命名", "Code", name.Code.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue("测线命名", "UseCode", name.UseCode.ToString());
            ini.WriteValue("测线命名", "Increase", name.Increase.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue("测线命名", "UseTime", name.UseTime.ToString());
            RecordConditions r = RecordParam;
            ini.WriteValue("录取参数", "Limit", ((int)r.Limit).ToString(CultureInfo.InvariantCulture));
            ini.WriteValue("录取参数", "Interval", ((int)r.Interval).ToString(CultureInfo.InvariantCulture));
            ini.WriteValue("录取参数", "TimeInterval", r.TimeInterval.ToString("R", CultureInfo.InvariantCulture));
            ini.WriteValue("录取参数", "DistanceInterval", r.DistanceInterval.ToString("R", CultureInfo.InvariantCulture));
            ini.WriteValue("录取参数", "PositionDelay", r.PositionDelay.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue("录取参数", "PPSDelay", r.PPSDelay.ToString(CultureInfo.InvariantCulture));
            ini.WriteValue("录取参数", "IsReturnMarkData", r.IsReturnMarkData.ToString());
            ini.WriteValue("录取参数", "FileMaxSize", r.FileMaxSize.ToString(CultureInfo.InvariantCulture));
        }

        private float[] DevicePositionValues()
        {
            DevicePosition p = DevicePositionParam;
            return new float[]
            {
                p.GpsPosX, p.GpsPosY, p.TransducerPosX, p.TransducerPosY, p.PRHPosX, p.PRHPosY, p.PRHPosH,
                p.HeadingOffset, p.PitchOffset, p.RollOffset
            };
        }
    }
}
