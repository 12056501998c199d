namespace Collector
{
    /// <summary>
    /// The form a latitude or longitude is written in: decimal degrees, degrees and minutes, or degrees,
    /// minutes and seconds.
    /// </summary>
    public enum CoordinateUnitFormat
    {
        DD,
        DM,
        DMS
    }
}
