using System;
using System.Globalization;
using System.IO;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// A survey project: its ship and coordinate settings, kept in the project file (.hmx, an INI file),
    /// and the project's folders. A product's task derives from it and adds its own settings to the same
    /// file. The survey and device settings sit in other pieces of this partial class.
    /// </summary>
    public partial class HiMaxTask
    {
        public BoatShape BoatShape = new BoatShape();
        public ProjectCoord ProjectCoord = new ProjectCoord();

        /// <summary>
        /// Reads the project file; false when it does not exist. A missing or unreadable value keeps its
        /// default.
        /// </summary>
        public virtual bool LoadParam(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            INIClass ini = new INIClass(filePath);
            BoatShape.AntennaHeight = ReadDouble(ini, "船型", "天线高", BoatShape.AntennaHeight);
            BoatShape.ContourName = ini.ReadString("船型", "船型文件", BoatShape.ContourName);
            ProjectCoord.DamName = ini.ReadString("工程坐标", "大坝", ProjectCoord.DamName);
            ProjectCoord.TruckX = ReadDouble(ini, "工程坐标", "X", ProjectCoord.TruckX);
            ProjectCoord.TruckY = ReadDouble(ini, "工程坐标", "Y", ProjectCoord.TruckY);
            ProjectCoord.TruckH = ReadDouble(ini, "工程坐标", "H", ProjectCoord.TruckH);
            LoadSurveyParam(ini);
            LoadDeviceParam(ini);
            return true;
        }

        /// <summary>
        /// Writes the project file (created when missing).
        /// </summary>
        public virtual bool SaveParam(string filePath)
        {
            try
            {
                INIClass ini = new INIClass(filePath);
                ini.WriteValue("船型", "天线高", BoatShape.AntennaHeight.ToString("R", CultureInfo.InvariantCulture));
                ini.WriteValue("船型", "船型文件", BoatShape.ContourName);
                ini.WriteValue("工程坐标", "大坝", ProjectCoord.DamName);
                ini.WriteValue("工程坐标", "X", ProjectCoord.TruckX.ToString("R", CultureInfo.InvariantCulture));
                ini.WriteValue("工程坐标", "Y", ProjectCoord.TruckY.ToString("R", CultureInfo.InvariantCulture));
                ini.WriteValue("工程坐标", "H", ProjectCoord.TruckH.ToString("R", CultureInfo.InvariantCulture));
                SaveSurveyParam(ini);
                SaveDeviceParam(ini);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the task back to the open project file (HiMaxSys.CurrentProjectPath), as a window does
        /// when it closes; false when it can't be written.
        /// </summary>
        public bool IsUpdateDetailInfo()
        {
            return SaveParam(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
        }

        /// <summary>
        /// Creates a project "name" in the directory: its folders and its project file "name.hmx".
        /// </summary>
        public virtual bool CreateNewProject(string directory, string name)
        {
            HiMaxTask task = new HiMaxTask();
            try
            {
                task.CreateProjectDirectory(directory);
            }
            catch
            {
                return false;
            }
            return task.SaveParam(Path.Combine(directory, name + ".hmx"));
        }

        /// <summary>
        /// The task a project file holds, or null when it can't be read.
        /// </summary>
        public virtual HiMaxTask CreateFromFile(string filePath)
        {
            HiMaxTask task = new HiMaxTask();
            return task.LoadParam(filePath) ? task : null;
        }

        /// <summary>
        /// Creates the project directory with its dam ("大坝") and ship ("船型") folders, and the empty folders
        /// that windows list without creating them: MapDB (tide correction), TideTimeSerialCorrect (its
        /// composite page), Result (height correction), Point (a new tide station), Temp (latency profiles).
        /// </summary>
        public void CreateProjectDirectory(string directory)
        {
            Directory.CreateDirectory(directory);
            foreach (string folder in new string[] { "大坝", "船型", "MapDB", "TideTimeSerialCorrect", "Result", "Point", "Temp" })
            {
                Directory.CreateDirectory(Path.Combine(directory, folder));
            }
        }

        private static double ReadDouble(INIClass ini, string section, string key, double defaultValue)
        {
            double value;
            return double.TryParse(ini.ReadString(section, key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
