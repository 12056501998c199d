using System.Runtime.InteropServices;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 数据采集 采集点数据结构
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct GatherDataElement
    {
        /// <summary>
        /// 图像硬度
        /// </summary>
        public int Hardness;
        /// <summary>
        /// 时间,相对于开始时间的滞后时间,毫秒为单位
        /// </summary>
        public int Time;
        /// <summary>
        /// 深度
        /// </summary>
        public long Depth;
    }
}
