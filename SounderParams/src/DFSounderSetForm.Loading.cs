/*
 * Event handlers of the sounder settings form that move values between the shared SounderConfig
 * object and the form's controls. TryLoadConfig fills the controls from the config, scaling stored
 * integers for display (hundredths of a metre, tenths for the ping rate, thousandths for the
 * frequencies), and the change handlers write edits back with the inverse scaling. The isLoaded
 * flag, set during loading, keeps OnSounderModelChanged from acting before a load has begun. The
 * TVG dialogs edit gain pairs stored with a +40 offset on the B value.
 */
using System;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;
using static QUADATIA.TalsaTec.SounderCollection.DFSounderParam;

namespace SounderParams
{
    public partial class DFSounderSetForm : SkinForm
    {
        #region event handler

        /// <summary>
        /// Index 0 edits an absolute high gate and index 1 a percentage. A stored zero counts as
        /// unset and numGateHigh shows a default (0.5 or 10), which is displayed but not written
        /// back here.
        /// </summary>
        private void ApplyAutoGateControl(object sender, EventArgs e)
        {
            if (cmbPercentSource.SelectedIndex == 0)
            {
                SounderConfig.DFAutoControl.IsPercentageGateH = 0;

                if (SounderConfig.DFAutoControl.ValueGateH != 0)
                    numGateHigh.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.ValueGateH);
                else
                    numGateHigh.Value = new decimal(0.5);
            }
            else
            {
                SounderConfig.DFAutoControl.IsPercentageGateH = 1;

                if (SounderConfig.DFAutoControl.PercentageGateH == 0)
                    numGateHigh.Value = 10;
                else
                    numGateHigh.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.PercentageGateH);
            }
        }

        private void RefreshThreshold(uint value)
        {
            // The threshold box is refreshed only while the first low-gate mode is selected; in
            // other modes the given value is ignored.
            if (cmbLowGateMode.SelectedIndex == 0)
                thresholdInput.Value = Convert.ToDecimal(value);
        }

        private void RefreshLevel(uint value)
        {
            if (cmbGateType.SelectedIndex == 0)
                numOffsetInput.Value = Convert.ToDecimal(value);
        }

        private void ReloadIfInvalid(object sender, EventArgs e)
        {
            if (!TryLoadConfig())
                MessageBox.Show("参数加载失败");
        }

        private void LoadMetricValues()
        {
            // Draft and ManualSpace are held in hundredths of a metre: 1250 shows as 12.5.
            depthInput.Value = Convert.ToDecimal(SounderConfig.DFSounderSet.Draft * 0.01);
            // The blind zones and Range are shown as stored, with no 0.01 scaling, unlike Draft
            // and ManualSpace.
            autoControlInput.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.HighBlindZone);
            altitudeInput.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.LowBlindZone);
            depthInput2.Value = Convert.ToDecimal(SounderConfig.DFSounderSet.ManualSpace * 0.01);
            cmdValueInput.Value = Convert.ToDecimal(SounderConfig.DFControlCMD0.Range);
        }

        private void LoadImperialValues()
        {
            // Converted to metres first, then to feet: a Draft of 1000 gives 10 m, shown as
            // about 32.81 ft.
            depthInput.Value = Convert.ToDecimal(SounderConfig.DFSounderSet.Draft * 0.01 * 3.2808398950131);
            // These three fields have no 0.01 factor and are only multiplied by the feet-per-metre
            // factor.
            autoControlInput.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.HighBlindZone * 3.2808398950131);
            altitudeInput.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.LowBlindZone * 3.2808398950131);
            depthInput2.Value = Convert.ToDecimal(SounderConfig.DFSounderSet.ManualSpace * 0.01 * 3.2808398950131);
            cmdValueInput.Value = Convert.ToDecimal(SounderConfig.DFControlCMD0.Range * 3.2808398950131);
        }

        private void OnMouseWheelHandled(object sender, MouseEventArgs e)
        {
            var args = e as HandledMouseEventArgs;
            // Marking the wheel event handled keeps scrolling from changing the control's value.
            // Mono raises MouseWheel with a plain MouseEventArgs, which has no Handled to set.
            if (args != null)
                args.Handled = true;
        }

        /// <summary>
        /// Any exception during loading is swallowed and reported as false, so controls set before
        /// the failure keep their new values.
        /// </summary>
        private bool TryLoadConfig()
        {
            try
            {
                // Channel mode 3 is shown at index 0, and OnSounderModelChanged maps index 0 back to
                // 3, so loading and saving round-trip (3 → 0 → 3); types 1 and 2 keep their own
                // index.
                cmbHighGateMode.SelectedIndex = SounderConfig.DFControlCMD0.SounderChannelModle == 3 ? 0 : (int)SounderConfig.DFControlCMD0.SounderChannelModle;
                // The ruler unit's enum value is used directly as the combo index.
                unitCombo.SelectedIndex = (int)SounderConfig.DFSounderSet.RulerUnit;
                // Set after the mode index is assigned, so OnSounderModelChanged does not prompt
                // for that first assignment.
                isLoaded = true;
                chkGateOffset.Checked = (int)SounderConfig.DFControlCMD0.RawDataUpload == 1;
                chkGateInvert.Checked = (int)SounderConfig.DFControlCMD0.ParasResetSwitch == 1;
                chkGateAuto.Checked = (int)SounderConfig.DFControlCMD0.UPDataControlSwitch == 1;
                // ControlCommand 4 is shown at index 1; any other code is used as the index
                // itself.
                cmbGateUnit.SelectedIndex = SounderConfig.DFControlCMD0.ControlCommand == 4 ? 1 : (int)SounderConfig.DFControlCMD0.ControlCommand;
                cmbGateSource.Text = SounderConfig.DFControlCMD0.TrackGateRatio.ToString();
                // A value above Items.Count selects 0 and resets the stored mode to its default. A
                // value the combo still rejects lands in the inner catch, which selects 0 but
                // leaves the stored mode unchanged.
                if ((int)SounderConfig.DFControlCMD0.PulseWidthModleH > cmbLowGateMode.Items.Count)
                {
                    cmbLowGateMode.SelectedIndex = 0;
                    SounderConfig.DFControlCMD0.PulseWidthModleH = default(DFPulseModle);
                }
                else
                {
                    try
                    {
                        cmbLowGateMode.SelectedIndex = (int)SounderConfig.DFControlCMD0.PulseWidthModleH;
                    }
                    catch
                    {
                        cmbLowGateMode.SelectedIndex = 0;
                    }
                }

                if ((int)SounderConfig.DFControlCMD0.PulseWidthModleL > cmbGateType.Items.Count)
                {
                    cmbGateType.SelectedIndex = 0;
                    SounderConfig.DFControlCMD0.PulseWidthModleL = default(DFPulseModle);
                }
                else
                {
                    try
                    {
                        cmbGateType.SelectedIndex = (int)SounderConfig.DFControlCMD0.PulseWidthModleL;
                    }
                    catch
                    {
                        cmbGateType.SelectedIndex = 0;
                    }
                }

                // FrequencyH and FrequencyL are held in thousandths: 2500 shows as 2.5, the
                // inverse of OnPulseWidthChanged and OnPulseIntervalChanged.
                numLowPercent.Value = Convert.ToDecimal(SounderConfig.DFControlCMD0.FrequencyH) / 1000;
                numTrackSpeedLow.Value = Convert.ToDecimal(SounderConfig.DFControlCMD0.FrequencyL) / 1000;

                // PingRate is held in tenths: 15 shows as "1.5".
                intervalTextBox.Text =
                    (SounderConfig.DFControlCMD0.PingRate / 10.0).ToString();
                // The pulse widths are displayed unscaled.
                numOffsetInput.Value =
                    Convert.ToDecimal(SounderConfig.DFControlCMD0.PulseWidthH);
                thresholdInput.Value = Convert.ToDecimal(SounderConfig.DFControlCMD0.PulseWidthL);

                // For any unit other than Meter or foot, the five length boxes keep their previous
                // values.
                if (SounderConfig.DFSounderSet.RulerUnit == Unit.Meter)
                {
                    LoadMetricValues();
                }
                else if (SounderConfig.DFSounderSet.RulerUnit == Unit.foot)
                {
                    LoadImperialValues();
                }
                // PingRate is stored in tenths and the cast truncates, e.g. a rate of
                // 1500.57 is stored as 15005.
                SounderConfig.DFControlCMD0.PingRate = (uint)(ComputeRate() * 10);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Codes 0, 10, 20 and 30 map to indices 0 to 3. Any other value, such as 15 or 40, also
        /// maps to 3.
        /// </summary>
        int MapCodeToIndex(uint value)
        {
            if (value == 0) return 0;
            if (value == 10) return 1;
            if (value == 20) return 2;
            if (value == 30) return 3;
            return 3;
        }

        /// <summary>
        /// Edits the H pair of TVG gains. The dialog shows B shifted down by 40, so a stored 25
        /// appears as -15, and a chosen -15 is stored as 25. Cancelling leaves the config
        /// untouched.
        /// </summary>
        private void OnTvgSettingsEdited(object sender, EventArgs e)
        {
            DFTVGForm form = new DFTVGForm(true);
            // The minimum is lowered before the values are assigned, so a shifted B down to -40
            // fits the track bar.
            form.trackBarh.Minimum = -40;
            form.trackBarTVG.Minimum = 0;

            form.GainTVGK = (int)SounderConfig.DFControlCMD0.GainTVGKH;
            form.GainTVGB = (int)SounderConfig.DFControlCMD0.GainTVGBH - 40;
            if (form.ShowDialog() == DialogResult.OK)
            {
                SounderConfig.DFControlCMD0.GainTVGKH = (uint)form.GainTVGK;
                SounderConfig.DFControlCMD0.GainTVGBH = (uint)(form.GainTVGB + 40);
            }
        }

        /// <summary>
        /// Same as OnTvgSettingsEdited, but for the L pair of gains, with the dialog opened in its
        /// false mode.
        /// </summary>
        private void OnTvgSettingsOpened(object sender, EventArgs e)
        {
            DFTVGForm form = new DFTVGForm(false);
            form.trackBarh.Minimum = -40;
            form.trackBarTVG.Minimum = 0;

            form.GainTVGK = (int)SounderConfig.DFControlCMD0.GainTVGKL;
            form.GainTVGB = (int)SounderConfig.DFControlCMD0.GainTVGBL - 40;
            if (form.ShowDialog() == DialogResult.OK)
            {
                SounderConfig.DFControlCMD0.GainTVGKL = (uint)form.GainTVGK;
                SounderConfig.DFControlCMD0.GainTVGBL = (uint)(form.GainTVGB + 40);
            }
        }

        /// <summary>
        /// The change is applied only after loading has started and the user confirms the prompt;
        /// declining leaves the combo showing the new index while the config keeps the old mode.
        /// </summary>
        private void OnSounderModelChanged(object sender, EventArgs e)
        {
            if (!isLoaded)
                return;

            if (MessageBox.Show("是否设置回波模式？", "提示",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            // SounderChannelModle and SounderM always receive the same code; only index 0 is translated,
            // to 3.
            switch (cmbHighGateMode.SelectedIndex)
            {
                // An index outside 0 to 2, such as -1 when nothing is selected, changes neither
                // field.
                case 0:
                    SounderConfig.DFControlCMD0.SounderChannelModle = 3;
                    SounderConfig.DFSounderSet.SounderM = (SounderModle)3;
                    break;
                case 1:
                    SounderConfig.DFControlCMD0.SounderChannelModle = 1;
                    SounderConfig.DFSounderSet.SounderM = (SounderModle)1;
                    break;
                case 2:
                    SounderConfig.DFControlCMD0.SounderChannelModle = 2;
                    SounderConfig.DFSounderSet.SounderM = (SounderModle)2;
                    break;
            }
        }

        private void OnPulseWidthChanged(object sender, EventArgs e)
        {
            // Scaled before Convert.ToUInt32 rounds, so 2.5 is stored as 2500.
            SounderConfig.DFControlCMD0.FrequencyH = Convert.ToUInt32(numLowPercent.Value * 1000);
        }

        private void OnPulseIntervalChanged(object sender, EventArgs e)
        {
            // Uses the same thousandths scaling as FrequencyH, so 0.75 is stored as 750.
            SounderConfig.DFControlCMD0.FrequencyL = Convert.ToUInt32(numTrackSpeedLow.Value * 1000);
        }

        private void OnPulseLevelChanged(object sender, EventArgs e)
        {
            // The combo index is stored directly as the pulse mode.
            SounderConfig.DFControlCMD0.PulseWidthModleH = (DFPulseModle)cmbLowGateMode.SelectedIndex;
            // Only mode 3 allows manual entry, starting from 20; the other modes lock the box.
            if (cmbLowGateMode.SelectedIndex == 3)
            {
                numOffsetInput.Enabled = true;
                numOffsetInput.Value = new decimal(20);
            }
            else
            {
                numOffsetInput.Enabled = false;
            }

            uint value = 0;
            uint value1 = 0;
            // The current Range is passed with two zeroed outputs. Only the first output is shown,
            // and a zero there keeps whatever the box already holds, including the 20 set for mode
            // 3.
            ApplyPulseSettings((int)SounderConfig.DFControlCMD0.Range, ref value, ref value1);
            numOffsetInput.Value = (value == 0 ? numOffsetInput.Value : Convert.ToDecimal(value));
        }

        /// <summary>
        /// Inverse of the load scaling. 12.5 m is stored as 1250; 32.81 ft gives 32.81 × 100 ×
        /// 0.3048 ≈ 1000. Any other unit leaves Draft unchanged.
        /// </summary>
        private void OnDepthChanged(object sender, EventArgs e)
        {
            double depth = Convert.ToSingle(depthInput.Value);
            if (SounderConfig.DFSounderSet.RulerUnit == Unit.Meter)
            {
                SounderConfig.DFSounderSet.Draft = depth * 100;
            }
            else if (SounderConfig.DFSounderSet.RulerUnit == Unit.foot)
            {
                SounderConfig.DFSounderSet.Draft = depth * 100 * 0.3048;
            }
        }

        #endregion
    }
}
