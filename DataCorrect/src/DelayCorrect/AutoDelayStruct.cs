using System;

namespace DataCorrect.DelayCorrect
{
    /// <summary>
    /// 自動延遲結構體
    /// </summary>
    public struct AutoDelayStruct
    {
        /// <summary>
        /// 數據的實際UTC時間
        /// </summary>
        public DateTime Time;
        /// <summary>
        /// 北坐標
        /// </summary>
        public double North;
        /// <summary>
        /// 東坐標
        /// </summary>
        public double East;
        /// <summary>
        /// 里程
        /// </summary>
        public double Mileage;
        /// <summary>
        /// 去向水深
        /// </summary>
        public double GoDepth;
        /// <summary>
        /// 返迴水深
        /// </summary>
        public double BackDepth;
        /// <summary>
        /// 毗鄰的距離
        /// </summary>
        public double Distance;
        /// <summary>
        /// 水深的差值
        /// </summary>
        public double DepthErro;
    }
}
