namespace DXFReader
{
    /// <summary>
    /// The nativeobject class that contains information about a circle
    /// </summary>
    public class DXFCircle : DXFLayer
    {
        /// <summary>
        /// Circle geometry only; no checks tie the radius to the centre.
        /// </summary>
        PointD center = new PointD();

        /// <summary>
        /// Gets or sets the center point of the circle
        /// </summary>
        public PointD Center
        {
            get { return center; }
            set { center = value; }
        }

        /// <summary>
        /// Any double is accepted, including zero or a negative value.
        /// </summary>
        double radiu;

        /// <summary>
        /// Gets or sets the radiu of the circle.
        /// </summary>
        public double Radiu
        {
            get { return radiu; }
            set { radiu = value; }
        }
    }
}
