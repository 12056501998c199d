/*
 * Shows and edits the sounder settings held in SounderConfig, reading them into the controls and
 * writing each control change straight back. The constructor applies the theme colours. Load
 * rescales the form and calls FillInform. Each event handler then pushes one control's value into
 * SounderConfig.SounderSet or, for the Double model, into SounderConfig.DF_AutoControl. Lengths
 * are stored as the shown metre value times 100 and are shown in feet when RulerUnit is foot.
 * Because FillInform sets control values, it can also fire those handlers, so loading may rewrite
 * the stored settings with their round-tripped values.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using QUADATIA.TalsaTec.SounderCollection;
using HCollector;
using HCollector.DataSturct;
namespace SounderParams
{
    public partial class SounderSetForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Size right after InitializeComponent; Load divides the current size by it to get the
        /// scale factor.
        /// </summary>
        private Size _size;
        /// <summary>
        /// Latest manual-space value in the shown unit, before conversion to the stored value.
        /// </summary>
        private double depth;

        public SounderSetForm()
        {         
            InitializeComponent();
            //存储窗体原始尺寸，用于自适应字体
            _size = this.Size;
            // Theme colours go to each child of the three group boxes first, then to the panels
            // and group boxes themselves below.
            foreach (Control item in groupBox_LFrequency.Controls)
            {
                item.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            foreach (Control item in groupBox_HFrequency.Controls)
            {
                item.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            }
            foreach (Control item in DetailParamSetGB.Controls)
            {
                item.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            panel1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            panel2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox_HFrequency.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox_HFrequency.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox_LFrequency.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox_LFrequency.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            DetailParamSetGB.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            DetailParamSetGB.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            // The form paints itself with double buffering, which reduces flicker while the themed
            // controls redraw.
            this.SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer, true);
            depth = 0.5;
        }
        /// <summary>
        /// Copies SounderConfig into the controls and returns false if any step throws, for example
        /// a NumericUpDown given a value outside its Minimum or Maximum. Steps done before the
        /// throw stay applied.
        /// </summary>
        private bool FillInform()
        {
            try
            {
                // 脉宽模式设置
                comboBox_PulseWidthMode.SelectedIndex = 0;
                // Combo indexes map straight onto enum values, so the item order in the resources
                // must match each enum's order.
                comboBox_FranceTarget.SelectedIndex =(int)SounderConfig.SounderSet.LowCatch;
                checkBox_Ping.Checked = SounderConfig.SounderSet.IsMaxPulse;
                comboBox_SeaBed.SelectedIndex = (int)SounderConfig.SounderSet.BedTerrain;
                comboBox_Unit.SelectedIndex =(int) SounderConfig.SounderSet.RulerUnit;
                // The Double model reads mode, pulse width and start frequencies from
                // DF_AutoControl. The single model reads them from SounderSet and locks the mode
                // combo on index 1.
                if (SounderConfig.SounderSet.SounderM == SounderModle.Double)
                {
                    if (SounderConfig.ShowSet.IsAcross == false)
                        comboBox_Mode.SelectedIndex = 1;
                    else comboBox_Mode.SelectedIndex = 0;
                    // Shown as the stored value × 0.01, times 3.2808399 in feet; the unit block
                    // below assigns num_MinRange again with the same formula.
                    num_MinRange.Value = (decimal)(SounderConfig.SounderSet.ValidRange.Min * 0.01 * (SounderConfig.SounderSet.RulerUnit == Unit.foot ? 3.2808399 : 1));
                    // 脉宽设置
                    comboBox_PulseWidth.SelectedIndex = (int)SounderConfig.DF_AutoControl.PulseWidthModleH;
                    num_HFrequency.Value = (decimal)(SounderConfig.DF_AutoControl.StartFrequencyH);
                    num_LFrequency.Value = (decimal)(SounderConfig.DF_AutoControl.StartFrequencyL);
                }
                else
                {
                    comboBox_Mode.SelectedIndex = 1;
                    comboBox_Mode.Enabled = false;
                    // 脉宽设置
                    comboBox_PulseWidth.SelectedIndex = (int)SounderConfig.SounderSet.PulseWidth;
                    num_HFrequency.Value = (decimal)(SounderConfig.SounderSet.H_Frequency);
                    num_LFrequency.Value = (decimal)(SounderConfig.SounderSet.L_Frequency);
                }

                // For example, a stored ManualSpace of 50 shows as 0.50 m, or as 50 × 0.01 ×
                // 3.2808399 ≈ 1.64 ft.
                if (SounderConfig.SounderSet.RulerUnit == Unit.Meter)
                {
                    num_Draft.Value = (decimal)(SounderConfig.SounderSet.Draft * 0.01);
                    num_MinRange.Value = (decimal)(SounderConfig.SounderSet.ValidRange.Min * 0.01);
                    num_ManualSpace.Value = (decimal)(SounderConfig.SounderSet.ManualSpace * 0.01);
                }
                else if (SounderConfig.SounderSet.RulerUnit == Unit.foot)
                {
                    num_Draft.Value = (decimal)(SounderConfig.SounderSet.Draft * 0.01 * 3.2808399);
                    num_MinRange.Value = (decimal)(SounderConfig.SounderSet.ValidRange.Min * 0.01 * 3.2808399);
                    num_ManualSpace.Value = (decimal)(SounderConfig.SounderSet.ManualSpace * 0.01 * 3.2808399);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Scales every control by the ratio of current to design size before filling values, e.g.
        /// a width of 1000 against 800 gives a factor of 1.25.
        /// </summary>
        private void SounderParamForm_Load(object sender, EventArgs e)
        {
            //根据窗体初始尺寸与实时尺寸比，调整字体大小
            this.Scale(new SizeF((float)Width / (float)_size.Width, (float)Height / _size.Height));
            if (!FillInform())
            {
                MessageBox.Show(Properties.Resources.ParamLoadFailed);
            }
            // The low-frequency inputs are disabled after loading in every model, so only the
            // high-frequency value and its TVG stay editable.
            num_LFrequency.Enabled = false;
            button_LTVG.Enabled = false;
        }

        /// <summary>
        /// Opens TVGForm on the high-frequency gains and saves them only when the dialog returns
        /// OK; cancel leaves SounderConfig unchanged. The single model edits H_TVG and
        /// H_ShallowGain directly. The Double model shows GainDiffusionH divided by 5 and stores
        /// the chosen value times 5, e.g. 50 shows as 10 and a chosen 12 saves as 60.
        /// </summary>
        private void button_HTVG_Click(object sender, EventArgs e)
        {
            TVGForm form = new TVGForm();
            SounderModle sounder = SounderConfig.SounderSet.SounderM;
            if (sounder == SounderModle.Single)
            {
                form.trackBarh.Minimum = 1;
                form.trackBarTVG.Minimum = 1;
                form.TVGValue = SounderConfig.SounderSet.H_TVG;
                form.ShallowGain = SounderConfig.SounderSet.H_ShallowGain;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    SounderConfig.SounderSet.H_TVG = form.TVGValue;
                    SounderConfig.SounderSet.H_ShallowGain = form.ShallowGain;
                }
            }
            else if (sounder == SounderModle.Double)
            {
                form.trackBarh.Minimum = -40;
                form.trackBarTVG.Minimum = 0;
                form.TVGValue = SounderConfig.DF_AutoControl.GainDiffusionH / 5;
                form.ShallowGain = SounderConfig.DF_AutoControl.GainManualH;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    SounderConfig.DF_AutoControl.GainDiffusionH = form.TVGValue * 5;
                    SounderConfig.DF_AutoControl.GainManualH = form.ShallowGain;
                }
            }
        }

        /// <summary>
        /// Same flow as button_HTVG_Click but on the L_ and …L fields; Load disables its button.
        /// </summary>
        private void button_LTVG_Click(object sender, EventArgs e)
        {
            TVGForm form = new TVGForm();
            SounderModle sounder = SounderConfig.SounderSet.SounderM;
            if (sounder == SounderModle.Single)
            {
                form.trackBarh.Minimum = 1;
                form.trackBarTVG.Minimum = 1;
                form.TVGValue = SounderConfig.SounderSet.L_TVG;
                form.ShallowGain = SounderConfig.SounderSet.L_ShallowGain;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    SounderConfig.SounderSet.L_TVG = form.TVGValue;
                    SounderConfig.SounderSet.L_ShallowGain = form.ShallowGain;
                }
            }
            else if (sounder == SounderModle.Double)
            {
                form.trackBarh.Minimum = -40;
                form.trackBarTVG.Minimum = 0;
                form.TVGValue = SounderConfig.DF_AutoControl.GainDiffusionL / 5;
                form.ShallowGain = SounderConfig.DF_AutoControl.GainManualL;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    SounderConfig.DF_AutoControl.GainDiffusionL = form.TVGValue * 5;
                    SounderConfig.DF_AutoControl.GainManualL = form.ShallowGain;
                }
            }
        }

        /// <summary>
        /// Writes to the same store that FillInform reads for the current model. The Double store
        /// takes an int, so 200.5 is saved as 200.
        /// </summary>
        private void num_HFrequency_ValueChanged(object sender, EventArgs e)
        {
            SounderModle sounder = SounderConfig.SounderSet.SounderM;
            if (sounder == SounderModle.Single)
                SounderConfig.SounderSet.H_Frequency = (double)num_HFrequency.Value;
            else if (sounder == SounderModle.Double)
                SounderConfig.DF_AutoControl.StartFrequencyH = (int)num_HFrequency.Value;
        }

        /// <summary>
        /// Same as num_HFrequency_ValueChanged for the low frequency; a model other than Single or
        /// Double leaves both stores unchanged.
        /// </summary>
        private void num_LFrequency_ValueChanged(object sender, EventArgs e)
        {
            SounderModle sounder = SounderConfig.SounderSet.SounderM;
            if (sounder == SounderModle.Single)
                SounderConfig.SounderSet.L_Frequency = (double)num_LFrequency.Value;
            else if (sounder == SounderModle.Double)
                SounderConfig.DF_AutoControl.StartFrequencyL = (int)num_LFrequency.Value;
        }

        /// <summary>
        /// The index is cast straight to LowCatchModle, so the three items must follow that enum's
        /// order.
        /// </summary>
        private void comboBox_FranceTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            SounderConfig.SounderSet.LowCatch = (SounderParam.LowCatchModle)comboBox_FranceTarget.SelectedIndex;
        }

        /// <summary>
        /// In the Double model one combo sets both the L and H pulse width, while FillInform reads
        /// only PulseWidthModleH back.
        /// </summary>
        private void comboBox_PulseWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (SounderConfig.SounderSet.SounderM)
            {
                case SounderModle.Single:
                    SounderConfig.SounderSet.PulseWidth = (SounderParam.PulseModle)comboBox_PulseWidth.SelectedIndex;
                    break;
                case SounderModle.Double:
                    SounderConfig.DF_AutoControl.PulseWidthModleL = (SounderParam.PulseModle)comboBox_PulseWidth.SelectedIndex;
                    SounderConfig.DF_AutoControl.PulseWidthModleH = (SounderParam.PulseModle)comboBox_PulseWidth.SelectedIndex;
                    break;
                default:
                    break;
            }
        }

        private void comboBox_SeaBed_SelectedIndexChanged(object sender, EventArgs e)
        {
            SounderConfig.SounderSet.BedTerrain = (SounderParam.Terrain)comboBox_SeaBed.SelectedIndex;
        }      

        private void checkBox_Ping_CheckedChanged(object sender, EventArgs e)
        {
            SounderConfig.SounderSet.IsMaxPulse = checkBox_Ping.Checked;
        }

        /// <summary>
        /// Index 0 sets IsAcross and any other index clears it, the inverse of the mapping in
        /// FillInform.
        /// </summary>
        private void comboBox_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_Mode.SelectedIndex == 0)
                SounderConfig.ShowSet.IsAcross = true;
            else SounderConfig.ShowSet.IsAcross = false;
        }

        /// <summary>
        /// Converts the shown draft back to the stored value: 1.50 m gives 150, and 1.50 ft gives
        /// 1.50 × 100 × 0.3048 = 45.72. Other units leave Draft unchanged.
        /// </summary>
        private void num_Draft_ValueChanged(object sender, EventArgs e)
        {
            double draft = (double)num_Draft.Value;
            if (SounderConfig.SounderSet.RulerUnit == Unit.Meter)
            {
                SounderConfig.SounderSet.Draft = draft * 100;
                return;
            }
            else if (SounderConfig.SounderSet.RulerUnit == Unit.foot)
            {
                SounderConfig.SounderSet.Draft = draft * 100 * 0.3048;
                return;
            }
        }

        private void comboBox_Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early when the index already matches RulerUnit, as happens when FillInform
            // sets this combo, so the form is not reloaded a second time.
            if ((int)SounderConfig.SounderSet.RulerUnit == comboBox_Unit.SelectedIndex)
            {
                return;
            }
            // The stored lengths stay as they are and are shown again in the new unit. For
            // example, a draft of 1.00 m shows as 3.28 ft.
            SounderConfig.SounderSet.RulerUnit = (Unit)comboBox_Unit.SelectedIndex;
            // Reloading fires the numeric handlers, which convert the newly shown values back and
            // so rewrite the stored lengths from them.
            if (!FillInform())
            {
                MessageBox.Show(Properties.Resources.ParamLoadFailed);
            }
        }

        /// <summary>
        /// Each change replaces ValidRange with a new Range whose Max is fixed at 60000 and whose
        /// Min is the shown value converted: 0.30 m gives 30, and 1.00 ft gives 30.48. In any other
        /// unit Min keeps Range's default.
        /// </summary>
        private void num_MinRange_ValueChanged(object sender, EventArgs e)
        {
            Range range = new Range();
            range.Max = 60000;
            if (SounderConfig.SounderSet.RulerUnit == Unit.Meter)
                range.Min = (double)num_MinRange.Value * 100;
            else if (SounderConfig.SounderSet.RulerUnit == Unit.foot)
                range.Min = (double)num_MinRange.Value * 100 * 0.3048;
            SounderConfig.SounderSet.ValidRange = range;
        }

        /// <summary>
        /// Uses the same conversion as num_Draft_ValueChanged. For example, 0.50 ft leaves depth at
        /// 0.5 and sets ManualSpace to 15.24.
        /// </summary>
        private void num_ManualSpace_ValueChanged(object sender, EventArgs e)
        {
            depth = (double)num_ManualSpace.Value;
            if (SounderConfig.SounderSet.RulerUnit == Unit.Meter)
                SounderConfig.SounderSet.ManualSpace = depth * 100;
            else if (SounderConfig.SounderSet.RulerUnit == Unit.foot)
                SounderConfig.SounderSet.ManualSpace = depth * 100 * 0.3048;
        }
    }
}
