using System;
using System.Drawing;

namespace Collector
{
    /// <summary>Point-to-segment measures of the chart: hit tests on the screen and distances to a line.</summary>
    public static class FunctionOfLine
    {
        private const double EarthRadius = 6378137.0;
        /// <summary>Pixels a click may miss a segment by and still select it.</summary>
        private const double SelectTolerance = 5.0;

        /// <summary>Distance from (x, y) to the segment (x1, y1)-(x2, y2), all in one plane.</summary>
        public static double msDistancePointToSegment(double x, double y, double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            double length2 = dx * dx + dy * dy;
            double t = length2 == 0 ? 0 : ((x - x1) * dx + (y - y1) * dy) / length2;
            if (t < 0)
                t = 0;
            else if (t > 1)
                t = 1;
            double ex = x1 + t * dx - x;
            double ey = y1 + t * dy - y;
            return Math.Sqrt(ex * ex + ey * ey);
        }

        /// <summary>
        /// Ground distance in metres from a latitude/longitude (degrees) to the segment between two others, on
        /// a plane tangent at the point.
        /// </summary>
        public static double msDistancePointToSegment(PointXY pos, PointXY start, PointXY end)
        {
            double toMetres = EarthRadius * Math.PI / 180.0;
            double eastScale = toMetres * Math.Cos(pos.dNorth * Math.PI / 180.0);
            return msDistancePointToSegment(0, 0,
                (start.dNorth - pos.dNorth) * toMetres, (start.dEast - pos.dEast) * eastScale,
                (end.dNorth - pos.dNorth) * toMetres, (end.dEast - pos.dEast) * eastScale);
        }

        /// <summary>Whether the screen point pt lies on the segment p1-p2, give or take a few pixels.</summary>
        public static bool SelectLine(Point p1, Point p2, Point pt)
        {
            return msDistancePointToSegment(pt.X, pt.Y, p1.X, p1.Y, p2.X, p2.Y) <= SelectTolerance;
        }
    }
}
