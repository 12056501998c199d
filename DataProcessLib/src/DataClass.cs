/*
 * Defines the mode enums and small data holders for depth post-processing, plus the smoothing
 * filters that edit them. Each ProcessData pairs a source record with an EditDepth whose slot 0
 * holds the high-channel depth and slot 1 the low-channel depth. The filters in ClassFilter read
 * the raw Depth slot and split the series wherever consecutive record times are at least two
 * seconds apart. They smooth each run separately through CurveFit and write back only Depth_Edit,
 * so re-running a filter starts from the depths as read rather than from earlier edits. The static
 * converters in ProcessData then turn the edited points into temp-file or result entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using HCollector.DataSturct;

namespace DataProcessLib
{
    public enum AreaModel
    {
        /// <summary>
        /// 1)单测站区 地方坐标系下测线
        /// </summary>
        OneStation = 0,
        /// <summary>
        /// 2)双测站区 地心坐标系下测线
        /// </summary>
        TwoStation,
        /// <summary>
        /// 3）三测站区
        /// </summary>
        ThreeStation,
        TwoStationCJ,
    }

    /// <summary>
    /// 深度解算模式
    /// </summary>
    public enum DepthModel : int 
    {
        /// <summary>
        /// 单点模式
        /// </summary>
        SingleModel = 0,
        /// <summary>
        /// 双点模式
        /// </summary>
        DoubleModel = 1,
        /// <summary>
        /// 多波束模式
        /// </summary>
        MultiModel  = 2,
    }
   
    public enum CorrectResult
    { 
        Success =0,
        NotinTimeArea =1,
        NotinArea =2,
        Fail =3,
    }

    /// <summary>
    /// 采样方式
    /// </summary>
    public enum SamplingModel : int
    { 
        /// <summary>
        /// 按距离采样
        /// </summary>
        Setdistance = 0,
        /// <summary>
        /// 按Mark采样
        /// </summary>
        SetMark =1 ,
        /// <summary>
        /// 按距离采样，并插入Mark
        /// </summary>
        SetdisInsert = 2,
    }

    /// <summary>
    /// 范围值
    /// </summary>
    public struct Range
    {
        /// <summary>
        /// 上值
        /// </summary>
        public float Max;

        /// <summary>
        /// 低值
        /// </summary>
        public float Min;

        /// <summary>
        /// 初始化范围值
        /// </summary>
        /// <param name="min">下值</param>
        /// <param name="max">上值</param>
        public Range(float min, float max)
        {
            // Parameters come in (min, max) order, opposite to the field order; new Range(2, 8)
            // gives Min 2 and Max 8.
            Max = max;
            Min = min;
        }
    }

    /// <summary>
    /// 潮位模式
    /// </summary>
    public enum TideModel : int
    {
        /// <summary>
        /// 单一测站模式
        /// </summary>
        SingleStation = 0,
        /// <summary>
        /// 区域差比模式
        /// </summary>
        Area = 1,
        /// <summary>
        /// 固定差模式
        /// </summary>
        FixedError = 2,
    }

    public enum SmoothModel
    { 
        Default,
        MedianSmooth,
        WeighingSmooth,
        StatisticsSmooth,
    }

    #region Smooth
    [Serializable]
    public class ProcessData
    {
        /// <summary>
        /// Gives DepthData fresh two-slot arrays and OriginalData a new record, so the converters
        /// and filters can index DepthData and read OriginalData without null checks.
        /// </summary>
        public ProcessData()
        {
            DepthData = new EditDepth();
            PointName = 0;
            MarkStr = "";
            IsSampled = false ;
            OriginalData = new SingleRecord();
        }
         
        public EditDepth DepthData;
        public int PointName;
        public SingleRecord OriginalData;
        public string MarkStr;
        public bool IsSampled;

        /// <summary>
        /// Only points flagged IsSampled yield a result. Their edited high and low depths
        /// (Depth_Edit slots 0 and 1) are written into the SampleDepthH and SampleDepthL fields of
        /// rd.OrgData. Unsampled points return false, with rd left as an empty new instance.
        /// </summary>
        static bool processToResult(ProcessData pd, out SCollector.FunctionClass.ResPointData rd)
        {
            rd = new SCollector.FunctionClass.ResPointData();
            if (pd.IsSampled)
            {
                rd.OrgData = pd.OriginalData;
                rd.OrgData.SampleDepthH = pd.DepthData.Depth_Edit[0];
                rd.OrgData.SampleDepthL = pd.DepthData.Depth_Edit[1];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies every point regardless of IsSampled and narrows the edited double depths to
        /// float, so a later read can restore both the flag and the edits.
        /// </summary>
        static SCollector.FunctionClass.TempPointData processToTemp(ProcessData pd)
        {
            SCollector.FunctionClass.TempPointData td = new SCollector.FunctionClass.TempPointData();
            td.OrgData = pd.OriginalData;
            td.IsSampled = pd.IsSampled;
            td.HighCorrect =  (float)pd.DepthData.Depth_Edit[0];
            td.LowCorrect  =  (float)pd.DepthData.Depth_Edit[1];
            return td;
        }

        /// <summary>
        /// The output keeps one entry per input point in the same order, which ReadSurveydata
        /// relies on when it maps temp entries back by index.
        /// </summary>
        public static SCollector.FunctionClass.TempPointData[] ProsessToTemp(ProcessData[] pdlist)
        {
            int n = pdlist.Length;
            List<SCollector.FunctionClass.TempPointData> rdlsit = new List<SCollector.FunctionClass.TempPointData>();
            for (int i = 0; i < n; i++)
            {
                rdlsit.Add(processToTemp(pdlist[i]));
            }
            return rdlsit.ToArray();
        }

        /// <summary>
        /// Code is the point's 1-based position in the full input, not in the output, so gaps
        /// remain: if only points 0 and 2 are sampled, the results carry codes 1 and 3.
        /// </summary>
        public static SCollector.FunctionClass.ResPointData[] ProcessToResult(ProcessData[] pdlist)
        {
            int n = pdlist.Length;
            SCollector.FunctionClass.ResPointData rd;
            List<SCollector.FunctionClass.ResPointData> rdlsit = new List<SCollector.FunctionClass.ResPointData> ();
            for (int i = 0; i < n; i++)
            {
                if (processToResult(pdlist[i], out rd))
                {
                    rd.Code = i + 1;
                    rdlsit.Add(rd);
                }
            }
            return rdlsit.ToArray();
        }
    }

    [Serializable]
    public class EditDepth
    {
        /// <summary>
        /// Each array has two slots, index 0 for the high channel and index 1 for the low channel.
        /// Quality and Valid hold 0 or 1 flags. Depth keeps the depth as read, and Depth_Edit holds
        /// the value after editing.
        /// </summary>
        public int[] Quality;
        public int[] Valid;
        public double[] Depth;
        public double[] Depth_Edit;

        public EditDepth()
        {
            Quality = new int[2];
            Valid = new int[2];
            Depth = new double[2];
            Depth_Edit = new double[2];
        }
    }

    /// <summary>
    ///  滤波
    /// </summary>
    public static class ClassFilter
    {
        /// <summary>
        /// 寻找GCD异常值
        /// </summary>
        /// <param name="tempdata"></param>
        /// <returns></returns>
        public static int[] GetErrPos(ProcessData[] tempdata)
        {
            // Compares each point with the next on the high channel, then on the low channel only
            // if the high pair did not flag. A jump counts when the difference exceeds 10% of the
            // first value and the first point carries the matching quality bit (0x01 for high,
            // 0x02 for low). The second point's index is recorded. Example: depths 10 then 12
            // differ by 2, which is more than 1, so index i+1 is added.
            List<int> errpt = new List<int>();
 
            for (int i = 0; i < tempdata.Length - 1; i++)
            {
                double a = tempdata[i].OriginalData.SampleDepthH;
                double b = tempdata[i + 1].OriginalData.SampleDepthH;

                if (Math.Abs(a - b) > Math.Abs(a) * 0.1 && ((int)tempdata[i].OriginalData.SampleQuality & 0x01) != 0)
                {
                    errpt.Add(i + 1);
                    // Skips the flagged point as a comparison base; with the loop's own increment,
                    // the next pair starts at i+2.
                    i++;
                    continue;
                }
                a = tempdata[i].OriginalData.SampleDepthL;
                b = tempdata[i + 1].OriginalData.SampleDepthL;

                if (Math.Abs(a - b) > Math.Abs(a) * 0.1 && ((int)tempdata[i].OriginalData.SampleQuality & 0x02) != 0)
                {
                    errpt.Add(i + 1);
                    i++;
                }
            }

            return errpt.ToArray ();
        }

        /// <summary>
        /// Breaks the channel chosen by id (0 high, 1 low) into runs of raw Depth values. A new run
        /// starts whenever a point's time is at least 2000 ms after the previous point. The runs
        /// are appended to outData in order and together hold every point exactly once, so
        /// concatenating them restores the original indexing. An empty input still yields one empty
        /// run, and any other id adds nothing.
        /// </summary>
        static void splitDatat(ref List<double[]> outData, ProcessData[] tempdata, int id)
        {
            int n = tempdata.Length;
            List<double> stt = new List<double>();
            if (id == 0)
            {
                for (int i = 0; i < n; i++)
                {
                    stt.Add(tempdata[i].DepthData.Depth[0]);
                    if (i > 0)
                    {
                        var ts = tempdata[i].OriginalData.Time - tempdata[i - 1].OriginalData.Time ;
                        if (ts.TotalMilliseconds >= 2000)
                        { 
                            // The current point was already added, so it is moved out of the old
                            // segment to open the new one. Example: times 0,1,4 s give
                            // [d0,d1],[d2].
                            outData.Add(stt.GetRange(0, stt.Count - 1).ToArray ());
                            stt = new List<double>() { tempdata[i].DepthData.Depth[0] };
                        }
                    }                    
                }
                outData.Add(stt.ToArray());
            }
            else if (id == 1)
            {
                for (int i = 0; i < n; i++)
                {
                    stt.Add(tempdata[i].DepthData.Depth[1]);
                    if (i > 0)
                    {
                        var ts = tempdata[i].OriginalData.Time - tempdata[i - 1].OriginalData.Time;
                         if (ts.TotalMilliseconds >= 2000)
                        { 
                            outData.Add(stt.GetRange(0, stt.Count - 1).ToArray ());
                            stt = new List<double>() { tempdata[i].DepthData.Depth[1] };
                        }
                    }                    
                }
                outData.Add(stt.ToArray ());
            }
        }

        /// <summary>
        /// 中值平滑
        /// </summary>
        /// <param name="tempdata"></param>
        /// <param name="windowLimit"></param>
        /// <returns></returns>
        public static bool Median(ProcessData[] tempdata, int windowLimit , bool high )
        {
            // Only Median rejects an input shorter than the window; it then returns false and
            // leaves Depth_Edit untouched.
            if (tempdata.Length < windowLimit)
                return false;
            
            List<double[]> outData = new List<double[]>();
            int id = 0;
            if (high)
                id = 0;
            else
                id = 1;
            splitDatat(ref outData, tempdata, id);

            List<double> outoutdata = new List<double>();
            for (int i = 0; i < outData.Count; i++)
            {
                double[] result = new double[outData[i].Length];
                // Each run is filtered on its own, so the window never spans a time gap. The
                // result array is sized to the run, so the concatenated output lines up index for
                // index with tempdata.
                HCollector.FunctionClass.CurveFit.midfilter(outData[i], windowLimit, ref result);
                outoutdata.AddRange(result); 
            }

            for (int i = 0; i < tempdata.Length; i++)
            {
                // Only Depth_Edit is written; Depth keeps the read values that splitDatat uses on
                // the next pass.
                tempdata[i].DepthData.Depth_Edit[id] = outoutdata[i];
            }
            return true;
        }

        /// <summary>
        /// 加权平滑
        /// </summary>
        /// <param name="tempdata"></param>
        /// <param name="windowLimit"></param>
        /// <returns></returns>
        public static bool Weighing(ProcessData[] tempdata , int windowLimit , bool high)
        {
            // Follows the same split, filter-per-run and write-back steps as Median, using
            // CurveFit.WeightedAverage and without Median's length check against the window.
            List<double[]> outData = new List<double[]>();
            int id = 0;
            if (high)
                id = 0;
            else
                id = 1;

            splitDatat(ref outData, tempdata, id);

            List<double > outoutdata = new List<double>();
            for (int i = 0; i < outData.Count; i++)
            {
                double[] result = new double[outData[i].Length];
                HCollector.FunctionClass.CurveFit.WeightedAverage(outData[i], windowLimit, ref result);
                outoutdata.AddRange(result);
            }

            for (int i = 0; i < tempdata.Length; i++)
            {
                tempdata[i].DepthData.Depth_Edit[id] = outoutdata[i];
            }
            return true;
        }

        /// <summary>
        /// 统计量滤波
        /// </summary>
        /// <param name="tempdata"></param>
        /// <param name="windowLimit"></param>
        /// <param name="par"></param>
        /// <returns></returns>
        public static bool Statistics(ProcessData[] tempdata, int windowLimit, double par, bool high)
        {
            // Follows the same flow as Weighing, passing par along with the window to
            // CurveFit.StatisticMethod.
            List<double[]> outData = new List<double[]>();
            int id = 0;
            if (high)
                id = 0;
            else
                id = 1;
            splitDatat(ref outData, tempdata, id);

            List<double> outoutdata = new List<double>();
            for (int i = 0; i < outData.Count; i++)
            {
                double[] result = new double[outData[i].Length];
                HCollector.FunctionClass.CurveFit.StatisticMethod(outData[i], windowLimit, par, ref result);
                outoutdata.AddRange(result);
            }

            for (int i = 0; i < tempdata.Length; i++)
            {
                tempdata[i].DepthData.Depth_Edit[id] = outoutdata[i];
            }
            return true;
        }
    }
    #endregion

    /// <summary>
    /// 采样参数类
    /// </summary>
    [Serializable]
    public class SamplingSet
    {
        public SamplingModel Model = SamplingModel.Setdistance;

        /// <summary>
        /// 采样间距，默认20M
        /// </summary>
        public double SamplingInservel = 20;

        /// <summary>
        /// 启动状态，默认是关闭
        /// </summary>
        public bool IsSampling = false;
    }


}
