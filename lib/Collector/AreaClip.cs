using System;
using System.Collections.Generic;
using System.Drawing;

namespace Collector
{
    /// <summary>
    /// Clipping and hit geometry of the chart: polylines and polygons against the screen rectangle, segment
    /// crossings and point in polygon. A clip rectangle includes its right and bottom edges, so clipped ends
    /// land exactly on Left, Top, Right or Bottom.
    /// </summary>
    public static class AreaClip
    {
        private const int Inside = 0, ToLeft = 1, ToRight = 2, Below = 4, Above = 8;

        /// <summary>The parts of a polyline inside the rectangle, each a polyline of its own; none when it misses.</summary>
        public static Point[][] ClipPolyline(Point[] points, Rectangle rect)
        {
            List<Point[]> parts = new List<Point[]>();
            if (points == null || points.Length == 0)
                return parts.ToArray();
            if (points.Length == 1)
            {
                if (OutCode(points[0].X, points[0].Y, rect) == Inside)
                    parts.Add(new Point[] { points[0] });
                return parts.ToArray();
            }
            List<Point> part = null;
            for (int i = 1; i < points.Length; i++)
            {
                Point a = points[i - 1];
                Point b = points[i];
                bool startClipped = OutCode(a.X, a.Y, rect) != Inside;
                bool endClipped = OutCode(b.X, b.Y, rect) != Inside;
                if (!Cohen_SuntherLand(ref a, ref b, rect))
                {
                    part = EndPart(parts, part);
                    continue;
                }
                if (part == null || startClipped)
                {
                    part = EndPart(parts, part);
                    part = new List<Point>();
                    part.Add(a);
                }
                part.Add(b);
                if (endClipped)
                    part = EndPart(parts, part);
            }
            EndPart(parts, part);
            return parts.ToArray();
        }

        /// <summary>Cuts a segment to the rectangle in place; false when no part of it is inside.</summary>
        public static bool Cohen_SuntherLand(ref Point p1, ref Point p2, Rectangle rect)
        {
            double x1 = p1.X, y1 = p1.Y, x2 = p2.X, y2 = p2.Y;
            int code1 = OutCode(x1, y1, rect);
            int code2 = OutCode(x2, y2, rect);
            while (true)
            {
                if ((code1 | code2) == Inside)
                    break;
                if ((code1 & code2) != Inside)
                    return false;
                int code = code1 != Inside ? code1 : code2;
                double x, y;
                if ((code & Above) != 0)
                {
                    x = x1 + (x2 - x1) * (rect.Bottom - y1) / (y2 - y1);
                    y = rect.Bottom;
                }
                else if ((code & Below) != 0)
                {
                    x = x1 + (x2 - x1) * (rect.Top - y1) / (y2 - y1);
                    y = rect.Top;
                }
                else if ((code & ToRight) != 0)
                {
                    y = y1 + (y2 - y1) * (rect.Right - x1) / (x2 - x1);
                    x = rect.Right;
                }
                else
                {
                    y = y1 + (y2 - y1) * (rect.Left - x1) / (x2 - x1);
                    x = rect.Left;
                }
                if (code == code1)
                {
                    x1 = x;
                    y1 = y;
                    code1 = OutCode(x1, y1, rect);
                }
                else
                {
                    x2 = x;
                    y2 = y;
                    code2 = OutCode(x2, y2, rect);
                }
            }
            p1 = new Point((int)Math.Round(x1), (int)Math.Round(y1));
            p2 = new Point((int)Math.Round(x2), (int)Math.Round(y2));
            return true;
        }

