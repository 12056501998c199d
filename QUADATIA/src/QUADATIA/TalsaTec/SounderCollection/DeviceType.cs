namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 设备类型
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// HiMax MAX
        /// </summary>
        HD_MAX = 100,
        /// <summary>
        /// Model codes do not follow one order, since 510 is 6 while 550 and 570 use their model
        /// numbers.
        /// </summary>
        HD_LITE = 101,
        HD_570 = 570,
        HD_550 = 550,
        HD_510 = 6,        
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 0,
        IDP = 102,
        /// <summary>
        /// 双频测深仪
        /// </summary>
        DualFrequency = 103,
    }
}
