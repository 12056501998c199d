namespace IntelligentProcess.DataStruct
{
    /// <summary>
    /// 采集模式
    /// </summary>
    public enum DepthModel
    {
        /// <summary>
        /// 单波束
        /// </summary>
        SingleModel = 0x00,
        /// <summary>
        /// 双波束
        /// </summary>
        DoubleModel = 0x01,
        /// <summary>
        /// 多波束
        /// </summary>
        MultiModel = 0x02
    }
}
