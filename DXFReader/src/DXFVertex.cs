#region Using


#endregion

namespace DXFReader
{
    /// <summary>
    /// 表示多段线中用于构成多段线的顶点信息
    /// </summary>
    public class DXFVertex
    {
        /// <summary>
        /// 顶点的 X 分量
        /// </summary>
        public double X;

        /// <summary>
        /// 顶点的 Y 分量
        /// </summary>
        public double Y;

        /// <summary>
        /// 顶点的 H 分量
        /// </summary>
        public double H;

        /// <summary>
        /// 起始线宽
        /// </summary>
        public double StartWidth;

        /// <summary>
        /// 结束线宽
        /// </summary>
        public double EndWidth;

        /// <summary>
        /// 顶点类型
        /// </summary>
        public int VertexType;
    }
}
