/*
 * Holds the working settings for a high- and a low-frequency channel and packs them into a fixed
 * 30-byte command. The constructor fills defaults, SetHParam and SetLParam overwrite them, and
 * CreateCMDHD reads the current fields. SetHParam also derives both channels' pulse widths from
 * one pulse mode and the range, so the low pulse changes only through SetHParam. Every packed
 * value must fit in a byte, or Convert.ToByte throws OverflowException when the command is built.
 */
using SounderAnalysis;
using System;

namespace SounderAutoControl.ControlCMD
{
    public class SounderCMD
    {
        /// <summary>
        /// 量程
        /// </summary>
        private int measureRange;
        /// <summary>
        /// 高频TVG
        /// </summary>
        private int hTvg;
        /// <summary>
        /// 高频增益
        /// </summary>
        private int hGain;
        /// <summary>
        /// 高频浅水增益
        /// </summary>
        private int hGainShallow;
        /// <summary>
        /// 高频功率
        /// </summary>
        private int hPower;
        /// <summary>
        /// 脉冲宽度
        /// </summary>
        private int hPulse;
        /// <summary>
        /// 频率
        /// </summary>
        private double hFrequency;
        /// <summary>
        /// 门限电平
        /// </summary>
        private int hThreshold;
        /// <summary>
        /// 显示模式
        /// </summary>
        private int visionMode;
        /// <summary>
        /// 低频TVG
        /// </summary>
        private int lTvg;
        /// <summary>
        /// 低频增益
        /// </summary>
        private int lGain;
        /// <summary>
        /// 低频浅水增益
        /// </summary>
        private int lGainShallow;
        /// <summary>
        /// 低频功率
        /// </summary>
        private int lPower;
        /// <summary>
        /// 低脉宽
        /// </summary>
        private int lPulse;
        /// <summary>
        /// 低频频率
        /// </summary>
        private double lFrequency;
        /// <summary>
        /// 低频门限
        /// </summary>
        private int lThreshold;

        /// <summary>
        /// Both pulse widths start at 1 here and keep that value until SetHParam recomputes them
        /// from a mode. lFrequency starts at 20 without the tenfold scaling that SetLParam applies.
        /// </summary>
        public SounderCMD()
        {
            hPower = 5;
            lTvg = 4;
            hTvg = 4;
            lFrequency = 20;
            lGain = 25;
            lThreshold=7;
            hGain = 25;
            hPulse = 1;
            measureRange = 2000;
            visionMode = 0;
            lPower = 5;
            hGainShallow = 20;
            lGainShallow = 20;
            lPulse = 1;
            hThreshold = 7;
            hFrequency = 200;
        }

        /// <summary>
        /// 设置高频工作参数
        /// </summary>
        /// <param name="range">量程</param>
        /// <param name="htvg">高频TVG</param>
        /// <param name="hgain">高频增益</param>
        /// <param name="hgainshallow">高频浅水增益</param>
        /// <param name="hpower">高频功率</param>
        /// <param name="hpulse">脉宽模式</param>
        /// <param name="hfrequency">高频频率</param>
        /// <param name="hthreshold">门限</param>
        /// <param name="vison">显示模式</param>
        public void SetHParam(int range, int htvg, int hgain, int hgainshallow, int hpower, int hpulse, double hfrequency, int hthreshold, int vison)
        {
            measureRange = range;
            hTvg = htvg;
            hGain = hgain;
            hGainShallow = hgainshallow;
            hPower = hpower;
            // Writes both hPulse and lPulse from the mode, so a later SetLParam call does not
            // change the low pulse width. Range-dependent widths come only from mode 0.
            CalculatePulseWidth(hpulse, range, out hPulse, out lPulse);
            hFrequency = hfrequency;
            hThreshold = hthreshold;
            visionMode = vison;
        }

