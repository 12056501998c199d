using System.Globalization;

namespace HCollector.DataSturct
{
    public static partial class Units
    {
        /// <summary>A distance given in metres, in the display unit, with the unit: 1.235 km, 0.667 nmi, 0.767 mi.</summary>
        public static string ToFormatDistance(double meters, DistanceUnits unit)
        {
            switch (unit)
            {
                case DistanceUnits.NM:
                    return (meters / 1852.0).ToString("0.000", CultureInfo.InvariantCulture) + " nmi";
                case DistanceUnits.SM:
                    return (meters / 1609.344).ToString("0.000", CultureInfo.InvariantCulture) + " mi";
                default:
                    return (meters / 1000.0).ToString("0.000", CultureInfo.InvariantCulture) + " km";
            }
        }

        /// <summary>A speed given in metres per second, in the display unit, with the unit: 9.72 kn, 18.00 km/h, 11.18 mph.</summary>
        public static string ToFormatSpeed(double metersPerSecond, SpeedUnits unit)
        {
            switch (unit)
            {
                case SpeedUnits.KMH:
                    return (metersPerSecond * 3.6).ToString("0.00", CultureInfo.InvariantCulture) + " km/h";
                case SpeedUnits.MPH:
                    return (metersPerSecond / 0.44704).ToString("0.00", CultureInfo.InvariantCulture) + " mph";
                default:
                    return (metersPerSecond / 0.5144444444444445).ToString("0.00", CultureInfo.InvariantCulture) + " kn";
            }
        }

        /// <summary>An area given in square metres, in the display unit, with the unit.</summary>
        public static string ToFormatArea(double squareMeters, AreaUnits unit)
        {
            switch (unit)
            {
                case AreaUnits.NM:
                    return (squareMeters / (1852.0 * 1852.0)).ToString("0.000000", CultureInfo.InvariantCulture) + " nmi²";
                case AreaUnits.SM:
                    return (squareMeters / (1609.344 * 1609.344)).ToString("0.000000", CultureInfo.InvariantCulture) + " mi²";
                default:
                    return (squareMeters / 1e6).ToString("0.000000", CultureInfo.InvariantCulture) + " km²";
            }
        }

        /// <summary>A latitude (isLat) or longitude in this unit: ToFormatCoord.</summary>
        public static string ChangeLatlonCo(this CoordUnits unit, double degrees, bool isLat)
        {
            return ToFormatCoord(degrees, unit, isLat);
        }
    }
}
