/*
 * Parses a byte buffer into GatherDataElement records. A four-byte header selects GatherDataType,
 * and each later byte either advances a running counter or emits an element. Data starts empty,
 * and each successful FromByte replaces it.
 */
using System.Collections.Generic;
using System.Linq;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 桡数值采集数据
    /// </summary>
    public class GatherData
    {
        GatherDataElement[] data;
        /// <summary>
        /// 获取采集数据
        /// </summary>
        public GatherDataElement[] Data { get { return data; } }
        /// <summary>
        /// 采集器类型
        /// 0:手动数据采集
        /// 1桡数值数据采集
        /// </summary>
        public int GatherDataType;
        /// <summary>
        /// 构造函数
        /// </summary>
        public GatherData()
        {
            GatherDataType = 0;
            this.data = new GatherDataElement[0];
        }
        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public bool FromByte(byte[] bytes)
        {
            double dTime = 0;
            List<GatherDataElement> elements = new List<GatherDataElement>();
            bool bReval = false;
            // A buffer shorter than the header, or with an unmatched header, returns false and
            // leaves Data unchanged.
            if (bytes.Length < 4)
                return false;
            if (bytes[0] == 0 && bytes[1] == 255 && bytes[2] == 0 && bytes[3] == 15)
            {
                GatherDataType = 0;
            }
            else if (bytes[0] == 0 && bytes[1] == 221 && bytes[2] == 0 && bytes[3] == 12)
            {
                GatherDataType = 1;
            }
            else
                return false;
            for (int i = 4; i < bytes.Length; i++)
            {
                // Bit 7 adds the low seven bits to dTime without emitting anything. Otherwise bit
                // 6 counts one step and emits the low six bits as Hardness. A byte with neither
                // bit set is skipped.
                if ((bytes[i] & 128) == 128)
                {
                    dTime += bytes[i] & 127;
                }
                else if ((bytes[i] & 64) == 64)
                {
                    dTime++;
                    GatherDataElement m = new GatherDataElement();
                    m.Hardness = bytes[i] & 63;
                    // For example, bytes 0x85 then 0x4A give dTime 6, so Time is 40, Depth is 6
                    // and Hardness is 10.
                    m.Time = (int)(dTime / 1500d * 10000.0d);
                    m.Depth = (long)dTime;
                    elements.Add(m);
                }
            }
            this.data = elements.ToArray();
            bReval = true;
            return bReval;
        }

    }
}
