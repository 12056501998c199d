namespace IntelligentProcess.DataStruct
{
    /// <summary>
    /// 结果生成格式
    /// </summary>
    public enum EnumResoutputFile : byte
    {
        /// <summary>
        /// DAT格式
        /// </summary>
        TXT = 0x00,
        /// <summary>
        /// XYZ格式
        /// </summary>
        HYPACK = 0x01,
        /// <summary>
        /// Values are stored as a byte; append new formats rather than renumbering existing ones.
        /// </summary>
        EPS1 = 0x02,
        EPS2 = 0x03,
        ENC1 = 0x04,
        ENC2 = 0x05,
        CAD = 0x06
    }
}
