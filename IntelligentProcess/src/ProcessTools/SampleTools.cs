/*
 * Thins an ordered track of ProcessData by setting IsSampled flags rather than removing points.
 * Points are kept by accumulated planar distance, by elapsed time, or by choosing the lowest or
 * highest elevation within each distance window. Each method keeps the first point and restarts
 * its accumulator after a pick. Lists with fewer than two points are left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IntelligentProcess.DataStruct;
using HCollector.FunctionClass;
using Collector;
namespace IntelligentProcess.ProcessTools
{
    class InitialFromFile
    {
        public void DistenceSampleFrame(double o, List<ProcessData> ab)
        {
            // Marks a point each time the path length travelled since the last marked point
            // reaches o.
            int ac = ab.Count;
            //正序一定要写>1否则不行
            if (ac > 1)
            {
                double ad = 0;
                double ae = 0;
                ab[0].IsSampled = true;
                for (int af = 1; af < ac; af++)
                {
                    ab[af].IsSampled = false;
                    // Both ends of each step are projected with a converter built from the current
                    // point's longitude, so the step length is measured in one plane.
                    CoordConvert ag = new CoordConvert(ab[af].OriginalData.SampleL);
                    PointXY ah = ag.BLtoxy(ab[af].OriginalData.SampleB, ab[af].OriginalData.SampleL);
                    PointXY ai = ag.BLtoxy(ab[af - 1].OriginalData.SampleB, ab[af - 1].OriginalData.SampleL);
                    ad = Math.Sqrt(Math.Pow(ah.dNorth - ai.dNorth, 2) + Math.Pow(ah.dEast - ai.dEast, 2));
                    ae += ad;
                    // Example: o = 5 with steps of 2, 2, 2 marks the third point at 6 and restarts
                    // the count from 0, so leftover distance is not carried over.
                    if (ae >= o)
                    {
                        ab[af].IsSampled = true;
                        ae = 0;
                    }
                    //最后一个点一定要采样
                    if (af == ac - 1)
                    {
                        // The last point is kept even when the interval was not reached.
                        ab[af].IsSampled = true;
                    }
                }
            }
        }


        public void TimeSampleFrame(double o, List<ProcessData> ab)
        {
            int ac = ab.Count;
            //正序一定要写>1否则不行
            if (ac > 1)
            {
                ab[0].IsSampled = true;
                //要反序的list
                List<ProcessData> ad = new List<ProcessData>();
                ad.AddRange(ab.GetRange(0, ac));
                //反序
                ad.Reverse(0, ac);
                ProcessData ae = new ProcessData();
                ProcessData af = new ProcessData();
                ProcessData ai = new ProcessData();
                ae = ab[0];
                for (int ah = 1; ah < ac; ah++)
                {
                    ab[ah].IsSampled = false;
                    // Marks a point once at least o seconds have passed since the last marked
                    // point, then measures from that point; times 0, 1, 2.5, 3, 4.6 with o = 2
                    // keep 0, 2.5 and 4.6.
                    if ((ab[ah].OriginalData.Time - ae.OriginalData.Time).TotalMilliseconds >= o * 1000)
                    {
                        ab[ah].IsSampled = true;
                        ae = ab[ah];
                    }
                }
                ad.Reverse(0, ad.Count);
                ab = ad;
            }
        }
        /// <summary>
        /// 最深点/最浅点采样
        /// </summary>
        /// <param name="o">距离间隔</param>
        /// <param name="ab">采样方式：0最深点，1最浅点</param>
        /// <param name="ac">数据列表</param>
        public void MaxOrMinDepthFrame(double o, int ab, List<ProcessData> ac)
        {
            // Within each distance window of length o, keeps the point with the smallest (ab = 0)
            // or largest (ab = 1) WaterHeight − Depth_Edit[0]; for any other ab, the window's
            // first point is kept.
            int ad = ac.Count;
            //正序一定要写>1否则不行
            if (ad > 1)
            {
                double ae = 0;
                double af = 0;
                ac[0].IsSampled = true;
                // Seeds the candidate with the second point. Every point needs at least one
                // Depth_Edit entry, and this value is read even when the loop does not run.
                double ag = ac[1].OriginalData.WaterHeight - ac[1].DepthData.Depth_Edit[0];
                int ah = 1;
                // Stops before the last point, so ai + 1 below is always a valid index.
                for (int ai = 1; ai < ad - 1; ai++)
                {
                    ac[ai].IsSampled = false;
                    CoordConvert al = new CoordConvert(ac[ai].OriginalData.SampleL);
                    PointXY aj = al.BLtoxy(ac[ai].OriginalData.SampleB, ac[ai].OriginalData.SampleL);
                    PointXY ak = al.BLtoxy(ac[ai - 1].OriginalData.SampleB, ac[ai - 1].OriginalData.SampleL);
                    ae = Math.Sqrt(Math.Pow(aj.dNorth - ak.dNorth, 2) + Math.Pow(aj.dEast - ak.dEast, 2));
                    af += ae;

                    switch (ab)
                    {
                        case 0:
                            //最深点采样
                            if (ag > ac[ai].OriginalData.WaterHeight - ac[ai].DepthData.Depth_Edit[0])
                            {
                                ah = ai;
                                ag = ac[ai].OriginalData.WaterHeight - ac[ai].DepthData.Depth_Edit[0];
                            }
                            break;
                        case 1:
                            //最浅点采样
                            if (ag < ac[ai].OriginalData.WaterHeight - ac[ai].DepthData.Depth_Edit[0])
                            {
                                ag = ac[ai].OriginalData.WaterHeight - ac[ai].DepthData.Depth_Edit[0];
                                ah = ai;
                            }
                            break;
                    }
                    //累计距离达到间隔时采样
                    if (af >= o)
                    {
                        // Marks the window's chosen point, which may lie before ai, then seeds the
                        // next window with the following point.
                        ac[ah].IsSampled = true;
                        af = 0;
                        ag = ac[ai + 1].OriginalData.WaterHeight - ac[ai + 1].DepthData.Depth_Edit[0];
                        ah = ai+1;
                    }
                }
                //最后一个点一定要采样
                ac[ad - 1].IsSampled = true;
            }
        }
    }
}
