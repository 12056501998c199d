namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 平台通讯异常枚举，0：开启，1: 关闭
    /// </summary>
    public enum CommunicationException :byte
    {
        /// <summary>
        /// Zero means the flag is on, which is the reverse of the usual boolean order.
        /// </summary>
        On = 0,
        Off = 1,
    }
}
