/*
 * Event handlers copy the form's controls into the shared SounderConfig objects (DFSounderSet,
 * DFAutoControl and DFControlCMD0). Length handlers read RulerUnit when they fire. An entry in
 * feet is multiplied by 0.3048, and many values are then scaled by 10 or 100 before being stored
 * as float, double or truncated uint. Checkbox handlers store 1 or 0. The range handler also sets
 * the ping rate and derives two pulse widths from the range, and it writes those widths back into
 * their inputs as well as into DFControlCMD0.
 */
using System;
using System.Windows.Forms;
using HCollector;
using QUADATIA.TalsaTec.SounderCollection;


namespace SounderParams
{
    public partial class DFSounderSetForm : HCollector.Controls.SkinForm
    {
        #region 参数界面事件

        /// <summary>
        /// The unit selector's position is cast straight to Unit and compared with it, so the
        /// combo's item order must follow the Unit enum values.
        /// </summary>
        private void OnDepthValueChanged(object sender, EventArgs e)
        {
            // The unit selection's handler: nothing is done when the selected unit is the stored
            // one, as when the configuration is loaded. The draft edit itself is stored by
            // OnDepthChanged.
            if ((int)SounderConfig.DFSounderSet.RulerUnit == unitCombo.SelectedIndex)
            {
                return;
            }
            // The unit must be stored before the lengths are loaded again, because loading reads it
            // back to choose the conversion. The stored lengths stay as they are (kept in metres
            // whichever unit is shown) and are shown in the new unit: a draft of 152.4 shows as 5 ft.
            SounderConfig.DFSounderSet.RulerUnit = (Unit)unitCombo.SelectedIndex;
            ReloadIfInvalid(sender, e);
        }

        private void OnAutoControlChanged(object sender, EventArgs e)
        {
            // Only Meter and foot are handled, and for any other unit HighBlindZone keeps its old
            // value. In feet the entry is scaled by 0.3048, so 10 ft is stored as 3.048.
            if (SounderConfig.DFSounderSet.RulerUnit == Unit.Meter)
            {
                SounderConfig.DFAutoControl.HighBlindZone = (float)((decimal)this.autoControlInput.Value);
            }
            else if (SounderConfig.DFSounderSet.RulerUnit == Unit.foot)
            {
                SounderConfig.DFAutoControl.HighBlindZone = (float)((Convert.ToDouble(this.autoControlInput.Value)) * 0.3048);
            }
        }

        private void OnHeaveAlarmChanged(object sender, EventArgs e)
        {
            // pendingValue is a form field and is written before the unit check, so it holds the
            // last entry even when neither unit branch applies.
            this.pendingValue = (Double)(this.depthInput2.Value);
            // ManualSpace is the entry times 100: 1.5 m gives 150, and 5 ft gives 5 × 100 × 0.3048
            // = 152.4.
            if (SounderConfig.DFSounderSet.RulerUnit == Unit.Meter)
            {
                SounderConfig.DFSounderSet.ManualSpace = pendingValue * 100;
            }
            else if (SounderConfig.DFSounderSet.RulerUnit == Unit.foot)
            {
                SounderConfig.DFSounderSet.ManualSpace = pendingValue * 100 * 0.3048;
            }
        }

        /// <summary>
        /// Each checkbox handler stores its box as 1 or 0 in one DFControlCMD0 field. To trace a
        /// box to its field, follow the assignment: here chkTrackEnable drives
        /// ElectricDetectSwitchL.
        /// </summary>
        private void OnFlagOneChanged(object sender, EventArgs e)
        {
            SounderConfig.DFControlCMD0.ElectricDetectSwitchL = (uint)(this.chkTrackEnable.Checked == true ? 1 : 0);
        }

        private void OnFlagTwoChanged(object sender, EventArgs e)
        {
            SounderConfig.DFControlCMD0.PowerAbsorbSwitchL = (uint)(this.chkHighEnable.Checked == true ? 1 : 0);
        }

        private void OnFlagThreeChanged(object sender, EventArgs e)
        {
            SounderConfig.DFControlCMD0.PowerAbsorbSwitchH = (uint)(this.chkAutoEnable.Checked == true ? 1 : 0);
        }

        private void OnFlagFourChanged(object sender, EventArgs e)
        {
            SounderConfig.DFControlCMD0.ElectricDetectSwitchH = (uint)(this.chkLowEnable.Checked == true ? 1 : 0);
        }

