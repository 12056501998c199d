/*
 * Leak flag stored in one byte; default(LeakBack) is On, which is value 0.
 */
namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 平台漏水信息，0：开启，1:关闭
    /// </summary>
    public enum LeakBack:byte
    {
        On = 0,
        Off = 1,
    }
}
