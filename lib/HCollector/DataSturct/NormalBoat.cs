namespace HCollector.DataSturct
{
    /// <summary>The ship's size in metres.</summary>
    public class NormalBoat
    {
        public double Length;
        public double Width;
    }
}
