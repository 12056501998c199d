/*
 * Event handlers for a sounder settings form that copy control values into the shared
 * SounderConfig settings. Depths, drafts and ranges are stored scaled by 100 for metres or by
 * 30.48 for feet. The range helpers push the upper box up whenever the upper bound is not above
 * the lower one. Changing the unit re-runs both range helpers so the stored ranges are recomputed
 * in the new unit.
 */
using System;
using System.Windows.Forms;
 
using HCollector.Controls;

using QUADATIA.TalsaTec.SounderCollection;

namespace SounderParams
{
    public partial class FormSounderSet : SkinForm
    {
        private void OnEnableCheckChanged(object sender, EventArgs e)
        {
            // The manual depth boxes are editable only while the auto flag is cleared.
            SounderConfig.SounderSet.IsAutoRuler = this.checkSounderFlag.Checked;
            if (this.checkSounderFlag.Checked)
            {
                this.maxDepthUpDown.Enabled = false;
                this.minDepthUpDown.Enabled = false;
            }
            else
            {
                this.maxDepthUpDown.Enabled = true;
                this.minDepthUpDown.Enabled = true;
            }
        }
        
        private void OnUnitSelectionChanged(object sender, EventArgs e)
        {
            // Returns early when the stored unit already matches the combo index, so reselecting
            // the same unit recomputes nothing.
            if ((int)SounderConfig.SounderSet.RulerUnit == this.comboUnit.SelectedIndex)
                return;
            // The unit is stored before the range helpers run because they branch on RulerUnit; in
            // the reverse order they would scale with the old unit.
            SounderConfig.SounderSet.RulerUnit = (Unit)this.comboUnit.SelectedIndex;
            ApplyDepthRange();
            ApplyLowerUpperRange();
            if (SounderConfig.SounderSet.RulerUnit == Unit.Meter)
            {
                // A metre entry is scaled by 100, so a draft of 2.5 is stored as 250.
                SounderConfig.SounderSet.Draft = (double)this.depthUpDown.Value * 100;
            }
            else if (SounderConfig.SounderSet.RulerUnit == Unit.foot)
            {
                // Stored values are centimetres. A foot entry is scaled by 30.48, so 10
                // becomes 304.8 cm.
                SounderConfig.SounderSet.Draft = (double)this.depthUpDown.Value * 100 * 0.3048;
            }
        }
        
        private void OnRangeInputChanged(object sender, EventArgs e)
        {
            // Only the four range boxes are handled; any other sender changes nothing.
            if (
                sender == this.maxDepthUpDown ||
                sender == this.minDepthUpDown
               )
            {
                ApplyDepthRange();
            }
            else if (
                sender == this.numericMaxRange ||
                sender == this.lowerLimitUpDown
                    )
            {
                ApplyLowerUpperRange();
            }
        }
        
        private void ApplyDepthRange()
        {
            // A fresh Range is built on each call; if the unit is neither metres nor feet, it is
            // stored without its bounds being set.
            Range TED = new Range();
            if (SounderConfig.SounderSet.RulerUnit == Unit.Meter)
            {
                TED.Min = (double)this.minDepthUpDown.Value * 100;
                TED.Max = (double)this.maxDepthUpDown.Value * 100;
                // If the maximum is not above the minimum, the box is raised to the minimum plus
                // 10 and the stored maximum to minimum plus 1000. For example, min 20 and max 15
                // give a box value of 30 and a stored range of 2000 to 3000.
                if (TED.Max <= TED.Min)
                {
                    this.maxDepthUpDown.Value = this.minDepthUpDown.Value + (decimal)(10.0);
                    TED.Max = TED.Min + 1000;
                }
            }
            else if (SounderConfig.SounderSet.RulerUnit == Unit.foot)
            {
                TED.Min = (double)this.minDepthUpDown.Value * 100 * 0.3048;
                TED.Max = (double)this.maxDepthUpDown.Value * 100 * 0.3048;
                if (TED.Max <= TED.Min)
                {
                    // 32.808398950131 feet times 30.48 is 1000, matching the stored offset. For
                    // example, min 10 ft gives 304.8 to 1304.8.
                    this.maxDepthUpDown.Value = this.minDepthUpDown.Value + 32.808398950131m;
                    TED.Max = TED.Min + 1000;
                }
            }
            SounderConfig.SounderSet.RulerRange = TED;
        }
        
        private void ApplyLowerUpperRange()
        {
            Range TED = new Range();
            // The lower limit is never left below the draft box value; it is raised to it first.
            if (this.lowerLimitUpDown.Value < this.depthUpDown.Value)
            {
                this.lowerLimitUpDown.Value = this.depthUpDown.Value;
            }
            if (SounderConfig.SounderSet.RulerUnit == Unit.Meter)
            {
                TED.Min = (double)this.lowerLimitUpDown.Value * 100;
                TED.Max = (double)this.numericMaxRange.Value * 100;
                if (TED.Max <= TED.Min)
                {
                    this.numericMaxRange.Value = this.lowerLimitUpDown.Value + (decimal)(10.0);
                    TED.Max = TED.Min + 1000;
                }
            }
            else if (SounderConfig.SounderSet.RulerUnit == Unit.foot)
            {
                TED.Min = (double)this.lowerLimitUpDown.Value * 100 * 0.3048;
                TED.Max = (double)this.numericMaxRange.Value * 100 * 0.3048;
                if (TED.Max <= TED.Min)
                {
                    this.numericMaxRange.Value = this.lowerLimitUpDown.Value + 32.808398950131m;
                    TED.Max = TED.Min + 1000;
                }
            }
            // Unlike ApplyDepthRange, this result goes to ValidRange, not RulerRange.
            SounderConfig.SounderSet.ValidRange = TED;
        }
        
        private void OnSoundingDepthChanged(object sender, EventArgs e)
        {
            double value;
            value = (double)this.depthUpDown.Value;
            if (SounderConfig.SounderSet.RulerUnit == Unit.Meter)
            {
                SounderConfig.SounderSet.Draft = value * 100;
            }
            else if (SounderConfig.SounderSet.RulerUnit == Unit.foot)
            {
                SounderConfig.SounderSet.Draft = value * 100 * 0.3048;
            }
            // Keeps the lower limit at or above the new draft, but does not recompute ValidRange
            // here.
            if (this.lowerLimitUpDown.Value < this.depthUpDown.Value)
            {
                this.lowerLimitUpDown.Value = this.depthUpDown.Value;
            }
        }
        
        private void OnShowSettingChanged(object sender, EventArgs e)
        {
            // Index 0 means across; any other index, including no selection, stores false.
            if (this.comboShowMode.SelectedIndex == 0)
                SounderConfig.ShowSet.IsAcross = true;
            else
                SounderConfig.ShowSet.IsAcross = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, while the base class is
            // always called.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
    }
}
