/*
 * Keeps the current project's tide files and tide areas in memory and persists them in a TideData
 * folder beside the project path. Tide files are read from .HiMAX files in that folder. Areas are
 * saved to and loaded from an INI file, name.tidename, where each area names its tide files by
 * station name. LoadAreas resolves those names against the tide files already loaded, so
 * LoadTideFiles must run first or the areas come back with no tide files. The two
 * current-selection properties raise change events that other code can subscribe to.
 */
namespace TideCorrect.FunctionClass
{
    using global::Collector;
    using global::HCollector.DataSturct;
    using global::HCollector.FunctionClass;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.IO;

    public class TideManager
    {
        private TideFile _currentTideFile = null;    // 当前潮位文件
        private TideArea _currentTideArea = null;  // 当前潮汐区
        private List<TideFile> _tideFiles = null;  // 潮位文件列表
        private List<TideArea> _tideAreas = null;  // 潮汐区域列表
        private string _tideDataPath;
        private string _areaFileVersion;
        #region 属性
        /// <summary>
        /// Returns a new array on each get, so adding or removing items in it does not change the
        /// manager's list, though the TideFile objects are shared.
        /// </summary>
        public TideFile[] TideFiles
        {
            get
            {
                return this._tideFiles.ToArray();
            }
        }
        public TideArea[] TideAreas
        {
            get
            {
                return this._tideAreas.ToArray();
            }
        }
        // 当前选择
        public TideFile CurrentTideFile
        {
            get
            {
                return this._currentTideFile;
            }
            // Raises OnCurrentTideFileChange on every assignment, even when the value is the same
            // or null.
            set
            {
                this._currentTideFile = value;
                if (this.OnCurrentTideFileChange != null)
                {
                    this.OnCurrentTideFileChange(this._currentTideFile);
                }
            }
        }
        public TideArea CurrentTideArea
        {
            get
            {
                return this._currentTideArea;
            }
            // Raises OnCurrentTideAreaChange on every assignment, even when the value is the same
            // or null.
            set
            {
                this._currentTideArea = value;
                if (this.OnCurrentTideAreaChange != null)
                {
                    this.OnCurrentTideAreaChange(this._currentTideArea);
                }
            }
        }
        #endregion
        #region 事件
        public event Action<TideFile> OnCurrentTideFileChange;

        public event Action<TideArea> OnCurrentTideAreaChange;
        #endregion

        /// <summary>
        /// Creates the TideData folder if it is missing. SaveAreas and LoadAreas use the path fixed
        /// here, so a later change of project path does not reach them.
        /// </summary>
        public TideManager()
        {
            this._tideDataPath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\TideData";
            if (!Directory.Exists(this._tideDataPath))
            {
                Directory.CreateDirectory(this._tideDataPath);
            }
            new DirectoryInfo(this._tideDataPath);
            this._tideFiles = new List<TideFile>();
            this._tideAreas = new List<TideArea>();
            this._areaFileVersion = "1.0";
        }

