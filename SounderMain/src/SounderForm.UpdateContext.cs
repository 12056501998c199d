/*
 * Feeds one incoming wave frame into the sounder form's echo displays and, when automatic ranging
 * is on, moves the depth ruler to follow the bottom. SounderUpdateContext holds the form and one
 * WaveData. Its HandleUpdate reads and writes the form's timing fields (depthTextTick,
 * waveRangeEnd, markCounter), its ruler-tracking state (idleTimeoutMs, trackLimit, lastDepth) and
 * the shared SounderConfig settings. isAutoMode is true while the handler runs and is reset at its
 * end. The file also declares delegate types for depth, wave, command, status, playback and
 * panel-size callbacks.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using SounderCollection._3;
using HCollector;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.DataSturct;
using SounderCollection._1.Controls;
using SounderCollection._3.FunctionClass;
using SounderCollection._1;

namespace SounderMain
{
    public partial class SounderForm : SkinForm
    {
        private sealed partial class RulerController
        {
            /// <summary>
            /// Casts the argument to WaveData, so an object of another type throws
            /// InvalidCastException and null throws NullReferenceException.
            /// </summary>
            internal static int ReadPower(object e)
            {
                return ((WaveData)e).Power;
            }

            internal static int ReadThreshold(object e)
            {
                return ((WaveData)e).Threshold;
            }
        }

        private sealed class SounderUpdateContext
        {
            public SounderForm OwnerForm;
            public WaveData data;

            internal void HandleUpdate(object sender, EventArgs e)
            {
                OwnerForm.isAutoMode = true;
                // Minimum time in milliseconds between repaints of either echo display.
                int refreshInterval = 120;

                // Depth text is refreshed at most about every 900 ms. With depthTextTick 10000, a
                // frame at tick 10500 is skipped and one at 10950 updates it.
                if (Math.Abs(Environment.TickCount - OwnerForm.depthTextTick) >= 900)
                {
                    OwnerForm.UpdateDepthText(data);
                    OwnerForm.depthTextTick = Environment.TickCount;
                }

                if (SounderConfig.SounderSet.IsAutoRuler)
                {
                    SounderConfig.SounderSet.RulerRange = data.RulerRange;
                }

                // The ruler moves only for a valid depth within 20% of the previous frame's depth.
                // With lastDepth 100, an output of 115 passes because 15 < 23, while 130 is
                // skipped because 30 is not below 26.
                if (SounderConfig.SounderSet.IsAutoRange && data.DepthValid
                    && Math.Abs(OwnerForm.lastDepth - data.DepthOutput) < data.DepthOutput * 0.2)
                {
                    // Rescales the depth to a 1500 sound velocity, then subtracts the draft. With
                    // output 3000, velocity 1480 and draft 50: 3000/1480*1500 is about 3040.5,
                    // truncated to 3040, giving 2990.
                    int depth = (int)(Convert.ToDouble(data.DepthOutput) / data.SoundVelocity * 1500d) - data.Draft;

                    // A depth within 100 of the ruler maximum steps both displays with RulerDown
                    // and saves their range. idleTimeoutMs is then reset to the new maximum plus
                    // 3000 and the counter is cleared.
                    if (depth >= OwnerForm.echoDisplay.RulerRange.Max - 100d)
                    {
                        OwnerForm.echoDisplay.RulerDown();
                        OwnerForm.bottomEchoDisplay.RulerDown();
                        SounderConfig.SounderSet.RulerRange = OwnerForm.echoDisplay.RulerRange;
                        OwnerForm.idleTimeoutMs = (int)SounderConfig.SounderSet.RulerRange.Max + 3000;
                        OwnerForm.trackLimit = 0;
                    }
                    else if (depth <= OwnerForm.echoDisplay.RulerRange.Min + 100d)
                    {
                        OwnerForm.echoDisplay.RulerUp();
                        OwnerForm.bottomEchoDisplay.RulerUp();
                        SounderConfig.SounderSet.RulerRange = OwnerForm.echoDisplay.RulerRange;
                        // trackLimit counts frames near the minimum. After 200 of them,
                        // idleTimeoutMs is pulled back to the maximum plus 3000.
                        OwnerForm.trackLimit++;
                        if (OwnerForm.trackLimit >= 200)
                        {
                            OwnerForm.idleTimeoutMs = (int)SounderConfig.SounderSet.RulerRange.Max + 3000;
                            OwnerForm.trackLimit = 0;
                        }
                    }
                    else
                    {
                        // While idleTimeoutMs sits above maximum plus 3000, it decays back to that
                        // level after 200 in-range frames.
                        if (OwnerForm.idleTimeoutMs - 3000 > (int)SounderConfig.SounderSet.RulerRange.Max)
                        {
                            OwnerForm.trackLimit++;
                            if (OwnerForm.trackLimit >= 200)
                            {
                                OwnerForm.idleTimeoutMs = (int)SounderConfig.SounderSet.RulerRange.Max + 3000;
                                OwnerForm.trackLimit = 0;
                            }
                        }
                        // With idleTimeoutMs 5000 and depth 2990, the gap of 2010 is under 3000,
                        // so idleTimeoutMs grows to 5500 and the counter restarts.
                        if (OwnerForm.idleTimeoutMs - depth < 3000)
                        {
                            OwnerForm.idleTimeoutMs += 500;
                            OwnerForm.trackLimit = 0;
                        }
                    }
                }

                // Frames of the default data type go to the upper display and its labels. All
                // other types go to the bottom display.
                if (data.DataType == default(WaveDataType))
                {
                    OwnerForm.echoDisplay.AddFrame(data);
                    if (Math.Abs(Environment.TickCount - OwnerForm.waveRangeEnd) >= refreshInterval)
                    {
                        OwnerForm.echoDisplay.Invalidate();
                        OwnerForm.waveRangeEnd = Environment.TickCount;
                    }
                    // Labels take the frame's values only while they are in auto state.
                    if (OwnerForm.autoGainLabel.IsAuto)
                    {
                        OwnerForm.autoGainLabel.Value = data.Gain;
                    }
                    if (OwnerForm.autoPowerLabel.IsAuto)
                    {
                        OwnerForm.autoPowerLabel.Value = data.Power;
                    }
                    if (OwnerForm.autoThresholdLabel.IsAuto)
                    {
                        OwnerForm.autoThresholdLabel.Value = data.Threshold;
                    }
                }
                else
                {
                    OwnerForm.bottomEchoDisplay.AddFrame(data);
                    if (Math.Abs(Environment.TickCount - OwnerForm.markCounter) >= refreshInterval)
                    {
                        OwnerForm.bottomEchoDisplay.Invalidate();
                        OwnerForm.markCounter = Environment.TickCount;
                    }
                    if (OwnerForm.bottomSecondLabel.IsAuto)
                    {
                        OwnerForm.bottomSecondLabel.Value = data.Gain;
                    }
                    if (OwnerForm.bottomThirdLabel.IsAuto)
                    {
                        OwnerForm.bottomThirdLabel.Value = data.Power;
                    }
                    if (OwnerForm.bottomFirstLabel.IsAuto)
                    {
                        OwnerForm.bottomFirstLabel.Value = data.Threshold;
                    }
                }

                OwnerForm.isAutoMode = false;
                // Kept for the next frame's 20% jump check.
                OwnerForm.lastDepth = data.DepthOutput;
            }
        }

        public delegate void DepthRecievedHandler(SounderInfo info, byte[] commData);
        public delegate void USVDepthRecievedHandler(WaveData info);
        public delegate void WaveDataSendHandler(byte[] waveData);
        public delegate void USVCommamdSendHandler(byte[] commData);
        public delegate void SounderStatusChangedHandler(SounderStatus lastStatus,SounderStatus currentStatus);
        public delegate void SounderDataPlayBackHandler(GPSInfo info, bool isFlag);

        public delegate void PanelSizeChanged(object sender, EventArgs e);
    }
}
