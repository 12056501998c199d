namespace HCollector.DataSturct
{
    /// <summary>The ship's size in metres (a survey launch's until a project gives its own: no project setting holds it).</summary>
    public class NormalBoat
    {
        public double Length = 30;
        public double Width = 8;
    }
}
