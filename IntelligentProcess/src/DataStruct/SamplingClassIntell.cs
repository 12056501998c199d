/*
 * Reads a survey file of depth records and turns it into a list of ProcessData that
 * GetFilteredData can then narrow by GNSS quality. ReadSurveydata opens the file named by
 * CurrentFile and copies its install and calibration settings into the public fields. It gives
 * each depth record a GNSS quality taken from the two GPS fixes around its timestamp, and turns
 * each record into a ProcessData with its depth, quality and validity flags. If a temp file is
 * present, its manual edits are laid over the result. CurrentFile must be set before
 * ReadSurveydata is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using HCollector.FunctionClass;
using HCollector.DataSturct;

namespace IntelligentProcess.DataStruct
{
    /// <summary>
    /// 测绳智能数据解算类
    /// </summary>
    public class SamplingClassIntell
    {
        /// <summary>
        /// 设备安装参数
        /// </summary>
        public SurveyFile.SingleInstallParam TransducerOffset;
        /// <summary>
        /// These offsets and Calibration start as empty instances and are overwritten with the
        /// file's values each time ReadSurveydata opens a file; GNSSOffset.Z also decides GNSSH.
        /// </summary>
        public SurveyFile.SingleInstallParam MRUOffset;
        public SurveyFile.SingleInstallParam GNSSOffset;

        /// <summary>
        ///仪器校准信息
        /// </summary>
        public SurveyFile.SingleCalibrationParam Calibration;
        /// <summary>
        /// 当前处理的定位和测深GNSS的高程
        /// </summary>
        public double GNSSH = 0;


        #region 类
        /// <summary>
        /// ReadSurveydata reads FileDatapath and FileTempPath from this object and writes DepthM
        /// and GcdType back to it, so it must not be null; otherwise the read fails and returns
        /// false.
        /// </summary>
        FileAttribute mCurrentFile;
        /// <summary>
        /// 当前正在解算的文件属性，同GNSS文件名
        /// </summary>
        public FileAttribute CurrentFile { get => mCurrentFile; set => mCurrentFile = value; }
        #endregion 类


        #region 存储解算状况信息
        /// <summary>
        /// SaveLogInfo writes out each entry of this list; the constructor starts it empty.
        /// </summary>
        List<FileAttribute> processlog;
        /// <summary>
        /// The log file name is appended to this path with no separator, so for example "D:\out\"
        /// gives "D:\out\ProcessIDCompleted.log".
        /// </summary>
        public string ResultDatapath;
        public string RecordDatapath;
        #endregion



        #region 测深数据处理
        /// <summary>
        /// Returns a new array holding, in their original order, only the records whose GPS quality
        /// matches the chosen condition; an EnumGNSS value with no case returns an empty array.
        /// </summary>
        public ProcessData[] GetFilteredData(ProcessData[] oriDepthData, EnumGNSS conditions)
        {
            List<ProcessData> FilteredData = new List<ProcessData>();

            ProcessData[] originalData=null;
            ProcessData depth;

            switch (conditions)
            {
                // Single is the loosest case: it keeps every record that has any GPS quality at
                // all.
                case EnumGNSS.Single:
                    originalData = oriDepthData;
                    for (int j = 0; j < originalData.Length; j++)
                    {
                        depth= originalData[j];
                        if (depth.OriginalData.GpsQuality != GPSInfo.GPSQuality.Null)
                        {

                            FilteredData.Add(depth);
                        }
                    }
                    break;
                case EnumGNSS.Float:
                    originalData = oriDepthData;
                    for (int j = 0; j < originalData.Length; j++)
                    {
                        depth= originalData[j];
                        if (depth.OriginalData.GpsQuality == GPSInfo.GPSQuality.RTKFloat)
                        {

                            FilteredData.Add(depth);
                        }
                    }
                    break;
                case EnumGNSS.RTK:
                    originalData = oriDepthData;
                    for (int j = 0; j < originalData.Length; j++)
                    {
                        depth= originalData[j];
                        if (depth.OriginalData.GpsQuality == GPSInfo.GPSQuality.RTKFixed)
                        {

                            FilteredData.Add(depth);
                        }
                    }
                    break;
                // Difference keeps any quality except Null and Single, so it is stricter than the
                // Single case.
                case EnumGNSS.Difference:
                    originalData = oriDepthData;
                    for (int j = 0; j < originalData.Length; j++)
                    {
                        depth= originalData[j];
                        if (depth.OriginalData.GpsQuality != GPSInfo.GPSQuality.Null && depth.OriginalData.GpsQuality != GPSInfo.GPSQuality.Single)
                        {

                            FilteredData.Add(depth);
                        }
                    }
                    break;
            }
            return FilteredData.ToArray();
        }
        #endregion




        /// <summary>
        /// ReadSurveydata clears and refills this list, one entry per depth record in file order.
        /// </summary>
        public List<ProcessData> processDataList;
        /// <summary>
        /// Both paths are stored as given, replacing the empty strings set just above.
        /// </summary>
        public SamplingClassIntell(string recordPath, string resultPath)
        {
            processDataList = new List<ProcessData>();
            TransducerOffset = new SurveyFile.SingleInstallParam();
            MRUOffset = new SurveyFile.SingleInstallParam();
            GNSSOffset = new SurveyFile.SingleInstallParam();

            Calibration = new SurveyFile.SingleCalibrationParam();

            processlog = new List<FileAttribute>();
            ResultDatapath = "";
            RecordDatapath = "";

            RecordDatapath = recordPath;
            ResultDatapath = resultPath;
        }

        /// <summary>
        /// 保存当前文件的所有操作状况信息
        /// </summary>
        public void SaveLogInfo()
        {
            // Any write failure is swallowed, and StreamWriter replaces an existing log file, so
            // each call rewrites the whole log.
            try
            {
                //使用StreamWriter往文本文件中写入数据
                using (StreamWriter logstream = new StreamWriter(ResultDatapath + "ProcessIDCompleted.log"))
                {
                    for (int i = 0; i < processlog.Count; i++)
                    {
                        // Each line is file name, sampling file and edit model, separated by
                        // commas.
                        logstream.WriteLine(processlog[i].FileName + "," + processlog[i].SamplingFile + "," + processlog[i].EditModel.ToString());
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Both depth slots start with Depth_Edit equal to the raw depth. Bits of SampleQuality set
        /// the flags: bit 8 clears Quality[0], bit 16 clears Quality[1], bit 1 sets Valid[0] and
        /// bit 2 sets Valid[1]. For example, 11 (8+2+1) gives Quality {0,1} and Valid {1,1}.
        /// </summary>
        private ProcessData CorrectData(HCollector.DataSturct.SingleRecord recordData)
        {
            ProcessData temp = new ProcessData() { OriginalData = recordData };
            temp.DepthData.Depth[0] = recordData.SampleDepthH;
            temp.DepthData.Depth_Edit[0] = recordData.SampleDepthH;
            temp.DepthData.Quality[0] = ((int)recordData.SampleQuality & 8) > 0 ? 0 : 1;
            temp.DepthData.Valid[0] = ((int)recordData.SampleQuality & 1) > 0 ? 1 : 0;


            temp.DepthData.Depth[1] = recordData.SampleDepthL;
            temp.MarkStr = recordData.MarkStr;
            temp.DepthData.Depth_Edit[1] = recordData.SampleDepthL;
            temp.DepthData.Quality[1] = ((int)recordData.SampleQuality & 16) > 0 ? 0 : 1;
            temp.DepthData.Valid[1] = ((int)recordData.SampleQuality & 2) > 0 ? 1 : 0;
            
            return temp;
        }


        /// <summary>
        /// 读取测量数据
        /// </summary>
        /// <returns></returns>
        public bool ReadSurveydata()
        {
            // Any exception in the read returns false. An exception in the temp-file overlay is
            // caught by the inner try, so the method still returns true.
            try
            {
                int i = 0;
                ProcessData tempData=new ProcessData();
                SurveyFile surveyFile = new SurveyFile();
                

                //打开测绳文件
                if (!surveyFile.Open(CurrentFile.FileDatapath, HCollector.FunctionClass.OpenMode.OpenForRead))
                    return false;

                // The list is cleared only after the file has opened, so a failed open leaves the
                // previous data in place.
                processDataList.Clear();

                //读取测深数据
                SingleRecord[] recordData = surveyFile.ReadSingleRecords();

                TransducerOffset = surveyFile.TransducerOffset;
                MRUOffset = surveyFile.MRUOffset;
                GNSSOffset = surveyFile.GNSSOffset;

                Calibration = surveyFile.Calibration;

                List<GPSInfo> gpsInfos = surveyFile.ReadAllGPSInfos();


                // A zero Z offset is read as unset, and the project antenna height is used
                // instead.
                if (GNSSOffset.Z == 0)
                    GNSSH = HCollector.DataSturct.HiMaxSys.ProjectTask.BoatShape.AntennaHeight;
                else
                    GNSSH = GNSSOffset.Z;
                // lasti lets each record's search start from the fix pair last matched. Records
                // and fixes in time order keep the scan moving forward, and fewer than two fixes
                // skip the scan entirely.
                int lasti=0;
                for (int j = 0; j < recordData.Length; j++)
                {
                    for ( i = lasti; i < gpsInfos.Count-1; i++)
                    {
                        // The record is matched when fix i is at or before its time and fix i+1 is
                        // after it; for example, fixes at 00.000 and 01.000 bracket a record at
                        // 00.400.
                        if (recordData[j].Time.Subtract(gpsInfos[i + 1].Time).TotalMilliseconds < 0)
                        {
                            if (recordData[j].Time.Subtract(gpsInfos[i].Time).TotalMilliseconds >= 0)
                            {
                                byte q1 = (byte)gpsInfos[i].Quality;
                                byte q2 = (byte)gpsInfos[i + 1].Quality;
                                byte quality;
                                // When both codes are 4 or less, the lower one is taken, so codes
                                // 4 and 2 give 2.
                                if (q1 <= 4 && q2 <= 4)
                                {
                                    quality = Math.Min(q1, q2);
                                    recordData[j].GpsQuality = (GPSInfo.GPSQuality)quality;
                                    lasti = i;
                                    break;
                                }
                                // A code 5 paired with a 4 gives RTKFloat, and this branch leaves
                                // lasti unchanged. Paired with anything else, it gives the lower
                                // code, so 5 with 1 gives 1.
                                if (q1 == 5 || q2 == 5)
                                {
                                    if (q1 == 4 || q2 == 4)
                                    {
                                        recordData[j].GpsQuality = GPSInfo.GPSQuality.RTKFloat;
                                        break;
                                    }
                                    else
                                    {
                                        byte q = Math.Min(q1, q2);
                                        recordData[j].GpsQuality = (GPSInfo.GPSQuality)q;
                                        lasti = i;
                                        break;
                                    }
                                }
                                // A pair in which either code is above 5 sets nothing, and the
                                // scan moves on to later pairs.
                                continue;
                            }
                        }
                        // A record up to 1000 ms before the first fix takes that fix's quality,
                        // but only while the scan is at index 0. Records outside every pair keep
                        // the quality stored in the file.
                        if (gpsInfos[i].Time.Subtract(recordData[j].Time).TotalMilliseconds >= 0)
                        {
                            if (gpsInfos[i].Time.Subtract(recordData[j].Time).TotalMilliseconds < 1000)
                            {
                                if(i==0)
                                {
                                    recordData[j].GpsQuality = gpsInfos[i].Quality;
                                    lasti = i;
                                    break;
                                }
                            }
                        }
                    }
                }


                // PointName is the record's index. DepthM becomes DoubleModel as soon as any
                // record has a valid second depth, and it is never switched back here.
                for (i = 0; i < recordData.Length; i++)
                {
                    tempData = CorrectData(recordData[i]);
                    tempData.PointName = i;
                    
                    processDataList.Add(tempData);
                    if (CurrentFile.DepthM != DepthModel.DoubleModel)
                    {
                        if (tempData.DepthData.Valid[1] == 1)
                            CurrentFile.DepthM = DepthModel.DoubleModel;
                    }
                }

                // SrcSoftware is read from surveyFile after Close has been called on it.
                surveyFile.Close();

                CurrentFile.GcdType = surveyFile.SrcSoftware;
                //判断是否进行人工编辑或改正模式
                int ii = 0;

                // The inner catch means a failed overlay keeps whatever edits were applied before
                // the exception.
                try
                {
                    //如果存在FileTempPath临时文件，则代表之前进行过人工编辑
                    if (File.Exists(CurrentFile.FileTempPath))
                    {
                        // In this branch, temp points are paired with records by index. A pair is
                        // skipped when the record numbers differ, and an index past the end of
                        // processDataList throws into the inner catch.
                        if (HCollector.DataSturct.HiMaxSys.SoftwareType == HCollector.DataSturct.HiMaxType.ZoneGcd)
                        {
                            SCollector.FunctionClass.TempPointData[] tempPointData = (SCollector.FunctionClass.TempPointData[])SCollector.FunctionClass.ProjectMapFileEx.ReadTempFile(CurrentFile.FileTempPath);
                            if (tempPointData != null)
                                ii = tempPointData.Length;
                            for (i = 0; i < ii; i++)
                            {
                                if (processDataList[i].OriginalData.RecordNumber != tempPointData[i].OrgData.RecordNumber)
                                    continue;
                                processDataList[i].DepthData.Depth_Edit[0] = tempPointData[i].HighCorrect;
                                processDataList[i].DepthData.Depth_Edit[1] = tempPointData[i].LowCorrect;
                                processDataList[i].IsSampled = tempPointData[i].IsSampled;
                                // HeightCorrect is copied only in this branch; the other branch
                                // leaves it unchanged.
                                processDataList[i].HeightCorrect = tempPointData[i].HeightCorrect;
                                processDataList[i].MarkStr = tempPointData[i].OrgData.MarkStr;
                            }
                        }
                        else
                        {
                            SCollector.FunctionClass.TempPointData[] tempPointData = (SCollector.FunctionClass.TempPointData[])SCollector.FunctionClass.ProjectMapFileEx.ReadTempFile(CurrentFile.FileTempPath);
                            if (tempPointData != null)
                            {
                                // In this branch, temp points are matched by record number. start
                                // moves only forward, so the points must come in the records'
                                // order, and a point with no match is skipped without moving
                                // start.
                                int start = 0;
                                for (i = 0; i < tempPointData.Length; i++)
                                {
                                    SCollector.FunctionClass.TempPointData point = tempPointData[i];
                                    int found = -1;
                                    for (int k = start; k < processDataList.Count; k++)
                                    {
                                        if (processDataList[k].OriginalData.RecordNumber == point.OrgData.RecordNumber)
                                        {
                                            found = k;
                                            // start is set to k rather than k+1, so a repeated
                                            // record number matches the same entry again.
                                            start = k;
                                            break;
                                        }
                                    }
                                    if (found < 0)
                                        continue;
                                    processDataList[found].DepthData.Depth_Edit[0] = point.HighCorrect;
                                    processDataList[found].DepthData.Depth_Edit[1] = point.LowCorrect;
                                    processDataList[found].IsSampled = point.IsSampled;
                                    processDataList[found].MarkStr = point.OrgData.MarkStr;
                                }
                            }
                        }
                    }
                }
                catch { }
            }
            catch
            {
                return false;
            }
            return true;
        }

    }
} //Namespace
