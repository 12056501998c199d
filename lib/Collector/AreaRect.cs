namespace Collector
{
    /// <summary>
    /// A north-up extent in map coordinates: west and east edges (east values), south and north
    /// edges (north values). A value type: callers copy, widen and reset it with default(AreaRect).
    /// </summary>
    public struct AreaRect
    {
        public double ToWest;
        public double ToEast;
        public double ToNorth;
        public double ToSouth;

        /// <summary>East-west size.</summary>
        public double Width
        {
            get { return ToEast - ToWest; }
        }

        /// <summary>North-south size.</summary>
        public double Height
        {
            get { return ToNorth - ToSouth; }
        }

        /// <summary>The middle of the extent.</summary>
        public PointXY CenterPoint
        {
            get { return new PointXY((ToNorth + ToSouth) / 2, (ToEast + ToWest) / 2); }
        }

        /// <summary>An extent with no width or no height can't be shown or zoomed to.</summary>
        public bool IsEmpty
        {
            get { return Width <= 0 || Height <= 0; }
        }
    }
}
