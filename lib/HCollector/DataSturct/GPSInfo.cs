using System;

namespace HCollector.DataSturct
{
    /// <summary>
    /// One GNSS position fix: WGS84 latitude/longitude in degrees and ellipsoid height, the fix quality,
    /// speed, satellites and PDOP, its time and the receive tick (Flag, milliseconds) it came in at.
    /// </summary>
    public partial class GPSInfo : ICloneable
    {
        public DateTime Time;
        public int Flag;
        public double Latitude;
        public double Longitude;
        public double Heigh;
        public GPSQuality Quality;
        public double Speed;
        public int StarNum;
        public double PDOP;
        /// <summary>Age of the differential corrections (s).</summary>
        public double LOG;
        /// <summary>What kind of position this is, as the status panel names it.</summary>
        public string StatusInfoType;

        public object Clone()
        {
            return MemberwiseClone();
        }

        public object Copy()
        {
            return Clone();
        }
    }
}
