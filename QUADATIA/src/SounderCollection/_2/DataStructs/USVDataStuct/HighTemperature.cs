/*
 * Over-temperature flag stored in one byte; an unset field defaults to On.
 */
namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 平台过温状态信息，0：开启，1:关闭
    /// </summary>
    public enum HighTemperature:byte
    {
        On = 0,
        Off = 1,
    }
}
