namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// UDP数据对象类型
    /// </summary>
    public enum UDPDataType
    {
        /// <summary>
        /// 测深测量数据
        /// </summary>
        SounderData = 0,
        /// <summary>
        /// 外部电源亏电数据
        /// </summary>
        PowerData = 1,
        /// <summary>
        /// 旧后台命令 已经弃用
        /// </summary>
        DFSounderControlCMD0 = 2,
        /// <summary>
        /// 旧硬件状态信息 已经弃用
        /// </summary>
        DFSounderControlHWST = 3,
        /// <summary>
        /// DF测深控制硬件数据
        /// </summary>
        DFSounderData = 4,
    }
}
