/*
 * Picks an echo-hardness level from the depth history set with SetEcho and the caller's current
 * level. With no tracked depth, it returns 7 on a ShockWidth spike, or keeps the caller's value,
 * or lowers it by one on every eleventh call. With a tracked depth, it follows the caller unless
 * ten mismatches come in a row, then clamps the result into bounds chosen by depth. The counters
 * persist between calls, so results depend on the call sequence.
 */
using SounderAutoControl.AutoControl;

namespace App.MemoryDepth
{
    //用于数据处理
    internal class MemoryDepthAnalyzer
    {
        #region【内部参数】
        /// <summary>
        /// 回波强度允许范围
        /// </summary>
        private DataStruct_MaxMin threshold_hardness;

        /// <summary>
        /// 回波强度变化计数
        /// </summary>
        private int count;

        /// <summary>
        /// 无跟踪值计数
        /// </summary>
        private int count_max;

        /// <summary>
        /// 测深历史缓存
        /// </summary>
        private MemoryDepth_Struct memeory;
        #endregion

        public MemoryDepthAnalyzer()
        {
            threshold_hardness = new DataStruct_MaxMin(5, 7);

            memeory = new MemoryDepth_Struct();
        }

        /// <summary>
        /// 设置测深历史缓存
        /// </summary>
        /// <param name="_echo_SaveData"></param>
        public void SetEcho(MemoryDepth_Struct _echo_SaveData)
        {
            memeory = _echo_SaveData;
        }

        /// <summary>
        /// 测深值历史缓存查询并执行数据处理
        /// </summary>
        /// <param name="_depthInput"></param>
        /// <returns></returns>
        public int FindEchoDepth(int _depthInput)
        {
            double depthlast;
            int hardness;
            long all;
            int i;

            #region 【获取上一次跟踪值】
            depthlast = 0;

            // A history with a single entry counts as having no tracked depth, the same as an
            // empty one.
            if (memeory.ListMemoryDepth.Count > 1)
            {
                depthlast = memeory.ListMemoryDepth[memeory.ListMemoryDepth.Count - 1].Depth.Depth;
            }

            hardness = 7;
            #endregion

            #region 【无跟踪值时的处理】
            if (depthlast == 0)
            {
                all = 0;

                if (memeory.ListMemoryDepth.Count > 1)
                {
                    for (i = 0; i < memeory.ListMemoryDepth.Count; i++)
                    {
                        all = all + memeory.ListMemoryDepth[i].ShockWidth;
                    }

                    // Integer average: widths 10, 10 and 16 give 36 / 3 = 12, and 16 >= 15.6
                    // returns 7 without touching count_max.
                    all = all / memeory.ListMemoryDepth.Count;

                    if (memeory.ListMemoryDepth[memeory.ListMemoryDepth.Count - 1].ShockWidth >= (all * 1.3))
                    {
                        return hardness;
                    }
                }

                // Calls 1 to 10 without a track return the input unchanged; the 11th returns it
                // minus one and restarts the count.
                if (count_max < 10)
                {
                    count_max = count_max + 1;

                    return _depthInput;
                }

                _depthInput = _depthInput - 1;

                count_max = 0;

                return _depthInput;
            }
            #endregion

            #region 【数据门限处理与跟踪】
            count_max = 0;

            if (memeory.ListMemoryDepth.Count > 1)
            {
                // Integer division, so an EchoHardness of 12 gives 2.
                hardness = memeory.ListMemoryDepth[memeory.ListMemoryDepth.Count - 1].EchoHardness / 6;
            }

            if (hardness != _depthInput)
            {
                count = count + 1;

                // The first nine consecutive mismatches follow the caller's value; the tenth keeps
                // the history-derived one and resets count.
                if (count < 10)
                {
                    hardness = _depthInput;
                }
                else
                {
                    count = 0;
                }
            }
            else
            {
                count = 0;
            }

            // Deeper tracks allow lower levels: 12000 uses bounds 3 and 7, so a result of 2 is
            // raised to 3.
            if (depthlast < 5000)
            {
                threshold_hardness = new DataStruct_MaxMin(6, 7);
            }
            else if (depthlast < 10000)
            {
                threshold_hardness = new DataStruct_MaxMin(5, 7);
            }
            else if (depthlast < 20000)
            {
                threshold_hardness = new DataStruct_MaxMin(3, 7);
            }
            else
            {
                threshold_hardness = new DataStruct_MaxMin(2, 7);
            }

            if (hardness > threshold_hardness.Max)
            {
                hardness = threshold_hardness.Max;
            }

            if (hardness < threshold_hardness.Min)
            {
                hardness = threshold_hardness.Min;
            }

            return hardness;
            #endregion
        }
    }
}
