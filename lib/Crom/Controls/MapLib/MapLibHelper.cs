using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Collector;
using HCollector.DataSturct;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using SurveyLib;

namespace Crom.Controls.MapLib
{
    /// <summary>
    /// Reads plan lines from the GIS files the plan-line window imports: every line and every ring of an area
    /// becomes a common plan line (type 1) of one segment, its points latitude/longitude (B in dNorth, L in
    /// dEast). Plane coordinates are converted with the project's coordinate system. null when the file can't
    /// be read or holds no line.
    /// </summary>
    public static class MapLibHelper
    {
        /// <summary>An Esri shapefile's lines and areas (plane coordinates, x east, y north).</summary>
        public static BaseLine[] ImportShpLines(string path)
        {
            try
            {
                List<BaseLine> result = new List<BaseLine>();
                foreach (Geometry geometry in Shapefile.ReadAllGeometries(path, null))
                {
                    for (int i = 0; i < geometry.NumGeometries; i++)
                    {
                        Geometry part = geometry.GetGeometryN(i);
                        Polygon polygon = part as Polygon;
                        if (polygon != null)
                        {
                            AddLine(result, polygon.ExteriorRing.Coordinates, false);
                            foreach (LineString hole in polygon.InteriorRings)
                                AddLine(result, hole.Coordinates, false);
                        }
                        else if (part is LineString)
                        {
                            AddLine(result, part.Coordinates, false);
                        }
                    }
                }
                return result.Count > 0 ? result.ToArray() : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A MapInfo interchange file's LINE, PLINE (MULTIPLE too) and REGION objects; bBL tells whether its
        /// coordinates are longitude/latitude (x, y) or plane coordinates (x east, y north).
        /// </summary>
        public static BaseLine[] ImportMifLines(string path, bool bBL)
        {
            try
            {
                List<string> tokens = new List<string>();
                bool data = false;
                foreach (string text in File.ReadAllLines(path, Encoding.Default))
                {
                    string[] words = text.Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0)
                        continue;
                    // Everything before DATA is the header (version, columns, coordinate system).
                    if (!data)
                    {
                        data = string.Equals(words[0], "DATA", StringComparison.OrdinalIgnoreCase);
                        continue;
                    }
                    tokens.AddRange(words);
                }
                List<BaseLine> result = new List<BaseLine>();
                int pos = 0;
                while (pos < tokens.Count)
                {
                    string word = tokens[pos++].ToUpperInvariant();
                    if (word == "LINE")
                    {
                        AddLine(result, ReadPoints(tokens, ref pos, 2), bBL);
                    }
                    else if (word == "PLINE")
                    {
                        int parts = 1;
                        if (pos < tokens.Count && string.Equals(tokens[pos], "MULTIPLE", StringComparison.OrdinalIgnoreCase))
                        {
                            pos++;
                            parts = ReadCount(tokens, ref pos);
                        }
                        for (int i = 0; i < parts; i++)
                            AddLine(result, ReadPoints(tokens, ref pos, ReadCount(tokens, ref pos)), bBL);
                    }
                    else if (word == "REGION")
                    {
                        int rings = ReadCount(tokens, ref pos);
                        for (int i = 0; i < rings; i++)
                        {
                            Coordinate[] ring = ReadPoints(tokens, ref pos, ReadCount(tokens, ref pos));
                            // A region's ring is closed: its first point ends it again.
                            if (ring.Length > 0 && !ring[0].Equals2D(ring[ring.Length - 1]))
                            {
                                Array.Resize(ref ring, ring.Length + 1);
                                ring[ring.Length - 1] = ring[0];
                            }
                            AddLine(result, ring, bBL);
                        }
                    }
                }
                return result.Count > 0 ? result.ToArray() : null;
            }
            catch
            {
                return null;
            }
        }

        private static int ReadCount(List<string> tokens, ref int pos)
        {
            return int.Parse(tokens[pos++], CultureInfo.InvariantCulture);
        }

        private static Coordinate[] ReadPoints(List<string> tokens, ref int pos, int count)
        {
            Coordinate[] points = new Coordinate[count];
            for (int i = 0; i < count; i++)
            {
                double x = double.Parse(tokens[pos++], CultureInfo.InvariantCulture);
                double y = double.Parse(tokens[pos++], CultureInfo.InvariantCulture);
                points[i] = new Coordinate(x, y);
            }
            return points;
        }

        private static void AddLine(List<BaseLine> result, Coordinate[] points, bool bBL)
        {
            if (points.Length < 2)
                return;
            Line line = new Line();
            line.LineNumber = 1;
            foreach (Coordinate point in points)
            {
                PointXY pos = new PointXY(point.Y, point.X);
                if (!bBL)
                    HiMaxSys.CurrentCoord.xytoBL(point.Y, point.X, ref pos.dNorth, ref pos.dEast);
                line.Add(pos);
            }
            CommonBaseLine baseLine = new CommonBaseLine();
            baseLine.lineType = 1;
            baseLine.AddLine(line);
            result.Add(baseLine);
        }
    }
}
