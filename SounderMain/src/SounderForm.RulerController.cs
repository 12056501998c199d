/*
 * Drives one periodic refresh of the sounder form from a high-frequency and a low-frequency echo
 * frame, held in highData and lowData with Owner. Each tick throttles depth text and chart redraws
 * using tick-count timestamps kept on the form. It may shift both echo displays' rulers to follow
 * the bottom, and it copies gain, power and threshold into labels that are in auto mode. The
 * form's lastDepth carries the high-frequency depth from one tick to the next.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using SounderCollection._1.Controls.NewLabel;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderCommunicate;
using Lookup;
using SounderAutoControl.DFControlCMD;
using SounderGraph._1.WaveImage;
using SounerDataIO._1.DataRecord;
using Microsoft.Win32;
using SounderMain.Properties;


namespace SounderMain
{
    public partial class SounderForm : SkinForm
    {
        private sealed partial class RulerController
        {
            /// <summary>
            /// Owner, highData and lowData are used without null checks, so all three must be
            /// assigned before the first tick.
            /// </summary>
            public SounderForm Owner;
            public WaveData highData;
            public WaveData lowData;

            /// <summary>
            /// 定时刷新深度显示、回波图和自动标尺
            /// </summary>
            internal void OnTick(object sender, EventArgs e)
            {
                // Set for the duration of the tick and lowered again just before lastDepth is
                // stored.
                Owner.isAutoMode = true;
                int refreshInterval = 120;

                // 深度显示值
                if (Math.Abs(Environment.TickCount - Owner.depthTextTick) >= 900)
                {
                    // Depth text is refreshed at most about once per 900 ms, timed from
                    // depthTextTick, rather than on every tick.
                    Owner.UpdateDepthText(highData);
                    Owner.UpdateDepthText(lowData);
                    Owner.depthTextTick = Environment.TickCount;
                }

                if (SounderConfig.SounderSet.IsAutoRuler)
                {
                    // With auto ruler on, the high-frequency frame's own range becomes the saved
                    // setting.
                    SounderConfig.SounderSet.RulerRange = highData.RulerRange;
                }

                // 自动量程：跟随水底调整标尺
                if (SounderConfig.SounderSet.IsAutoRange && highData.DepthValid
                    && Math.Abs(Owner.lastDepth - highData.DepthOutput) < highData.DepthOutput * 0.2)
                {
                    // Entered only when depth moved less than 20% since the last tick: 10 to 11
                    // passes, since 1 < 2.2. Depth is rescaled to a velocity of 1500 and draft is
                    // subtracted, so DepthOutput 3000 at velocity 1500 with draft 50 gives 2950.
                    int depth = (int)(Convert.ToDouble(highData.DepthOutput) / highData.SoundVelocity * 1500d) - highData.Draft;

                    // Within 100 of the maximum, both displays step the ruler down together, the
                    // setting follows, and idleTimeoutMs snaps to Max + 3000.
                    if (depth >= Owner.echoDisplay.RulerRange.Max - 100d)
                    {
                        Owner.echoDisplay.RulerDown();
                        Owner.bottomEchoDisplay.RulerDown();
                        SounderConfig.SounderSet.RulerRange = Owner.echoDisplay.RulerRange;
                        Owner.idleTimeoutMs = (int)SounderConfig.SounderSet.RulerRange.Max + 3000;
                        Owner.trackLimit = 0;
                    }
                    else if (depth <= Owner.echoDisplay.RulerRange.Min + 100d)
                    {
                        Owner.echoDisplay.RulerUp();
                        Owner.bottomEchoDisplay.RulerUp();
                        SounderConfig.SounderSet.RulerRange = Owner.echoDisplay.RulerRange;
                        // Near the minimum the ruler steps up; trackLimit counts such ticks, and
                        // after 200 of them idleTimeoutMs is reset to Max + 3000.
                        Owner.trackLimit++;
                        if (Owner.trackLimit >= 200)
                        {
                            Owner.idleTimeoutMs = (int)SounderConfig.SounderSet.RulerRange.Max + 3000;
                            Owner.trackLimit = 0;
                        }
                    }
                    else
                    {
                        // If idleTimeoutMs sits more than 3000 above Max, it is pulled back to Max
                        // + 3000 after 200 such ticks.
                        if (Owner.idleTimeoutMs - 3000 > (int)SounderConfig.SounderSet.RulerRange.Max)
                        {
                            Owner.trackLimit++;
                            if (Owner.trackLimit >= 200)
                            {
                                Owner.idleTimeoutMs = (int)SounderConfig.SounderSet.RulerRange.Max + 3000;
                                Owner.trackLimit = 0;
                            }
                        }
                        // Keeps idleTimeoutMs at least 3000 above depth in 500 steps. For example,
                        // 6500 with depth 4000 gives 2500 < 3000, so it becomes 7000 and the count
                        // restarts.
                        if (Owner.idleTimeoutMs - depth < 3000)
                        {
                            Owner.idleTimeoutMs += 500;
                            Owner.trackLimit = 0;
                        }
                    }
                }

                // 高频回波
                Owner.echoDisplay.AddFrame(highData);
                // Frames are added on every tick, but the chart repaints at most every 120 ms,
                // timed from waveRangeEnd.
                if (Math.Abs(Environment.TickCount - Owner.waveRangeEnd) >= refreshInterval)
                {
                    Owner.echoDisplay.Invalidate();
                    Owner.waveRangeEnd = Environment.TickCount;
                }
                // Labels in auto mode mirror the frame's values; labels not in auto mode are left
                // unchanged.
                if (Owner.autoGainLabel.IsAuto)
                {
                    Owner.autoGainLabel.Value = highData.Gain;
                }
                if (Owner.autoPowerLabel.IsAuto)
                {
                    Owner.autoPowerLabel.Value = ReadPower(highData);
                }
                if (Owner.autoThresholdLabel.IsAuto)
                {
                    Owner.autoThresholdLabel.Value = ReadThreshold(highData);
                }

                // 低频回波
                Owner.bottomEchoDisplay.AddFrame(lowData);
                // The low-frequency chart uses its own timestamp, markCounter, so the two charts
                // throttle independently.
                if (Math.Abs(Environment.TickCount - Owner.markCounter) >= refreshInterval)
                {
                    Owner.bottomEchoDisplay.Invalidate();
                    Owner.markCounter = Environment.TickCount;
                }
                if (Owner.bottomSecondLabel.IsAuto)
                {
                    Owner.bottomSecondLabel.Value = lowData.Gain;
                }
                if (Owner.bottomThirdLabel.IsAuto)
                {
                    Owner.bottomThirdLabel.Value = ReadPower(lowData);
                }
                if (Owner.bottomFirstLabel.IsAuto)
                {
                    Owner.bottomFirstLabel.Value = ReadThreshold(lowData);
                }

                Owner.isAutoMode = false;
                // Stored for the next tick's 20% jump check.
                Owner.lastDepth = highData.DepthOutput;
            }
        }
    }
}
