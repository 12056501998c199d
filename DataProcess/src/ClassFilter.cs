/*
 * Cleans a series of depth readings in two ways. It flags isolated jumps between consecutive
 * readings. It also smooths either the high- or low-resolution depth channel with a median,
 * weighted or statistical filter. Each filter first splits the readings into runs separated by
 * time gaps of two seconds or more, filters every run on its own through CurveFit, then joins the
 * results in order. The joined values are written back into Depth_Edit at the channel's index, so
 * the runs together must hold exactly one value per input reading.
 */
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
namespace DataProcess
{
    public static class ClassFilter
    {
        /// <summary>
        /// 剔除掉野值
        /// </summary>
        public static int[] GetErrPos(ProcessData[] tempdata)
        {
            // Holds the index of the later reading of each flagged pair; an empty or
            // single-element input returns an empty array.
            List<int> errlist = new List<int>();
            int i = 0;
            double hxDepth;
            double nextDepth;
            while (i < tempdata.Length - 1)
            {
                //比较高分辨两个数据的差值
                hxDepth = tempdata[i].OriginalData.SampleDepthH;
                nextDepth = tempdata[i + 1].OriginalData.SampleDepthH;
                // A jump counts when the difference exceeds 10% of the current magnitude, e.g. 100
                // then 115 differs by 15 > 10, and only if quality bit 1 is set; the low channel
                // is tested only when this fails.
                if (Math.Abs(hxDepth - nextDepth) > Math.Abs(hxDepth) * 0.1 && ((int)tempdata[i].OriginalData.SampleQuality & 1) == 1)
                {
                    errlist.Add(i + 1);
                    // Together with the increment at the loop end this steps past the flagged
                    // reading, so it never serves as the base of the next comparison.
                    i++;
                }
                else
                {
                    hxDepth = tempdata[i].OriginalData.SampleDepthL;
                    nextDepth = tempdata[i + 1].OriginalData.SampleDepthL;
                    // Same 10% rule on the low-resolution depth, gated by quality bit 2.
                    if (Math.Abs(hxDepth - nextDepth) > Math.Abs(hxDepth) * 0.1 && ((int)tempdata[i].OriginalData.SampleQuality & 2) == 2)
                    {
                        errlist.Add(i + 1);
                        i++;
                    }
                }
                i++;
            }
            return errlist.ToArray();
        }
        /// <summary>
        /// 按照时间间隔将数据分段
        /// </summary>
        private static void Window(ref List<double[]> wl, object indata, int mode)
        {
            // Mode 0 reads Depth[0] and mode 1 reads Depth[1]; any other mode adds no runs to wl.
            ProcessData[] datas = (ProcessData[])indata;
            int datalen = datas.Length;
            List<double> DepthList = new List<double>();
            if (mode == 0)
            {
                for (int i = 0; i < datalen; i++)
                {
                    DepthList.Add(datas[i].DepthData.Depth[0]);
                    if (i > 0)
                    {
                        TimeSpan pingchazhi = datas[i].OriginalData.Time - datas[i - 1].OriginalData.Time;
                        // A gap of two seconds or more starts a new run after the current reading
                        // has already been added, so that reading is moved out of the old run to
                        // open the new one.
                        if (pingchazhi.TotalMilliseconds >= 2000)
                        {
                            // GetRange drops the just-added reading, which opens the new run.
                            wl.Add(DepthList.GetRange(0, DepthList.Count - 1).ToArray());
                            DepthList = new List<double>() { datas[i].DepthData.Depth[0] };
                        }
                    }
                }
                // Closes the last run, so for mode 0 or 1 the run lengths sum to datalen, e.g.
                // times 0, 1 and 3.5 s give runs of 2 and 1.
                wl.Add(DepthList.ToArray());
            }
            else if (mode == 1)
            {
                for (int i = 0; i < datalen; i++)
                {
                    DepthList.Add(datas[i].DepthData.Depth[1]);
                    if (i > 0)
                    {
                        TimeSpan pingchazhi = datas[i].OriginalData.Time - datas[i - 1].OriginalData.Time;
                        if (pingchazhi.TotalMilliseconds >= 2000)
                        {
                            wl.Add(DepthList.GetRange(0, DepthList.Count - 1).ToArray());
                            DepthList = new List<double>() { datas[i].DepthData.Depth[1] };
                        }
                    }
                }
                wl.Add(DepthList.ToArray());
            }
        }

        /// <summary>
        /// 中值过滤
        /// </summary>
        public static bool Median(ProcessData[] tempdata, int windowLimit, bool high)
        {
            List<double> Vdata = null;
            double[] temp = null;
            int k = 0;
            // Input shorter than the filter window returns false and leaves Depth_Edit untouched.
            if (tempdata.Length < windowLimit)
            {   //1、点数大于数据量
                return false;
            }
            List<double[]> wl = new List<double[]>();
            // true selects channel 0 (high resolution) for both reading and writing back, false
            // channel 1.
            if (high)
                k = 0;
            else
                k = 1;
            Window(ref wl, tempdata, k);
            Vdata = new List<double>();
            // Filtering run by run keeps the window from spanning a time gap.
            for (int i = 0; i < wl.Count; i++)
            {
                temp = new double[wl[i].Length];
                CurveFit.midfilter(wl[i], windowLimit, ref temp);
                Vdata.AddRange(temp);
            }
            for (int i = 0; i < tempdata.Length; i++)
            {
                // Vdata lines up with tempdata by index because the runs were joined in their
                // original order.
                tempdata[i].DepthData.Depth_Edit[k] = Vdata[i];
            }
            return true;
        }
        /// <summary>
        /// 加权滤波
        /// </summary>
        public static bool Weighing(ProcessData[] tempdata, int windowLimit, bool high)
        {
            int k = 0;
            List<double> Vdata = null;
            double[] temp = null;
            List<double[]> wl = new List<double[]>();
            if (high)
                k = 0;
            else
                k = 1;
            // Same flow as Median but through CurveFit.WeightedAverage, returning true once
            // written back whatever the input length.
            Window(ref wl, tempdata, k);
            Vdata = new List<double>();
            for (int i = 0; i < wl.Count; i++)
            {
                temp = new double[wl[i].Length];
                CurveFit.WeightedAverage(wl[i], windowLimit, ref temp);
                Vdata.AddRange(temp);
            }
            for (int i = 0; i < tempdata.Length; i++)
            {
                tempdata[i].DepthData.Depth_Edit[k] = Vdata[i];
            }
            return true;
        }
        /// <summary>
        /// 统计方法
        /// </summary>
        public static bool Statistics(ProcessData[] tempdata, int windowLimit, double par, bool high)
        {
            List<double> Vdata = null;
            double[] temp = null;
            int k = 0;
            List<double[]> wl = new List<double[]>();
            if (high)
                k = 0;
            else
                k = 1;
            Window(ref wl, tempdata, k);
            Vdata = new List<double>();
            for (int i = 0; i < wl.Count; i++)
            {
                temp = new double[wl[i].Length];
                // par goes to CurveFit.StatisticMethod unchanged, alongside the window size.
                CurveFit.StatisticMethod(wl[i], windowLimit, par, ref temp);
                Vdata.AddRange(temp);
            }
            for (int i = 0; i < tempdata.Length; i++)
            {
                tempdata[i].DepthData.Depth_Edit[k] = Vdata[i];
            }
            return true;
        }
    }
}
