namespace DataCorrect
{
    /// <summary>
    /// 數據改正類型
    /// </summary>
    public enum CorrectType : byte
    {
        /// <summary>
        /// PPK建立GPS線型(BL)
        /// </summary>
        GPS_BL = 0x01,
        /// <summary>
        /// 以測線建立GPS線型
        /// </summary>
        Node = 0x00,
        /// <summary>
        /// 利用RTK的點位進行潮汐改正
        /// </summary>
        RTKTide = 0x02,
        /// <summary>
        /// PPK建立GPS線型(NE)
        /// </summary>
        GPS_NE = 0x04,
    }
}
