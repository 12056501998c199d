using System;
using System.Globalization;

namespace QUADATIA.Data
{
    /// <summary>
    /// Latitude, longitude and height (radians, radians, metres).
    /// </summary>
    public class BLH
    {
        public double B;
        public double L;
        public double H;
    }

    /// <summary>
    /// Angles written in degrees and minutes.
    /// </summary>
    public static class Dms
    {
        public enum StringType
        {
            /// <summary>
            /// NMEA form: ddmm.mmmm for a latitude, dddmm.mmmm for a longitude.
            /// </summary>
            DegreeMinute = 0,
        }

        /// <summary>
        /// Converts the text to radians. False (and 0) when it is not a number or lies outside 90 degrees for
        /// a latitude or 180 for a longitude.
        /// </summary>
        public static bool FromString(string text, StringType type, bool isLatitude, out double radian)
        {
            radian = 0;
            double value;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return false;
            }
            double degrees = Math.Floor(Math.Abs(value) / 100);
            double minutes = Math.Abs(value) - degrees * 100;
            double angle = (degrees + minutes / 60) * Math.Sign(value);
            if (Math.Abs(angle) > (isLatitude ? 90 : 180))
            {
                return false;
            }
            radian = angle * Math.PI / 180;
            return true;
        }
    }
}
