using System;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderCollection.DFSounderParam;

namespace SounderParams
{
    public partial class DFSounderSetForm : SkinForm
    {
        #region event handler

        private void ApplyAutoGateControl(object sender, EventArgs e)
        {
            // Index 0 means an absolute gate height, with 0.5 shown when none is stored; otherwise
            // a percentage, with 10 shown when none is stored.
            if (cmbPercentSource.SelectedIndex == 0)
            {
                SounderConfig.DFAutoControl.IsPercentageGateH = 0;

                if (SounderConfig.DFAutoControl.ValueGateH != 0)
                    VXBIgRaudv.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.ValueGateH);
                else
                    VXBIgRaudv.Value = new decimal(0.5);
            }
            else
            {
                SounderConfig.DFAutoControl.IsPercentageGateH = 1;

                if (SounderConfig.DFAutoControl.PercentageGateH == 0)
                    VXBIgRaudv.Value = 10;
                else
                    VXBIgRaudv.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.PercentageGateH);
            }
        }

        private void RefreshThreshold(uint value)
        {
            // The threshold follows the device only while the first mode is selected.
            if (cmbLowGateMode.SelectedIndex == 0)
                thresholdInput.Value = Convert.ToDecimal(value);
        }

        private void RefreshLevel(uint value)
        {
            if (cmbGateType.SelectedIndex == 0)
                m9DI6MsipN.Value = Convert.ToDecimal(value);
        }

        private void ReloadIfInvalid(object sender, EventArgs e)
        {
            if (!TryLoadConfig())
                MessageBox.Show("参数加载失败");
        }

        private void LoadMetricValues()
        {
            // DepthStart and DesignDepth are held in hundredths of a metre: 1250 shows as 12.5.
            depthInput.Value = Convert.ToDecimal(SounderConfig.DFSounderSet.DepthStart * 0.01);
            autoControlInput.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.ValueGateH);
            altitudeInput.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.PercentageGateH);
            depthInput2.Value = Convert.ToDecimal(SounderConfig.DFSounderSet.DesignDepth * 0.01);
            cmdValueInput.Value = Convert.ToDecimal(SounderConfig.DFControlCMD0.StartSampleTime);
        }

        private void LoadImperialValues()
        {
            // Converted to metres first, then to feet: a DepthStart of 1000 gives 10 m, shown as
            // about 32.81 ft.
            depthInput.Value = Convert.ToDecimal(SounderConfig.DFSounderSet.DepthStart * 0.01 * 3.2808398950131);
            autoControlInput.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.ValueGateH * 0.1 * 3.2808398950131);
            altitudeInput.Value = Convert.ToDecimal(SounderConfig.DFAutoControl.PercentageGateH * 3.2808398950131);
            depthInput2.Value = Convert.ToDecimal(SounderConfig.DFSounderSet.DesignDepth * 0.01 * 3.2808398950131);
            cmdValueInput.Value = Convert.ToDecimal(SounderConfig.DFControlCMD0.StartSampleTime * 3.2808398950131);
        }

        private void OnMouseWheelHandled(object sender, MouseEventArgs e)
        {
            var args = e as HandledMouseEventArgs;
            // Marking the wheel event handled keeps scrolling from changing the control's value.
            args.Handled = true;
        }

        private bool TryLoadConfig()
        {
            try
            {
                // EchoType 3 is shown at index 0, and OnSounderModelChanged maps index 0 back to
                // 3, so loading and saving round-trip (3 → 0 → 3); types 1 and 2 keep their own
                // index.
                cmbHighGateMode.SelectedIndex = SounderConfig.DFControlCMD0.EchoType == 3 ? 0 : (int)SounderConfig.DFControlCMD0.EchoType;
                unitCombo.SelectedIndex = (int)SounderConfig.DFSounderSet.Unit;
                // Set only after the echo-mode and unit selections above, so
                // OnSounderModelChanged, which returns while this flag is false, asks nothing
                // during those two assignments.
                isLoaded = true;
                chkGateOffset.Checked = (int)SounderConfig.DFControlCMD0.ControlMode == 1;
                chkGateInvert.Checked = (int)SounderConfig.DFControlCMD0.DIStatus == 1;
                chkGateAuto.Checked = (int)SounderConfig.DFControlCMD0.DOStatus == 1;
                cmbGateUnit.SelectedIndex = SounderConfig.DFControlCMD0.ExitationMode == 4 ? 1 : (int)SounderConfig.DFControlCMD0.ExitationMode;
                cmbGateSource.Text = SounderConfig.DFControlCMD0.PulseWidth.ToString();
                // A stored value beyond the item count resets both the list and the stored config
                // to the default; the SelectedIndex setter throws for any other invalid index, and
                // the catch then falls back to 0 while leaving the config as it is.
                if ((int)SounderConfig.DFControlCMD0.PulseModle > cmbLowGateMode.Items.Count)
                {
                    cmbLowGateMode.SelectedIndex = 0;
                    SounderConfig.DFControlCMD0.PulseModle = default(DFPulseModle);
                }
                else
                {
                    try
                    {
                        cmbLowGateMode.SelectedIndex = (int)SounderConfig.DFControlCMD0.PulseModle;
                    }
                    catch
                    {
                        cmbLowGateMode.SelectedIndex = 0;
                    }
                }

                if ((int)SounderConfig.DFControlCMD0.RealLen > cmbGateType.Items.Count)
                {
                    cmbGateType.SelectedIndex = 0;
                    SounderConfig.DFControlCMD0.RealLen = default(DFPulseModle);
                }
                else
                {
                    try
                    {
                        cmbGateType.SelectedIndex = (int)SounderConfig.DFControlCMD0.RealLen;
                    }
                    catch
                    {
                        cmbGateType.SelectedIndex = 0;
                    }
                }

                // Both stored values are thousandths of the shown value: 2500 shows as 2.5.
                numLowPercent.Value = Convert.ToDecimal(SounderConfig.DFControlCMD0.BarCahe) / 1000;
                numTrackSpeedLow.Value = Convert.ToDecimal(SounderConfig.DFControlCMD0.HoleDepth) / 1000;

                // SpeedCorrectionFactor is held in tenths: 15 shows as "1.5".
                intervalTextBox.Text =
                    (SounderConfig.DFControlCMD0.SpeedCorrectionFactor / 10.0).ToString();
                m9DI6MsipN.Value =
                    Convert.ToDecimal(SounderConfig.DFControlCMD0.GateHPhase);
                thresholdInput.Value = Convert.ToDecimal(SounderConfig.DFControlCMD0.DesignDepth);

                if (SounderConfig.DFSounderSet.Unit == Unit.Metre)
                {
                    LoadMetricValues();
                }
                else if (SounderConfig.DFSounderSet.Unit == Unit.Feet)
                {
                    LoadImperialValues();
                }
                // AcousticVelocity is stored in tenths and the cast truncates, e.g. a rate of
                // 1500.57 is stored as 15005.
                SounderConfig.DFControlCMD0.AcousticVelocity = (uint)(ComputeRate() * 10);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Codes 0, 10, 20 and 30 select indexes 0 to 3; any other code also selects 3.
        /// </summary>
        int MapCodeToIndex(uint value)
        {
            if (value == 0) return 0;
            if (value == 10) return 1;
            if (value == 20) return 2;
            if (value == 30) return 3;
            return 3;
        }

        private void OnTvgSettingsEdited(object sender, EventArgs e)
        {
            DFTVGForm form = new DFTVGForm(true);
            form.trackBarh.Value = -40;
            form.trackBarTVG.Value = 0;

            form.TVGMode = (int)SounderConfig.DFControlCMD0.AutoTVGMode;
            // The TVG command is stored with an offset of 40, so a command of 40 shows as 0 and a
            // value of -40 is written back as 0.
            form.TVGValue = (int)SounderConfig.DFControlCMD0.AutoTVGCommand - 40;
            if (form.ShowDialog() == DialogResult.OK)
            {
                SounderConfig.DFControlCMD0.AutoTVGMode = (uint)form.TVGMode;
                SounderConfig.DFControlCMD0.AutoTVGCommand = (uint)(form.TVGValue + 40);
            }
        }

        private void OnTvgSettingsOpened(object sender, EventArgs e)
        {
            DFTVGForm form = new DFTVGForm(false);
            form.trackBarh.Value = -40;
            form.trackBarTVG.Value = 0;

            form.TVGMode = (int)SounderConfig.DFControlCMD0.TVGMode;
            form.TVGValue = (int)SounderConfig.DFControlCMD0.TVGCommand - 40;
            if (form.ShowDialog() == DialogResult.OK)
            {
                SounderConfig.DFControlCMD0.TVGMode = (uint)form.TVGMode;
                SounderConfig.DFControlCMD0.TVGCommand = (uint)(form.TVGValue + 40);
            }
        }

        private void OnSounderModelChanged(object sender, EventArgs e)
        {
            if (!isLoaded)
                return;

            if (MessageBox.Show("是否设置回波模式？", "提示",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            // EchoType and SounderModle always receive the same code; only index 0 is translated,
            // to 3.
            switch (cmbHighGateMode.SelectedIndex)
            {
                case 0:
                    SounderConfig.DFControlCMD0.EchoType = 3;
                    SounderConfig.DFSounderSet.SounderModle = (SounderModle)3;
                    break;
                case 1:
                    SounderConfig.DFControlCMD0.EchoType = 1;
                    SounderConfig.DFSounderSet.SounderModle = (SounderModle)1;
                    break;
                case 2:
                    SounderConfig.DFControlCMD0.EchoType = 2;
                    SounderConfig.DFSounderSet.SounderModle = (SounderModle)2;
                    break;
            }
        }

        private void OnPulseWidthChanged(object sender, EventArgs e)
        {
            // Convert.ToUInt32 rounds to the nearest integer, ties to even, before scaling, so 2.5
            // is stored as 2000.
            SounderConfig.DFControlCMD0.DepthOffset = Convert.ToUInt32(numLowPercent.Value) * 1000;
        }

        private void OnPulseIntervalChanged(object sender, EventArgs e)
        {
            SounderConfig.DFControlCMD0.AlarmCache = Convert.ToUInt32(numTrackSpeedLow.Value) * 1000;
        }

        private void OnPulseLevelChanged(object sender, EventArgs e)
        {
            SounderConfig.DFControlCMD0.PulseModle = (DFPulseModle)cmbLowGateMode.SelectedIndex;
            // Only mode 3 lets the level be edited, starting at 20.
            if (cmbLowGateMode.SelectedIndex == 3)
            {
                m9DI6MsipN.Enabled = true;
                m9DI6MsipN.Value = new decimal(20);
            }
            else
            {
                m9DI6MsipN.Enabled = false;
            }

            uint value = 0;
            uint value1 = 0;
            ApplyPulseSettings(Convert.ToInt32(cmdValueInput.Value), ref value, ref value1);
            // A zero result from ApplyPulseSettings keeps the level already shown.
            m9DI6MsipN.Value = (value == 0 ? m9DI6MsipN.Value : Convert.ToDecimal(value));
        }

        private void OnDepthChanged(object sender, EventArgs e)
        {
            double depth = Convert.ToSingle(depthInput.Value);
            if (SounderConfig.DFSounderSet.Unit == Unit.Metre)
            {
                SounderConfig.DFSounderSet.DepthStart = depth * 100;
            }
            else if (SounderConfig.DFSounderSet.Unit == Unit.Feet)
            {
                // Feet go back to hundredths of a metre: 10 ft gives 304.8.
                SounderConfig.DFSounderSet.DepthStart = depth * 100 * 0.3048;
            }
        }

        #endregion
    }
}
