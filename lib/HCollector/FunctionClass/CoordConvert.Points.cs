using Collector;

namespace HCollector.FunctionClass
{
    /// <summary>The conversions of CoordConvert as chart points (PointXY: dNorth = B or x, dEast = L or y).</summary>
    public partial class CoordConvert
    {
        public PointXY BLtoxy(double B, double L)
        {
            PointXY xy = new PointXY();
            BLtoxy(B, L, ref xy.dNorth, ref xy.dEast);
            return xy;
        }

        public PointXY xyToBL(double x, double y)
        {
            PointXY bl = new PointXY();
            xytoBL(x, y, ref bl.dNorth, ref bl.dEast);
            return bl;
        }
    }
}
