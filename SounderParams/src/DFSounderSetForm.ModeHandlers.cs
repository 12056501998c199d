/*
 * Event handlers of the sounder settings form copy control values into the shared SounderConfig
 * command and auto-control objects whenever a control changes. The pulse-mode handler also toggles
 * the threshold input and lets ApplyPulseSettings override its value from the current range, and
 * the altitude handler converts feet to metres before storing. ComputeRate ties the interval
 * input's maximum to the Range value. The auto-mode handler sets the autoModeActive flag around
 * that call, so the input keeps its own value and the ping rate becomes the interval times ten.
 * Two trigger checkboxes disable each other, and a matching entry in txtCommand reveals the error
 * panel.
 */
using System;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderParams
{
    /// <summary>
    /// 测深仪设置窗口
    /// </summary>
    public partial class DFSounderSetForm : SkinForm
    {
        /// <summary>
        /// 发射信号改变事件
        /// </summary>
        /// <param name="e">事件源</param>
        /// <param name="o">事件参数</param>
        void OnPulseModeChanged(object e, EventArgs o)
        {
            // The combo index is cast straight to the pulse-mode enum, so the list order must
            // match the enum order.
            SounderConfig.DFControlCMD0.PulseWidthModleL = (DFSounderParam.DFPulseModle)cmbGateType.SelectedIndex;
            // Only index 3 enables the threshold input and starts it at 10; other modes disable it
            // but leave its value as it was.
            if (cmbGateType.SelectedIndex == 3)
            {
                thresholdInput.Enabled = true;
                thresholdInput.Value = 10;
            }
            else
                thresholdInput.Enabled = false;

            uint nTemp = 0, nTempP = 0;
            // ApplyPulseSettings receives the current Range and fills nTempP. A zero result keeps
            // the value already in the box, so after index 3 the 10 stays when nTempP is 0.
            ApplyPulseSettings((int)SounderConfig.DFControlCMD0.Range, ref nTemp, ref nTempP);
            thresholdInput.Value = nTempP == 0 ? thresholdInput.Value : nTempP;
        }

        /// <summary>
        /// 换能器吃水改变事件，英尺时换算为米
        /// </summary>
        /// <param name="e">事件源</param>
        /// <param name="o">事件参数</param>
        void OnAltitudeChanged(object e, EventArgs o)
        {
            // A unit other than Meter or foot leaves LowBlindZone untouched.
            if (SounderConfig.DFSounderSet.RulerUnit == Unit.Meter)
            {
                SounderConfig.DFAutoControl.LowBlindZone = (float)Convert.ToDouble(altitudeInput.Value);
            }
            else if (SounderConfig.DFSounderSet.RulerUnit == Unit.foot)
            {
                // The feet value keeps its decimals, as the metre path does: 10 ft gives 3.048 m.
                SounderConfig.DFAutoControl.LowBlindZone = (float)(Convert.ToDouble(altitudeInput.Value) * 0.3048);
            }
        }
        /// <summary>
        /// 收发周期改变事件
        /// </summary>
        /// <param name="e">事件源</param>
        /// <param name="o">事件参数</param>
        void OnDelayChanged(object e, EventArgs o)
        {
            // Convert.ToUInt32 rounds the decimal spinner value to a whole number before it is
            // stored as the high pulse width.
            SounderConfig.DFControlCMD0.PulseWidthH = Convert.ToUInt32(numOffsetInput.Value);
        }
        /// <summary>
        /// 发射频率信息改变事件
        /// </summary>
        /// <param name="e">事件源</param>
        /// <param name="o">事件参数</param>
        void OnThresholdChanged(object e, EventArgs o)
        {
            // The threshold spinner is rounded to a whole number in the same way and stored as the
            // low pulse width.
            SounderConfig.DFControlCMD0.PulseWidthL = Convert.ToUInt32(thresholdInput.Value);
        }
        /// <summary>
        /// 密码正确时显示误差参数
        /// </summary>
        /// <param name="e">事件源</param>
        /// <param name="o">事件参数</param>
        void RefreshDisplay(object e, EventArgs o)
        {
            // An empty entry only shows the resource message; a non-matching entry does nothing.
            if (txtCommand.Text == string.Empty)
            {
                MessageBox.Show(Properties.Resources.PasswordRequired);
                return;
            }
            if (txtCommand.Text == "GATE_PASSWORD_PLACEHOLDER")
            {
                // On a match the hidden panel is shown, and its four spinners are loaded from the
                // auto-control error limits and track speeds.
                pnlGate.Visible = true;
                errorHighInput.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.ErrorValueNumH);
                errorLowInput.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.ErrorValueNumL);
                numErrorHighPct.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.TrackSpeedH);
                numTrackSpeedL.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.TrackSpeedL);
            }
        }
        /// <summary>
        /// 自动计算发射间隔
        /// </summary>
        /// <param name="e">事件源</param>
        /// <param name="o">事件参数</param>
        void OnAutoModeToggled(object e, EventArgs o)
        {
            // With the flag set, ComputeRate only adjusts the interval box's maximum instead of
            // resetting its value. The flag is cleared right after, so other callers still get the
            // reset. Example: range 10 with interval 15 gives rate 15 and PingRate 150.
            autoModeActive = true;
            SounderConfig.DFControlCMD0.PingRate = (uint)(ComputeRate() * 10);
            autoModeActive = false;
        }
        /// <summary>
        /// 根据发射频率限定发射间隔并返回当前间隔
        /// </summary>
        /// <returns>发射间隔</returns>
        double ComputeRate()
        {
            // rate stays 0 when the last branch finds the interval above its limit.
            double rate = 0;
            decimal freq = SounderConfig.DFControlCMD0.Range;
            // Ranges 5 to 55 map to fixed caps of 50, 20, 15 and 10. Lowering Maximum on a
            // NumericUpDown also pulls a larger Value down to it.
            if (freq == 5)
            {
                intervalTextBox.Maximum = 50;
                if (!autoModeActive)
                    intervalTextBox.Value = 50;
                rate = double.Parse(intervalTextBox.Value.ToString());
            }
            else if (freq == 10 || freq == 15 || freq == 20 || freq == 25)
            {
                intervalTextBox.Maximum = 20;
                if (!autoModeActive)
                    intervalTextBox.Value = 20;
                if (intervalTextBox.Value >= 20)
                    rate = 20;
                else
                    rate = double.Parse(intervalTextBox.Value.ToString());
            }
            else if (freq == 30 || freq == 35)
            {
                intervalTextBox.Maximum = 15;
                if (!autoModeActive)
                    intervalTextBox.Value = 15;
                if (intervalTextBox.Value >= 15)
                    rate = 15;
                else
                    rate = double.Parse(intervalTextBox.Value.ToString());
            }
            else if (freq == 40 || freq == 45 || freq == 50 || freq == 55)
            {
                intervalTextBox.Maximum = 10;
                if (!autoModeActive)
                    intervalTextBox.Value = 10;
                if (intervalTextBox.Value >= 10)
                    rate = 10;
                else
                    rate = double.Parse(intervalTextBox.Value.ToString());
            }
            else if (freq == 60)
            {
                // For range 60 the cap is 600/60 = 10. A value of 10 or more returns 10 and sets
                // the maximum; a smaller value is returned as it is.
                if (intervalTextBox.Value >= 600 / freq)
                {
                    rate = double.Parse(Math.Round(600 / freq).ToString());
                    intervalTextBox.Maximum = 10;
                    if (!autoModeActive)
                        intervalTextBox.Value = 10;
                }
                else
                {
                    rate = double.Parse(intervalTextBox.Value.ToString());
                }
            }
            else
            {
                // Any other range caps the interval at 600 divided by the range, rounded to a
                // whole number: 100 gives a maximum of 6 and 120 gives 5.
                double limit = Convert.ToUInt32(600 / freq);
                intervalTextBox.Maximum = decimal.Parse(((int)(limit * 10) / 10.0).ToString());
                if (!autoModeActive)
                    intervalTextBox.Value = intervalTextBox.Maximum;
                // The current value is rounded to a whole number for the comparison, but the
                // returned rate is the unrounded box value.
                double current = Convert.ToUInt32(intervalTextBox.Value);
                if (limit >= current)
                    rate = double.Parse(intervalTextBox.Value.ToString());
            }
            return rate;
        }
        /// <summary>
        /// 外同步使能改变事件
        /// </summary>
        /// <param name="e">事件源</param>
        /// <param name="o">事件参数</param>
        void OnPercentEnableChanged(object e, EventArgs o)
        {
            // Enabling external sync sets TrigIn to 1 and greys out the trigger checkbox.
            // OnManualCheckChanged does the reverse, so neither box can be ticked from the form
            // while the other is.
            SounderConfig.DFControlCMD0.TrigIn = (uint)(chkPercentEnable.Checked ? 1 : 0);
            autoCheckBox.Enabled = chkPercentEnable.Checked ? false : true;
        }
        /// <summary>
        /// 触发使能改变事件
        /// </summary>
        /// <param name="e">事件源</param>
        /// <param name="o">事件参数</param>
        void OnManualCheckChanged(object e, EventArgs o)
        {
            SounderConfig.DFControlCMD0.TrigOut = (uint)(autoCheckBox.Checked ? 1 : 0);
            chkPercentEnable.Enabled = autoCheckBox.Checked ? false : true;
        }
        /// <summary>
        /// 人工控制使能改变事件
        /// </summary>
        /// <param name="e">事件源</param>
        /// <param name="o">事件参数</param>
        void OnReverseCheckChanged(object e, EventArgs o)
        {
            // The checkbox state is stored directly as the IsAdmin flag.
            SounderConfig.DFControlCMD0.IsAdmin = chkPercentInvert.Checked;
        }
        /// <summary>
        /// 窗口释放
        /// </summary>
        /// <param name="disposing">是否释放</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal, before the base form disposes
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
