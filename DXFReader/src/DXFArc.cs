namespace DXFReader
{
    /// <summary>
    /// Plain holder for arc geometry. No setter checks the others, so centre, radius, end points
    /// and angles can disagree unless the reader sets them from the same entity.
    /// </summary>
    public class DXFArc : DXFLayer
    {
        PointD center = new PointD();
    
        /// <summary>
        /// Gets or sets the center point of the circle
        /// </summary>
        public PointD Center
        {
            get { return center; }
            set { center = value; }
        }

        PointD startPoint;

        /// <summary>
        /// Gets or sets the start point of the arc
        /// </summary>
        public PointD StartPoint
        {
            get { return startPoint; }
            set { startPoint = value; }
        }

        PointD endPoint;

        /// <summary>
        /// Gets or sets the end point of the arc
        /// </summary>
        public PointD EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        /// <summary>
        /// No range check: zero or a negative value is stored as given.
        /// </summary>
        double radiu;

        /// <summary>
        /// Gets or sets the radiu of the circle that the arc belong to.
        /// </summary>
        public double Radiu
        {
            get { return radiu; }
            set { radiu = value; }
        }


        /// <summary>
        /// Stored as given, in whatever unit the reader assigns; nothing here converts or
        /// normalises it, so a start angle above the end angle is kept as is.
        /// </summary>
        double _startAngle;

        /// <summary>
        /// Gets or sets the startangle of the arc
        /// </summary>
        public double StartAngle
        {
            get { return _startAngle; }
            set { _startAngle = value; }
        }

        private double _endAngle;

        /// <summary>
        /// Gets or sets the endangle of the arc
        /// </summary>
        public double EndAngle
        {
            get { return _endAngle; }
            set { _endAngle = value; }
        }
	
    }
}
