namespace HCollector.DataSturct
{
    /// <summary>How a latitude or longitude is written; the parts name the same units differently.</summary>
    public enum CoordUnits
    {
        /// <summary>Decimal degrees.</summary>
        Degree = 0, DEG = 0, Decimal = 0, PerDegree = 0, CoordUnits_DDD = 0,
        /// <summary>Degrees and decimal minutes.</summary>
        DegreeMinute = 1, DMM = 1, CoordUnits_DM = 1, Unit_DegreeMin = 1,
        /// <summary>Degrees, minutes and decimal seconds.</summary>
        DegreeMinSec = 2, DMS = 2, DegreeSec = 2, Unit_DegreeMinSec = 2,
        Radian = 3,
        /// <summary>The bare number.</summary>
        NumberOnly = 4
    }
}
