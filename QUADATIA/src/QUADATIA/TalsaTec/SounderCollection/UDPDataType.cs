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
        /// <summary>
        /// 采集数据 (GatherData; the same value as SounderData)
        /// </summary>
        UDP_Ring_Gather = SounderData,
        DepthValue = SounderData,
        /// <summary>
        /// 电压数据 (VoltageData; the same value as PowerData)
        /// </summary>
        UDP_Volt = PowerData,
        VoltageValue = PowerData,
        /// <summary>
        /// 硬件状态信息 (DFUpStateStruct; the same value as DFSounderControlHWST)
        /// </summary>
        typeUpState = DFSounderControlHWST,
    }
}
