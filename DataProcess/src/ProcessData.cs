/*
 * Converts edited survey points into TempPointData records and into ResPointData results, the
 * latter only for points that are sampled and not auto-added. Each ProcessData pairs an original
 * SingleRecord with an EditDepth whose slot 0 feeds the High fields and slot 1 the Low fields.
 * Array overloads walk the input and delegate to a per-point overload, reading any
 * HeightDepthCorrection array at the same index as the point array.
 */
using System;
using System.Collections.Generic;
using HCollector;
using HCollector.DataSturct;
using DataCorrect;
using DataCorrect.Controls;
using SCollector.FunctionClass;

namespace DataProcess
{
    /// <summary>
    /// The constructor takes min before max and does not check their order.
    /// </summary>
    public struct Range
    {
        public float Max;

        public float Min;

        public Range(float min,float max)
        {
            this.Min = min;
            this.Max = max;
        }
    }

    [Serializable]
    public class ProcessData
    {
        public EditDepth DepthData;

        public int PointName;

        public SingleRecord OriginalData;

        public string MarkStr;

        public bool IsSampled;

        public bool IsAutoAdded;

        public double HeightCorrect;

        /// <summary>
        /// Starts with zeroed depth pairs, a new SingleRecord, point name 0 and not sampled;
        /// IsAutoAdded and HeightCorrect keep their defaults of false and 0.
        /// </summary>
        public ProcessData()
        {
            DepthData = new EditDepth();
            PointName = 0;
            OriginalData = new SingleRecord();
            MarkStr = (string) "òV";
            IsSampled = false;
        }

        /// <summary>
        /// Auto-added points are skipped, yet hclist is still read at i, so correction i always
        /// belongs to point i; hclist must be at least as long as pdlist or the lookup throws.
        /// </summary>
        public static TempPointData[] ProsessToTemp(ProcessData[] pdlist, HeightDepthCorrection[] hclist)
        {
            int count = 0;
            List<TempPointData> tl = new List<TempPointData>();

            count = pdlist.Length;
            for (int i = 0; i < count; i++)
            {
                if (pdlist[i].IsAutoAdded)
                {
                    continue;
                }
                tl.Add(ProcessData.ProsessToTemp(pdlist[i], hclist[i]));
            }
            return tl.ToArray();
        }

        /// <summary>
        /// Unlike the corrected overload, this keeps auto-added points, giving one entry per input
        /// point in order.
        /// </summary>
        public static TempPointData[] ProsessToTemp(ProcessData[] pdlist)
        {
            int count = 0;
            List<TempPointData> tl = new List<TempPointData>();

            count = pdlist.Length;
            for (int i = 0; i < count; i++)
            {
                tl.Add(ProcessData.ProsessToTemp(pdlist[i]));
            }
            return tl.ToArray();
        }

        /// <summary>
        /// Auto-added points report their raw Depth pair and others the edited pair, narrowed to
        /// float.
        /// </summary>
        public static TempPointData ProsessToTemp(ProcessData e, HeightDepthCorrection o)
        {
            TempPointData d = new TempPointData();
            if (e.IsAutoAdded)
            {
                d.HighCorrect = (float)e.DepthData.Depth[0];
                d.LowCorrect = (float)e.DepthData.Depth[1];
            }
            else
            {
                d.HighCorrect = (float)e.DepthData.Depth_Edit[0];
                d.LowCorrect = (float)e.DepthData.Depth_Edit[1];
            }
            // Height correction comes from the paired HeightDepthCorrection, not from the point's
            // own HeightCorrect field.
            d.HeightCorrect = (float)o.HeightCorrection;
            d.OrgData = e.OriginalData;
            d.IsSampled = e.IsSampled;
            d.OrgData.MarkStr = e.MarkStr;
            return d;
        }