        /// <summary>Cuts a polygon to the rectangle in place (Sutherland-Hodgman); an outside polygon becomes empty.</summary>
        public static void ClipPolygon(ref Point[] points, Rectangle rect)
        {
            List<PointF> polygon = new List<PointF>();
            foreach (Point pt in points)
                polygon.Add(pt);
            for (int edge = 0; edge < 4 && polygon.Count > 0; edge++)
            {
                List<PointF> output = new List<PointF>();
                PointF s = polygon[polygon.Count - 1];
                foreach (PointF e in polygon)
                {
                    bool eIn = IsInside(e, edge, rect);
                    bool sIn = IsInside(s, edge, rect);
                    if (eIn)
                    {
                        if (!sIn)
                            output.Add(EdgeCross(s, e, edge, rect));
                        output.Add(e);
                    }
                    else if (sIn)
                    {
                        output.Add(EdgeCross(s, e, edge, rect));
                    }
                    s = e;
                }
                polygon = output;
            }
            points = new Point[polygon.Count];
            for (int i = 0; i < polygon.Count; i++)
                points[i] = new Point((int)Math.Round(polygon[i].X), (int)Math.Round(polygon[i].Y));
        }

        /// <summary>Whether the point lies inside the polygon (even-odd rule; the ring may repeat its first point).</summary>
        public static bool PtInPolygon(PointXY point, PointXY[] polygon)
        {
            bool inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                if ((polygon[i].dNorth > point.dNorth) != (polygon[j].dNorth > point.dNorth) &&
                    point.dEast < (polygon[j].dEast - polygon[i].dEast) * (point.dNorth - polygon[i].dNorth) / (polygon[j].dNorth - polygon[i].dNorth) + polygon[i].dEast)
                    inside = !inside;
            }
            return inside;
        }

        public static bool PtInPolygon(Point point, Point[] polygon)
        {
            return PtInPolygon(ToXY(point), ToXY(polygon));
        }

        /// <summary>Whether two segments meet.</summary>
        public static bool LineCross(PointXY a1, PointXY a2, PointXY b1, PointXY b2)
        {
            double d1 = Cross(b1, b2, a1);
            double d2 = Cross(b1, b2, a2);
            double d3 = Cross(a1, a2, b1);
            double d4 = Cross(a1, a2, b2);
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
                return true;
            return (d1 == 0 && OnSegment(b1, b2, a1)) || (d2 == 0 && OnSegment(b1, b2, a2)) ||
                   (d3 == 0 && OnSegment(a1, a2, b1)) || (d4 == 0 && OnSegment(a1, a2, b2));
        }

        /// <summary>Whether a segment meets an edge of the polygon outline.</summary>
        public static bool LineCross(Point p1, Point p2, Point[] polygon)
        {
            PointXY a1 = ToXY(p1), a2 = ToXY(p2);
            PointXY[] ring = Closed(ToXY(polygon));
            for (int i = 1; i < ring.Length; i++)
            {
                if (LineCross(a1, a2, ring[i - 1], ring[i]))
                    return true;
            }
            return false;
        }

        /// <summary>Whether a polyline meets the polygon: crosses its outline or lies in it.</summary>
        public static bool PolylineCross(PointXY[] polyline, PointXY[] polygon)
        {
            if (polyline == null || polyline.Length == 0 || polygon == null || polygon.Length == 0)
                return false;
            if (PtInPolygon(polyline[0], polygon))
                return true;
            polygon = Closed(polygon);
            for (int i = 1; i < polyline.Length; i++)
            {
                for (int j = 1; j < polygon.Length; j++)
                {
                    if (LineCross(polyline[i - 1], polyline[i], polygon[j - 1], polygon[j]))
                        return true;
                }
            }
            return false;
        }

        /// <summary>Whether two polygons overlap: their outlines cross or one holds the other.</summary>
        public static bool PolygonIntersect(Point[] first, Point[] second)
        {
            if (first == null || first.Length == 0 || second == null || second.Length == 0)
                return false;
            PointXY[] a = ToXY(first);
            PointXY[] b = ToXY(second);
            if (PtInPolygon(a[0], b) || PtInPolygon(b[0], a))
                return true;
            return PolylineCross(Closed(a), b);
        }

