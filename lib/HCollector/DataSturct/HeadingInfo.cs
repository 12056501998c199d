using System;

namespace HCollector.DataSturct
{
    /// <summary>One heading of the ship in degrees, its quality, time and receive tick (Flag, milliseconds).</summary>
    public class HeadingInfo : ICloneable
    {
        /// <summary>Where a heading comes from; 0 (None) is no valid heading.</summary>
        public enum HeadingQuality
        {
            None = 0,
            NT = None,
            Unusable = None,
            Fix,
            Compass,
            Serial,
            Serial23Resolving,
            Serial2HardResolving,
            GpsHeading,
            CNHeading,
            Course,
            DualAntenna,
            RTK,
            Single,
            INS,
            Measured,
            Calculated,
            Estimated
        }

        public DateTime Time;
        public int Flag;
        public double Heading;
        public HeadingQuality Quality;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
