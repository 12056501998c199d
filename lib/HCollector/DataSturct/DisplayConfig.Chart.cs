namespace HCollector.DataSturct
{
    /// <summary>The chart's display settings: units of shown values and the pen of the ship outline.</summary>
    public partial class DisplayConfig
    {
        public DisplayUnits DisplayUnits = new DisplayUnits();
        public ShipParam ShipParam = new ShipParam();
    }

    /// <summary>Units values are shown in.</summary>
    public partial class DisplayUnits
    {
        /// <summary>How latitudes and longitudes are written.</summary>
        public CoordUnits CoordUnit = CoordUnits.Degree;
    }

    /// <summary>The pen the ship outline is drawn with (COLORREF and pixels).</summary>
    public class ShipParam
    {
        public int LineColor;
        public float LineWidth = 1;
    }
}
