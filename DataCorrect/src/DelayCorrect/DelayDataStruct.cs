using System;

namespace DataCorrect.DelayCorrect
{
    /// <summary>
    /// 同步平移所需要的數據
    /// </summary>
    public struct DelayDataStruct
    {
        /// <summary>
        /// UTC時間
        /// </summary>
        public DateTime Time;
        /// <summary>
        /// ＧＰＳ北坐標
        /// </summary>
        public double North;
        /// <summary>
        /// ＧＰＳ東坐標
        /// </summary>
        public double East;
        /// <summary>
        /// 水深
        /// </summary>
        public double Depth;
        /// <summary>
        /// 里程
        /// </summary>
        public double Mileage;
        /// <summary>
        /// 時間軸
        /// </summary>
        public double Timeline;
        /// <summary>
        /// 像素值
        /// </summary>
        public System.Drawing.Point Pixel;
    }
}
