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
