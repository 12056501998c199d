using System;

namespace HCollector
{
    /// <summary>
    /// One reading of a tide station: the time and the water level.
    /// </summary>
    public class TideData
    {
        public DateTime TideDatatime;
        public double Tide;
    }
}