        private void OnFlagFiveChanged(object sender, EventArgs e)
        {
            SounderConfig.DFControlCMD0.ParasResetSwitch = (uint)(this.chkGateInvert.Checked == true ? 1 : 0);
        }

        private void OnFlagSixChanged(object sender, EventArgs e)
        {
            SounderConfig.DFControlCMD0.UPDataControlSwitch = ((uint)(this.chkGateAuto.Checked == true ? 1 : 0));
        }

        private void OnCommandModeChanged(object sender, EventArgs e)
        {
            // The list position itself is the stored command value, so the items must stay in the
            // order of those values.
            SounderConfig.DFControlCMD0.ControlCommand = ((uint)cmbGateUnit.SelectedIndex);
        }

        private void OnPulseCodeChanged(object sender, EventArgs e)
        {
            // The selected text is parsed as a float in the current culture and truncated by the
            // uint cast, so "2.5" would become 2. With no item selected, SelectedItem is null and
            // the call throws.
            SounderConfig.DFControlCMD0.TrackGateRatio = (uint)(float.Parse(cmbGateSource.SelectedItem.ToString()));
        }

        private void OnScaleChanged(object sender, EventArgs e)
        {
            // The value is scaled by 10 and truncated by the uint cast: 5 m gives 50, and 5 ft
            // gives 15.24, stored as 15.
            if (SounderConfig.DFSounderSet.RulerUnit == Unit.Meter)
            {
                SounderConfig.DFControlCMD0.ShallowWaterAlarm = ((uint)((decimal)this.numGateValue.Value * new decimal(10)));
            }
            else if (SounderConfig.DFSounderSet.RulerUnit == Unit.foot)
            {
                SounderConfig.DFControlCMD0.ShallowWaterAlarm = ((uint)((Convert.ToDouble(this.numGateValue.Value)) * 10 * 0.3048));
            }
        }

        private void OnLimitChanged(object sender, EventArgs e)
        {
            // The same pattern with a scale of 100: 2 m gives 200, and 2 ft gives 60.96, stored as
            // 60.
            if (SounderConfig.DFSounderSet.RulerUnit == Unit.Meter)
            {
                SounderConfig.DFControlCMD0.CalibratePlateDepth = ((uint)((decimal)this.limitInput.Value * new decimal(100)));
            }
            else if (SounderConfig.DFSounderSet.RulerUnit == Unit.foot)
            {
                SounderConfig.DFControlCMD0.CalibratePlateDepth = ((uint)((Convert.ToDouble(this.limitInput.Value)) * 100 * 0.3048));
            }
        }

        private void OnRangeChanged(object sender, EventArgs e)
        {
            // CalibrateWidth uses the same ×100 truncating conversion as CalibratePlateDepth.
            if (SounderConfig.DFSounderSet.RulerUnit == Unit.Meter)
            {
                SounderConfig.DFControlCMD0.CalibrateWidth = ((uint)((decimal)this.numGateLimit.Value * new decimal(100)));
            }
            else if (SounderConfig.DFSounderSet.RulerUnit == Unit.foot)
            {
                SounderConfig.DFControlCMD0.CalibrateWidth = ((uint)((Convert.ToDouble(this.numGateLimit.Value)) * 100 * 0.3048));
            }
        }
        #endregion

        #region 参数校验事件

        private void OnGainChanged(object sender, EventArgs e)
        {
            int range;
            uint pulseTail;
            uint pulseMain;

            // The entered range is truncated to int before the pulse widths are derived from it;
            // a range in feet is taken again from the stored metres below.
            range = (int)cmdValueInput.Value;
            // Both widths start at 0, which ApplyPulseSettings treats as "nothing derived", so an
            // unmatched pulse mode writes nothing.
            pulseTail = 0;
            pulseMain = 0;
            if (SounderConfig.DFSounderSet.RulerUnit == Unit.Meter)
            {
                // In metres the range is truncated, not rounded: 30.9 is stored as 30.
                SounderConfig.DFControlCMD0.Range = ((uint)((decimal)this.cmdValueInput.Value));
            }
            else if (SounderConfig.DFSounderSet.RulerUnit == Unit.foot)
            {
                //本数据单位为英尺需要变成米
                SounderConfig.DFControlCMD0.Range = ((uint)Math.Round((Convert.ToDouble(this.cmdValueInput.Value)) * 0.3048));
                // From here range is in metres: 100 ft gives Math.Round(30.48) = 30, and the pulse
                // widths are derived from 30.
                range = (int)SounderConfig.DFControlCMD0.Range;
            }
            // PingRate is set after Range has been stored, as ten times ComputeRate's result.
            SounderConfig.DFControlCMD0.PingRate = (uint)(ComputeRate() * 10);
            ApplyPulseSettings(range, ref pulseTail, ref pulseMain);
        }

