using Collector;

namespace Survey.Controls
{
    /// <summary>A window that takes a position picked on the chart.</summary>
    public interface ICoordPick
    {
        void SetPickCoord(PointXY pickCoord);
    }
}
