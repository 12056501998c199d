namespace HCollector.DataSturct
{
    /// <summary>A GPS position converted to local plane x (north), y (east) and height h.</summary>
    public struct GpsPoint_xyh
    {
        public double x;
        public double y;
        public double h;

        public GpsPoint_xyh(double x, double y, double h)
        {
            this.x = x;
            this.y = y;
            this.h = h;
        }
    }
}
