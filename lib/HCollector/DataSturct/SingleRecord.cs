using System;

namespace HCollector.DataSturct
{
    /// <summary>
    /// One recorded sounding of a single-beam survey line: time, position (latitude/longitude, projected
    /// north/east, ellipsoid height), water level, the high and low frequency depths and their quality flags.
    /// </summary>
    [Serializable]
    public class SingleRecord
    {
        /// <summary>
        /// Quality flags of a sounding. Bit 1 and 2 say the high and low frequency depths are valid, bit 4
        /// marks a numbered (mark) point, bits 8 and 16 say the sounder's own algorithm rated the high or
        /// low depth poor. Several names stand for the same bit: the parts name them differently.
        /// </summary>
        [Flags]
        public enum DepthQuality
        {
            None = 0,
            HeavyDepth = 1,
            HighValid = HeavyDepth,
            LightDepth = 2,
            LowValid = LightDepth,
            Mark = 4,
            Marked = Mark,
            Set1 = Mark,
            Deterring = Mark,
            AlgorithmCommendHF = 8,
            HighInterpolated = AlgorithmCommendHF,
            AlgorithmCommendLF = 16,
            LowInterpolated = AlgorithmCommendLF,
            TrackData = 32,
            PositionRecord = 64,
            Positioned = PositionRecord,
            SmoothPoint = 128,
            HardwarePrepared = 256,
        }

        public DateTime Time;
        public double SampleB;
        public double SampleL;
        public double Height;
        public double SampleNorth;
        public double SampleEast;
        public double WaterHeight;
        public double SampleDepthH;
        public double SampleDepthL;
        public double OriginSampleH;
        public double OriginSampleL;
        public DepthQuality SampleQuality;
        public GPSInfo.GPSQuality GpsQuality;
        public int RecordNumber;
        public int MarkNumber;
        public string MarkStr;
    }
}
