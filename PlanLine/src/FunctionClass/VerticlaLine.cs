/*
 * Places cross lines perpendicular to the planned line at a fixed spacing. Each segment is walked
 * from its start point; at every step Vertical is called with the left width and then the right
 * width, and one point from each call forms a two-point line. GapP moves the base point along the
 * segment by the spacing. One more cross line is added at the end point of the last segment,
 * unless the steps already landed on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collector;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 垂直扫线
    /// </summary>
    public class VerticlaLine : PlanLineCls
    {
        private double verticlaL;
        #region 成员属性
        /// <summary>
        /// 垂直扫线的间距，大于0时生效
        /// </summary>
        public double VerticlaInterval
        {
            get { return verticlaL; }
            set
            {
                if (value > 0)
                    verticlaL = value;
            }
        }
        /// <summary>
        /// 垂直扫线左侧宽度
        /// </summary>
        public double VerticlaLeftWidth;
        /// <summary>
        /// 垂直扫线右侧宽度
        /// </summary>
        public double VerticlaRightWidth;
        /// <summary>
        /// 扫线类型为垂直扫线
        /// </summary>
        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoVerticlalLine; }
        }
        #endregion
        #region 重写扫线方法
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            try
            {
                // The interval check guards the starting value 0, with which g would never grow
                // and the while loop would not end.
                if (planStartLine.Count < 2 || VerticlaInterval <= 0)
                {
                    return false;
                }
                result = new List<PointXY[]>();
                double g = 0;
                PointXY a = default(PointXY);
                PointXY b = default(PointXY);
                PointXY c = default(PointXY);
                PointXY d = default(PointXY);
                PointXY[] wline;
                PointXY[] ppLine;
                for (int i = 0; i < planStartLine.Count - 1; i++)
                {
                    g = 0;
                    a = planStartLine[i];
                    // g runs 0, interval, 2 × interval and so on while it does not pass the
                    // segment length; length 10 with interval 3 gives cross lines at 0, 3, 6 and
                    // 9.
                    while (g <= Distance(planStartLine[i], planStartLine[i + 1]))
                    {
                        b = default(PointXY);
                        c = default(PointXY);
                        wline = new PointXY[2];
                        // If Vertical fails, wline keeps its two default points and is still
                        // added.
                        if (Vertical(a, planStartLine[i + 1], VerticlaLeftWidth, ref b, ref c))
                        {
                            wline[0] = IsLeft(a, planStartLine[i + 1], b) ? b : c;
                            Vertical(a, planStartLine[i + 1], VerticlaRightWidth, ref b, ref c);
                            wline[1] = IsLeft(a, planStartLine[i + 1], b) ? c : b;
                        }
                        result.Add(wline);
                        g += VerticlaInterval;
                        // If GapP fails, a stays where it was, so the next cross line is placed at
                        // the same base point.
                        if (GapP(planStartLine[i], planStartLine[i + 1], g, ref b, ref c))
                            a = b;
                    }
                    // This is an exact equality test. Length 9 with interval 3 ends with g at 12,
                    // and 12 - 3 = 9, so the end point already has a line. Length 10 also ends at
                    // 12, but 9 ≠ 10.
                    if (g - VerticlaInterval == Distance(planStartLine[i], planStartLine[i + 1]))
                        continue;
                    // Only the last segment gets a closing line; for inner segments the next
                    // segment's line at g = 0 falls on the shared point.
                    if (i + 1 != planStartLine.Count - 1)
                        continue;
                    c = default(PointXY);
                    d = default(PointXY);
                    ppLine = new PointXY[2];
                    a = planStartLine[i + 1];
                    if (Vertical(a, planStartLine[i], VerticlaLeftWidth, ref c, ref d))
                    {
                        // The direction here runs from the end point back to planStartLine[i], so
                        // the IsLeft test picks the other point of each pair than in the loop
                        // above.
                        ppLine[0] = IsLeft(a, planStartLine[i], c) ? d : c;
                        Vertical(a, planStartLine[i], VerticlaRightWidth, ref c, ref d);
                        ppLine[1] = IsLeft(a, planStartLine[i], c) ? c : d;
                    }
                    result.Add(ppLine);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
