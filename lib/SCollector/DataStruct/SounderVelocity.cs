namespace SCollector.DataStruct
{
    /// <summary>
    /// The sound velocity in water (m/s) a project's depths are measured with.
    /// </summary>
    public class SounderVelocity
    {
        public double Velocity;
    }
}
