using System;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 设备信道模式
    /// </summary>
    public enum SounderModle
    {
        /// <summary>
        /// 无
        /// </summary>
        None= 6,
        /// <summary>
        /// 单通道高频
        /// </summary>
        SingleHigh = 1,
        /// <summary>
        /// 单通道低频
        /// </summary>
        SingleLow = 2,
        /// <summary>
        /// 双通道
        /// </summary>
        Double = 3,
        /// <summary>
        /// 高频测试模式
        /// </summary>
        HighTest = 4,
        /// <summary>
        /// 低频测试模式
        /// </summary>
        LowTest = 5,
        /// <summary>
        /// 单通道
        /// </summary>
        Single = 0,
        /// <summary>
        /// 多通道
        /// </summary>
        Multichannel = 7,
        /// <summary>
        /// 测绘模式
        /// </summary>
        Hydrography = 8,
        /// <summary>
        /// 数据传输模式
        /// </summary>
        DataTrans = 9,
        /// <summary>
        /// The sounder models whose commands SounderForm's timer resends: HSX takes the single-frequency
        /// command, the SX200 and SX81 models the dual-frequency one.
        /// </summary>
        HSX = 10,
        SX200 = 11,
        SX81DL = 12,
        SX81GE = 13,
        SX81HS = 14,
        SX81SH = 15,
    }
}