        /// <summary>
        /// Same mapping as the corrected overload but leaves HeightCorrect at its default.
        /// </summary>
        public static TempPointData ProsessToTemp(ProcessData e)
        {
            TempPointData d = new TempPointData();
            if (e.IsAutoAdded)
            {
                d.HighCorrect = (float)e.DepthData.Depth[0];
                d.LowCorrect = (float)e.DepthData.Depth[1];
            }
            else
            {
                d.HighCorrect = (float)e.DepthData.Depth_Edit[0];
                d.LowCorrect = (float)e.DepthData.Depth_Edit[1];
            }
            d.OrgData = e.OriginalData;
            d.IsSampled = e.IsSampled;
            d.OrgData.MarkStr = e.MarkStr;
            return d;
        }

        /// <summary>
        /// Code numbers kept results consecutively from 1: with four points sampled at indices 0
        /// and 2, the results get codes 1 and 2. The IsSampled test always passes here, because the
        /// per-point overload returns true only for sampled points.
        /// </summary>
        public static ResPointData[] ProcessToResult(ProcessData[] pdlist, HeightDepthCorrection[] hclist)
        {
            int count = 0;
            int code = 0;
            ResPointData d = new ResPointData();
            List<ResPointData> rl = new List<ResPointData>();
            count = pdlist.Length;
            for (int i = 0; i < count; i++)
            {
                if (ProcessData.ProcessToResult(pdlist[i], hclist[i], out d))
                {
                    if (pdlist[i].IsSampled)
                    {
                        code++;
                    }
                    d.Code = code;
                    rl.Add(d);
                }
            }
            return rl.ToArray();
        }

        /// <summary>
        /// Here Code is the 1-based input position, so the same four-point example gives codes 1
        /// and 3, leaving gaps where points were dropped.
        /// </summary>
        public static ResPointData[] ProcessToResult(ProcessData[] pdlist)
        {
            int count = 0;
            ResPointData d = new ResPointData();
            List<ResPointData> rl = new List<ResPointData>();
            count = pdlist.Length;
            for (int i = 0; i < count; i++)
            {
                if (ProcessData.ProcessToResult(pdlist[i], out d))
                {
                    d.Code = i + 1;
                    rl.Add(d);
                }
            }
            return rl.ToArray();
        }

        /// <summary>
        /// Returns true only for sampled, non-auto-added points, filling d with the height
        /// correction, original record, mark, raw depths (OriginSample) and edited depths
        /// (SampleDepth); otherwise d stays a fresh ResPointData and the caller drops it.
        /// </summary>
        private static bool ProcessToResult(ProcessData e, HeightDepthCorrection o, out ResPointData d)
        {
            d = new ResPointData();
            if (e.IsSampled && !e.IsAutoAdded)
            {
                d.HeightCorrect = (float)o.HeightCorrection;
                d.OrgData = e.OriginalData;
                d.OrgData.MarkStr = e.MarkStr;
                d.OrgData.OriginSampleH = e.DepthData.Depth[0];
                d.OrgData.OriginSampleL = e.DepthData.Depth[1];
                d.OrgData.SampleDepthH = e.DepthData.Depth_Edit[0];
                d.OrgData.SampleDepthL = e.DepthData.Depth_Edit[1];
                d.OrgData.GpsQuality = e.OriginalData.GpsQuality;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same filter and copying as the corrected overload, without a height correction.
        /// </summary>
        private static bool ProcessToResult(ProcessData e, out ResPointData o)
        {
            o = new ResPointData();
            if (e.IsSampled && !e.IsAutoAdded)
            {
                o.OrgData = e.OriginalData;
                o.OrgData.MarkStr = e.MarkStr;
                o.OrgData.OriginSampleH = e.DepthData.Depth[0];
                o.OrgData.OriginSampleL = e.DepthData.Depth[1];
                o.OrgData.SampleDepthH = e.DepthData.Depth_Edit[0];
                o.OrgData.SampleDepthL = e.DepthData.Depth_Edit[1];
                o.OrgData.GpsQuality = e.OriginalData.GpsQuality;
                return true;
            }
            return false;
        }
    }
}
