namespace IntelligentProcess.DataStruct
{
    /// <summary>
    /// 平滑方式
    /// </summary>
    public enum SmoothModel
    {
        /// <summary>
        /// 不进行平滑处理
        /// </summary>
        Default = 0x00,
        /// <summary>
        /// Shifted up by one from EnumFilterWay because zero means no smoothing, so the two do not
        /// convert by cast.
        /// </summary>
        MedianSmooth = 0x01,       // 中值滤波法
        WeighingSmooth = 0x02,      // 基于距离倒数的加权法
        StatisticsSmooth = 0x03               // 剔除野点+滑动加权平均法
    }
}
