using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using Collector;
using HCollector.DataSturct;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// The ship outline file (.nmx, text): each object starts with a line "Kind R G B" (Polygon, Line,
    /// Circle, Round or Text and its colour), followed by its lines: "x y" points for a polygon or line,
    /// "x y radius" for a circle or round, "x y text" for a text; x runs forward, y to starboard.
    /// </summary>
    public partial class BoatShape
    {
        /// <summary>The objects of an outline file; null when it can't be read or holds none.</summary>
        public static BoatObject[] ReadFile(string path)
        {
            try
            {
                List<BoatObject> objects = new List<BoatObject>();
                List<PointXY> points = null;
                foreach (string raw in File.ReadAllLines(path))
                {
                    string line = raw.Trim();
                    if (line.Length == 0)
                        continue;
                    string[] fields = line.Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    double x;
                    if (!double.TryParse(fields[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
                    {
                        points = new List<PointXY>();
                        objects.Add(NewObject(fields, points));
                        continue;
                    }
                    if (objects.Count == 0)
                        return null;
                    double y = double.Parse(fields[1], CultureInfo.InvariantCulture);
                    BoatObject current = objects[objects.Count - 1];
                    if (current is BoatCircle)
                    {
                        ((BoatCircle)current).CenterPoint = new PointXY(x, y);
                        ((BoatCircle)current).Radius = double.Parse(fields[2], CultureInfo.InvariantCulture);
                    }
                    else if (current is BoatRound)
                    {
                        ((BoatRound)current).CenterPoint = new PointXY(x, y);
                        ((BoatRound)current).Radius = double.Parse(fields[2], CultureInfo.InvariantCulture);
                    }
                    else if (current is BoatText)
                    {
                        ((BoatText)current).Point = new PointXY(x, y);
                        ((BoatText)current).Context = string.Join(" ", fields, 2, fields.Length - 2);
                    }
                    else
                    {
                        points.Add(new PointXY(x, y));
                        if (current is BoatPolygon)
                            ((BoatPolygon)current).Points = points.ToArray();
                        else
                            ((BoatLine)current).Points = points.ToArray();
                    }
                }
                return objects.Count == 0 ? null : objects.ToArray();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>The outline stretched so that its extent becomes length x width metres from (0, 0).</summary>
        public static BoatObject[] ResetBoatShape(BoatObject[] objects, double length, double width)
        {
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (PointXY p in AllPoints(objects))
            {
                minX = Math.Min(minX, p.dNorth);
                maxX = Math.Max(maxX, p.dNorth);
                minY = Math.Min(minY, p.dEast);
                maxY = Math.Max(maxY, p.dEast);
            }
            if (minX > maxX)
                return objects;
            double sx = maxX > minX ? length / (maxX - minX) : 1;
            double sy = maxY > minY ? width / (maxY - minY) : 1;
            Func<PointXY, PointXY> scale = p => new PointXY((p.dNorth - minX) * sx, (p.dEast - minY) * sy);
            double radiusScale = Math.Sqrt(sx * sy);
            foreach (BoatObject o in objects)
            {
                if (o is BoatPolygon)
                    ((BoatPolygon)o).Points = Array.ConvertAll(((BoatPolygon)o).Points, p => scale(p));
                else if (o is BoatLine)
                    ((BoatLine)o).Points = Array.ConvertAll(((BoatLine)o).Points, p => scale(p));
                else if (o is BoatCircle)
                {
                    ((BoatCircle)o).CenterPoint = scale(((BoatCircle)o).CenterPoint);
                    ((BoatCircle)o).Radius *= radiusScale;
                }
                else if (o is BoatRound)
                {
                    ((BoatRound)o).CenterPoint = scale(((BoatRound)o).CenterPoint);
                    ((BoatRound)o).Radius *= radiusScale;
                }
                else if (o is BoatText)
                    ((BoatText)o).Point = scale(((BoatText)o).Point);
            }
            return objects;
        }

        private static BoatObject NewObject(string[] fields, List<PointXY> points)
        {
            BoatObject o;
            switch (fields[0].ToLowerInvariant())
            {
                case "polygon": o = new BoatPolygon(); break;
                case "line": o = new BoatLine(); break;
                case "circle": o = new BoatCircle(); break;
                case "round": o = new BoatRound(); break;
                case "text": o = new BoatText(); break;
                default: throw new FormatException(fields[0]);
            }
            o.Color = Color.FromArgb(int.Parse(fields[1]), int.Parse(fields[2]), int.Parse(fields[3]));
            return o;
        }

        private static IEnumerable<PointXY> AllPoints(BoatObject[] objects)
        {
            foreach (BoatObject o in objects)
            {
                if (o is BoatPolygon)
                    foreach (PointXY p in ((BoatPolygon)o).Points) yield return p;
                else if (o is BoatLine)
                    foreach (PointXY p in ((BoatLine)o).Points) yield return p;
                else if (o is BoatCircle)
                    yield return ((BoatCircle)o).CenterPoint;
                else if (o is BoatRound)
                    yield return ((BoatRound)o).CenterPoint;
                else if (o is BoatText)
                    yield return ((BoatText)o).Point;
            }
        }
    }
}
