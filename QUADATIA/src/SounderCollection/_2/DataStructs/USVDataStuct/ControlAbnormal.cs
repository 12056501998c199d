namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 平台控制异常枚举，0：开启，1: 关闭
    /// </summary>
    public enum ControlAbnormal:byte
    {
        /// <summary>
        /// Zero marks the fault as on, so a default value reads as active.
        /// </summary>
        On = 0,
        Off = 1,
    }
}
