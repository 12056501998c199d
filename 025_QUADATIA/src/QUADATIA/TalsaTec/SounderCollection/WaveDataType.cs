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
    }
}