        #region 文件列表
        /// <summary>
        /// Adds to the existing list without clearing it, so each later call adds every readable
        /// file again. A file whose ReadFile returns false is skipped.
        /// </summary>
        public void LoadTideFiles()
        {
            // 设置在设置的文件夹中扫描文件
            string tideDataPath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\TideData";
            if (!Directory.Exists(tideDataPath))
            {
                Directory.CreateDirectory(tideDataPath);
            }
            FileInfo[] files = new DirectoryInfo(tideDataPath).GetFiles("*.HiMAX");
            for (int i = 0; i < files.Length; i++)
            {
                TideFile f = new TideFile(files[i].FullName);
                if (!f.ReadFile((TideFileType.HiMAX), (" "), 0, 0))
                    continue;
                this._tideFiles.Add(f);
            }
        }
        /// <summary>
        /// Saves the file to disk before adding it, so if SaveFile throws, the list is left
        /// unchanged.
        /// </summary>
        public void AddTide(TideFile file)
        {
            file.SaveFile();
            this._tideFiles.Add(file);
        }
        /// <summary>
        /// Removes every area that holds this exact object, compared by reference. It then drops
        /// the file from the list and deletes it from disk.
        /// </summary>
        public void RemoveTide(TideFile file)
        {
            // Walks backwards so that RemoveAt does not shift areas that have not been checked
            // yet.
            for (int i = this._tideAreas.Count - 1; i >= 0; i--)
            {
                if (-1 == Array.FindIndex(this._tideAreas[i].TideFiles, var => (object)var == (object)file))
                {
                    continue;
                }
                this._tideAreas.RemoveAt(i);
            }
            this._tideFiles.Remove(file);
            // A failed delete is ignored, so the file may stay on disk while it is already gone
            // from the lists.
            try
            {
                File.Delete(file.FilePath);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region 区域文件列表
        public void AddArea(TideArea area)
        {
            this._tideAreas.Add(area);
        }
        /// <summary>
        /// The replacement is appended at the end, so the area's position changes. If oriArea is
        /// not in the list, currArea is still added.
        /// </summary>
        public void EditArea(TideArea oriArea, TideArea currArea)
        {
            this._tideAreas.Remove(oriArea);
            this._tideAreas.Add(currArea);
        }
        public void RemoveArea(TideArea area)
        {
            this._tideAreas.Remove(area);
        }
        /// <summary>
        /// Same as RemoveArea, but tells the caller whether the area was found.
        /// </summary>
        public bool RemoveAreaEx(TideArea area)
        {
            return this._tideAreas.Remove(area);
        }
        /// <summary>
        /// Writes the areas in INI form and returns false if anything throws. The file may then be
        /// partly written.
        /// </summary>
        public bool SaveAreas()
        {
            string areaFilePath = this._tideDataPath + @"\name.tidename";
            try
            {
                // Empties the file first, so sections left over from an earlier save with more
                // areas do not survive.
                File.WriteAllText(areaFilePath, "");
                INIClass file = new INIClass(areaFilePath);
                {
                    string str2,
                        str1 = "Project";
                    file.WriteValue(str1, "AreaFileVersion", this._areaFileVersion);
                    DateTime now = DateTime.Now;
                    // Each part after the year is zero-padded to two digits. For example, 9:05:07
                    // becomes ".090507".
                    str2 = now.Year.ToString("00") + now.Month.ToString("00") + now.Day.ToString("00") + "." + now.Hour.ToString("00") + now.Minute.ToString("00") + now.Second.ToString("00");
                    file.WriteValue(str1, "SaveTime", str2);
                    file.WriteValue(str1, "AreaCount", this._tideAreas.Count.ToString());
                }
                TideArea[] areas = this._tideAreas.ToArray();
                for (int i = 0; areas.Length > i; i++)
                {
                    string str1 = "Area" + i.ToString();
                    string szArea = "";
                    {
                        file.WriteValue(str1, "AreaName", areas[i].Name);
                    }
                    file.WriteValue(str1, "PointCount", areas[i].Area.Length.ToString());
                    for (int j = 0; j < areas[i].Area.Length; j++)
                    {
                        // Coordinates are written North then East, with two decimals and invariant
                        // culture. For example, 1234.567 becomes "1234.57".
                        szArea = areas[i].Area[j].dNorth.ToString("F2", CultureInfo.InvariantCulture) + "," + areas[i].Area[j].dEast.ToString("F2", CultureInfo.InvariantCulture);
                        file.WriteValue(str1, "Point" + j.ToString(), szArea);
                    }
                    {
                        file.WriteValue(str1, "Model", areas[i].Model.ToString());
                    }
                    {
                        file.WriteValue(str1, "TideFilesCount", areas[i].TideFiles.Length.ToString());
                    }
                    szArea = "";
                    for (int j = 0; j < areas[i].TideFiles.Length; j++)
                    {
                        // Each name is followed by a comma. Stations A and B give "A,B,". On load
                        // the split gives an extra empty entry, and only TideFilesCount entries
                        // are read.
                        szArea = (szArea + areas[i].TideFiles[j].StationName + ",");
                    }
                    file.WriteValue(str1, "TideList", szArea);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Clears the areas first, so a false return from a missing file leaves no areas. If an
        /// exception is caught, the areas read before the failure stay in the list.
        /// </summary>
        public bool LoadAreas()
        {
            this._tideAreas.Clear();
            string areaFilePath = this._tideDataPath + @"\name.tidename";
            try
            {
                if (!(File.Exists(areaFilePath)))
                {
                    return false;
                }
                INIClass file = new INIClass(areaFilePath);
                string str1 = "";
                string str2 = "";
                {
                    {
                        str1 = ("Project");
                        // The version and save time are read but then overwritten, so only
                        // AreaCount is used.
                        str2 = file.ReadString(str1, "AreaFileVersion");
                    }
                    str2 = file.ReadString(str1, "SaveTime");
                    str2 = file.ReadString(str1, "AreaCount");
                }
                int areaCount = 0;
                try
                {
                    // A missing or non-numeric count becomes 0, so no areas are loaded.
                    areaCount = int.Parse(str2);
                }
                catch
                {
                    areaCount = 0;
                }
                for (int i = 0; i < areaCount; i++)
                {
                    TideArea area = new TideArea();
                    str1 = ("Area" + i.ToString());
                    str2 = file.ReadString(str1, "AreaName");
                    try
                    {
                        area.Name = str2;
                    }
                    catch
                    {
                        area.Name = ("Error");
                    }
                    int pointCount = 0;
                    str2 = file.ReadString(str1, "PointCount");
                    try
                    {
                        pointCount = int.Parse(str2);
                    }
                    catch
                    {
                        pointCount = 0;
                    }
                    List<PointXY> list = new List<PointXY>();
                    for (int j = 0; j < pointCount; j++)
                    {
                        str2 = file.ReadString(str1, "Point" + j.ToString());
                        string[] parts = str2.Split(',');
                        // A point with no comma or a bad number throws here. That ends the whole
                        // load with false.
                        PointXY p = new PointXY(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
                        list.Add(p);
                    }
                    area.Area = list.ToArray();
                    str2 = file.ReadString(str1, "Model");
                    // Any other text leaves Model as whatever TideArea sets by default.
                    if (str2 == ("OneStation"))
                    {
                        area.Model = AreaModel.OneStation;
                    }
                    else if (str2 == ("TwoStation"))
                    {
                        area.Model = AreaModel.TwoStation;
                    }
                    else if (str2 == ("ThreeStation"))
                    {
                        area.Model = AreaModel.ThreeStation;
                    }
                    else if (str2 == ("TwoStationCJ"))
                    {
                        area.Model = AreaModel.TwoStationCJ;
                    }
                    else if (str2 == ("MultiStation"))
                    {
                        area.Model = AreaModel.MultiStation;
                    }
                    int tideFileCount = 0;
                    str2 = file.ReadString(str1, "TideFilesCount");
                    try
                    {
                        tideFileCount = int.Parse(str2);
                    }
                    catch
                    {
                        tideFileCount = 0;
                    }
                    str2 = file.ReadString(str1, "TideList");
                    string[] stationNames = str2.Split(',');
                    var list2 = new List<TideFile>();
                    // Adds every loaded tide file whose station name matches. A duplicate name
                    // adds several files, and an unmatched name adds none. If TideFilesCount is
                    // larger than the number of names, indexing past the end throws and the load
                    // returns false.
                    for (int j = 0; j < tideFileCount; j++)
                    {
                        {
                            foreach (TideFile tf in this._tideFiles.ToArray())
                            {
                                if (tf.StationName == stationNames[j])
                                {
                                    list2.Add(tf);
                                }
                            }
                        }
                    }
                    area.TideFiles = list2.ToArray();
                    this._tideAreas.Add(area);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
