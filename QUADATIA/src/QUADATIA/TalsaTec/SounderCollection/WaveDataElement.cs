using System.Runtime.InteropServices;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 波形回放 回放点数据结构
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WaveDataElement
    {
        /// <summary>
        /// 图像硬度
        /// </summary>
        public int Hardness;
        /// <summary>
        /// 深度
        /// </summary>
        public int Depth;
    }
}
