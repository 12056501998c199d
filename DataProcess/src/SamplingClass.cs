/*
 * Reads a recorded single-beam survey file into a list of per-sounding ProcessData and can correct
 * each sounding's position and depth with a native bathymetry solver. The solver is fed attitude
 * and heading that are matched to each sounding by time. Before ReadSurveydata runs, LoadFileList
 * must fill the file list and CurrentFile must be set, since ReadSurveydata reads CurrentFile's
 * paths and writes its DepthM and GcdType. Edits saved in a matching .mapf temp file are then laid
 * over the fresh data. LoadFileList and SaveLogInfo keep a log.txt in the result folder that links
 * each record file to a sampling result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HCollector.FunctionClass;
using SCollector;
using SCollector.FunctionClass;
using System.Runtime.InteropServices;
using HCollector.DataSturct;
using DataQuality = HCollector.DataSturct.SingleRecord.DepthQuality;

namespace DataProcess
{
    /// <summary>
    /// 采样数据处理类
    /// </summary>
    public class SamplingClass
    {
        #region 私有成员
        /// <summary>
        /// 当前处理文件
        /// </summary>
        private FileAttribute currentFile;
        /// <summary>
        /// 处理数据集合
        /// </summary>
        public List<ProcessData> processDataList;
        /// <summary>
        /// 换能器安装偏心参数
        /// </summary>
        public SurveyFile.SingleInstallParam TransducerOffset;
        /// <summary>
        /// MRU安装偏心参数
        /// </summary>
        public SurveyFile.SingleInstallParam MRUOffset;
        /// <summary>
        /// GNSS安装偏心参数
        /// </summary>
        public SurveyFile.SingleInstallParam GNSSOffset;
        /// <summary>
        /// 校准参数
        /// </summary>
        public SurveyFile.SingleCalibrationParam Calibration;
        /// <summary>
        /// 记录文件集合
        /// </summary>
        private List<FileAttribute> dataFileList;

        /// <summary>
        /// Set by ReadSurveydata to the file's GNSS offset Z, or to the project's antenna height
        /// when that Z is exactly 0.
        /// </summary>
        public double GNSSH;
        #endregion


        #region 公开成员
        /// <summary>
        /// 所有记录文件夹
        /// </summary>
        public string RecordDatapath;
        /// <summary>
        /// 保存文件夹
        /// </summary>
        public string ResultDatapath;

        /// <summary>
        /// [function]初始化PCSBathymetryTc_Solver对象指针（需调用FreeSolver进行释放）
        /// </summary>
        /// <param name="ptr_solver">PCSBathymetryTc_Solver对象指针</param>
        [DllImport("libALkplBathymetryTc_cbb", EntryPoint = "kplBathymetryTc_InitSolver", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void kplBathymetryTc_InitSolver([MarshalAs(UnmanagedType.SysInt)] IntPtr ptr_solver);

        /// <summary>
        /// [function]设置快速解算测深初值
        /// </summary>
        /// <param name="ptr_solver">[input]kplBathymetryTc_t对象</param>
        /// <param name="attPRY_v2b">[input]换能器相对于量测部件坐标系的姿态角，依次为俯仰、横滚、艏向，单位弧度</param>
        /// <param name="Lv_vg">[input]换能器在量测部件坐标系下的坐标，依次为x、y、z，单位米</param>
        /// <param name="beamwidth">[input]声波半波束宽度，单位弧度</param>
        [DllImport("libALkplBathymetryTc_cbb", EntryPoint = "kplBathymetryTc_InputOption", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void kplBathymetryTc_InputOption([MarshalAs(UnmanagedType.SysInt)] IntPtr ptr_solver, double[] attPRY_v2b, double[] Lv_vg, double beamwidth);


        /// <summary>
        /// [function]计算测量点位坐标
        /// </summary>
        /// <param name="ptr_solver">[input]kplBathymetryTc_t对象</param>
        /// <param name="gnss_blh">[input]GNSS天线相位中心的(B,L,H)，单位弧度和米</param>
        /// <param name="pitch">[input]量测部件姿态俯仰角，单位弧度</param>
        /// <param name="roll">[input]量测部件姿态横滚角，单位弧度</param>
        /// <param name="heading">[input]量测部件姿态航向角，，单位弧度</param>
        /// <param name="meas">[input]量测的换能器至测量点的斜距，单位米</param>
        /// <param name="target_blh">[output]测量点的位置(B,L,H)，其中，B,L单位弧度，H为测量点大地高，单位米</param>
        /// <param name="depth">[output]测量深度，单位米</param>
        /// <returns>计算结果状态值：1-成功；0-失败</returns>
        [DllImport("libALkplBathymetryTc_cbb", EntryPoint = "kplBathymetryTc_Process", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int kplBathymetryTc_Process([MarshalAs(UnmanagedType.SysInt)] IntPtr ptr_solver, double[] gnss_blh, double pitch, double roll, double heading, double meas, double[] target_blh, out double depth);


        /// <summary>
        /// [function]释放PCSBathymetryTc_Solver对象指针
        /// </summary>
        /// <param name="ptr_solver">PCSBathymetryTc_Solver对象指针</param>
        [DllImport("libALkplBathymetryTc_cbb", EntryPoint = "kplBathymetryTc_FreeSolver", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void kplBathymetryTc_FreeSolver([MarshalAs(UnmanagedType.SysInt)] IntPtr ptr_solver);

        /// <summary>
        /// 当前文件
        /// </summary>
        public FileAttribute CurrentFile { get => currentFile; set => currentFile = value; }
        /// <summary>
        /// 处理数据集合
        /// </summary>
        public ProcessData[] ProcessDataList => processDataList.ToArray();
        /// <summary>
        /// 文件集合
        /// </summary>
        public FileAttribute[] FileList
        {
            // Read under the same lock as LoadFileList, so a list being loaded is never seen half done.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get { return dataFileList.ToArray(); }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="recordPath"></param>
        /// <param name="resultPath"></param>
        public SamplingClass(string recordPath, string resultPath)
        {
            RecordDatapath = recordPath;
            ResultDatapath = resultPath;
            // Both lists start empty, so ProcessDataList and FileList return empty arrays before
            // any load; the four parameter objects stay at defaults until ReadSurveydata copies in
            // the file's values.
            processDataList = new List<ProcessData>();
            dataFileList = new List<FileAttribute>();
            TransducerOffset = new SurveyFile.SingleInstallParam();
            MRUOffset = new SurveyFile.SingleInstallParam();
            GNSSOffset = new SurveyFile.SingleInstallParam();
            Calibration = new SurveyFile.SingleCalibrationParam();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 计算方位角
        /// </summary>
        /// <param name="N1"></param>
        /// <param name="E1"></param>
        /// <param name="N2"></param>
        /// <param name="E2"></param>
        /// <returns></returns>
        protected double Azimuth(double N2, double E2, double N1, double E1)
        {
            // Returns the direction from point (N2,E2) to point (N1,E1) in degrees clockwise from
            // north, in 0..360: acos(DN/D) gives 0..180 and a westward DE moves it to the other
            // half. For example DN=0, DE=1 gives 90, and DN=0, DE=-1 gives 360-90=270.
            double DN = N1 - N2, DE = E1 - E2, D, azimuth;

            D = Math.Sqrt(DN * DN + DE * DE);

            // Points less than 0.1 mm apart have no usable direction, and dividing by a D near
            // zero would blow up, so 0 is returned.
            if (D < 1e-4)
                return 0;

            azimuth = Math.Acos(DN / D);

            if (DE < 0) azimuth = 2 * Math.PI - azimuth;

            return azimuth / Math.PI * 180;
        }

        /// <summary>
        /// 读取测量数据
        /// </summary>
        /// <param name="isRPHCorrect">是否进行姿态改正</param>
        /// <returns>读取状态</returns>

        public bool ReadSurveydata(bool isRPHCorrect = false)
        {
            // Reads the current file's soundings and gives each a GPS quality from the fixes
            // around it. It can also run the solver on each sounding, builds processDataList in
            // record order, then lays saved edits over it. It returns true unless opening or
            // reading the file throws or fails.
            try
            {
                ProcessData processData;
                SurveyFile surveyFile = new SurveyFile();
                try
                {
                    // If the file cannot be opened, the method returns before clearing, so the
                    // previous processDataList is kept.
                    if (!surveyFile.Open(currentFile.FileDatapath, OpenMode.Read)) return false;
                    processDataList.Clear();

                    SingleRecord[] singleRecords = surveyFile.ReadSingleRecords();
                    RPHInfo[] rphArray = surveyFile.ReadPRHInfo();
                    HeadingInfo[] headingArray = surveyFile.ReadHeadingInfo();
                    // The class-level offsets and calibration are replaced with this file's, so
                    // they always describe the last file read.
                    TransducerOffset = surveyFile.TransducerOffset;
                    MRUOffset = surveyFile.MRUOffset;
                    GNSSOffset = surveyFile.GNSSOffset;
                    Calibration = surveyFile.Calibration;

                    object[] packets = (object[])surveyFile.ReadAllPackets();
                    List<GPSInfo> gpsArray = new List<GPSInfo>();
                    foreach (var p in packets)
                    {
                        if (p is GPSInfo)
                        {
                            gpsArray.Add((GPSInfo)p);
                        }
                    }
                    // Falls back to the project antenna height only when the file's GNSS Z offset
                    // is exactly zero.
                    if (GNSSOffset.Z == 0)
                    {
                        GNSSH = HiMaxSys.ProjectTask.BoatShape.AntennaHeight;//获取GNSS高程
                    }
                    else
                    { GNSSH = GNSSOffset.Z; }
                    // count is where the next record's GPS search resumes, so fixes before it are
                    // never revisited; the matching depends on records and GPS fixes both being in
                    // time order.
                    int count = 0;
                    for (int i = 0; i < singleRecords.Length; i++)
                    {
                        for (int j = count; j < gpsArray.Count - 1; j++)
                        {

                            // Looks for the fix pair with gpsArray[j].Time <= record time <
                            // gpsArray[j+1].Time.
                            if (singleRecords[i].Time.Subtract(gpsArray[j + 1].Time).TotalMilliseconds < 0)
                            {
                                if (singleRecords[i].Time.Subtract(gpsArray[j].Time).TotalMilliseconds >= 0)
                                {
                                    byte qualityA = (byte)gpsArray[j].Quality, qualityB = (byte)gpsArray[j + 1].Quality;
                                    byte quality;
                                    // When both fixes carry quality codes of 4 or less, the record
                                    // takes the lower one; e.g. codes 4 and 2 give 2.
                                    if (qualityA <= 4 && qualityB <= 4)
                                    {
                                        quality = Math.Min(qualityA, qualityB);
                                        singleRecords[i].GpsQuality = (GPSInfo.GPSQuality)quality;
                                        count = j;
                                        break;
                                    }
                                    else if (qualityA == (byte)GPSInfo.GPSQuality.ShortBaseline || qualityB == (byte)GPSInfo.GPSQuality.ShortBaseline)
                                    {
                                        // With a ShortBaseline fix in the pair, a partner coded 4
                                        // makes the record ShortBaseline without advancing count;
                                        // otherwise the lower code of the two is used.
                                        if (qualityA == 4 || qualityB == 4)
                                        {
                                            singleRecords[i].GpsQuality = GPSInfo.GPSQuality.ShortBaseline;
                                            break;
                                        }
                                        else
                                        {
                                            byte quality_tmp = Math.Min(qualityA, qualityB);
                                            singleRecords[i].GpsQuality = (GPSInfo.GPSQuality)quality_tmp;
                                            count = j;
                                            break;
                                        }
                                    }
                                    // A bracketing pair that fits neither rule leaves the quality
                                    // unchanged and the search moves on to the next j.
                                    continue;
                                }
                            }
                            // A fix at or after the record is used only when it is the very first
                            // fix and under 1000 ms later. Records that match nothing keep the
                            // GpsQuality read from the file.
                            if (gpsArray[j].Time.Subtract(singleRecords[i].Time).TotalMilliseconds >= 0)
                            {
                                if (gpsArray[j].Time.Subtract(singleRecords[i].Time).TotalMilliseconds < 1000 && j == 0)
                                {
                                    singleRecords[i].GpsQuality = gpsArray[j].Quality;
                                    count = j;
                                    break;
                                }
                            }
                            continue;
                        }

                    }

                    //Position adjustment
                    DevicePosition offset = HiMaxSys.ProjectTask.DevicePositionParam;
                    // a and b are the X and Y offsets of the GPS antenna relative to the
                    // transducer, taken from the project settings, not from the file's offsets; H
                    // is the project antenna height.
                    float a = offset.GpsPosX - offset.TransducerPosX;
                    float b = offset.GpsPosY - offset.TransducerPosY;
                    double H = HiMaxSys.ProjectTask.BoatShape.AntennaHeight;

                    // 计算处理后
                    for (int i = 0; i < singleRecords.Length; i++)
                    {
                        double pitch = 0, roll = 0, heave = 0, heading = 0, B = 0, L = 0;
                        // update position
                        if (isRPHCorrect && SearchRPHByTime(rphArray, singleRecords[i].Time, ref pitch, ref roll, ref heave) && SearchHeadingByTime(headingArray, singleRecords[i].Time, ref heading))
                        {
                            // Keeps heading in degrees within 0..360; e.g. -30 becomes 330.
                            if (heading < 0) heading += 360;

                            double[] attPRY_v2b = { ParasSetForm.BeamAngleP, ParasSetForm.BeamAngleR, ParasSetForm.BeamAngleH };
                            double[] Lv_vg = { a, b, H };
                            double azimuth = (1 * heading) * Math.PI / 180;//v2b状态
                            // The (a, b) offset is rotated by heading and added to the sample's
                            // north/east before conversion to latitude/longitude. With heading
                            // 90°, a=1 and b=0, north gains cos 90°=0 and east gains sin 90°=1, so
                            // the point moves 1 m east.
                            HiMaxSys.CurrentCoord.xytoBL(singleRecords[i].SampleNorth + a * Math.Cos(azimuth) - b * Math.Sin(azimuth), singleRecords[i].SampleEast + a * Math.Sin(azimuth) + b * Math.Cos(azimuth), ref B, ref L);
                            // The height given to the solver is the record's height plus the
                            // antenna height H.
                            double[] gnss_blh = { B, L, singleRecords[i].Height + H };
                            double[] target_blh = new double[3];
                            int szVendor = 1024;
                            // A 1024-character buffer of spaces is placed in the struct as its
                            // error_message field.
                            char[] vendor = Enumerable.Repeat(' ', szVendor).ToArray();

                            try
                            {
                                kplBathymetryTc_t data = new kplBathymetryTc_t();
                                data.ptr_processor = IntPtr.Zero;

                                //分配内存
                                data.nbyte = 0;
                                data.error_message = vendor;
                                // Unmanaged memory of the marshalled struct's size is allocated
                                // for each sounding. It is released in the finally blocks below.
                                IntPtr ptrSolver = Marshal.AllocHGlobal(Marshal.SizeOf(data));
                                try
                                {
                                //拷贝数据到分配内存
                                Marshal.StructureToPtr(data, ptrSolver, false);
                                // InitSolver must run on the copied struct before InputOption and
                                // Process, and FreeSolver must run before FreeHGlobal releases the
                                // memory it lives in; the nested finally blocks keep that order
                                // even when a call throws.
                                kplBathymetryTc_InitSolver(ptrSolver);
                                try
                                {
                                // Options are set again for every sounding: the form's three beam
                                // angles as the transducer attitude, the lever arm {a, b, H}, and
                                // ParasSetForm.BeamAngle as the beam width.
                                kplBathymetryTc_InputOption(ptrSolver, attPRY_v2b, Lv_vg, ParasSetForm.BeamAngle);
                                double meas = singleRecords[i].SampleDepthH;
                                double depth = 0;
                                double N = 0, E = 0;
                                // pitch and roll arrive from SearchRPHByTime in radians and are
                                // turned back into degrees here; heading goes in as the degree
                                // value found above.
                                int status = kplBathymetryTc_Process(ptrSolver, gnss_blh, pitch * 180 / Math.PI, roll * 180 / Math.PI, heading, meas, target_blh, out depth);
                                // The target B and L, and the target height plus depth, are
                                // projected back to grid north/east, and the projected height is
                                // written straight into the record's WaterHeight.
                                HiMaxSys.CurrentCoord.BLHtoxyh(target_blh[0], target_blh[1], target_blh[2] + depth, ref N, ref E, ref singleRecords[i].WaterHeight);
                                singleRecords[i].SampleNorth = N;
                                singleRecords[i].SampleEast = E;
                                singleRecords[i].SampleB = target_blh[0];
                                singleRecords[i].SampleL = target_blh[1];
                                // Position is updated whatever the status; only depth depends on
                                // it. Status 1 takes the solver's depth, and any other status uses
                                // WaterHeight minus the target height.
                                if (status == 1)
                                {
                                    singleRecords[i].SampleDepthH = depth;
                                }
                                else
                                {
                                    singleRecords[i].SampleDepthH = singleRecords[i].WaterHeight - target_blh[2];
                                }
                                processData = GetProcessDataFromSingleRecord(singleRecords[i]);
                                }
                                finally
                                {
                                    kplBathymetryTc_FreeSolver(ptrSolver);
                                }
                                }
                                finally
                                {
                                    Marshal.FreeHGlobal(ptrSolver);
                                }
                            }
                            catch (Exception e)
                            {
                                // An exception from marshalling or the native calls is printed,
                                // and the record is still added as it stands, so one failing
                                // sounding does not stop the rest of the file.
                                Console.WriteLine(e.Message);
                                processData = GetProcessDataFromSingleRecord(singleRecords[i]);
                            }
                        }
                        else // update height
                        {
                            processData = GetProcessDataFromSingleRecord(singleRecords[i]);
                        }
                        // PointName is the record's index in the file, so points keep file order.
                        processData.PointName = i;
                        processDataList.Add(processData);
                        // The file switches to DoubleModel as soon as any record has a valid Low
                        // depth (Valid[1]); nothing here switches it back.
                        if (currentFile.DepthM != DepthModel.DoubleModel && processData.DepthData.Valid[1] == 1) currentFile.DepthM = DepthModel.DoubleModel;
                    }

                    // The survey file is closed before its SrcSoftware is copied onto the current
                    // file.
                    surveyFile.Close();
                    currentFile.GcdType = surveyFile.SrcSoftware;

                    //提取经过偏改正的数据
                    try
                    {
                        // Saved edits are merged only when the .mapf temp file exists. Any
                        // exception in this block is swallowed, so the method still returns true
                        // with the unmerged data.
                        if (File.Exists(currentFile.FileTempPath))
                        {
                            TempPointData[] tempPointData = null;
                            if (HiMaxSys.SoftwareType == HiMaxType.HiMaxPloughSurvey)
                            {
                                // In plough-survey mode entries are matched by position: entry j
                                // applies only to processDataList[j] and only when their record
                                // numbers agree. This branch also copies HeightCorrect.
                                tempPointData = (TempPointData[])ProjectMapFileEx.ReadTempFile(currentFile.FileTempPath);
                                int length = 0;
                                if (tempPointData != null) length = tempPointData.Length;
                                for (int j = 0; j < length; j++)
                                {
                                    if (processDataList[j].OriginalData.RecordNumber == tempPointData[j].OrgData.RecordNumber)
                                    {
                                        processDataList[j].IsSampled = tempPointData[j].IsSampled;
                                        processDataList[j].DepthData.Depth_Edit[0] = tempPointData[j].HighCorrect;
                                        processDataList[j].DepthData.Depth_Edit[1] = tempPointData[j].LowCorrect;
                                        processDataList[j].HeightCorrect = tempPointData[j].HeightCorrect;
                                        processDataList[j].MarkStr = tempPointData[j].OrgData.MarkStr;
                                    }
                                }
                            }
                            else
                            {
                                tempPointData = (TempPointData[])ProjectMapFileEx.ReadTempFile(currentFile.FileTempPath);

                                if (tempPointData != null)
                                {
                                    // Otherwise each temp entry is looked up by record number,
                                    // searching forward from the last match, so entries must
                                    // follow record order. An entry with no match is skipped and
                                    // does not move start.
                                    int start = 0;
                                    for (int k = 0; k < tempPointData.Length; k++)
                                    {
                                        TempPointData temp = tempPointData[k];
                                        int index = -1;
                                        for (int j = start; j < processDataList.Count; j++)
                                        {
                                            if (processDataList[j].OriginalData.RecordNumber == temp.OrgData.RecordNumber)
                                            {
                                                index = j;
                                                start = j;
                                                break;
                                            }
                                        }
                                        if (index >= 0)
                                        {
                                            processDataList[index].IsSampled = temp.IsSampled;
                                            // Saved high and low corrections overwrite only the
                                            // edit depths; Depth keeps the values built from the
                                            // file.
                                            processDataList[index].DepthData.Depth_Edit[0] = temp.HighCorrect;
                                            processDataList[index].DepthData.Depth_Edit[1] = temp.LowCorrect;
                                            processDataList[index].MarkStr = temp.OrgData.MarkStr;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                catch
                {
                    // Any failure while reading returns false; processDataList keeps whatever
                    // records were added before the failure.
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 指定时的pitch，roll,heave
        /// </summary>
        /// <param name="prhArray"></param>
        /// <param name="time"></param>
        /// <param name="pitch"></param>
        /// <param name="roll"></param>
        /// <param name="heave"></param>
        /// <returns></returns>
        private bool SearchRPHByTime(RPHInfo[] prhArray, DateTime time, ref double pitch, ref double roll, ref double heave)
        {
            // Finds valid attitude samples around time and returns pitch and roll in radians.
            // Heave is left untouched unless a suitable sample supplies it, and the method returns
            // false when no valid sample lies close enough.
            RPHInfo currentRPH = null;
            RPHInfo nextRPH = null;
            int i;
            TimeSpan ds;
            double dtPositive = 0, dtNegative = 0;

            if (prhArray.Length < 1)
            {
                return false;
            }

            // The scan runs backward and skips Quality 0 samples. Each sample at or after time
            // overwrites nextRPH, and the first one before time sets currentRPH, so for a
            // time-ordered array they end as the nearest samples on either side. When no valid
            // sample lies at or after time the loop never breaks, and currentRPH ends as the
            // earliest valid sample.
            i = prhArray.Length - 1;
            while (i >= 0)
            {
                if (prhArray[i].Quality != 0)
                {
                    ds = prhArray[i].Time.Subtract(time);
                    if (ds.TotalMilliseconds >= 0)
                    {
                        nextRPH = prhArray[i];
                    }
                    else
                    {
                        currentRPH = prhArray[i];
                    }

                    if ((currentRPH != null) && (nextRPH != null))
                    {
                        break;
                    }
                }
                i--;
            }

            if ((currentRPH == null) && (nextRPH == null))
            {
                return false;
            }

            if (currentRPH == null)
            {
                // Only a later sample exists: it is used as is if it is no more than 1000 ms away.
                ds = nextRPH.Time.Subtract(time);
                //此插值周期恒为 1000 毫秒。
                if (Math.Abs(ds.TotalMilliseconds) > 1000)
                {
                    return false;
                }
                pitch = nextRPH.Pitch * Math.PI / 180.0;
                roll = nextRPH.Roll * Math.PI / 180.0;
                if ((nextRPH.Quality & RPHInfo.RPHQuality.INSRoll) != 0)
                {
                    heave = nextRPH.Heave;
                }
                return true;
            }

            if (nextRPH == null)
            {
                // Heave is taken from currentRPH before the 1000 ms check and without the INSRoll
                // test, so it is set even when false is returned.
                heave = currentRPH.Heave;
                ds = currentRPH.Time.Subtract(time);
                if (Math.Abs(ds.TotalMilliseconds) > 1000)
                {
                    return false;
                }
                pitch = currentRPH.Pitch * Math.PI / 180.0;
                roll = currentRPH.Roll * Math.PI / 180.0;
                return true;
            }

            // Both gaps are in milliseconds and non-negative; interpolation happens only when the
            // samples are more than 1 ms apart in total.
            dtPositive = nextRPH.Time.Subtract(time).TotalMilliseconds; // 正峰值
            dtNegative = time.Subtract(currentRPH.Time).TotalMilliseconds;  // 负峰值

            //做插值
            if (dtPositive + dtNegative > 1)
            {
                // Each sample is weighted by the gap to the other one. For example, a previous
                // sample 200 ms earlier with pitch 1° and a next sample 800 ms later with pitch 3°
                // give (800·1 + 200·3)/1000 = 1.4°, which is then converted to radians.
                pitch = (dtPositive * currentRPH.Pitch + dtNegative * nextRPH.Pitch) / (dtPositive + dtNegative) * Math.PI / 180.0;
                roll = (dtPositive * currentRPH.Roll + dtNegative * nextRPH.Roll) / (dtPositive + dtNegative) * Math.PI / 180.0;

                bool currentValid = (currentRPH.Quality & RPHInfo.RPHQuality.INSRoll) != 0;
                bool nextValid = (nextRPH.Quality & RPHInfo.RPHQuality.INSRoll) != 0;
                // Heave is interpolated only when both samples carry INSRoll; if just one does,
                // its heave is used, and if neither does, heave keeps the caller's value.
                if (currentValid && nextValid)
                {
                    heave = (dtPositive * currentRPH.Heave + dtNegative * nextRPH.Heave) / (dtPositive + dtNegative);
                }
                else if (currentValid)
                {
                    heave = currentRPH.Heave;
                }
                else if (nextValid)
                {
                    heave = nextRPH.Heave;
                }
            }
            else
            {
                // Samples 1 ms or less apart are not interpolated; the previous one is used.
                pitch = currentRPH.Pitch * Math.PI / 180.0;
                roll = currentRPH.Roll * Math.PI / 180.0;
                if ((currentRPH.Quality & RPHInfo.RPHQuality.INSRoll) != 0)
                {
                    heave = currentRPH.Heave;
                }
            }

            return true;
        }
        /// <summary>
        /// 航向数据
        /// </summary>
        /// <param name="headingArray"></param>
        /// <param name="time"></param>
        /// <param name="heading"></param>
        /// <returns></returns>
        private bool SearchHeadingByTime(HeadingInfo[] headingArray, DateTime time, ref double heading)
        {
            // Uses the same backward scan as SearchRPHByTime over heading samples, but does not
            // interpolate: a bracketing pair yields the earlier sample's heading, in the degrees
            // stored.
            HeadingInfo currentHeading = null;
            HeadingInfo nextHeading = null;
            TimeSpan ds;
            int i;
            double dtPositive = 0, dtNegative = 0;

            if (headingArray.Length < 1)
            {
                return false;
            }

            i = headingArray.Length - 1;
            while (i >= 0)
            {
                if (headingArray[i].Quality != 0)
                {
                    ds = headingArray[i].Time.Subtract(time);
                    if (ds.TotalMilliseconds >= 0)
                    {
                        nextHeading = headingArray[i];
                    }
                    else
                    {
                        currentHeading = headingArray[i];
                    }

                    if ((currentHeading != null) && (nextHeading != null))
                    {
                        break;
                    }
                }
                i--;
            }

            if ((currentHeading == null) && (nextHeading == null))
            {
                return false;
            }

            if (currentHeading == null)
            {
                ds = nextHeading.Time.Subtract(time);
                // 此插值周期恒为 1000 毫秒。
                if (Math.Abs(ds.TotalMilliseconds) > 1000)
                {
                    return false;
                }
                heading = nextHeading.Heading;
                return true;
            }

            if (nextHeading == null)
            {
                // Heading is set from the earlier sample before the 1000 ms check, so it is filled
                // even when false is returned.
                heading = currentHeading.Heading;
                ds = currentHeading.Time.Subtract(time);
                if (Math.Abs(ds.TotalMilliseconds) > 1000)
                {
                    return false;
                }
                return true;
            }

            dtPositive = nextHeading.Time.Subtract(time).TotalMilliseconds;   // 正峰值
            dtNegative = time.Subtract(currentHeading.Time).TotalMilliseconds;  // 负峰值
            // When the bracketing samples are 1 ms or less apart, heading keeps the value passed
            // in (0 from ReadSurveydata) and true is still returned.
            if (dtPositive + dtNegative > 1)
            {
                heading = currentHeading.Heading;
            }

            return true;
        }

        /// <summary>
        /// 由单波束构建处理结构
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        private ProcessData GetProcessDataFromSingleRecord(SingleRecord record)
        {
            // Index 0 holds the High depth and index 1 the Low depth; Depth and Depth_Edit start
            // equal so later edits can differ from the raw value. Quality is 0 when the matching
            // Interpolated flag is set and 1 otherwise; Valid is 1 only when the matching Valid
            // flag is set.
            ProcessData data = new ProcessData();
            data.OriginalData = record;

            data.DepthData.Depth[0] = record.SampleDepthH;
            data.DepthData.Depth_Edit[0] = record.SampleDepthH;
            data.DepthData.Quality[0] = ((record.SampleQuality & DataQuality.HighInterpolated) != 0) ? 0 : 1;
            data.DepthData.Valid[0] = ((record.SampleQuality & DataQuality.HighValid) == 0) ? 0 : 1;

            data.DepthData.Depth[1] = record.SampleDepthL;
            data.MarkStr = record.MarkStr;
            data.DepthData.Depth_Edit[1] = record.SampleDepthL;
            data.DepthData.Quality[1] = ((record.SampleQuality & DataQuality.LowInterpolated) != 0) ? 0 : 1;
            data.DepthData.Valid[1] = ((record.SampleQuality & DataQuality.LowValid) == 0) ? 0 : 1;

            return data;
        }

        #endregion

        /// <summary>
        /// 读取记录文件列表
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void LoadFileList()
        {
            //读取MAP记录文件
            string fileName = "";
            // Runs under the instance lock that FileList also takes. The list is rebuilt only when
            // the record folder exists; otherwise the folder is created and the old list is kept.
            if (Directory.Exists(RecordDatapath))
            {
                dataFileList.Clear();
                DirectoryInfo folder = new DirectoryInfo(RecordDatapath);
                // Only *.mapr files are listed, each paired with a .mapf of the same name in the
                // result folder. Paths are joined by plain concatenation, so ResultDatapath must
                // end with a separator.
                FileInfo[] fileArray = folder.GetFiles("*.mapr");
                for (int i = 0; i < fileArray.Length; i++)
                {
                    fileName = Path.GetFileNameWithoutExtension(fileArray[i].FullName);

                    FileAttribute fa = new FileAttribute();
                    fa.FileName = fileName;
                    fa.FileDatapath = fileArray[i].FullName;
                    fa.FileTempPath = ResultDatapath + fileName + ".mapf";
                    dataFileList.Add(fa);
                }
            }
            else
            {
                Directory.CreateDirectory(RecordDatapath);
            }

            //读取处理结果文本信息
            if (!Directory.Exists(ResultDatapath))
            {
                // A newly created result folder has no log yet, so SamplingFile values are not
                // looked up.
                Directory.CreateDirectory(ResultDatapath);
                return;
            }
            Dictionary<string, string> data = new Dictionary<string, string>();
            try
            {
                // A missing or unreadable log.txt throws here and the exception is swallowed,
                // leaving the map empty so every SamplingFile becomes null below.
                StreamReader reader = new StreamReader(ResultDatapath + "log.txt");
                try
                {
                    while (!reader.EndOfStream)
                    {
                        // Each line reads name:sampling[:editmodel] as SaveLogInfo writes it, and
                        // only the first two fields are used. A line without a colon throws on
                        // processInfo[1] and a repeated name throws in Add; both are skipped, so
                        // the first entry for a name wins. Entries whose .mapf no longer exists
                        // are dropped.
                        string[] processInfo = reader.ReadLine().Split(':');
                        try
                        {
                            if (File.Exists(ResultDatapath + processInfo[1] + ".mapf"))
                            {
                                data.Add(processInfo[0], processInfo[1]);
                            }
                        }
                        catch { }
                    }
                }
                finally
                {
                    reader.Dispose();
                }
            }
            catch { }
            for (int i = 0; i < dataFileList.Count; i++)
            {
                // TryGetValue writes null when a file has no entry in the log.
                data.TryGetValue(FileList[i].FileName, out FileList[i].SamplingFile);
            }
        }

        /// <summary>
        /// 保存处理结果
        /// </summary>
        public void SaveLogInfo()
        {
            //记录Datapath ResultDatapath
            try
            {
                // log.txt is overwritten with one name:SamplingFile:EditModel line per listed
                // file, and String.Concat writes a null SamplingFile as empty. Write errors are
                // swallowed.
                StreamWriter writer = new StreamWriter(ResultDatapath + "log.txt");
                try
                {
                    for (int i = 0; i < dataFileList.Count; i++)
                    {
                        writer.WriteLine(String.Concat(new string[] { dataFileList[i].FileName, ":", dataFileList[i].SamplingFile, ":", dataFileList[i].EditModel.ToString() }));
                    }
                }
                finally
                {
                    writer.Dispose();
                }
            }
            catch { }
        }
    }
}
