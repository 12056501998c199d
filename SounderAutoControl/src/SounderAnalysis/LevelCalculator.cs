/*
 * Maps a measuring range to a pulse width by choosing between two fixed step tables.
 * CalculatePulseWidth always computes the default-table value, then replaces it with the mode-one
 * table value when the mode is 1. The class keeps no state, so calls can be made in any order.
 */
using System.CodeDom.Compiler;

namespace SounderAnalysis
{
    class LevelCalculator
    {
        /// <summary>
        /// 探测距离脉冲宽度计算
        /// </summary>
        /// <param name="range">量程</param>
        /// <returns>脉宽</returns>
        private int GetPulseWidth(int range)
        {
            // Each bound is an inclusive upper limit checked from smallest up, so the first match
            // wins; e.g. range 1500 fails 1000, passes 2000 and gives 6. Zero and negative ranges
            // land in the first branch, and anything above 32000 gets 33.
            if (range <= 1000)
            {
                return 5;
            }
            else if (range <= 2000)
            {
                return 6;
            }
            else if (range <= 4000)
            {
                return 8;
            }
            else if (range <= 12000)
            {
                return 11;
            }
            else if (range <= 28000)
            {
                return 18;
            }
            else if (range <= 32000)
            {
                return 25;
            }
            else
            {
                return 33;
            }
        }

        /// <summary>
        /// 探测距离脉冲宽度计算（模式1）
        /// </summary>
        /// <param name="range">量程</param>
        /// <returns>脉宽</returns>
        private int GetModeOnePulseWidth(int range)
        {
            // Same bounds as GetPulseWidth, with narrower widths per step; e.g. range 1500 gives 5
            // here against 6 in the default table.
            if (range <= 1000)
            {
                return 4;
            }
            else if (range <= 2000)
            {
                return 5;
            }
            else if (range <= 4000)
            {
                return 6;
            }
            else if (range <= 12000)
            {
                return 7;
            }
            else if (range <= 28000)
            {
                return 12;
            }
            else if (range <= 32000)
            {
                return 17;
            }
            else
            {
                return 25;
            }
        }

        /// <summary>
        /// 探测距离脉冲宽度计算
        /// </summary>
        /// <param name="m">脉宽模式</param>
        /// <param name="o">量程</param>
        /// <returns>脉宽</returns>
        public int CalculatePulseWidth(int m, int o)
        {
            // Only mode 1 selects the second table; every other mode value, including 0 and
            // negative ones, keeps this default result.
            int r = GetPulseWidth(o);
            if (m == 1)
            {
                r = GetModeOnePulseWidth(o);
            }
            return r;
        }

        public LevelCalculator()
        {
        }
    }
}
