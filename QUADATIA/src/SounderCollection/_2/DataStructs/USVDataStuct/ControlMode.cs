namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 平台当前模式
    /// </summary>
    public enum ControlMode:byte
    {
        /// <summary>
        /// 自动模式
        /// </summary>
        AutoMode = 0,
        /// <summary>
        /// 遥控模式
        /// </summary>
        ControlMode = 1
    }
}
