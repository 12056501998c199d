using System;

namespace IntelligentProcess.DataStruct
{
    /// <summary>
    /// GNSS坐标类型
    /// </summary>
    public enum EnumGNSS : byte
    {
        /// <summary>
        /// 单点位
        /// </summary>
        Single = 0x03,
        /// <summary>
        /// 差分
        /// </summary>
        Difference = 0x01,
        /// <summary>
        /// 固定解
        /// </summary>
        RTK = 0x00,
        /// <summary>
        /// 浮点解
        /// </summary>
        Float = 0x02
    }
}
