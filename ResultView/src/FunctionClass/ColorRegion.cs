/*
 * Pairs an array of PointXY nodes with one fill colour to describe a single coloured region.
 */
using Collector;
using System.Drawing;

namespace ResultView.FunctionClass
{
    /// <summary>
    /// 颜色区域
    /// </summary>
    public struct ColorRegion
    {
        //节点
        public PointXY[] Points;
        //填充颜色
        public Color FillColor;
        //构造
        public ColorRegion(PointXY[] pts, Color color)
        {
            // The array reference is stored as passed, so the points are not copied.
            Points=pts;
            FillColor=color;
        }
    }

}
