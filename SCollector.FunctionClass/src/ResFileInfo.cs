/*
 * Holds a result file's correction switches and its points, and turns a point's raw record into
 * corrected values. GetReslut and GetReslutWGS84 subtract a corrected depth from a corrected
 * surface level. They differ only in starting from WaterHeight or from Height. GetEditLocalHeight
 * returns just the surface part and GetDepth just the depth part. The b-prefixed flags decide
 * which per-point amounts from ResPointData are applied.
 */
namespace SCollector.FunctionClass
{
    public class ResFileInfo
    {
        public string RecordTime;
        public bool bTideCorrect;
        public bool bDelayCorrect;
        public bool bCoordCorrect;
        public bool bHeightCorrect;
        public bool bDraftCorrect;
        public bool bPPKCorrect;
        public bool bPointCorrect;
        public bool bVelocityCorrect;
        public int EchoType;
        public bool isNew;
        public ResPointData[] Points;
        /// <summary>
        /// bHight picks SampleDepthH or SampleDepthL. A depth of exactly zero returns 0 before any
        /// correction is applied. Example: WaterHeight 10, SampleDepthH 3.2, DraftCorrect 0.5, with
        /// only bDraftCorrect set, gives 10 - (3.2 + 0.5) = 6.3.
        /// </summary>
        public double GetReslut(ResPointData pt, bool bHight)
        {
            double num = pt.OrgData.WaterHeight;
            double num2 = pt.OrgData.SampleDepthH;
            if (!bHight)
            {
                num2 = pt.OrgData.SampleDepthL;
            }
            if (num2 == 0.0)
            {
                return 0.0;
            }
            if (bHeightCorrect)
            {
                num += pt.HeightCorrect;
            }
            if (bTideCorrect)
            {
                // The tide value replaces the surface level instead of adding to it, so any height
                // correction applied just above is discarded.
                num = pt.TideCorrect;
            }
            if (bDelayCorrect)
            {
                num2 += pt.DelayCorrect;
            }
            if (bDraftCorrect)
            {
                num2 += pt.DraftCorrect;
            }
            if (bVelocityCorrect)
            {
                num2 += pt.VelocityCorrect;
            }
            return num - num2;
        }

        /// <summary>
        /// Same steps as GetReslut, but the surface level starts from OrgData.Height instead of
        /// WaterHeight.
        /// </summary>
        public double GetReslutWGS84(ResPointData pt, bool bHight)
        {
            double num = pt.OrgData.Height;
            double num2 = pt.OrgData.SampleDepthH;
            if (!bHight)
            {
                num2 = pt.OrgData.SampleDepthL;
            }
            if (num2 == 0.0)
            {
                return 0.0;
            }
            if (bHeightCorrect)
            {
                num += pt.HeightCorrect;
            }
            if (bTideCorrect)
            {
                num = pt.TideCorrect;
            }
            if (bDelayCorrect)
            {
                num2 += pt.DelayCorrect;
            }
            if (bDraftCorrect)
            {
                num2 += pt.DraftCorrect;
            }
            if (bVelocityCorrect)
            {
                num2 += pt.VelocityCorrect;
            }
            return num - num2;
        }

        /// <summary>
        /// Uses the same surface steps as GetReslut and has no zero-depth check, so it returns a
        /// value even for points without a sample.
        /// </summary>
        public double GetEditLocalHeight(ResPointData pt, bool bHight)
        {
            double num = pt.OrgData.WaterHeight;
            if (bHeightCorrect)
            {
                num += pt.HeightCorrect;
            }
            if (bTideCorrect)
            {
                num = pt.TideCorrect;
            }
            return num;
        }

        /// <summary>
        /// Uses the same depth steps as GetReslut without a surface level. A zero sample still
        /// returns 0 uncorrected.
        /// </summary>
        public double GetDepth(ResPointData pt, bool bHight)
        {
            double num = pt.OrgData.SampleDepthH;
            if (!bHight)
            {
                num = pt.OrgData.SampleDepthL;
            }
            if (num == 0.0)
            {
                return 0.0;
            }
            if (bDelayCorrect)
            {
                num += pt.DelayCorrect;
            }
            if (bDraftCorrect)
            {
                num += pt.DraftCorrect;
            }
            if (bVelocityCorrect)
            {
                num += pt.VelocityCorrect;
            }
            return num;
        }
    }
}
