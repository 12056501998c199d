/*
 * Maps a measured depth to a sounding window through a table of depth bands built once in the
 * constructor, and keeps the last 500 nonzero depths in a history. SelectRangeAtDepth takes the
 * first band whose upper depth exceeds the input. It may fall back to the caller's window when the
 * table's top is smaller, depending on IsAllUp over that history.
 */
using System;
using System.Collections.Generic;
using QUADATIA.TalsaTec.SounderCollection;
using SounderAutoControl.AutoControl;

namespace App.RangeTables
{
    //用于测深范围控制
    class RangeTableBuilder
    {
        #region 【内部参数】
        /// <summary>
        /// 历史水深缓存
        /// </summary>
        private DataStruct_Underwater pingControlLibrary;

        /// <summary>
        /// 水深到测深范围的映射表
        /// </summary>
        List<DataStruct_Range> RangeList = new List<DataStruct_Range>();
        #endregion
        /// <summary>
        /// 建立水深到测深范围的映射表
        /// </summary>
        public RangeTableBuilder()
        {
            DataStruct_Range tempStruct = default(DataStruct_Range);
            int Level, DeltaMax_tempUint_cm;
            // The depth history SelectRangeAtDepth keeps starts empty.
            pingControlLibrary.ListDepth = new List<Double>();

            #region 【水深到测量范围的映射】
            //0~700米水深
            tempStruct.RangeMin = 0;
            tempStruct.RangeMax = 1000;
            tempStruct.DepthRangeMin = 0;
            tempStruct.DepthRangeMax = 700;
            RangeList.Add(tempStruct);

            //700~1700米水深
            tempStruct.RangeMin = 0;
            tempStruct.RangeMax = 2000;
            tempStruct.DepthRangeMin = 700;
            tempStruct.DepthRangeMax = 1700;
            RangeList.Add(tempStruct);

            //1700~3400米水深
            tempStruct.RangeMin = 1000;
            tempStruct.RangeMax = 4000;
            tempStruct.DepthRangeMin = 1700;
            tempStruct.DepthRangeMax = 3400;
            RangeList.Add(tempStruct);

            //3400~6800米水深
            tempStruct.RangeMin = 2000;
            tempStruct.RangeMax = 8000;
            tempStruct.DepthRangeMin = 3400;
            tempStruct.DepthRangeMax = 6800;
            RangeList.Add(tempStruct);
            #endregion

            #region 【深水段按级差递增】
            Level = 4000;

            DeltaMax_tempUint_cm = 12000;

            // Sixteen rows, with tops from 12000 to 72000 in steps of 4000. The first spans depths
            // 6800 to 10800 with window 4000 to 12000, and each next band starts where the last
            // ended, so the table covers depths 0 to 70800 without gaps.
            while (DeltaMax_tempUint_cm <= 72000)
            {
                tempStruct.RangeMin = DeltaMax_tempUint_cm - (2 * Level);
                tempStruct.RangeMax = DeltaMax_tempUint_cm;
                tempStruct.DepthRangeMin = DeltaMax_tempUint_cm - (0.3 * Level) - Level;
                tempStruct.DepthRangeMax = DeltaMax_tempUint_cm - (0.3 * Level);
                RangeList.Add(tempStruct);

                DeltaMax_tempUint_cm += Level;
            }
            #endregion
        }
        /// <summary>
        /// 水深到允许测深范围的映射
        /// </summary>
        /// <param name="_depth"></param>
        /// <param name="_range"></param>
        /// <returns></returns>
        public Range SelectRangeAtDepth(double _depth, Range _range)
        {
            Range range = new Range(0.0, 60000.0);
            DataStruct_Range dataRange;

            #region 【水深为0时返回最大范围】
            // A zero depth returns the full 0 to 60000 window and is not added to the history.
            if (_depth == 0)
            {
                return range;
            }

            pingControlLibrary.MaxCount = 500;

            // Keeps at most 500 entries by dropping the oldest before adding.
            if (pingControlLibrary.ListDepth.Count == pingControlLibrary.MaxCount)
            {
                pingControlLibrary.ListDepth.RemoveAt(0);
            }

            pingControlLibrary.ListDepth.Add(_depth);
            #endregion

            #region 【范围】
            dataRange = default(DataStruct_Range);

            // RangeList is in ascending order, so the first hit is the matching band: 2000 lands
            // in 1700 to 3400 and gives 1000 to 4000. At 70800 or more nothing matches, leaving 0
            // to 60000 and a default dataRange.
            foreach (DataStruct_Range item in RangeList)
            {
                if (_depth < item.DepthRangeMax)
                {
                    dataRange = item;
                    range.Min = item.RangeMin;
                    range.Max = item.RangeMax;
                    break;
                }
            }

            // The caller's window is kept when it reaches higher than the band's and IsAllUp,
            // given 100 and the band's lower depth, returns false.
            if (range.Max < _range.Max)
            {
                if (!pingControlLibrary.IsAllUp(100, dataRange.DepthRangeMin))
                {
                    range = _range;
                }
            }
            #endregion

            return range;
        }
    }
}
