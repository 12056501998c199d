using System;
using System.IO;
using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace SurveyLib
{
    /// <summary>
    /// Records a survey line: the record file of the line being recorded (curSurveyFile, a .svy file in
    /// the project's data folder &lt;project folder&gt;\Data) and what the devices deliver while recording:
    /// fixes, headings and attitude as they come, and each sounding as a record placed at the last fix.
    /// The products' managers (SingleSurveyLib SingleSurveyLineManager) derive from it, name and split the lines and
    /// read them back (LoadRecordData).
    /// </summary>
    public class SurveyLineManager
    {
        /// <summary>The folder the line files are in.</summary>
        protected string dataDirectory;

        /// <summary>The file of the line being recorded; null when none is open.</summary>
        protected SurveyFile curSurveyFile;

        private readonly object fileLock = new object();
        private GPSInfo lastFix;

        public SurveyLineManager()
        {
            dataDirectory = GetDataDirectory();
        }

        /// <summary>Name of the line being recorded; empty when none is.</summary>
        public string CurrentLineName
        {
            get
            {
                SurveyFile file = curSurveyFile;
                return file == null ? "" : file.RunlineName;
            }
        }

        /// <summary>Number of the last numbered point of the line; this manager numbers none.</summary>
        public virtual int MarkNumber
        {
            get { return 0; }
        }

        /// <summary>The data folder of the open project.</summary>
        private static string GetDataDirectory()
        {
            string project = HiMaxSys.CurrentProjectPath;
            string folder = string.IsNullOrEmpty(project) ? HiMaxSys.Config.Path : Path.GetDirectoryName(project);
            return Path.Combine(folder, "Data");
        }

        /// <summary>Reads the recorded lines of the data folder; this manager keeps none.</summary>
        public virtual void LoadRecordData()
        {
        }

        /// <summary>Points the manager at the open project's data folder and reads its lines.</summary>
        public void Load()
        {
            dataDirectory = GetDataDirectory();
            LoadRecordData();
        }

        /// <summary>
        /// Closes the current line file and starts a new one at path, named after the file; false when it
        /// can't be created.
        /// </summary>
        protected bool CreateRecordFile(string path)
        {
            lock (fileLock)
            {
                CloseRecordFile();
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                }
                catch
                {
                    return false;
                }
                SurveyFile file = new SurveyFile();
                file.RunlineName = Path.GetFileNameWithoutExtension(path);
                if (!file.Open(path, OpenMode.Write))
                {
                    return false;
                }
                curSurveyFile = file;
                return true;
            }
        }

        private void CloseRecordFile()
        {
            if (curSurveyFile != null)
            {
                curSurveyFile.Close();
                curSurveyFile = null;
            }
        }

        /// <summary>Records a fix; false when no line is being recorded or the write fails.</summary>
        public bool AddRecord(GPSInfo info)
        {
            lock (fileLock)
            {
                lastFix = info;
                return curSurveyFile != null && curSurveyFile.Write(info);
            }
        }

        /// <summary>Records a heading; false when no line is being recorded or the write fails.</summary>
        public bool AddRecord(HeadingInfo info)
        {
            lock (fileLock)
            {
                return curSurveyFile != null && curSurveyFile.Write(info);
            }
        }

        /// <summary>Records a heading derived from the track near the plan line (as AddRecord).</summary>
        public bool PlanLineNearby(HeadingInfo info)
        {
            return AddRecord(info);
        }

        /// <summary>Records the attitude (roll, pitch, heave) of a compass reading.</summary>
        public bool CompassResolve(CompassInfo info)
        {
            lock (fileLock)
            {
                return curSurveyFile != null && curSurveyFile.Write((RPHInfo)info);
            }
        }

        /// <summary>
        /// Records a sounding as a record at the last fix (its B/L/H, plane coordinates and quality); false
        /// without a line, a fix or a depth.
        /// </summary>
        public bool AddSounderInfo(SounderInfo info)
        {
            if (info == null || info.Depth == null || info.Depth.Length == 0)
            {
                return false;
            }
            lock (fileLock)
            {
                if (curSurveyFile == null || lastFix == null)
                {
                    return false;
                }
                SingleRecord record = new SingleRecord();
                record.Time = info.Time;
                record.SampleB = lastFix.Latitude;
                record.SampleL = lastFix.Longitude;
                record.Height = lastFix.Heigh;
                record.GpsQuality = lastFix.Quality;
                PointXY xy = HiMaxSys.CurrentCoord.BLtoxy(lastFix.Latitude, lastFix.Longitude);
                record.SampleNorth = xy.dNorth;
                record.SampleEast = xy.dEast;
                switch (info.Type)
                {
                    case SounderInfo.SounderDataType.Low:
                        record.SampleDepthL = info.Depth[0];
                        break;
                    case SounderInfo.SounderDataType.DF:
                        record.SampleDepthH = info.Depth[0];
                        record.SampleDepthL = info.Depth.Length > 1 ? info.Depth[1] : 0;
                        break;
                    default:
                        record.SampleDepthH = info.Depth[0];
                        break;
                }
                record.OriginSampleH = record.SampleDepthH;
                record.OriginSampleL = record.SampleDepthL;
                return curSurveyFile.Write(record);
            }
        }

        /// <summary>Closes the line file.</summary>
        public virtual void Dispose()
        {
            lock (fileLock)
            {
                CloseRecordFile();
            }
        }
    }
}
