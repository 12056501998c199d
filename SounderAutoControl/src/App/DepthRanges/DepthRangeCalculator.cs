/*
 * Sets the depth window for showing an echo: the depth is rescaled by the ratio of the converted
 * sound speed to the reference speed, a valid echo gets a margin scaled by depth and terrain, and
 * an invalid one widens the caller's previous window. Both paths clamp to the range given to
 * SetInputRange and keep the top at least 25.
 */
using System;
using QUADATIA.TalsaTec.SounderCollection;
using SounderAutoControl.AutoControl;

namespace App.DepthRanges
{
    //用于测深时的参数设置以方便更好的显示测深波形
    internal class DepthRangeCalculator
    {
        #region 【内部参数】
        /// <summary>
        /// 量程上下限
        /// </summary>
        private Range rangefile;

        /// <summary>
        /// 换算后的声速
        /// </summary>
        private double NewMudMaxValue = 1500;

        /// <summary>
        /// 输入量程
        /// </summary>
        private Range rangeLimit;

        /// <summary>
        /// 参考声速
        /// </summary>
        private double MudSoundSpeed = 1480;

        /// <summary>
        /// 地形类型
        /// </summary>
        private SounderParam.Terrain _terrain;
        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_depth"></param>
        /// <returns></returns>
        private Range GetRange(DepthValid_Echo _depth)
        {
            Range _range;

            double dis;

            #region 【量程范围】
            if (_depth.Depth < 80)
            {
                // Depth 40 with terrain 1 gives 40 * 2 * 0.05 = 4, so the window is 36 to 44. From
                // 80 the factor doubles, so for terrain 0 the margin jumps from 3.95 at 79 to 8 at
                // 80.
                dis = _depth.Depth * (1 + (byte)_terrain) * 0.05;

                if (dis < 3)
                {
                    dis = 3;
                }
            }
            else
            {
                dis = _depth.Depth * (1 + (byte)_terrain) * 0.1;
            }

            _range = rangefile;

            _range.Max = (_depth.Depth + dis);

            _range.Min = (_depth.Depth - dis);

            if (_range.Max > rangefile.Max)
            {
                _range.Max = rangefile.Max;
            }

            // This runs after the upper cap, so a top of 25 wins even when the input range ends
            // below 25. Depth 10 with terrain 0 gives margin 3 and a window of 7 to 25.
            if (_range.Max < 25)
            {
                _range.Max = 25;
            }

            if (_range.Min < rangefile.Min)
            {
                _range.Min = rangefile.Min;
            }
            #endregion

            return _range;
        }

        #region 【set】
        /// <summary>
        /// 
        /// </summary>
        public void SetInputRange(Range value)
        {
            rangeLimit = value;
            rangefile = rangeLimit;
        }

        /// <summary>
        /// 
        /// </summary>
        public void SetReferenceSpeed(double value)
        {
            MudSoundSpeed = value;
        }

        /// <summary>
        /// 
        /// </summary>
        public void SetTerrainType(SounderParam.Terrain value)
        {
            _terrain = value;
        }
        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_depth"></param>
        /// <param name="_range"></param>
        /// <returns></returns>
        public Range GetRange(DepthValid_Echo _depth, Range _range)
        {
            double dis;

            //改变测深值
            _depth.Depth = ((_depth.Depth / MudSoundSpeed)
                        * NewMudMaxValue);

            #region 【返回一定范围内的回波量程】
            // The depth tested here has already been scaled, by 1500 / 1480 with the defaults. A
            // reference speed of zero makes it infinite or NaN.
            if (_depth.IsValid)
            {
                return GetRange(_depth);
            }

            // Without a valid echo, the previous window grows on each side by 30 percent of its
            // half-width, at least 3: 100 to 200 gives 15, so 85 to 215.
            dis = (_range.Max - _range.Min) / 2 * 0.3;

            if (dis < 3)
            {
                dis = 3;
            }

            _range.Min -= dis;

            _range.Max += dis;

            if (_range.Min < rangefile.Min)
            {
                _range.Min = rangefile.Min;
            }

            if (_range.Max < 25)
            {
                _range.Max = 25;
            }

            // Unlike the private GetRange, the cap comes after the 25 floor here, so the input
            // range's top wins when it is below 25.
            if (_range.Max > rangefile.Max)
            {
                _range.Max = rangefile.Max;
            }

            return _range;
            #endregion
        }
    }
}