        /// <summary>
        /// The tail width is derived from cmbLowGateMode and the main width from cmbGateType, both
        /// from the same metre range. Each width is shown in its input and stored in DFControlCMD0.
        /// </summary>
        private void ApplyPulseSettings(int range, ref uint pulseTail, ref uint pulseMain)
        {
            DFSounderParam.DFPulseModle pulseModle = (DFSounderParam.DFPulseModle)cmbLowGateMode.SelectedIndex;
            switch (pulseModle)
            {
                case DFSounderParam.DFPulseModle.Auto:
                    // The bounds are tested on the integer quotient, but the stored value rounds
                    // the exact quotient with Math.Round's default to-even rule. Range 100 gives
                    // 25, range 50 gives 12 (12.5 rounds to even), and range 30 gives 7, raised to
                    // 10.
                    if (range / 4 < 10)
                        pulseTail = 10;
                    else if (range / 4 > 200)
                        pulseTail = 200;
                    else
                        pulseTail = (uint)Math.Round(range / 4d);
                    break;
                // Middle halves the range and bounds it by 20 and 200: range 60 gives 30, and
                // range 30 gives 15, raised to 20.
                case DFSounderParam.DFPulseModle.Middle:
                    if (range / 2 < 20)
                        pulseTail = 20;
                    else if (range / 2 > 200)
                        pulseTail = 200;
                    else
                        pulseTail = (uint)Math.Round(range / 2d);
                    break;
                // Long uses the range itself, bounded by 40 and 200: range 120 gives 120.
                case DFSounderParam.DFPulseModle.Long:
                    if (range < 40)
                        pulseTail = 40;
                    else if (range > 200)
                        pulseTail = 200;
                    else
                        pulseTail = (uint)range;
                    break;
                // Any other mode index leaves pulseTail at 0.
                default:
                    break;
            }
            // Index 3, or a width still at 0, leaves numOffsetInput and PulseWidthH unchanged.
            if (cmbLowGateMode.SelectedIndex != 3 && pulseTail != 0)
            {
                numOffsetInput.Value = new Decimal(pulseTail);
                SounderConfig.DFControlCMD0.PulseWidthH = pulseTail;
            }

            // The main width divides the same range by 40, 20 or 10 and bounds it by 10 and 50.
            // Range 300 gives 10 in Auto (300/40 = 7), 15 in Middle and 30 in Long.
            switch ((DFSounderParam.DFPulseModle)cmbGateType.SelectedIndex)
            {
                case DFSounderParam.DFPulseModle.Auto:
                    if (range / 40 < 10)
                        pulseMain = 10;
                    else if (range / 40 > 50)
                        pulseMain = 50;
                    else
                        pulseMain = (uint)Math.Round(range / 40d);
                    break;
                case DFSounderParam.DFPulseModle.Middle:
                    if (range / 20 < 10)
                        pulseMain = 10;
                    else if (range / 20 > 50)
                        pulseMain = 50;
                    else
                        pulseMain = (uint)Math.Round(range / 20d);
                    break;
                case DFSounderParam.DFPulseModle.Long:
                    if (range / 10 < 10)
                        pulseMain = 10;
                    else if (range / 10 > 50)
                        pulseMain = 50;
                    else
                        pulseMain = (uint)Math.Ceiling(range / 10d);
                    break;
                default:
                    break;
            }
            // As with the tail, index 3 or a width still at 0 leaves thresholdInput and
            // PulseWidthL as they were.
            if (cmbGateType.SelectedIndex != 3 && pulseMain != 0)
            {
                thresholdInput.Value = new Decimal(pulseMain);
                SounderConfig.DFControlCMD0.PulseWidthL = pulseMain;
            }
        }

        private void OnFlagSevenChanged(object sender, EventArgs e)
        {
            // Convert.ToUInt32 yields the same 1 or 0 that the casts give in the other checkbox
            // handlers.
            SounderConfig.DFControlCMD0.RawDataUpload = Convert.ToUInt32(this.chkGateOffset.Checked == true ? 1 : 0);
        }

        #endregion
    }
}
