using System;
using System.Globalization;

namespace HCollector.DataSturct
{
    /// <summary>
    /// Formats values for display and for the text files the parts write.
    /// </summary>
    public static partial class Units
    {
        /// <summary>
        /// A time as "yyyy-MM-dd HH:mm:ss.fff": sortable, to the millisecond, and read back by DateTime.Parse
        /// under any culture.
        /// </summary>
        public static string ToDateTime(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A latitude (isLat) or longitude in degrees, in the given unit, with its hemisphere letter:
        /// 30.12345678°N, 30°07.407407'N, 30°07'24.4444"N; NumberOnly gives the signed degrees and Radian
        /// the signed radians, both without letter.
        /// </summary>
        public static string ToFormatCoord(this double degrees, CoordUnits unit, bool isLat)
        {
            if (unit == CoordUnits.NumberOnly || unit == CoordUnits.Radian)
            {
                return FormatAngle(degrees, unit);
            }
            string hemisphere = isLat ? (degrees < 0 ? "S" : "N") : (degrees < 0 ? "W" : "E");
            return FormatAngle(Math.Abs(degrees), unit) + hemisphere;
        }

        /// <summary>
        /// An angle in degrees (heading, roll ...) in the given unit, signed.
        /// </summary>
        public static string ToFormatAngle(double degrees, CoordUnits unit)
        {
            return FormatAngle(degrees, unit);
        }

        private static string FormatAngle(double degrees, CoordUnits unit)
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            string sign = degrees < 0 ? "-" : "";
            double value = Math.Abs(degrees);
            switch (unit)
            {
                case CoordUnits.DegreeMinute:
                    {
                        // Rounded first, so 59.9999999' carries into the degrees.
                        double minutes = Math.Round(value * 60, 6);
                        double d = Math.Floor(minutes / 60);
                        return sign + d.ToString("0", c) + "°" + (minutes - d * 60).ToString("00.000000", c) + "'";
                    }
                case CoordUnits.DegreeMinSec:
                    {
                        double seconds = Math.Round(value * 3600, 4);
                        double d = Math.Floor(seconds / 3600);
                        double m = Math.Floor((seconds - d * 3600) / 60);
                        return sign + d.ToString("0", c) + "°" + m.ToString("00", c) + "'" + (seconds - d * 3600 - m * 60).ToString("00.0000", c) + "\"";
                    }
                case CoordUnits.Radian:
                    return (degrees * Math.PI / 180.0).ToString("0.0000000000", c);
                case CoordUnits.NumberOnly:
                    return degrees.ToString("0.00000000", c);
                default:
                    return sign + value.ToString("0.00000000", c) + "°";
            }
        }
    }
}