        /// <summary>
        /// 设置低频工作参数
        /// </summary>
        /// <param name="ltvg">低频TVG</param>
        /// <param name="lgain">低频增益</param>
        /// <param name="lgainshallow">低频浅水增益</param>
        /// <param name="lpower">低频功率</param>
        /// <param name="lfrequency">低频频率</param>
        /// <param name="lthreshold">低频门限</param>
        public void SetLParam(int ltvg, int lgain, int lgainshallow, int lpower, double lfrequency, int lthreshold)
        {
            lTvg = ltvg;
            lGain = lgain;
            lGainShallow = lgainshallow;
            lPower = lpower;
            // Stored as ten times the given value, e.g. 20 becomes 200. The packed value must stay
            // under 65536 to fit two bytes.
            lFrequency = lfrequency * 10;
            lThreshold = lthreshold;
        }

        /// <summary>
        /// 创建回声指令
        /// </summary>
        /// <returns>指令</returns>
        public byte[] CreateCMDHD()
        {
            // Byte 3 is range in thousands plus one, rounded by Convert.ToByte to the nearest
            // integer with ties to even; e.g. 2000 gives 3.0 → 3, and 1500 gives 2.5 → 2. Each
            // frequency is truncated to an int and split high byte then low byte; e.g. 200 gives 0
            // and 200, and 300 gives 1 and 44. Any field outside 0–255, or a range above 254000,
            // throws OverflowException.
            return new byte[] { 0, 0xBB, 0, Convert.ToByte(measureRange * 0.001 + 1), 0x00,
                                Convert.ToByte(hTvg), Convert.ToByte(hGainShallow), Convert.ToByte(hGain), 0,
                                Convert.ToByte(hPower), 0, Convert.ToByte(hPulse),
                                Convert.ToByte((int)hFrequency / 256), Convert.ToByte((int)hFrequency % 256), 0,
                                Convert.ToByte(hThreshold), 0, 0, 0, Convert.ToByte(lTvg),
                                Convert.ToByte(lGainShallow), Convert.ToByte(lGain),0,
                                Convert.ToByte(lPower), 0, Convert.ToByte(lPulse),
                                Convert.ToByte((int)lFrequency / 256), Convert.ToByte((int)lFrequency % 256), 0,
                                Convert.ToByte(lThreshold)};
        }

        public void SaveCMDDF()
        {

        }

        /// <summary>
        /// 脉冲宽度计算
        /// </summary>
        /// <param name="pulse">脉宽模式</param>
        /// <param name="range">量程</param>
        /// <param name="highPulse">高脉宽</param>
        /// <param name="lowPulse">低脉宽</param>
        private void CalculatePulseWidth(int pulse, int range, out int highPulse, out int lowPulse)
        {
            // Mode 0 scales both widths with range. Modes 1–3 use fixed pairs whatever the range,
            // and any other mode falls through the switch to the 11/10 pair at the end.
            switch (pulse)
            {
                case 0:
                    // Inclusive upper bounds, checked smallest first; e.g. range 5000 passes 8000
                    // and yields 11 and 7. These steps (8000, 16000, 64000) differ from the ones
                    // in LevelCalculator, so the two give different widths for the same range.
                    if (range <= 1000)
                    {
                        highPulse = 5;
                        lowPulse = 4; return;
                    }
                    else if (range <= 2000)
                    {
                        highPulse = 6;
                        lowPulse = 5; return;
                    }
                    else if (range <= 4000)
                    {
                        highPulse = 8;
                        lowPulse = 6; return;
                    }
                    else if (range <= 8000)
                    {
                        highPulse = 11;
                        lowPulse = 7; return;
                    }
                    else if (range <= 16000)
                    {
                        highPulse = 18;
                        lowPulse = 12; return;
                    }
                    else if (range <= 32000)
                    {
                        highPulse = 25;
                        lowPulse = 17; return;
                    }
                    else if (range <= 64000)
                    {
                        highPulse = 33;
                        lowPulse = 25; return;
                    }
                    else
                    {
                        highPulse = 42;
                        lowPulse = 30; return;
                    }
                case 1:
                    highPulse = 4;
                    lowPulse = 4; return;
                case 2:
                    highPulse = 11;
                    lowPulse = 9; return;
                case 3:
                    highPulse = 25;
                    lowPulse = 17; return;
            }
            // Reached only for modes outside 0–3, because each case returns before leaving the
            // switch.
            highPulse = 11;
            lowPulse = 10; return;
        }
    }
}
