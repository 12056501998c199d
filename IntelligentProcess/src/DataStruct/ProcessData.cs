/*
 * Holds one point's original record, its original and edited depth pairs, mark text and flags, and
 * converts arrays of these points into the collector's temporary and result point records.
 * ProsessToTemp converts every point, while ProcessToResult keeps only sampled points that were
 * not auto-added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentProcess.DataStruct
{
    [Serializable]
    public class ProcessData
    {
        public EditDepth DepthData;
        public int PointName;
        public HCollector.DataSturct.SingleRecord OriginalData;
        public string MarkStr;
        public bool IsSampled;
        public bool IsAutoAdded;
        public double HeightCorrect;

        #region BackUp
        /// <summary>
        /// The output keeps the length and order of pdlist, with one temporary record per input
        /// point.
        /// </summary>
        public static SCollector.FunctionClass.TempPointData[] ProsessToTemp(ProcessData[] pdlist)
        {
            int RealCount = pdlist.Length;
            List<SCollector.FunctionClass.TempPointData> data = new List<SCollector.FunctionClass.TempPointData>();
            for(int i=0;i<RealCount;i++)
            {
                data.Add((SCollector.FunctionClass.TempPointData)ToTempData(pdlist[i]));
            }
            return data.ToArray();
        }

        private static SCollector.FunctionClass.TempPointData ToTempData(object o)
        {
            SCollector.FunctionClass.TempPointData TempData = new SCollector.FunctionClass.TempPointData();
            TempData.OrgData = ((ProcessData)o).OriginalData;
            // Auto-added points send their unedited Depth pair and every other point sends its
            // Depth_Edit pair. In both cases index 0 becomes HighCorrect and index 1 becomes
            // LowCorrect, narrowed from double to float.
            if (((ProcessData)o).IsAutoAdded)
            {
                TempData.HighCorrect = (float)((ProcessData)o).DepthData.Depth[0];
                TempData.LowCorrect = (float)((ProcessData)o).DepthData.Depth[1];
                TempData.OrgData.MarkStr = ((ProcessData)o).MarkStr;
            }
            else
            {
                TempData.HighCorrect = (float)((ProcessData)o).DepthData.Depth_Edit[0];
                TempData.LowCorrect = (float)((ProcessData)o).DepthData.Depth_Edit[1];
                TempData.OrgData.MarkStr = ((ProcessData)o).MarkStr;
            }
            TempData.IsSampled = ((ProcessData)o).IsSampled;
            return TempData;
        }
        #endregion

        #region RealUse
        /// <summary>
        /// ResData is overwritten by the out parameter on each call, so every added element is the
        /// record built for that point.
        /// </summary>
        public static SCollector.FunctionClass.ResPointData[] ProcessToResult(ProcessData[] pdlist)
        {
            int RealCount = pdlist.Length;
            SCollector.FunctionClass.ResPointData ResData = new SCollector.FunctionClass.ResPointData();
            List<SCollector.FunctionClass.ResPointData> data = new List<SCollector.FunctionClass.ResPointData>();
            for (int i = 0; i < RealCount; i++)
            {
                if (!ToResultData(pdlist[i], out ResData)) continue;
                // Code is the 1-based position in the input, not in the output. For example, if
                // pdlist[0] is skipped and pdlist[1] is kept, the first result gets Code 2.
                ResData.Code = i + 1;
                data.Add(ResData);
            }
            return data.ToArray();
        }
        /// <summary>
        /// Returns false for unsampled or auto-added points, leaving ResData as a new empty record.
        /// Otherwise it fills ResData and returns true.
        /// </summary>
        private static bool ToResultData(object o, out SCollector.FunctionClass.ResPointData ResData)
        {
            ResData = new SCollector.FunctionClass.ResPointData();
            if (!((ProcessData)o).IsSampled) return false;
            if (((ProcessData)o).IsAutoAdded) return false;
            ResData.OrgData = ((ProcessData)o).OriginalData;
            // Edited depths go to SampleDepthH/L and the original depths to OriginSampleH/L, so
            // both pairs reach the result.
            ResData.OrgData.SampleDepthH = ((ProcessData)o).DepthData.Depth_Edit[0];
            ResData.OrgData.SampleDepthL = ((ProcessData)o).DepthData.Depth_Edit[1];
            ResData.OrgData.OriginSampleH = ((ProcessData)o).DepthData.Depth[0];
            ResData.OrgData.OriginSampleL = ((ProcessData)o).DepthData.Depth[1];
            ResData.HeightCorrect = (float)((ProcessData)o).HeightCorrect;
            ResData.OrgData.MarkStr = ((ProcessData)o).MarkStr;
            ResData.OrgData.GpsQuality = ((ProcessData)o).OriginalData.GpsQuality;
            return true;
        }
        #endregion
        #region Constructor
        /// <summary>
        /// A new point starts unsampled and carries the default auto-fill mark. IsAutoAdded stays
        /// false and HeightCorrect stays 0 unless a caller sets them.
        /// </summary>
        public ProcessData()
        {
            DepthData = new EditDepth();
            PointName = 0;
            OriginalData = new HCollector.DataSturct.SingleRecord();
            MarkStr = "自动填补";
            IsSampled = false;

        }
        #endregion
    }
}
