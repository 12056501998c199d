using System;
using System.Globalization;

namespace HCollector.DataSturct
{
    public static partial class Units
    {
        /// <summary>
        /// A latitude (isLatitude) or longitude in degrees written in the unit: decimal degrees,
        /// degrees and minutes, degrees minutes and seconds (with the hemisphere letter), radians or
        /// the bare number.
        /// </summary>
        public static string ToFormatCoord(double degrees, CoordUnits unit, bool isLatitude)
        {
            string hemisphere = isLatitude ? (degrees < 0 ? "S" : "N") : (degrees < 0 ? "W" : "E");
            double a = Math.Abs(degrees);
            int d = (int)a;
            double minutes = (a - d) * 60;
            switch (unit)
            {
                case CoordUnits.DegreeMinute:
                    return d.ToString(CultureInfo.InvariantCulture) + "°" + minutes.ToString("00.000000", CultureInfo.InvariantCulture) + "′" + hemisphere;
                case CoordUnits.DegreeMinSec:
                    int m = (int)minutes;
                    double seconds = (minutes - m) * 60;
                    return d.ToString(CultureInfo.InvariantCulture) + "°" + m.ToString("00", CultureInfo.InvariantCulture) + "′" + seconds.ToString("00.0000", CultureInfo.InvariantCulture) + "″" + hemisphere;
                case CoordUnits.Radian:
                    return (degrees * Math.PI / 180).ToString("0.0000000000", CultureInfo.InvariantCulture);
                case CoordUnits.NumberOnly:
                    return degrees.ToString("0.00000000", CultureInfo.InvariantCulture);
                default:
                    return a.ToString("0.00000000", CultureInfo.InvariantCulture) + "°" + hemisphere;
            }
        }
    }
}
