using System;

namespace HCollector.DataSturct
{
    /// <summary>
    /// A track point of the survey: the sounding position (WGS84 B/L in degrees, project plane north/east),
    /// its height, the water level height, time and quality.
    /// </summary>
    public class TrackRecord
    {
        [Flags]
        public enum TrackQuality
        {
            None = 0,
            Marked = 1,
            Mark = Marked,
            Attention = 2,
            By = 4
        }

        public DateTime Time;
        public double SampleB;
        public double SampleL;
        public double SampleNorth;
        public double SampleEast;
        public double WaterHeight;
        public double Height;
        public TrackQuality SampleQuality;
        public int RecordNumber;
        public int MarkNumber;
    }
}
