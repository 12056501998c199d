namespace Collector
{
    /// <summary>Kind of a field mark on the chart, in the order of the mark tool's tabs.</summary>
    public enum MarkType
    {
        Point,
        Line,
        Area
    }
}
