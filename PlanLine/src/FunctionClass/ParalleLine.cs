/*
 * Produces offset copies of the planned line on either side. For each rank i, up to the larger of
 * the two counts, ComulateParaLine is called with (i + 1) times that side's spacing. The first
 * output array is kept for the left side and the second for the right. Lines are appended in rank
 * order, left before right within a rank, so the counts may differ and the shorter side simply
 * stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collector;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 平行扫线
    /// </summary>
    public class ParalleLine : PlanLineCls
    {
        private double leftInterval;
        private double rightInterval;
        private int leftCount;
        private int rightCount;
        /// <summary>
        /// 平行扫线类线左侧间距
        /// </summary>
        public double ParalleLeftInterval
        {
            get { return leftInterval; }
            set
            {
                // Values under 0.1 are ignored. Until a valid value is set the spacing stays 0,
                // which makes every offset on this side 0.
                if (value >= 0.1)
                    leftInterval = value;
            }
        }

        /// <summary>
        /// 平行扫线类线右侧间距
        /// </summary>
        public double ParalleRightInterval
        {
            get { return rightInterval; }
            set
            {
                if (value >= 0.1)
                    rightInterval = value;
            }
        }

        /// <summary>
        /// 平行扫线类左侧扫线数量
        /// </summary>
        public int ParalleLeftCount
        {
            get { return leftCount; }
            set
            {
                // Negative counts are ignored; a count of 0 means no lines on this side.
                if (value >= 0)
                    leftCount = value;
            }
        }

        /// <summary>
        /// 平行扫线类右侧扫线数量
        /// </summary>
        public int ParalleRightCount
        {
            get { return rightCount; }
            set
            {
                if (value >= 0)
                    rightCount = value;
            }
        }

        /// <summary>
        /// 扫线类型为平行扫线
        /// </summary>
        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoParallelLine; }
        }

        /// <summary>
        /// 重写扫线方法
        /// </summary>
        /// <param name="result">扫描结果</param>
        /// <returns>true:扫线成功</returns>
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            try
            {
                // Fewer than two points returns false without touching result.
                if (planStartLine.Count < 2)
                    return false;
                result = new List<PointXY[]>();
                //循环次数取左右两侧扫线数量的最大值
                int maxCount = Math.Max(rightCount, leftCount);
                PointXY[] leftLine;

                PointXY[] rightLine;

                // Example: leftCount 2, rightCount 3 and spacings 1 and 2 give the order L1, R2,
                // L2, R4, R6. With both counts 0 the result is an empty list and true is returned.
                for (int i = 0; i < maxCount; i++)
                {
                    // Fresh empty arrays are passed on each pass; only the array for the side
                    // being built is stored.
                    leftLine = new PointXY[0];
                    rightLine = new PointXY[0];
                    if (i < leftCount)
                    {
                        ComulateParaLine(planStartLine.ToArray(), (i + 1) * leftInterval, ref leftLine, ref rightLine);
                        result.Add(leftLine);
                    }
                    if (i < rightCount)
                    {
                        // The same routine serves the right side, and its first output is not used
                        // here.
                        ComulateParaLine(planStartLine.ToArray(), (i + 1) * rightInterval, ref leftLine, ref rightLine);
                        result.Add(rightLine);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
