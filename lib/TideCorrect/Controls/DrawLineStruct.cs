using System.Drawing;

namespace TideCorrect.Controls
{
    /// <summary>A survey line DrawArea shows: its file name and its points (north in X, east in Y).</summary>
    public struct DrawLineStruct
    {
        public string Name;
        public PointF[] Line;
    }
}
