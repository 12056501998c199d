/*
 * Finds suspect samples and smooths one depth channel of a ProcessData array. GetErrPos compares
 * neighbouring high and low depths against a quality bit and returns the indices of suspect
 * samples. Median, Weighing and Statistics each pick channel 0 (high) or 1 (low) and use
 * SplitByTime to cut Depth into runs at time gaps. They then pass each run to a CurveFit routine
 * and write the joined results back into Depth_Edit in the original order. That write-back works
 * only while the joined output has one value per input sample, in input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentProcess.DataStruct
{
    #region ClassFilter

    /// <summary>
    /// 数据特征点 筛选
    /// </summary> 
    public static class ClassFilter
    {
        #region 筛选坏数据

        /// <summary>
        /// 判断是否存在误采点
        /// </summary>
        /// <param name="tempdata"></param>
        /// <returns></returns>
        public static int[] GetErrPos(ProcessData[] tempdata)
        {
            List<int> poss = new List<int>();

            int i = 0;

            double depth1 = 0;
            double depth2 = 0;

            // Each sample is compared with the next one, so arrays with fewer than two samples
            // return an empty result. Each step checks the high depth first and then the low
            // depth.
            for (i = 0; i < tempdata.Length - 1; i++)
            {
                depth1 = tempdata[i].OriginalData.SampleDepthH;
                depth2 = tempdata[i + 1].OriginalData.SampleDepthH;

                // For example, depth1 = 100 and depth2 = 115 give a difference of 15, which
                // exceeds 10, so sample i+1 is flagged if bit 0x0001 of sample i's quality is set.
                // When depth1 is 0, any change at all is flagged.
                if ((Math.Abs(depth1 - depth2) > Math.Abs(depth1) * 0.1)
                    && (((int)tempdata[i].OriginalData.SampleQuality & 0x0001) == 0x0001)
                   )
                {
                    poss.Add(i + 1);
                    // Together with the loop's own i++, this skips the flagged sample, so it is
                    // never used as the base of the next comparison.
                    i++;
                    continue;
                }

                // The low channel is checked only when the high channel did not flag this pair, so
                // each index is added at most once per step.
                depth1 = tempdata[i].OriginalData.SampleDepthL;
                depth2 = tempdata[i + 1].OriginalData.SampleDepthL;

                if ((Math.Abs(depth1 - depth2) > Math.Abs(depth1) * 0.1)
                    && (((int)tempdata[i].OriginalData.SampleQuality & 0x0002) == 0x0002)
                   )
                {
                    poss.Add(i + 1);
                    i++;
                    continue;
                }
            }

            return (int[])poss.ToArray();
        }

        #endregion

        #region 中值滤波
        /// <summary>
        /// 中值滤波
        /// </summary>
        /// <param name="windowLimit"></param>
        public static bool Median(ProcessData[] tempdata, int windowLimit, bool high)
        {
            List<double[]> listdepth = null;

            int pos = 0;

            List<double> listdouble = null;
            int i = 0;
            double[] tmpvalue = null;

            // When there are fewer samples than the window, nothing is written and false is
            // returned.
            if (tempdata.Length < windowLimit)
            {
                return false;
            }

            listdepth = new List<double[]>();

            // The channel index used here also serves as the Depth_Edit index: 0 for high and 1
            // for low.
            if (!high)
            {
                pos = 1;
            }
            else
            {
                pos = 0;
            }

            SplitByTime(ref listdepth, tempdata, pos);

            listdouble = new List<double>();

            for (i = 0; i < listdepth.Count; i++)
            {
                // The buffer is sized to its segment. So, as long as midfilter keeps that length,
                // the joined listdouble has exactly one value per sample.
                tmpvalue = new double[listdepth[i].Length];
                HCollector.FunctionClass.CurveFit.midfilter(listdepth[i], windowLimit, ref tmpvalue);

                listdouble.AddRange(tmpvalue);
            }

            // listdouble[i] lines up with tempdata[i] because the segments are contiguous and kept
            // in time order.
            for (i = 0; i < tempdata.Length; i++)
            {
                tempdata[i].DepthData.Depth_Edit[pos] = listdouble[i];
            }

            return true;
        }

        #endregion

        #region 加权滤波
        /// <summary>
        /// 加权滤波
        /// </summary>
        /// <param name="windowLimit"></param>
        public static bool Weighing(ProcessData[] tempdata, int windowLimit, bool high)
        {
            List<double[]> listdepth = null;

            int pos = 0;

            List<double> listdouble = null;
            int i = 0;
            double[] tmpvalue = null;

            listdepth = new List<double[]>();

            if (!high)
            {
                pos = 1;
            }
            else
            {
                pos = 0;
            }

            // This has the same split, filter and write-back flow as Median, but with no
            // minimum-length check before filtering.
            SplitByTime(ref listdepth, tempdata, pos);

            listdouble = new List<double>();

            for (i = 0; i < listdepth.Count; i++)
            {
                tmpvalue = new double[listdepth[i].Length];
                HCollector.FunctionClass.CurveFit.WeightedAverage(listdepth[i], windowLimit, ref tmpvalue);

                listdouble.AddRange(tmpvalue);
            }

            for (i = 0; i < tempdata.Length; i++)
            {
                tempdata[i].DepthData.Depth_Edit[pos] = listdouble[i];
            }

            return true;
        }
        #endregion

        #region 统计滤波
        /// <summary>
        /// 统计滤波
        /// </summary>
        public static bool Statistics(ProcessData[] tempdata, int windowLimit, double par, bool high)
        {
            List<double[]> listdepth = null;

            int pos = 0;

            List<double> listdouble = null;
            int i = 0;
            double[] tmpvalue = null;

            #region （1）统计法1

            listdepth = new List<double[]>();

            if (!high)
            {
                pos = 1;
            }
            else
            {
                pos = 0;
            }

            // The segments are filtered one by one, so the statistic window never spans a time
            // gap.
            SplitByTime(ref listdepth, tempdata, pos);

            listdouble = new List<double>();

            for (i = 0; i < listdepth.Count; i++)
            {
                tmpvalue = new double[listdepth[i].Length];
                HCollector.FunctionClass.CurveFit.StatisticMethod(listdepth[i], windowLimit, par, ref tmpvalue);

                listdouble.AddRange(tmpvalue);
            }

            for (i = 0; i < tempdata.Length; i++)
            {
                tempdata[i].DepthData.Depth_Edit[pos] = listdouble[i];
            }

            #endregion

            return true;
        }

        #endregion

        #region 公用

        /// <summary>
        /// Splits Depth[pos] into runs wherever two adjacent samples are 2 s or more apart. For
        /// times 0, 1, 3.5 and 4 s, the 2.5 s gap before index 2 gives the runs [d0, d1] and [d2,
        /// d3]. If pos is not 0 or 1, listdepth is left unchanged.
        /// </summary>
        static void SplitByTime(ref List<double[]> listdepth, object tempdata, int pos)
        {
            // 获取时间
            DateTime o1 = DateTime.Now;
            // Both times are overwritten before use. Only their difference matters.
            DateTime o2 = DateTime.Now;
            TimeSpan wTime;

            // 在一个集合中放其他集合
            List<double> listdouble = new List<double>();

            int i = 0, j = ((Array)tempdata).Length;

            if (pos != 0 && pos != 1)
            {
                return;
            }

            // 按时间分段
            for (i = 0; i < j; i++)
            {
                // Sample i is appended before the gap is checked. So when it starts a gap of two
                // seconds or more, it is moved out of the earlier segment to open the new one.
                listdouble.Add(((ProcessData[])tempdata)[i].DepthData.Depth[pos]);

                if (i > 0)
                {
                    o1 = ((ProcessData[])tempdata)[i].OriginalData.Time;
                    o2 = ((ProcessData[])tempdata)[i - 1].OriginalData.Time;

                    wTime = o1 - o2;

                    // A gap of exactly 2000 ms starts a new run. A negative difference, where time
                    // goes backwards, never does.
                    if (wTime.TotalMilliseconds >= 2000)
                    {
                        // GetRange drops sample i from the finished run, because sample i opens
                        // the next one.
                        listdepth.Add(listdouble.GetRange(0, listdouble.Count - 1).ToArray());
                        listdouble = new List<double>() { ((ProcessData[])tempdata)[i].DepthData.Depth[pos] };
                    }
                }
            }

            // The last segment is always added, even when it is empty, which happens when tempdata
            // has no samples.
            listdepth.Add(listdouble.ToArray());
        }
        #endregion

    }
    #endregion

}
