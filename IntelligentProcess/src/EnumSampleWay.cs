namespace IntelligentProcess
{
    /// <summary>
    /// 抽水方式
    /// </summary>
    public enum EnumSampleWay : byte
    {
        /// <summary>
        /// 距离抽取法
        /// </summary>
        DistenceSample = 0x00,
        /// <summary>
        /// 时间抽取法
        /// </summary>
        TimeSample = 0x01,
        /// <summary>
        /// 高度变化值抽取法
        /// </summary>
        SignSample = 0x02,
        /// <summary>
        /// 最小值法
        /// </summary>
        MinSample = 0x03,
        /// <summary>
        /// 最大值
        /// </summary>
        MaxSample = 0x04,
        /// <summary>
        /// 高度变化抽取法与手动选定水深值混合抽水
        /// </summary>
        SignAndManuSample = 0x05,
        /// <summary>
        /// 所有可以抽取的数据
        /// </summary>
        ALLSample = 0x06
    }
}
