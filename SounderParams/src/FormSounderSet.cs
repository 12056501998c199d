/*
 * A tabbed settings dialog for the sounder that shows transmit, display, mark, port and
 * sound-velocity parameters taken from the shared SounderConfig object. The constructor builds the
 * controls, turns on double-buffered painting and records the designed size. Whenever the form's
 * size changes, the size handler scales the form's controls by the ratio of the new size to that
 * designed size and then calls LoadSettings. LoadSettings copies SounderConfig's current parameter
 * objects into fields and writes their values into the controls, converting stored hundredths and,
 * for the foot unit, meters to feet. If any assignment throws, LoadSettings returns false and a
 * message built from the default resource is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.Controls;

namespace SounderParams
{
    /// <summary>
    /// 较级设置窗口
    /// </summary>
    public partial class FormSounderSet : SkinForm
    {
        /// <summary>
        /// Size of the form as laid out at design time, taken in the constructor right after the
        /// controls are built; every later rescale is computed against it, not against the previous
        /// size.
        /// </summary>
        System.Drawing.Size baseSize;
        //发射设置
        SounderParam editedSounder;
        //用户界面设置
        ShowParam showParams;
        //标记点参数设置
        MarkParam pMarkParam;
        //通讯端口参数设置
        PortsParam portsSet;
        //声速设置
        SounderVelocity sounderVelocity;

        /// <summary>
        /// Container for designer-created components that need disposal with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabSounder;
        private System.Windows.Forms.TabPage tabShow;
        private System.Windows.Forms.TabPage tabMark;
        private System.Windows.Forms.TabPage tabPorts;
        private System.Windows.Forms.TabPage tabVelocity;
        private System.Windows.Forms.Panel panelSounder;
        private System.Windows.Forms.ComboBox comboFrequency;
        private System.Windows.Forms.Label labelFrequency;
        private System.Windows.Forms.GroupBox groupBoxDepth;
        private System.Windows.Forms.NumericUpDown gainUpDown;
        private System.Windows.Forms.Label labelDepth;
        private System.Windows.Forms.Button buttonDepthApply;
        private System.Windows.Forms.GroupBox groupBoxRange;
        private System.Windows.Forms.Button buttonRange;
        private System.Windows.Forms.NumericUpDown numericRangeMin;
        private System.Windows.Forms.Label labelRangeMin;
        private System.Windows.Forms.ComboBox comboLowCatch;
        private System.Windows.Forms.Label labelLowCatch;
        private System.Windows.Forms.Label labelBedTerrain;
        private System.Windows.Forms.GroupBox groupBoxCatch;
        private System.Windows.Forms.Label labelCatch;
        private System.Windows.Forms.CheckBox checkMaxPulse;
        private System.Windows.Forms.ComboBox comboPulseWidth;
        private System.Windows.Forms.ComboBox bedTerrainCombo;
        private System.Windows.Forms.Label labelPulse;
        private System.Windows.Forms.Label labelVelocity;
        private System.Windows.Forms.NumericUpDown numericGainPercent;
        private System.Windows.Forms.Label labelGain;
        private System.Windows.Forms.NumericUpDown catchUpDown;
        private System.Windows.Forms.NumericUpDown numericGainMin;
        private System.Windows.Forms.Panel panelShow;
        private System.Windows.Forms.Panel panelMark;
        private System.Windows.Forms.CheckBox checkShowOptionA;
        private System.Windows.Forms.Label labelShowDepth;
        private System.Windows.Forms.Label labelShowMode;
        private System.Windows.Forms.CheckBox checkShowOptionB;
        private System.Windows.Forms.GroupBox groupBoxShowA;
        private System.Windows.Forms.GroupBox groupBoxShowB;
        private System.Windows.Forms.CheckBox checkMarkA;
        private System.Windows.Forms.Label labelMarkDepth;
        private System.Windows.Forms.CheckBox checkMarkB;
        private System.Windows.Forms.CheckBox checkMarkC;
        private System.Windows.Forms.Label labelMarkMode;
        private System.Windows.Forms.CheckBox checkMarkD;
        private System.Windows.Forms.CheckBox checkVelocityA;
        private System.Windows.Forms.CheckBox checkVelocityB;
        private System.Windows.Forms.CheckBox checkVelocityC;
        private System.Windows.Forms.TextBox textMarkName;
        private System.Windows.Forms.GroupBox groupBoxPorts;
        private System.Windows.Forms.Label labelPortA;
        private System.Windows.Forms.Label labelPortB;
        private System.Windows.Forms.Label labelPortC;
        private System.Windows.Forms.GroupBox groupBoxPortSelect;
        private System.Windows.Forms.ComboBox comboVelocityFrom;
        private System.Windows.Forms.GroupBox groupBoxVelocity;
        private System.Windows.Forms.Label labelVelocityMax;
        private System.Windows.Forms.NumericUpDown numericVelocityMax;
        private System.Windows.Forms.Label labelVelocityUnit;
        private System.Windows.Forms.ComboBox comboPortsName;
        private System.Windows.Forms.Label labelPortsName;
        private System.Windows.Forms.Label labelPortsType;
        private System.Windows.Forms.ComboBox comboSounderVName;
        private System.Windows.Forms.ComboBox comboPortsType;
        private System.Windows.Forms.Label labelSpeedA;
        private System.Windows.Forms.Label labelSpeedB;
        private System.Windows.Forms.NumericUpDown numericSpeedA;
        private System.Windows.Forms.NumericUpDown numericSpeedB;
        private System.Windows.Forms.Label labelVelocityA;
        private System.Windows.Forms.Label labelVelocityB;
        private System.Windows.Forms.Label labelVelocityC;
        private System.Windows.Forms.Button buttonVelocityA;
        private System.Windows.Forms.Button buttonVelocityB;
        private System.Windows.Forms.Label labelMarkA;
        private System.Windows.Forms.Label labelMarkB;
        private System.Windows.Forms.Label labelMarkC;
        private System.Windows.Forms.Label labelMarkD;
        private System.Windows.Forms.Label labelMarkE;
        private System.Windows.Forms.Label labelMarkF;
        private System.Windows.Forms.Button buttonMarkA;
        private System.Windows.Forms.Button buttonMarkB;
        private System.Windows.Forms.ComboBox colorModeCombo;
        /// <summary>
        /// Color bar preview; it is repainted after the settings are loaded and again whenever the
        /// second tab page is selected, since it is not redrawn on its own when those values
        /// change.
        /// </summary>
        private System.Windows.Forms.PictureBox colorBarBox;
        private System.Windows.Forms.CheckBox checkPulseA;
        private System.Windows.Forms.Label trackColorLabel;
        private System.Windows.Forms.CheckBox checkPulseB;
        private System.Windows.Forms.Label bottomColorLabel;
        private System.Windows.Forms.Button buttonPulseA;
        private System.Windows.Forms.Label gridColorLabel;
        private System.Windows.Forms.CheckBox checkPulseF;
        private System.Windows.Forms.Panel panelPulse;
        private System.Windows.Forms.Button buttonPulseB;
        private System.Windows.Forms.Label labelPulseF;
        /// <summary>
        /// The four range boxes below hold ruler and valid-range limits in whichever ruler unit is
        /// selected, and all of them are wired to OnRangeInputChanged only after LoadSettings has
        /// filled them.
        /// </summary>
        private System.Windows.Forms.NumericUpDown minDepthUpDown;
        private System.Windows.Forms.NumericUpDown maxDepthUpDown;
        private System.Windows.Forms.Label labelDepthMin;
        private System.Windows.Forms.Label labelDepthMax;
        private System.Windows.Forms.NumericUpDown lowerLimitUpDown;
        private System.Windows.Forms.NumericUpDown numericMaxRange;
        private System.Windows.Forms.Label labelRangeUnit;
        private System.Windows.Forms.CheckBox checkSounderFlag;
        private System.Windows.Forms.Label labelSounderFlag;
        private System.Windows.Forms.ComboBox comboUnit;
        private System.Windows.Forms.GroupBox groupBoxUnit;
        private System.Windows.Forms.Label labelUnitA;
        private System.Windows.Forms.Label labelUnitB;
        private System.Windows.Forms.NumericUpDown numericUnitA;
        private System.Windows.Forms.Label labelUnitC;
        private System.Windows.Forms.Label labelUnitD;
        private System.Windows.Forms.NumericUpDown numericUnitB;
        private System.Windows.Forms.Label labelUnitE;
        private System.Windows.Forms.ComboBox comboUnitMode;
        /// <summary>
        /// Draft value, shown in the same unit as the ruler ranges.
        /// </summary>
        private System.Windows.Forms.NumericUpDown depthUpDown;
        private System.Windows.Forms.Label labelPulseWidth;
        private System.Windows.Forms.GroupBox groupBoxPulse;
        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.Panel panelColorA;
        private System.Windows.Forms.Panel panelColorB;
        private System.Windows.Forms.Label labelColor;
        private System.Windows.Forms.ComboBox comboShowMode;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelPorts;


        /// <summary>
        /// 较级设置窗口
        /// </summary>
        public FormSounderSet()
        {
            // Must run before anything else here, because baseSize below has to be read from the
            // size the designer set.
            InitializeComponent();

            //界面刷新动画
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Recorded once; if it were refreshed on later resizes, the scale ratio would become 1
            // and controls would stop following the form.
            baseSize = this.Size;
        }

        /// <summary>
        /// 按窗口大小缩放控件并载入参数
        /// </summary>
        private void OnTempSlider_SizeChanged(object e, EventArgs o)
        {
            // The current size is captured before Scale runs, because Scale changes the form's
            // size too.
            int w = this.Width;
            int h = this.Height;

            // Scale multiplies by the ratio of the current size to the designed size, so a 800x600
            // design shown at 1000x600 scales by 1.25 across and 1.0 down. Scale also resizes the
            // form itself, so the size taken before the call is put back afterwards.
            this.Scale(new SizeF((float)this.Width / (float)baseSize.Width, (float)this.Height / (float)baseSize.Height));
            this.Width = w;
            this.Height = h;

            // Settings are reloaded after every rescale; a failed load leaves the controls partly
            // filled and only shows the message, it does not close the form.
            if (!LoadSettings())
                ShowMessage(GetDefaultResource());
        }

        /// <summary>
        /// 载入参数到界面
        /// </summary>
        private bool LoadSettings()
        {
            // The fields take whatever parameter objects SounderConfig holds at this moment, so
            // each call picks up the latest configuration; sounderVelocity is created anew on
            // every load.
            editedSounder = SounderConfig.SounderSet;
            showParams = SounderConfig.ShowSet;
            pMarkParam = SounderConfig.MarkSet;
            portsSet = SounderConfig.Ports;
            sounderVelocity = new SounderVelocity();

            // Any exception in the block, such as an enum value with no matching combo item or a
            // number outside a NumericUpDown's Minimum and Maximum, ends the fill at that control
            // and makes the method return false.
            try
            {
                // Enum values are used directly as list positions, so each combo box's item order
                // must match the order of its enum.
                comboFrequency.SelectedIndex = (int)editedSounder.SounderM;
                comboLowCatch.SelectedIndex = (int)editedSounder.LowCatch;
                gainUpDown.Value = Convert.ToDecimal(editedSounder.H_Frequency);
                numericRangeMin.Value = Convert.ToDecimal(editedSounder.L_Frequency);
                // Several values are stored in hundredths and divided down for display, e.g. a
                // stored 1500 shows as 15.00.
                numericGainMin.Value = Convert.ToDecimal(editedSounder.L_Penetrate * 0.01);
                comboPulseWidth.SelectedIndex = (int)editedSounder.PulseWidth;
                checkMaxPulse.Checked = editedSounder.IsMaxPulse;
                bedTerrainCombo.SelectedIndex = (int)editedSounder.BedTerrain;
                numericGainPercent.Value = Convert.ToDecimal(editedSounder.ShallowWaterAlarm * 0.01);
                catchUpDown.Value = Convert.ToDecimal(editedSounder.DepthChangeAlarm * 0.01);

                // Label BackColor serves as the color swatch for each display element, paired with
                // a check box for whether that element is shown.
                labelShowDepth.BackColor = showParams.WaveColor;
                checkShowOptionA.Checked = showParams.IsShowWave;
                labelShowMode.BackColor = showParams.HeaveLineColor;
                checkShowOptionB.Checked = showParams.IsShowHeave;
                labelMarkDepth.BackColor = showParams.DraftColor;
                checkMarkA.Checked = showParams.IsShowDraft;
                colorModeCombo.SelectedIndex = (int)SounderConfig.ColorSet.ColorName;
                bottomColorLabel.BackColor = showParams.BottomLineColor;
                checkPulseB.Checked = showParams.IsShowBottomLine;
                trackColorLabel.BackColor = showParams.TrackGateColor;
                checkPulseA.Checked = showParams.IsShowTrack;
                gridColorLabel.BackColor = showParams.GridColor;
                checkPulseF.Checked = showParams.IsShowGrid;
                // A true IsAcross selects item 0 and false selects item 1, so the list must keep
                // that two-item order.
                comboShowMode.SelectedIndex = SounderConfig.ShowSet.IsAcross ? 0 : 1;
                colorBarBox.Invalidate();

                checkMarkC.Checked = pMarkParam.IsShowMark;
                checkMarkB.Checked = pMarkParam.IsShowMarkTime;
                checkVelocityB.Checked = pMarkParam.IsShowMarkDepth;
                checkVelocityC.Checked = pMarkParam.IsShowMarkCoordinate;
                checkMarkD.Checked = pMarkParam.IsShowMarkHead;
                textMarkName.Text = pMarkParam.MarkHeadText;
                labelMarkMode.BackColor = pMarkParam.MarkLineColor;
                labelPortB.BackColor = pMarkParam.MarkColor;

                numericVelocityMax.Value = Convert.ToDecimal(editedSounder.SounderVelocity);
                comboVelocityFrom.SelectedIndex = (int)editedSounder.VelocityFrom;
                comboSounderVName.SelectedIndex = (int)portsSet.SounderVName;
                // Port name and baud rate are written as text instead of by index, so they are
                // matched by string against the combo's contents.
                comboPortsName.Text = portsSet.SVPPort;
                comboPortsType.Text = portsSet.SVPBaudrate.ToString();

                // The unit-mode selector is reset to its first item on every load rather than
                // restored from the configuration.
                comboUnitMode.SelectedIndex = 0;
                comboUnit.SelectedIndex = (int)SounderConfig.SounderSet.RulerUnit;
                checkSounderFlag.Checked = SounderConfig.SounderSet.IsAutoRuler;

                // Range and draft boxes are filled only for meters or feet; for any other
                // RulerUnit value they keep whatever they held before.
                if (SounderConfig.SounderSet.RulerUnit == Unit.Meter)
                {
                    // Stored in hundredths of a meter, so a RulerRange.Max of 5000 shows as 50.00
                    // meters.
                    maxDepthUpDown.Value = Convert.ToDecimal(SounderConfig.SounderSet.RulerRange.Max * 0.01);
                    minDepthUpDown.Value = Convert.ToDecimal(SounderConfig.SounderSet.RulerRange.Min * 0.01);
                    numericMaxRange.Value = Convert.ToDecimal(SounderConfig.SounderSet.ValidRange.Max * 0.01);
                    lowerLimitUpDown.Value = Convert.ToDecimal(SounderConfig.SounderSet.ValidRange.Min * 0.01);
                    depthUpDown.Value = Convert.ToDecimal(editedSounder.Draft * 0.01);
                }
                else if (SounderConfig.SounderSet.RulerUnit == Unit.foot)
                {
                    // Converted to meters and then to feet at 3.2808398950131 feet per meter, so a
                    // stored 10000 becomes 100 m and shows as about 328.08 ft.
                    maxDepthUpDown.Value = Convert.ToDecimal(SounderConfig.SounderSet.RulerRange.Max * 0.01 * 3.2808398950131);
                    minDepthUpDown.Value = Convert.ToDecimal(SounderConfig.SounderSet.RulerRange.Min * 0.01 * 3.2808398950131);
                    numericMaxRange.Value = Convert.ToDecimal(SounderConfig.SounderSet.ValidRange.Max * 0.01 * 3.2808398950131);
                    lowerLimitUpDown.Value = Convert.ToDecimal(SounderConfig.SounderSet.ValidRange.Min * 0.01 * 3.2808398950131);
                    depthUpDown.Value = Convert.ToDecimal(editedSounder.Draft * 0.01 * 3.2808398950131);
                }

                // Handlers are attached only after the boxes have been given their loaded values,
                // so filling them here does not raise OnRangeInputChanged.
                maxDepthUpDown.ValueChanged += new System.EventHandler(this.OnRangeInputChanged);
                minDepthUpDown.ValueChanged += new System.EventHandler(this.OnRangeInputChanged);
                numericMaxRange.ValueChanged += new System.EventHandler(this.OnRangeInputChanged);
                lowerLimitUpDown.ValueChanged += new System.EventHandler(this.OnRangeInputChanged);
                // Reaching this point means every control accepted its value.
                return true;
            }
            catch
            {
                // The error itself is discarded; the caller only learns that loading failed.
                return false;
            }
        }

        //关闭窗口
        private void OnFormClosed(object e, System.Windows.Forms.FormClosedEventArgs o)
        {
        }

        private void OnTabSelectedIndexChanged(object e, System.EventArgs o)
        {
            // Index 1 is the second tab page, which holds the color bar preview, so it is
            // repainted whenever that page comes into view.
            if (this.tabControl.SelectedIndex == 1)
            {
                this.colorBarBox.Invalidate();
            }
        }

        private void OnFormLoad(object e, System.EventArgs o)
        {
            this.Close();
        }
    }
}
