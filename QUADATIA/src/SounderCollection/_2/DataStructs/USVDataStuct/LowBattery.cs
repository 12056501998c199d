/*
 * Low-battery flag stored in one byte; casting byte 1 gives Off.
 */
namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 平台低电量信息枚举，0：开启，1:关闭
    /// </summary>
    public enum LowBattery:byte
    {
        On = 0,
        Off = 1,
    }
}
