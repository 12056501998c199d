using System;

namespace DataCorrect
{
    /// <summary>
    /// PPK定位檔的節點點位
    /// </summary>
    public struct PPKNode
    {
        /// <summary>
        /// UTC時間
        /// </summary>
        public DateTime Time;
        /// <summary>
        /// 緯度
        /// </summary>
        public double B;
        /// <summary>
        /// 經度
        /// </summary>
        public double L;
        /// <summary>
        /// 北坐標
        /// </summary>
        public double N;
        /// <summary>
        /// 東坐標
        /// </summary>
        public double E;
        /// <summary>
        /// 當前船的GPS高程
        /// </summary>
        public double Height;
    }
}
