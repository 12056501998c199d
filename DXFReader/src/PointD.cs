/*
 * A mutable 3D point with public double fields. The parameterless constructor gives the origin,
 * the same as new PointD(0, 0, 0).
 */
namespace DXFReader
{
    public class PointD
    {
        public double X;
        public double Y;
        public double Z;

        public PointD()
        {
            X = 0;
            Y = 0;
            Z = 0;
        }

        public PointD(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
