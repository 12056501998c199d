using System.Drawing;
using Collector;

namespace HCollector.DataSturct
{
    /// <summary>
    /// One drawing object of a ship outline (BoatShape.ReadFile). Positions are in metres in the outline's
    /// plane: dNorth forward from the stern, dEast to starboard from the port side.
    /// </summary>
    public abstract class BoatObject
    {
        public Color Color;
    }

    /// <summary>A filled polygon of the outline.</summary>
    public class BoatPolygon : BoatObject
    {
        public PointXY[] Points = new PointXY[0];
    }

    /// <summary>A polyline of the outline.</summary>
    public class BoatLine : BoatObject
    {
        public PointXY[] Points = new PointXY[0];
    }

    /// <summary>A circle outline.</summary>
    public class BoatCircle : BoatObject
    {
        public PointXY CenterPoint;
        public double Radius;
    }

    /// <summary>A filled disc.</summary>
    public class BoatRound : BoatObject
    {
        public PointXY CenterPoint;
        public double Radius;
    }

    /// <summary>A text of the outline.</summary>
    public class BoatText : BoatObject
    {
        public string Context = "";
        public PointXY Point;
    }
}
