/*
 * Switches the form between two control layouts according to applyButton, turns the two range text
 * boxes into a depth ruler range, limits key input to digits and releases designer components on
 * dispose. When applyButton is checked, the automatic status labels are cleared, connect and reset
 * are clicked once and then locked, and the range boxes are opened for editing. When it is
 * unchecked, the same buttons are unlocked and clicked again, and the sounder configuration and
 * auto labels are reloaded.
 */
using System;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;
using static SounderMain.DFSounderForm;

namespace SounderMain
{
    public partial class SounderForm : SkinForm
    {
        #region 界面切换

        /// <summary>
        /// 根据应用按钮状态切换控件
        /// </summary>
        /// <param name="sender">接收事件对象</param>
        /// <param name="e">事件参数</param>
        private void UpdateControlStates(object sender, EventArgs e)
        {
            if (this.applyButton.Checked)
            {
                this.applyButton.ForeColor = GetOrangeColor();
                SetStatusLabelIsAuto(this.autoGainLabel, false);
                SetStatusLabelIsAuto(this.bottomSecondLabel, false);
                SetStatusLabelIsAuto(this.autoPowerLabel, false);
                SetStatusLabelIsAuto(this.bottomThirdLabel, false);
                SetStatusLabelIsAuto(this.autoThresholdLabel, false);
                SetStatusLabelIsAuto(this.bottomFirstLabel, false);
                // Both buttons are clicked while still enabled, because Button.PerformClick raises
                // Click only when the button can be selected; disabling first would silently skip
                // both handlers.
                this.connectButton.PerformClick();
                this.resetButton.PerformClick();
                this.connectButton.Enabled = false;
                this.resetButton.Enabled = false;
                this.markTextBox.Enabled = true;
                this.countTextBox.Enabled = true;
            }
            else
            {
                // The buttons are re-enabled before clicking, for the same PerformClick reason as
                // in the checked branch.
                this.connectButton.Enabled = true;
                this.resetButton.Enabled = true;
                this.connectButton.PerformClick();
                this.resetButton.PerformClick();
                this.applyButton.ForeColor = GetTextForeColor(HiMaxSys.themestyle);
                this.markTextBox.Enabled = false;
                this.countTextBox.Enabled = false;
                // Reloading the saved configuration discards range values typed while the boxes
                // were editable; the labels are refreshed afterwards so they reflect the reloaded
                // settings.
                LoadSounderConfig(GetDirectoryPath(GetCurrentProjectPath()));
                this.RefreshAutoControlLabels();
            }
        }
        #endregion

        #region 开启/暂停操作

        /// <summary>
        /// 设置水深量程
        /// </summary>
        /// <param name="sender">接收事件对象</param>
        /// <param name="e">事件参数</param>
        private void ApplyDepthRange(object sender, EventArgs e)
        {
            Range range = default(Range);
            try
            {
                // Only markTextBox is range-checked, for 0 to 600 before scaling; a countTextBox
                // value that fails to parse throws and reaches the catch block.
                if (this.markTextBox.Text != "" && ParseFloat(this.markTextBox.Text) * 100f >= 0f && ParseFloat(this.markTextBox.Text) * 100f <= 60000f)
                {
                    range = default(Range);
                    if (GetSounderRulerUnit(SounderConfig.SounderSet) == Unit.Meter)
                    {
                        // Ruler values are stored in hundredths of a metre, so typing 5 gives 500.
                        range.Max = ParseDouble(this.markTextBox.Text) * 100.0;
                        range.Min = ParseDouble(this.countTextBox.Text) * 100.0;
                        // When Max is not above Min, Max is pushed 1000 above it. For example,
                        // mark 5 and count 10 give 500 and 1000, so Max becomes 2000 and the box
                        // shows 20.00.
                        if (range.Max <= range.Min)
                        {
                            range.Max = range.Min + 1000.0;
                            this.markTextBox.Text = (range.Max / 100.0).ToString("0.00");
                        }
                    }
                    else if (GetSounderRulerUnit(SounderConfig.SounderSet) == Unit.foot)
                    {
                        // Feet are converted to hundredths of a metre, so 10 ft becomes 304.8.
                        // With count 10 ft and Max too small, Max becomes 1304.8, which is shown
                        // as 42.81 ft.
                        range.Max = ParseDouble(this.markTextBox.Text) * 100.0 * 0.3048;
                        range.Min = ParseDouble(this.countTextBox.Text) * 100.0 * 0.3048;
                        if (range.Max <= range.Min)
                        {
                            range.Max = range.Min + 1000.0;
                            this.markTextBox.Text = (range.Max / 100.0 / 0.3048).ToString("0.00");
                        }
                    }
                    SetSounderRulerRange(SounderConfig.SounderSet, range);
                }
                else
                {
                    // Invalid or empty input is replaced by the range currently held in
                    // SounderConfig.DFSounderSet.
                    this.markTextBox.Text = (GetRulerRange(SounderConfig.DFSounderSet).Max / 100.0).ToString("0.00");
                    this.countTextBox.Text = (GetRulerRange(SounderConfig.DFSounderSet).Min / 100.0).ToString("0.00");
                }
            }
            catch
            {
                this.markTextBox.Text = (GetRulerRange(SounderConfig.DFSounderSet).Max / 100.0).ToString("0.00");
                this.countTextBox.Text = (GetRulerRange(SounderConfig.DFSounderSet).Min / 100.0).ToString("0.00");
            }
        }

        /// <summary>
        /// 仅允许输入数字
        /// </summary>
        /// <param name="sender">接收事件对象</param>
        /// <param name="e">事件参数</param>
        private void OnNumericKeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters still pass, so Backspace and clipboard shortcuts keep working;
            // any other non-digit is swallowed by setting Handled.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region 系统关闭/释放
        /// <summary>
        /// 释放资源.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
