/*
 * Manages a survey project made of a record directory of .gcd files and a result directory holding
 * per-file .temp edits, .res result files and a Result.log index. LoadFileList fills the file list
 * and each file's sampling-file name. The caller then assigns CurrentFile, and ReadSurveydata
 * loads that file's records into ProcessData entries and overlays any saved edits. SaveLogInfo
 * writes the index back. Both directory paths are joined to file names by plain string
 * concatenation, so they must end with a directory separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace DataProcessLib
{
    /// <summary>
    /// 采样功能类
    /// </summary>
    public class SamplingClass
    {
        #region Private Field
        #region Filed - List
        /// <summary>
        /// 探测点列表
        /// </summary>
        List<ProcessData> processDataList = new List<ProcessData> ();

        /// <summary>
        /// 文件列表
        /// </summary>
        List<FileAttribute> fileList = new List<FileAttribute> ();
        #endregion Filed - List
        #endregion Private Field

        #region Public Field

        public string RecordDatapath = "";
        public string ResultDatapath = "";

        #endregion Public Field

        #region Property
        /// <summary>
        /// 当前文件
        /// </summary>
        private FileAttribute currentFile ;
        public FileAttribute CurrentFile
        {
            get { return currentFile; }
            set { currentFile = value; }
        }

        public ProcessData [] ProcessDataList
        {
            // ToArray gives a new array but the same ProcessData objects, so filters run on the
            // returned array edit the entries held in this class's list.
            get { return processDataList.ToArray(); }
        }

        /// <summary>
        /// 探测文件列表
        /// </summary>
        public FileAttribute [] FileList
        {
            get { return fileList.ToArray(); }
        }
        #endregion Property

        #region Public Function

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="recordPath"></param>
        /// <param name="resultPath"></param>
        public SamplingClass (string recordPath, string resultPath)
        {
            RecordDatapath = recordPath;
            ResultDatapath = resultPath;
        }

        /// <summary>
        /// 读取探测数据
        /// </summary>
        /// <returns></returns>
        public bool ReadSurveydata ()
        {
            try
            {
                ProcessData srt = new ProcessData();
                SurveyFile file = new SurveyFile();

                // CurrentFile must be set first; a null CurrentFile ends in the outer catch and
                // returns false. If the open fails, the previously loaded points are kept, because
                // the list is cleared only afterwards.
                if (!file.Open(currentFile.FileDatapath, OpenMode.ReadOnly))
                {
                    return false;
                }

                processDataList.Clear ();
                var dt = file.ReadSingleRecords();

                //读取探测点，确定数据类型
                for (int i = 0; i < dt.Length; i++)
                {
                    srt = getProcessData(dt[i]);
                    srt.PointName = i;
                    processDataList.Add(srt);
                    // DepthM only moves up to DoubleModel here: the first record whose low-channel
                    // Valid flag is 1 switches it, and nothing in this loop switches it back.
                    if (currentFile.DepthM != DepthModel.DoubleModel)
                        if (srt.DepthData.Valid[1] == 1)
                        {
                            currentFile.DepthM = DepthModel.DoubleModel;
                        }
                }

                file.Close();

                currentFile.GcdType = file.SrcSoftware;

                //读取临时文件
                try
                {
                    // Temp entries are applied by index, matching ProsessToTemp's
                    // one-entry-per-point order. Any error in this overlay is swallowed, entries
                    // applied before the error stay, and the read still returns true.
                    if (File.Exists(currentFile.FileTempPath ))
                    {
                        var td = SCollector.FunctionClass.ProjectMapFileEx.ReadTempFile(currentFile.FileTempPath);
                        int n = td.Length;
                        for (int i = 0; i < n; i++)
                        {
                            processDataList[i].IsSampled = td[i].IsSampled;
                            processDataList[i].DepthData.Depth_Edit[0] = td[i].HighCorrect;
                            processDataList[i].DepthData.Depth_Edit[1] = td[i].LowCorrect;
                        }
                    }
                }
                catch
                { }

                    return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="sr"></param>
        /// <returns></returns>
        private ProcessData getProcessData(SingleRecord sr)
        {
            // Fills slot 0 from the high depth and slot 1 from the low depth, with Depth_Edit
            // starting equal to Depth. The flags come from SampleQuality bits: Quality[0] is 0
            // when bit 8 is set, Valid[0] and Quality[1] follow bit 1, and Valid[1] follows bit 2.
            // Example: quality 9 gives Quality [0,1] and Valid [1,0].
            ProcessData prcsd = new ProcessData ();
            prcsd.OriginalData = sr;

            prcsd.DepthData.Depth[0] = sr.SampleDepthH;
            prcsd.DepthData.Depth_Edit[0] = sr.SampleDepthH;
            prcsd.DepthData.Quality[0] = ((int)sr.SampleQuality & 8) != 0 ? 0 : 1;
            prcsd.DepthData.Valid[0] = ((int)sr.SampleQuality & 1) == 0 ? 0 : 1;

            prcsd.DepthData.Depth[1] = sr.SampleDepthL;
            prcsd.DepthData.Depth_Edit[1] = sr.SampleDepthL;
            prcsd.DepthData.Quality[1] = ((int)sr.SampleQuality & 1) == 0 ? 0 : 1;
            prcsd.DepthData.Valid[1] = ((int)sr.SampleQuality & 2) == 0 ? 0 : 1;


            return prcsd;
        }
        #endregion Public Function

        #region Project Function

        /// <summary>
        /// 加载文件列表
        /// 1.检查GCD数据文件，并填空
        /// 2.检查采样文件
        /// </summary>
        public void LoadFileList()
        {
            string fullname = "";
            //Data fileslist
            if (Directory.Exists(RecordDatapath))
            {
                // The list is rebuilt only when the record directory exists; when the directory is
                // created instead, the previous entries remain.
                fileList.Clear();
                DirectoryInfo dr = new DirectoryInfo(RecordDatapath);
                FileInfo[] files = dr.GetFiles("*.gcd");

                foreach (var file in files)
                {
                    fullname = Path.GetFileNameWithoutExtension(file.FullName);
                    FileAttribute srs = new FileAttribute();
                    srs .FileName = fullname ;
                    srs .FileDatapath = file.FullName;
                    // Example: ResultDatapath "out/" and file line1.gcd give "out/line1.temp".
                    srs .FileTempPath = ResultDatapath + fullname + ".temp";
                    fileList.Add(srs );
                }
            }
            else 
            {
                Directory.CreateDirectory(RecordDatapath); 
            }

            //ResultFile Data
            if (Directory.Exists(ResultDatapath))
            {
                Dictionary<string,string > data = new Dictionary<string,string >();
                try
                {
                    using (StreamReader sr = new StreamReader(ResultDatapath + "Result.log"))
                    {
                        while (!sr.EndOfStream)
                        {
                            // Each log line has the form name:samplingFile. A line without a colon
                            // is skipped by the inner catch, as is a repeated name, which keeps
                            // its first entry. A line is also skipped when its .res file is
                            // missing, and a missing log leaves the map empty.
                            string name = sr.ReadLine();
                            string[] files = name.Split(':');
                            //检查结果文件是否存在
                            try
                            {
                                if (File.Exists(ResultDatapath + files[1] + ".res"))
                                {
                                    data.Add(files[0], files[1]);
                                }
                            }
                            catch{ }
                        }
                    }
                }
                catch { }
                //将数据添加到列表中
                for (int i = 0; i < fileList.Count; i++)
                {
                    // TryGetValue sets SamplingFile to null for files absent from the log,
                    // replacing the empty-string default.
                    data.TryGetValue(fileList[i].FileName, out fileList[i].SamplingFile);
                }
            }
            else
            {
                Directory.CreateDirectory(ResultDatapath);
            }
        }

        /// <summary>
        /// 保存日志信息
        /// </summary>
        public void SaveLogInfo()
        {
            try
            {
                // Overwrites Result.log in the format LoadFileList reads. A null SamplingFile is
                // written as an empty name, for example "line1:", and write errors are swallowed.
                using (StreamWriter sw = new StreamWriter(ResultDatapath + "Result.log"))
                {
                    for (int i = 0; i < fileList.Count; i++)
                    {
                        sw.WriteLine(fileList[i].FileName + ":" + fileList[i].SamplingFile);
                    }
                }
            }
            catch
            { }
        }

        #endregion Project Function 
    }

    /// <summary>
    /// One entry per .gcd file. DepthM starts as SingleModel (value 0), and GcdType is set when the
    /// file is read.
    /// </summary>
    public class FileAttribute
    {
        /// <summary>
        /// GCD类型
        /// </summary>
        public HiMaxType GcdType;

        /// <summary>
        /// 深度解算模式
        /// </summary>
        public DepthModel DepthM;

        /// <summary>
        /// 文件绝对路径
        /// </summary>
        public string FileDatapath = "";

        /// <summary>
        /// 临时文件绝对路径
        /// </summary>
        public string FileTempPath = "";

        /// <summary>
        /// 探测文件名称
        /// </summary>
        public string FileName = "";

        /// <summary>
        /// 采样文件名称
        /// </summary>
        public string SamplingFile = "";
    }
}
