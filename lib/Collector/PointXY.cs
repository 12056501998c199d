namespace Collector
{
    /// <summary>
    /// A point of the chart: latitude/longitude in degrees (dNorth = B, dEast = L), or a grid or plane
    /// position (dNorth = x/north, dEast = y/east), by the caller's context. A value type, so copies are
    /// independent.
    /// </summary>
    public struct PointXY
    {
        public double dNorth;
        public double dEast;

        public PointXY(double north, double east)
        {
            dNorth = north;
            dEast = east;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is PointXY))
                return false;
            PointXY other = (PointXY)obj;
            return dNorth == other.dNorth && dEast == other.dEast;
        }

        public override int GetHashCode()
        {
            return dNorth.GetHashCode() ^ (dEast.GetHashCode() << 1);
        }
    }
}
