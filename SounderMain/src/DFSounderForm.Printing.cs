/*
 * Copies the gain and threshold controls into the shared SounderConfig, switches auto-range on and
 * off, embeds a print form and tracks print state, and works out ping rate and pulse widths from
 * the chosen range. The gain and threshold handlers write nothing while the sounder is playing
 * back. Print state lives in Printstaus. RunPrintLoop marks it Ready and shows the form,
 * StartPrintThread sets Printing and starts a worker, and CompletePrinting clears the fused data
 * and sets Stoping, which MarkPrintReady and ResumePrinting both respect. A range change stores
 * Range first, because ping rate and pulse widths are computed from it.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using RendaTo;
using SounderCollection._1.Controls.NewLabel;
using SounderCollection._3.FunctionClass;

using SounderGraph._1.WaveImage;
using QUADATIA.TalsaTec.SounderCollection;
using static SounderMain.SounderForm;

#endregion

namespace SounderMain
{
    public partial class DFSounderForm : SkinForm
    {
        #region Private Method
        #region WinForm Control
        /// <summary>
        /// AutoGainTVG ValueChanged Function Event
        /// </summary>
        private void UpdateAutoGain()
        {
            // While playing back, the label's value is not copied into the config. The two
            // threshold methods below use the same guard.
            if (CurrentSounderStatus == SounderStatus.PlayingBack)
            {
                return;
            }
            // Both the auto flag and the manual value are stored, so the manual value is kept even
            // while auto is on.
            SounderConfig.DFAutoControl.IsAutoGainTVGBL = autoGainLabel.IsAuto;
            SounderConfig.DFControlCMD0.GainTVGBL = (uint)autoGainLabel.Value;
        }
        /// <summary>
        /// AutoThresholdHigh ValueChanged Function Event
        /// </summary>
        private void UpdateHighThreshold()
        {
            if (CurrentSounderStatus == SounderStatus.PlayingBack)
            {
                return;
            }
            // The high threshold's flag and value are stored together, with the value cast to int.
            SounderConfig.DFAutoControl.IsAutoThresholdH = channel2MiddleLabel.IsAuto;
            SounderConfig.DFAutoControl.ThresholdH = (int)channel2MiddleLabel.Value;
        }
        /// <summary>
        /// AutoThresholdLow ValueChanged Function Event
        /// </summary>
        private void UpdateLowThreshold()
        {
            if (CurrentSounderStatus == SounderStatus.PlayingBack)
            {
                return;
            }
            SounderConfig.DFAutoControl.IsAutoThresholdL = channel2ThresholdLabel.IsAuto;
            SounderConfig.DFAutoControl.ThresholdL = (int)channel2ThresholdLabel.Value;
        }
        /// <summary>
        /// Toggle Automatic Adaption Function Event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void OnThemeButtonClick(object sender, EventArgs e)
        {
           
               // Checked is read as the state to apply, and the tooltip, the config flag and the
               // look all follow it.
               ioFormButton.ToolTipText = ioFormButton.Checked ? LanguageHelper.AutoRangeOnToolTip : LanguageHelper.AutoRangeOffToolTip;

                if (ioFormButton.Checked)
                {
                    SounderConfig.DFSounderSet.IsAutoRange = true;
                    ioFormButton.ForeColor = Color.Orange;
                    // With auto range on, the range combo box is disabled, so no manual range can
                    // be picked while the config says auto.
                    commandComboBox.Enabled = false;
                }
                else
                {
                    commandComboBox.Enabled = true;
                    SounderConfig.DFSounderSet.IsAutoRange = false;
                    // The theme colour restores the normal look; orange marks auto range as on.
                    ioFormButton.ForeColor = HiMaxSys.themestyle.TextForeColor;
                }
            

        }
        #endregion

        /// <summary>
        /// Create The Print Form.
        /// </summary>
        private void InitializePrintForm()
        {
            printForm = new PrintForm();
            // Every CMDChanged raised by the print form runs UpdateConnectState.
            printForm.CMDChanged += new Action(UpdateConnectState);
        }

        /// <summary>
        /// Embed The Print Form In The Container
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void OnPrintFormLoad(object sender, EventArgs e)
        {
            printForm.Location = new Point(400, 400);
            // With TopLevel off, SetParent turns the form into a child window of ContainerHandle,
            // so the 400,400 location is relative to that container.
            printForm.TopLevel = false;
            SetParent(printForm.Handle, ContainerHandle);
            printForm.Show();
        }
        

        /// <summary>
        /// Print Thread Start
        /// </summary>
        public void StartPrintThread()
        {
            // The status is set on every call, even when a worker is already running and no new
            // thread starts.
            Printstaus = PrintStatus.Printing;
            // Only one worker runs at a time. A new thread for UpdatePrintState is made only when
            // none exists or the last one has ended, and as a background thread it does not keep
            // the process alive.
            if (workerThread == null || !workerThread.IsAlive)
            {
                workerThread = new Thread(new ThreadStart(UpdatePrintState));
                workerThread.IsBackground = true;
                workerThread.Start();
            }
        }
        /// <summary>
        /// Mark Print Ready Unless Reprinting
        /// </summary>
        private void MarkPrintReady()
        {
            // Once CompletePrinting sets Stoping, this leaves it alone; only StartPrintThread or
            // RunPrintLoop move the state on from there.
            if (Printstaus != PrintStatus.Stoping)
            {
                Printstaus = PrintStatus.Ready;
            }
        }
        /// <summary>
        /// Print Thread Start
        /// </summary>
        private void ResumePrinting()
        {
            // The same rule applies here: no restart after CompletePrinting has set Stoping.
            if (Printstaus != PrintStatus.Stoping)
            {
                StartPrintThread();
            }
        }

        /// <summary>
        /// Clear Print Data And Mark For Reprint
        /// </summary>
        private void CompletePrinting()
        {
            // The data is cleared first, then Stoping is set, so that MarkPrintReady and
            // ResumePrinting stop changing the state.
            highEchoDisplay.printDataFusion.ClearPrintDataFusion();
            Printstaus=PrintStatus.Stoping;
        }
        /// <summary>
        /// Show The Print Form When Print Data Is Available
        /// </summary>
        private void RunPrintLoop()
        {
            // DataFusionCount returns a bool here; true means there is print data to show.
            if (highEchoDisplay.printDataFusion.DataFusionCount() )
            {
                // A print in progress keeps Printing. Any other state, Stoping included, becomes
                // Ready.
                if (Printstaus != PrintStatus.Printing)
                {
                    Printstaus = PrintStatus.Ready;
                }
                printForm.Visible = true;
            }
            else
            {
                // With no data, a message box is shown instead. DefaultDesktopOnly places it on
                // the active desktop.
                MessageBox.Show(LanguageHelper.Control_RefreshPrview_PrintData5, Convert.ToString(GetMessageCaption()),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        /// <summary>
        /// Set Ctrl CMD Message To Hardware
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void OnControlValueChanged(object sender, EventArgs e)
        {
            // The combo item's text must parse as a uint. Range is stored before the next two
            // lines because both read DFControlCMD0.Range.
            SounderConfig.DFControlCMD0.Range = uint.Parse(commandComboBox.SelectedItem.ToString());
            // PingRate is ten times the interval, truncated to uint. Range 5 gives 50, then 500;
            // Range 30 gives 15, then 150; Range 70 gives about 8.57, then 85.
            SounderConfig.DFControlCMD0.PingRate = (uint)(ComputeSampleInterval() * 10);

            // Both start at 0. A pulse mode with no case, such as Custom, leaves them at 0, which
            // skips the config write. The call matters here for its writes to PulseWidthH and
            // PulseWidthL.
            uint pulseWidthLimit = 0, dataPointDistance = 0;
            ComputePulseParameters((int)SounderConfig.DFControlCMD0.Range,
                ref pulseWidthLimit, ref dataPointDistance);
        }


        #region //////////////////////////////////////////////////////

        /// <summary>
        /// Depth To Range Map
        /// </summary>
        private double ComputeSampleInterval()
        {
            double interval = 0;
            // Ranges 5 to 60 in steps of 5 take fixed values from the table; every other range
            // falls through to 600 / Range. Range 5 gets 50 rather than the 120 the formula would
            // give.
            switch ((int)SounderConfig.DFControlCMD0.Range)
            {
                case 5: 
                    interval = 50; 
                    break;
                case 10: 
                    interval = 20;
                    break;
                case 15: 
                    interval = 20;
                    break;
                case 20: 
                    interval = 20;
                    break;
                case 25: 
                    interval = 20;
                    break;
                case 30: 
                    interval = 15;
                    break;
                case 35: 
                    interval = 15;
                    break;
                case 40: 
                    interval = 10;
                    break;
                case 45:
                    interval = 10;
                    break;
                case 50: 
                    interval = 10;
                    break;
                case 55: 
                    interval = 10;
                    break;
                case 60: 
                    interval = 10;
                    break;
                default:
                    // The division is done in double: Range 100 gives 6 and Range 200 gives 3.
                    interval = 600.0 / SounderConfig.DFControlCMD0.Range;
                    break;
            }
            return interval;
        }

        /// <summary>
        /// Compute The Pulse Widths Of Both Channels From The Range
        /// </summary>
        private void ComputePulseParameters(int Range, ref uint pulseWidthLimit, ref uint dataPointDistance)
        {
            // The high-channel width grows with range and is clamped per mode: Auto uses Range/4
            // within 10 to 200, Middle uses Range/2 within 20 to 200, and Long uses Range within
            // 40 to 200.
            DFSounderParam.DFPulseModle mode = SounderConfig.DFControlCMD0.PulseWidthModleH;
            switch (mode)
            {
                case DFSounderParam.DFPulseModle.Auto:
                    // The bound checks use integer division, while the stored value uses ceiling.
                    // Range 30 gives 7, below 10, so the width is 10. Range 42 gives 10, which
                    // passes, so the width is ceil(10.5) = 11. Range 50 gives ceil(12.5) = 13.
                    if (Range / 4 < 10)
                    {
                        pulseWidthLimit = 10;
                    }
                    else if (200 < Range / 4)
                    {
                        pulseWidthLimit = 200;
                    }
                    else
                    {
                        pulseWidthLimit = (uint)Math.Ceiling(Range / 4d);
                    }
                    break;
                case DFSounderParam.DFPulseModle.Middle:
                    if (Range / 2 < 20)
                    {
                        pulseWidthLimit = 20;
                    }
                    else if (200 < Range / 2)
                    {
                        pulseWidthLimit = 200;
                    }
                    else
                    {
                        // For example, Range 45 gives 22, which is within bounds, so the width is
                        // ceil(22.5) = 23.
                        pulseWidthLimit = (uint)Math.Ceiling(Range / 2d);
                    }
                    break;
                case DFSounderParam.DFPulseModle.Long:
                    if (Range < 40)
                    {
                        pulseWidthLimit = 40;
                    }
                    else if (200 < Range)
                    {
                        pulseWidthLimit = 200;
                    }
                    else
                    {
                        // Long uses the range itself, so Range 60 gives 60.
                        pulseWidthLimit = (uint)Range;
                    }
                    break;
            }

            // Custom keeps whatever PulseWidthH is already set, and zero means no case matched, so
            // either case leaves the config unchanged.
            if (SounderConfig.DFControlCMD0.PulseWidthModleH != DFSounderParam.DFPulseModle.Custom
                && pulseWidthLimit != 0)
            {
                SounderConfig.DFControlCMD0.PulseWidthH = pulseWidthLimit;
            }

            // The low channel scales Range by 1/40, 1/20 or 1/10 for Auto, Middle and Long, each
            // clamped to 10 through 50.
            mode = SounderConfig.DFControlCMD0.PulseWidthModleL;
            switch (mode)
            {
                case DFSounderParam.DFPulseModle.Auto:
                    // Range 500 gives 12, so the value is ceil(12.5) = 13. Any range under 400
                    // gives 10. The cap of 50 applies only once Range/40 exceeds 50, that is, from
                    // Range 2040.
                    if (Range / 40 < 10)
                    {
                        dataPointDistance = 10;
                    }
                    else if (50 < Range / 40)
                    {
                        dataPointDistance = 50;
                    }
                    else
                    {
                        dataPointDistance = (uint)Math.Ceiling(Range / 40d);
                    }
                    break;
                case DFSounderParam.DFPulseModle.Middle:
                    if (Range / 20 < 10)
                    {
                        dataPointDistance = 10;
                    }
                    else if (50 < Range / 20)
                    {
                        dataPointDistance = 50;
                    }
                    else
                    {
                        // For example, Range 300 gives 15, which is within bounds, so the value is
                        // 15.
                        dataPointDistance = (uint)Math.Ceiling(Range / 20d);
                    }
                    break;
                case DFSounderParam.DFPulseModle.Long:
                    if (Range / 10 < 10)
                    {
                        dataPointDistance = 10;
                    }
                    else if (50 < Range / 10)
                    {
                        dataPointDistance = 50;
                    }
                    else
                    {
                        // Long uses Floor, unlike the other cases: Range 155 gives 15.5, which
                        // becomes 15.
                        dataPointDistance = (uint)Math.Floor(Range / 10d);
                    }
                    break;
            }

            // The same Custom and zero guard applies to PulseWidthL.
            if (SounderConfig.DFControlCMD0.PulseWidthModleL != DFSounderParam.DFPulseModle.Custom
                && dataPointDistance != 0)
            {
                SounderConfig.DFControlCMD0.PulseWidthL = dataPointDistance;
            }
        }
        #endregion
       
        #endregion

    }
}