        /// <summary>
        /// Where a ray from start, at angle degrees clockwise from screen up, meets the outline of the rectangle
        /// (the first meeting ahead of start); false when it misses.
        /// </summary>
        public static bool GetRadialPoint(Rectangle rect, Point start, double angle, ref Point p)
        {
            double radians = angle * Math.PI / 180.0;
            double dx = Math.Sin(radians);
            double dy = -Math.Cos(radians);
            double best = double.MaxValue;
            double[] lines = { rect.Left, rect.Right, rect.Top, rect.Bottom };
            for (int i = 0; i < 4; i++)
            {
                bool vertical = i < 2;
                double d = vertical ? dx : dy;
                if (Math.Abs(d) < 1e-12)
                    continue;
                double t = ((vertical ? lines[i] - start.X : lines[i] - start.Y)) / d;
                if (t < 0 || t >= best)
                    continue;
                double x = start.X + dx * t;
                double y = start.Y + dy * t;
                if (x < rect.Left - 1e-6 || x > rect.Right + 1e-6 || y < rect.Top - 1e-6 || y > rect.Bottom + 1e-6)
                    continue;
                best = t;
                p = new Point((int)Math.Round(x), (int)Math.Round(y));
            }
            return best != double.MaxValue;
        }

        private static List<Point> EndPart(List<Point[]> parts, List<Point> part)
        {
            if (part != null && part.Count > 0)
                parts.Add(part.ToArray());
            return null;
        }

        private static int OutCode(double x, double y, Rectangle rect)
        {
            int code = Inside;
            if (x < rect.Left)
                code |= ToLeft;
            else if (x > rect.Right)
                code |= ToRight;
            if (y < rect.Top)
                code |= Below;
            else if (y > rect.Bottom)
                code |= Above;
            return code;
        }

        private static bool IsInside(PointF p, int edge, Rectangle rect)
        {
            switch (edge)
            {
                case 0: return p.X >= rect.Left;
                case 1: return p.X <= rect.Right;
                case 2: return p.Y >= rect.Top;
                default: return p.Y <= rect.Bottom;
            }
        }

        private static PointF EdgeCross(PointF s, PointF e, int edge, Rectangle rect)
        {
            if (edge < 2)
            {
                float x = edge == 0 ? rect.Left : rect.Right;
                return new PointF(x, s.Y + (e.Y - s.Y) * (x - s.X) / (e.X - s.X));
            }
            float y = edge == 2 ? rect.Top : rect.Bottom;
            return new PointF(s.X + (e.X - s.X) * (y - s.Y) / (e.Y - s.Y), y);
        }

        private static double Cross(PointXY o, PointXY a, PointXY b)
        {
            return (a.dEast - o.dEast) * (b.dNorth - o.dNorth) - (a.dNorth - o.dNorth) * (b.dEast - o.dEast);
        }

        private static bool OnSegment(PointXY a, PointXY b, PointXY p)
        {
            return Math.Min(a.dEast, b.dEast) <= p.dEast && p.dEast <= Math.Max(a.dEast, b.dEast) &&
                   Math.Min(a.dNorth, b.dNorth) <= p.dNorth && p.dNorth <= Math.Max(a.dNorth, b.dNorth);
        }

        private static PointXY ToXY(Point p)
        {
            return new PointXY(p.Y, p.X);
        }

        private static PointXY[] ToXY(Point[] points)
        {
            PointXY[] result = new PointXY[points.Length];
            for (int i = 0; i < points.Length; i++)
                result[i] = ToXY(points[i]);
            return result;
        }

        private static PointXY[] Closed(PointXY[] ring)
        {
            if (ring.Length < 2 || ring[0].Equals(ring[ring.Length - 1]))
                return ring;
            PointXY[] closed = new PointXY[ring.Length + 1];
            ring.CopyTo(closed, 0);
            closed[ring.Length] = ring[0];
            return closed;
        }
    }
}
