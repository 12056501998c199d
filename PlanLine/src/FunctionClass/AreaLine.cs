/*
 * Holds a scan angle and spacing for a region scan and passes the planned outline points, with
 * both values, to the base class's ComulateAreaLine, returning its success flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collector;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 区域扫线
    /// </summary>
    public class AreaLine : PlanLineCls
    {
        private double areaAngle;
        private double areaInterval;
        /// <summary>
        /// 扫线角度，换算到0到180度之间
        /// </summary>
        public double AreaAngle
        {
            get { return areaAngle; }
            set
            {
                double a;
                if (value >= 180 || value < 0)
                {
                    // Keeps the fractional part of value / 180 scaled back to degrees: 450 gives
                    // 2.5 - 2 = 0.5, so 90. -30 gives -30, and adding 180 makes it 150.
                    a = (value / 180 - (int)(value / 180)) * 180;
                    if (a < 0)
                        a += 180;
                }
                else
                    a = value;
                areaAngle = a;
            }
        }

        /// <summary>
        /// 扫线间距，不小于0时生效
        /// </summary>
        public double AreaInterval
        {
            get { return areaInterval; }
            set
            {
                // Negative values are ignored, so the previous spacing stays (0 at start).
                if (value >= 0)
                    areaInterval = value;
            }
        }
        /// <summary>
        /// 扫线类型为区域扫线
        /// </summary>
        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoAreaLine; }
        }

        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            try
            {
                // The call is rejected with fewer than three points before result is replaced, so
                // the caller's list is left as it was.
                if (planStartLine.Count < 3)
                {
                    return false;
                }
                result = new List<PointXY[]>();
                return ComulateAreaLine(planStartLine.ToArray(), areaAngle, areaInterval, ref result);
            }
            catch
            {
                // Any exception becomes false, and result may already hold the new, partly filled
                // list.
                return false;
            }
        }
    }
}
