/*
 * Summarises echo strength and depth records. A strength list gives the share of values above a
 * threshold and an integer mean. A depth list gives an average of its tail, a signed rise or fall
 * size, and a check that its tail stays at or below a depth. A small struct holds a lower and
 * upper bound. The depth methods take count as an index and use only the entries after it, reading
 * from the last entry backwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace SounderAutoControl.AutoControl
{
    public class DataStruct_MeanScale
    {
        public Int32 MaxCount;
        public List<Int32> ListMeanScale = new List<Int32>();
        public Int32 MaxStrength;
        public Int32 MinStrength;

        /// <summary>
        /// 计算平均强度比例
        /// </summary>
        /// <returns>得到一个平均强度比例值</returns>
        public Double Percent()
        {//计算平均强度比例
            Double Rlt = 0;
            for (Int32 i = 0; i < ListMeanScale.Count; i++)
            {
                if (ListMeanScale[i] > MaxStrength)
                {
                    Rlt++;
                }
            }
            // Values equal to MaxStrength are not counted, so [5, 12, 20] with MaxStrength 10
            // gives 2/3. An empty list gives 0/0, which is NaN for Double.
            Rlt /= ListMeanScale.Count;
            return Rlt;
        }

        /// <summary>
        /// 得到一个平均强度值
        /// </summary>
        /// <returns>一个平均强度值</returns>
        public Int32 MeanStrength()
        {//得到一个平均强度值
            Int32 Rlt = 0, i = 0;
            for (i = 0; i < ListMeanScale.Count; i++)
            {
                Rlt += ListMeanScale[i];
            }
            // Integer division truncates, so [3, 4] gives 3. An empty list throws
            // DivideByZeroException.
            Rlt /= ListMeanScale.Count;
            return Rlt;
        }
    }
    public struct DataStruct_MaxMin
    {
        /// <summary>
        /// 最大值
        /// </summary>
        public Int32 Max;
        /// <summary>
        /// 最小值
        /// </summary>
        public Int32 Min;
        /// <summary>
        /// 设置下限与上限
        /// </summary>
        /// <param name="min">下限</param>
        /// <param name="max">上限</param>
        public DataStruct_MaxMin(Int32 min, Int32 max)
        {//设置下限与上限
            // The arguments come as min then max, the reverse of the field order.
            Max = max;
            Min = min;
        }
    }
    public struct DataStruct_Underwater
    {
        public List<Double> ListDepth;
        public int MaxCount;
        /// <summary>
        /// 平均水深
        /// </summary>
        /// <param name="count">容器个数</param>
        /// <returns>一个平均水深值</returns>
        public Double AverageDepth(Int32 count)
        {
            Double Rlt = 0;//平均水深
            Int32 i = ListDepth.Count - 1;//逐一访问
            Int32 j = ListDepth.Count - 1;
            // count is an index, not a length. If it reaches the last index or beyond, nothing is
            // summed and 0 is returned.
            if (count <= ListDepth.Count - 1)
            {
                j = count;
            }
            else
            {
                j = ListDepth.Count - 1;
            }
            Rlt = 0;
            while (true)
            {
                if (i > j)
                {
                    Rlt += ListDepth[i];
                    i--;
                }
                else
                {
                    // The divisor is the number of summed entries; with Count 10 and count
                    // 3, indices 9..4 (six values) are summed and divided by 6.
                    if (ListDepth.Count - 1 - j > 0)
                    {
                        Rlt /= (ListDepth.Count - 1 - j);
                    }
                    break;
                }
            }
            return Rlt;
        }
        /// <summary>
        /// 地形
        /// </summary>
        /// <param name="count">地形个数</param>
        /// <returns>地形的趋势</returns>
        public Int32 Terrain(Int32 count)
        {
            int Rlt = 0;
            // At least one entry must lie after index count, otherwise the trend is 0.
            if (ListDepth.Count - 1 <= count)
            {
                return 0;
            }
            Double j = ListDepth[ListDepth.Count - 1], k = ListDepth[ListDepth.Count - 1];
            int iUp = 0;
            int iDown = 0;
            for (int i = ListDepth.Count - 1; i > count; i--)
            {
                if (ListDepth[i] > k)
                {
                    k = ListDepth[i];
                }
                if (ListDepth[i] < j)
                {
                    j = ListDepth[i];
                }
                // A step counts as up when an entry exceeds the one before it, and equal
                // neighbours count as down. Index count is read here only as a neighbour and never
                // enters the min and max.
                if ((ListDepth[i] - ListDepth[i - 1]) > 0)
                {
                    iUp++;
                }
                else
                {
                    iDown++;
                }
            }
            // The range is truncated, and the 80% threshold comes from count, not from the number
            // of steps. With Count 10, count 5 and depths 10..14 at indices 5..9, the range is
            // 14-11=3 and iUp is 4 ≥ 4, so -3 is returned. The falling run 14..10 returns +3, and
            // a mixed run returns 0.
            Rlt = (int)(k - j);
            if (Rlt <= 1)
            {
                Rlt = 0;
            }
            else if (iUp >= (int)(count * 0.8))
            {
                Rlt *= -1;
            }
            else if (iDown < (int)(count * 0.8))
            {
                Rlt = 0;
            }
            return Rlt;
        }
        /// <summary>
        /// 全部向上
        /// </summary>
        /// <param name="count">个数</param>
        /// <param name="depth">深度</param>
        public Boolean IsAllUp(Int32 count, Double depth)
        {
            if (ListDepth.Count - 1 <= count)
            {
                return false;
            }
            // The result is true only when every entry after index count is at or below depth.
            for (int i = ListDepth.Count - 1; i > count; i--)
            {
                if (ListDepth[i] > depth)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
