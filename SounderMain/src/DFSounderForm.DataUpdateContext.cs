/*
 * Processes incoming sounder frames for the form. HandleTick updates the depth text, may adjust
 * the ruler on both echo displays, then adds the frame to the high or low display. It repaints
 * each display at most once per 120 ms. PendingWaveUpdate holds one high/low frame pair plus a
 * byte buffer and pushes them to the form and survey output. Both classes read and write fields on
 * the owning form.
 */
using System;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using SounderGraph._1.WaveImage;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderMain
{
    public partial class DFSounderForm : HCollector.Controls.SkinForm
    {
        private sealed partial class DataUpdateContext
        {
            internal void HandleTick(object sender, EventArgs e)
            {
                // isFrozen stays true while this frame is applied and is cleared just before
                // lastDepth is stored.
                Owner.isFrozen = true;
                int delay = 120;
                Owner.UpdateDepthText(data);

                if (SounderConfig.SounderSet.IsAutoRuler)
                {
                    SounderConfig.SounderSet.RulerRange = data.RulerRange;
                }

                // Auto-ranging only runs for a steady depth, meaning the change since the last
                // frame is under 20% of the current depth. For example, a last depth of 10 and a
                // new depth of 11 differ by 1, which is under 2.2, so the check passes.
                if (SounderConfig.SounderSet.IsAutoRange && data.DepthValid
                    && Math.Abs(Owner.lastDepth - data.DepthOutput) < data.DepthOutput * 0.2)
                {
                    // For example, a depth of 3000, a sound velocity of 1500 and a draft of 50
                    // give 3000 / 1500 * 1500 - 50 = 2950.
                    int tempRange = (int)(Convert.ToDouble(data.DepthOutput) / data.SoundVelocity * 1500) - data.Draft;

                    // Within 100 of either ruler edge, both displays step together so their rulers
                    // stay matched.
                    if (tempRange >= Owner.highEchoDisplay.RulerRange.Max - 100)
                    {
                        Owner.highEchoDisplay.RulerDown();
                        Owner.lowEchoDisplay.RulerDown();
                    }
                    else if (tempRange <= Owner.highEchoDisplay.RulerRange.Min + 100)
                    {
                        Owner.highEchoDisplay.RulerUp();
                        Owner.lowEchoDisplay.RulerUp();
                    }
                }

                if (data.DataType == WaveDataType.High)
                {
                    Owner.highEchoDisplay.AddFrame(data);
                    // Every frame is added to the display, but Invalidate runs only when at least
                    // 120 ms have passed since that display's last repaint. The high display keeps
                    // its timestamp in gpsSequence.
                    if (Math.Abs(Environment.TickCount - Owner.gpsSequence) >= delay)
                    {
                        Owner.highEchoDisplay.Invalidate();
                        Owner.gpsSequence = Environment.TickCount;
                    }
                }
                else
                {
                    Owner.lowEchoDisplay.AddFrame(data);
                    if (Math.Abs(Environment.TickCount - Owner.lastLowTick) >= delay)
                    {
                        Owner.lowEchoDisplay.Invalidate();
                        Owner.lastLowTick = Environment.TickCount;
                    }
                }

                Owner.isFrozen = false;
                // Stored last, so the next call's steady-depth check compares against this frame.
                Owner.lastDepth = data.DepthOutput;
            }
        }

        private sealed class PendingWaveUpdate
        {
            public DFSounderForm owner;
            public WaveData highNewData;
            public WaveData lowNewData;
            public byte[] temp;

            internal void OnSurveyTick(object sender, EventArgs e)
            {
                // Wave marks are refreshed before the form is redrawn and before the survey output
                // receives the same frame pair.
                owner.UpdateWaveMarks();
                owner.UpdateForm(highNewData, lowNewData);
                owner.SendDataToSurvey(highNewData, lowNewData, temp);
            }
        }

        public delegate void DepthRecievedHandler(SounderInfo info, byte[] commData);
        public delegate void USVCommamdSendHandler(byte[] commData);
        public delegate void USVDepthRecievedHandler(WaveData info);
    }
}
