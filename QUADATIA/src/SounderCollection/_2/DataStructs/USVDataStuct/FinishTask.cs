/*
 * Task-status flag stored in one byte; its default value, 0, is On.
 */
namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// 平台任务状态信息，0：开启，1:关闭
    /// </summary>
    public enum FinishTask:byte
    {
        On = 0,
        Off = 1,
    }
}
