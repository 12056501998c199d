/*
 * Holds public, mutable settings for left and right widths, intervals, a start and end value, six
 * coordinate points and a line style, with defaults set in the constructor.
 */
using System;
using Collector;
using System.Windows.Forms;

namespace PlanLine.FunctionClass
{
    public class ParLinePar
    {

        public Boolean Enable;
        public double leftWidth;
        public double rightWidth;
        public double RightInterval;
        public double LeftInterval;
        public double start;
        public double end;

        /// <summary>
        /// Each instance gets its own PointXY objects, so changing one instance's coordinates
        /// leaves other instances unchanged.
        /// </summary>
        public PointXY StartCoord = new PointXY();
        public PointXY EndCoord = new PointXY();
        public PointXY leftWidthCoord = new PointXY();
        public PointXY rightWidthCoord = new PointXY();
        public PointXY leftIntervalCoord = new PointXY();
        public PointXY rightIntervalCoord = new PointXY();
        
        public double LineWidth;
        public int LineColor;

        /// <summary>
        /// start, end and LineColor are not set here and stay 0, while the left width defaults
        /// larger than the right, 20 against 15.
        /// </summary>
        public ParLinePar()
        {

            Enable = true;
            leftWidth = 20;
            rightWidth = 15;
            RightInterval = 6;
            LeftInterval = 6;
            LineWidth = 1;
        }
    }
}
