namespace IntelligentProcess.DataStruct
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum EnumResoutputData : byte
    {
        /// <summary>
        /// 水深
        /// </summary>
        DataAll = 0,
        /// <summary>
        /// 潮高
        /// </summary>
        DataLow = 1
    }
}
