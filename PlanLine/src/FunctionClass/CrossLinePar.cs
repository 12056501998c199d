/*
 * Holds the settings for drawing cross lines: an enable flag, left and right widths, spacing,
 * range, related coordinates, and line width and colour.
 */
namespace PlanLine.FunctionClass
{
    public class CrossLinePar
    {
        public bool Enable;
        public double leftWidth;
        public double rightWidth;
        public double Interval;
        public double start;
        public double end;
        public Collector.PointXY StartCoord;
        public Collector.PointXY EndCoord;
        public Collector.PointXY crossleftWidth;
        public Collector.PointXY crossrightWidth;
        public Collector.PointXY IntervalCoord;
        public Collector.PointXY leftWidthCoord;
        public Collector.PointXY rightWidthCoord;
        public double LineWidth;
        public int LineColor;

        /// <summary>
        /// Defaults: enabled, 5 on each side, interval 8, line width 1. The other fields keep their
        /// type defaults.
        /// </summary>
        public CrossLinePar()
        {
            Enable = true;
            leftWidth = 5d;
            rightWidth = 5d;
            Interval = 8d;
            LineWidth = 1.0d;
        }
    }
}
