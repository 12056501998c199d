using Collector;

namespace HCollector.FunctionClass
{
    /// <summary>A named point of the coordinate library: plane position Coord (x north, y east), height h, and B/L/H.</summary>
    public class CoordLib
    {
        public string Name = "";
        public PointXY Coord;
        public double h;
        public double B;
        public double L;
        public double H;
    }
}
