namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 波形数据类型
    /// </summary>
    public enum WaveDataType
    {
        /// <summary>
        /// 高频波形数据
        /// </summary>
        High = 0,
        /// <summary>
        /// 低频波形数据
        /// </summary>
        Low = 1,
        /// <summary>
        /// 单频数据 (single-frequency gather data; the same value as High)
        /// </summary>
        TypeA = High,
        /// <summary>
        /// 其他采集数据 (the same value as Low)
        /// </summary>
        TypeB = Low,
        /// <summary>
        /// 双频高频通道 (the same value as High)
        /// </summary>
        WaveDataH = High,
        /// <summary>
        /// 双频低频通道 (the same value as Low)
        /// </summary>
        WaveDataL = Low,
        /// <summary>
        /// 多通道数据
        /// </summary>
        Multi = 2,
    }
}
