/*
 * Builds the lines for a channel survey along the planned line. ComulateParaLine is run twice,
 * with half the survey width and half the inner width, and its four output arrays go into the
 * result, followed by a two-point segment joining the first points of the survey-width pair. Then,
 * for each segment of the planned line, the quadrilateral between the two survey-width arrays is
 * passed to ComulateAreaLine. The angle for that call comes from Vertical and Angle. A segment
 * joining the survey-width points at the segment's end follows each such block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collector;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 渠道扫线
    /// </summary>
    public class ChannelLine : PlanLineCls
    {
        #region 成员变量

        /// <summary>
        /// 正断面渠道内宽度
        /// </summary>
        private double channelW;
        /// <summary>
        /// 渠道测量宽度
        /// </summary>
        private double channelSW;

        /// <summary>
        /// 渠道断面间距
        /// </summary>
        private double channelInterval;
        #endregion
        #region 成员属性
        /// <summary>
        /// 正断面渠道内宽度，不小于1米且不大于渠道测量宽度时生效
        /// </summary>
        public double ChannelWidth
        {
            get { return channelW; }
            set
            {
                // This is checked against the current survey width, so ChannelSurveyWidth must be
                // set first. While that is still 0, every width is ignored; once it is 10, a width
                // of 3 is kept. Lowering the survey width later does not recheck this value.
                if (value >= 1 && value <= channelSW)
                    channelW = value;
            }
        }

        /// <summary>
        /// 渠道测量宽度，不小于1米时生效
        /// </summary>
        public double ChannelSurveyWidth
        {
            get { return channelSW; }
            set
            {
                if (value >= 1)
                    channelSW = value;
            }
        }
        /// <summary>
        /// 渠道断面间距，不小于1米时生效
        /// </summary>
        public double ChannelInterval
        {
            get { return channelInterval; }
            set
            {
                if (value >= 1)
                    channelInterval = value;
            }
        }

        /// <summary>
        /// 扫线类型为渠道扫线
        /// </summary>
        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoChannelLine; }
        }
        #endregion

        #region 重写扫线方法
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            try
            {
                // Unlike the area and parallel scans, result is replaced before the count check,
                // so a rejected call hands back an empty list.
                result = new List<PointXY[]>();
                if (planStartLine.Count < 2)
                {
                    return false;
                }
                PointXY minPoint = default(PointXY);
                PointXY maxPoint = default(PointXY);
                double lineSideAngle = 0;
                PointXY[] widthLineP = new PointXY[0];
                PointXY[] widthLineW = new PointXY[0];
                PointXY[] surveyLineP = new PointXY[0];
                PointXY[] surveyLineW = new PointXY[0];
                PointXY[] linePointW = new PointXY[2];
                List<PointXY> mergerPointLine;
                List<PointXY[]> areaLine;
                ComulateParaLine(planStartLine.ToArray(), channelSW / 2, ref surveyLineW, ref surveyLineP);
                ComulateParaLine(planStartLine.ToArray(), channelW / 2, ref widthLineW, ref widthLineP);
                result.Add(surveyLineW);
                result.Add(widthLineW);
                result.Add(widthLineP);
                result.Add(surveyLineP);
                linePointW[0] = surveyLineW[0];
                linePointW[1] = surveyLineP[0];
                result.Add(linePointW);
                // Both survey-width arrays are indexed up to planStartLine.Count - 1. If either is
                // shorter, the exception is caught below and false is returned.
                for (int i = 0; i < planStartLine.Count - 1; i++)
                {
                    mergerPointLine = new List<PointXY>();
                    // Corners are listed as W[i], W[i+1], P[i+1], P[i], so they follow each other
                    // around the quadrilateral.
                    mergerPointLine.Add(surveyLineW[i]);
                    mergerPointLine.Add(surveyLineW[i + 1]);
                    mergerPointLine.Add(surveyLineP[i + 1]);
                    mergerPointLine.Add(surveyLineP[i]);
                    minPoint = default(PointXY);
                    maxPoint = default(PointXY);
                    Vertical(planStartLine[i], planStartLine[i + 1], channelSW / 2, ref minPoint, ref maxPoint);
                    // The scan angle is worked out per segment from the two points Vertical
                    // returns, not taken from a fixed setting as in the area scan.
                    lineSideAngle = Angle(minPoint, maxPoint);
                    areaLine = new List<PointXY[]>();
                    // The returned flag is not checked; whatever lines it placed in areaLine are
                    // kept.
                    ComulateAreaLine(mergerPointLine.ToArray(), lineSideAngle, channelInterval, ref areaLine);
                    linePointW = new PointXY[2];
                    linePointW[0] = surveyLineW[i + 1];
                    linePointW[1] = surveyLineP[i + 1];
                    // The end segment goes after the segment's scan lines, so result for each
                    // segment reads as scan lines, then its closing segment.
                    areaLine.Add(linePointW);
                    result.AddRange(areaLine.ToArray());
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
