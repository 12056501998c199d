namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 发送与接受平台的命令集合
    /// </summary>
    public enum MessageId:byte
    {
        /// <summary>
        /// 设置/接受 心跳命令
        /// </summary>
        Heartbeat = 0,
        /// <summary>
        /// 设置/接受 平台与指挥通讯状态
        /// </summary>
        SysStatus = 1,
        /// <summary>
        /// 设置/接受 时间
        /// </summary>
        SystemTime = 2 ,
        /// <summary>
        /// 清空所有航点
        /// </summary>
        ClearAllTrackPoints=3,
        /// <summary>
        /// 设置/接受 当前模式
        /// </summary>
        ModelType = 4,
        /// <summary>
        /// 设置/接受 返航点
        /// </summary>
        SetHome =5,
        /// <summary>
        /// 设置/接受 平台当前工作状态
        /// </summary>
        SetWorkStatus = 6,
        /// <summary>
        /// 设置/接受 平台当前航点速度
        /// </summary>
        SetVelocity = 7,
        /// <summary>
        /// 设置回家类型
        /// </summary>
        HomeModeSet = 8,
        /// <summary>
        /// 获取PID参数
        /// </summary>
        QueryControlPar = 9,
        /// <summary>
        /// 获取回家位置
        /// </summary>
        QueryHome = 10,
        /// <summary>
        /// 获取航点信息
        /// </summary>
        QueryTrackPoints = 11,
        /// <summary>
        /// 获取电压信息
        /// </summary>
        QueryVoltage = 12,
        /// <summary>
        /// 获取温度信息
        /// </summary>
        QueryTemperature = 13,
        /// <summary>
        /// 重启系统
        /// </summary>
        ReStart = 14,
        /// <summary>
        /// 空
        /// </summary>
        Other=15
    }
}
