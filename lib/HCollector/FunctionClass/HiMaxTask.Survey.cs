using System.Globalization;
using HCollector.DataSturct;

namespace HCollector.FunctionClass
{
    /// <summary>The survey settings of a project: its number, the device positions on the ship and the background map files.</summary>
    public partial class HiMaxTask
    {
        public ProjectInfo ProjectInfo = new ProjectInfo();
        public DevicePosition DevicePositionParam = new DevicePosition();
        public MapConfig MapParam = new MapConfig();
        public SurveyLineName SurveyLineNameConfig = new SurveyLineName();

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
