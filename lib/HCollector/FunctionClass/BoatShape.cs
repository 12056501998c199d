namespace HCollector.FunctionClass
{
    /// <summary>
    /// The survey ship of a project: the GNSS antenna height above the water line (m) and the name of
    /// the ship outline file (in the project's ship folder, without extension).
    /// </summary>
    public partial class BoatShape
    {
        public double AntennaHeight;
        public string ContourName = "";
    }
}
