using System;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// A sounding of a depth map file: its point code, plane position (X north, Y east), latitude/longitude
    /// in degrees (North, East), depth and time.
    /// </summary>
    public class PointNED
    {
        public int Code;
        public double X;
        public double Y;
        public double North;
        public double East;
        public double Depth;
        public DateTime Time;
    }
}
