using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// Text files of soundings. A depth map file (.DEP, the project's own) holds "code,X,Y,depth" lines; a
    /// DAT file "code,,Y,X,depth" lines (east before north); an XYZ file "X Y depth" lines, separated by
    /// spaces, tabs or commas. X is north and Y east in the project plane. Readers give null when the file
    /// can't be read. The result exports also write EPS1 ("code,X,Y,depth,time"), EPS2
    /// ("code,latitude,longitude,depth,time"), ENC1 ("latitude longitude depth") and ENC2 ("latitude
    /// longitude depth time") files: latitude and longitude in decimal degrees, time as yyyy-MM-dd HH:mm:ss.fff.
    /// </summary>
    public static class ProjectMapFile
    {
        public static PointNED[] ReadDepFile(string path)
        {
            return Read(path, delegate(string[] f, int line)
            {
                return NewPoint(int.Parse(f[0], CultureInfo.InvariantCulture), f[1], f[2], f[3]);
            });
        }

        public static bool WriteDepFile(string path, PointNED[] points)
        {
            return Write(path, points, p => p.Code + "," + Text(p.X) + "," + Text(p.Y) + "," + Text(p.Depth));
        }

        public static PointNED[] ReadDatFile(string path)
        {
            return Read(path, delegate(string[] f, int line)
            {
                int code;
                if (!int.TryParse(f[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                    code = line;
                return NewPoint(code, f[3], f[2], f[4]);
            });
        }

        public static bool WriteDatFile(string path, PointNED[] points)
        {
            return Write(path, points, p => p.Code + ",," + Text(p.Y) + "," + Text(p.X) + "," + Text(p.Depth));
        }

        public static PointNED[] ReadXyzFile(string path)
        {
            return Read(path, delegate(string[] f, int line)
            {
                return NewPoint(line, f[0], f[1], f[2]);
            });
        }

        public static bool WriteXyzFile(string path, PointNED[] points)
        {
            return Write(path, points, p => Text(p.X) + " " + Text(p.Y) + " " + Text(p.Depth));
        }

        public static bool WriteEps1File(string path, PointNED[] points)
        {
            return Write(path, points, p => p.Code + "," + Text(p.X) + "," + Text(p.Y) + "," + Text(p.Depth) + "," + Time(p.Time));
        }

        public static bool WriteEps2File(string path, PointNED[] points)
        {
            return Write(path, points, p => p.Code + "," + Text(p.North) + "," + Text(p.East) + "," + Text(p.Depth) + "," + Time(p.Time));
        }

        public static bool WriteEnc1File(string path, PointNED[] points)
        {
            return Write(path, points, p => Text(p.North) + " " + Text(p.East) + " " + Text(p.Depth));
        }

        public static bool WriteEnc2File(string path, PointNED[] points)
        {
            return Write(path, points, p => Text(p.North) + " " + Text(p.East) + " " + Text(p.Depth) + " " + Time(p.Time));
        }

        private static PointNED[] Read(string path, Func<string[], int, PointNED> parse)
        {
            try
            {
                List<PointNED> points = new List<PointNED>();
                int line = 0;
                foreach (string raw in File.ReadAllLines(path, Encoding.Default))
                {
                    line++;
                    if (raw.Trim().Length == 0)
                        continue;
                    string[] fields = raw.Contains(",")
                        ? Array.ConvertAll(raw.Split(','), f => f.Trim())
                        : raw.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    points.Add(parse(fields, line));
                }
                return points.ToArray();
            }
            catch
            {
                return null;
            }
        }

        private static bool Write(string path, PointNED[] points, Func<PointNED, string> format)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(path, false, Encoding.Default))
                {
                    foreach (PointNED p in points)
                        writer.WriteLine(format(p));
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static PointNED NewPoint(int code, string x, string y, string depth)
        {
            PointNED p = new PointNED();
            p.Code = code;
            p.X = double.Parse(x, CultureInfo.InvariantCulture);
            p.Y = double.Parse(y, CultureInfo.InvariantCulture);
            p.Depth = double.Parse(depth, CultureInfo.InvariantCulture);
            return p;
        }

        private static string Time(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        private static string Text(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
