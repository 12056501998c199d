using System.Drawing;

namespace SCollector.FunctionClass
{
    /// <summary>
    /// One entry of the depth colour table: soundings with Min &lt;= depth &lt; Max are drawn in Color.
    /// </summary>
    public struct ColorTable
    {
        public double Min;
        public double Max;
        public Color Color;
    }
}
