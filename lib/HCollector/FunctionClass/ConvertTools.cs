using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using Collector;

namespace HCollector.FunctionClass
{
    /// <summary>Conversions the parts share: colours, depth colours, settings text, hex strings and DXF bulges.</summary>
    public static class ConvertTools
    {
        /// <summary>The colour of a GDI COLORREF (0x00BBGGRR).</summary>
        public static Color RgbToColor(int rgb)
        {
            return Color.FromArgb(rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
        }

        /// <summary>
        /// The colour of a depth between the minimum (red) and the maximum (blue) through the rainbow;
        /// depths outside the range take the colour of its nearer end.
        /// </summary>
        public static Color GetDepthColor(double depth, double minDepth, double maxDepth)
        {
            double rate = maxDepth == minDepth ? 0 : (depth - minDepth) / (maxDepth - minDepth);
            if (double.IsNaN(rate) || rate < 0)
                rate = 0;
            else if (rate > 1)
                rate = 1;
            double hue = rate * 240.0 / 60.0;
            int sector = (int)Math.Floor(hue);
            double fraction = hue - sector;
            int up = (int)Math.Round(255 * fraction);
            int down = 255 - up;
            switch (sector)
            {
                case 0: return Color.FromArgb(255, up, 0);
                case 1: return Color.FromArgb(down, 255, 0);
                case 2: return Color.FromArgb(0, 255, up);
                case 3: return Color.FromArgb(0, down, 255);
                default: return Color.FromArgb(0, 0, 255);
            }
        }

        public static bool StrToBool(string text)
        {
            bool value;
            if (bool.TryParse(text, out value))
                return value;
            return StrToInt32(text) != 0;
        }

        public static double StrToDouble(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static int StrToInt32(string text)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static uint StrToUInt32(string text)
        {
            uint value;
            return uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>The bytes of a hex string such as "0A 1B" or "0a1b"; characters that are not hex digits are skipped.</summary>
        public static byte[] HexStrToBytes(string text)
        {
            StringBuilder digits = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                if (Uri.IsHexDigit(c))
                    digits.Append(c);
            }
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(digits.ToString(i * 2, 2), NumberStyles.HexNumber);
            return bytes;
        }

        public static string BytesToHexStr(byte[] bytes)
        {
            StringBuilder text = new StringBuilder();
            foreach (byte b in bytes)
                text.Append(b.ToString("X2"));
            return text.ToString();
        }

        /// <summary>
        /// The arc of a DXF lightweight polyline segment from start to end with the given bulge (the tangent of
        /// a quarter of its angle, positive anticlockwise): centre, radius, the angle of the start point about the
        /// centre and the swept angle, both in degrees. The points' dNorth is taken as x and dEast as y.
        /// </summary>
        public static void LWPolylineToArc(PointXY end, PointXY start, double bulge, ref PointXY center, ref double radius, ref double startAngle, ref double sweepAngle)
        {
            double dx = end.dNorth - start.dNorth;
            double dy = end.dEast - start.dEast;
            double offset = (1 - bulge * bulge) / (4 * bulge);
            center = new PointXY((start.dNorth + end.dNorth) / 2.0 - offset * dy, (start.dEast + end.dEast) / 2.0 + offset * dx);
            radius = Math.Sqrt(Math.Pow(start.dNorth - center.dNorth, 2) + Math.Pow(start.dEast - center.dEast, 2));
            startAngle = Math.Atan2(start.dEast - center.dEast, start.dNorth - center.dNorth) * 180.0 / Math.PI;
            if (startAngle < 0)
                startAngle += 360.0;
            sweepAngle = 4 * Math.Atan(bulge) * 180.0 / Math.PI;
        }
    }
}
