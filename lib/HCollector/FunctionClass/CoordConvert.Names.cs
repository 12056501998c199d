using Collector;

namespace HCollector.FunctionClass
{
    /// <summary>The other names the parts call the point conversions by (degrees in, plane x/y out, and back).</summary>
    public partial class CoordConvert
    {
        public PointXY Convert(double B, double L) { return BLtoxy(B, L); }
        public PointXY Blh2xy(double B, double L) { return BLtoxy(B, L); }
        public PointXY XYToPSO(double B, double L) { return BLtoxy(B, L); }
        public PointXY RAD_To_Gaukss(double B, double L) { return BLtoxy(B, L); }
        public PointXY ConvertToXY(double B, double L) { return BLtoxy(B, L); }
        public PointXY BLH84ToPLA(double B, double L) { return BLtoxy(B, L); }
        public PointXY GpsToxy(double B, double L) { return BLtoxy(B, L); }
        public PointXY xy2Blh(double x, double y) { return xyToBL(x, y); }
        public PointXY xyToGpsFull(double x, double y) { return xyToBL(x, y); }
        public PointXY ConvertToBLH84(double x, double y) { return xyToBL(x, y); }
    }
}
