/*
 * Shows a topmost dialog for editing the alarm settings and speed unit of a display configuration.
 * The constructor builds the controls and takes the configuration from
 * HiMaxSys.CurrentDisplayConfig. Load then fills the controls from it once. After that, each
 * control's change handler writes its value straight into the configuration, and speed limits are
 * converted between the chosen unit and the stored value through GetCoefficient. Closing the form
 * saves the configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace SingleSurvey.Controls
{
    public  class AlertParasSetting:Form
    {
        /// <summary>
        /// Configuration that every change handler writes into; it is set in the constructor, so it
        /// is ready before Load reads it.
        /// </summary>
        DisplayConfig m_Disconfig;

        private IContainer components;
        #region UIComponent

        private CheckBox RecordCheckBox;
        private NumericUpDown AlarmSoundNumUDown;
        private Label lbShallowUnits;
        private Label labelUnits;
        private NumericUpDown SpeedLimitNumUDown;
        private CheckBox SpeedAlarmCheckBox;
        private Label labelSoundSize;
        private NumericUpDown ShallowlimitNumUDown;
        private CheckBox ShallowAlarmCheckBox;
        private GroupBox groupBox1;
        private ComboBox UnitsCmbBox;
        private Label labelSpeedUnit;
        private GroupBox groupBox2;

        /// <summary>
        /// Layout and text come from the form's resources, while the code here sets ranges, decimal
        /// places and event wiring. Because handlers are attached here, any value set later from
        /// code, including in ShowConfigToUI, also runs its handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertParasSetting));
            this.RecordCheckBox = new System.Windows.Forms.CheckBox();
            this.AlarmSoundNumUDown = new System.Windows.Forms.NumericUpDown();
            this.lbShallowUnits = new System.Windows.Forms.Label();
            this.labelUnits = new System.Windows.Forms.Label();
            this.SpeedLimitNumUDown = new System.Windows.Forms.NumericUpDown();
            this.SpeedAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.labelSoundSize = new System.Windows.Forms.Label();
            this.ShallowlimitNumUDown = new System.Windows.Forms.NumericUpDown();
            this.ShallowAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UnitsCmbBox = new System.Windows.Forms.ComboBox();
            this.labelSpeedUnit = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmSoundNumUDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpeedLimitNumUDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShallowlimitNumUDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // RecordCheckBox
            // 
            resources.ApplyResources(this.RecordCheckBox, "RecordCheckBox");
            this.RecordCheckBox.Name = "RecordCheckBox";
            this.RecordCheckBox.UseVisualStyleBackColor = true;
            this.RecordCheckBox.CheckedChanged += new System.EventHandler(this.RecordCheckBox_CheckedChanged);
            // 
            // AlarmSoundNumUDown
            // 
            resources.ApplyResources(this.AlarmSoundNumUDown, "AlarmSoundNumUDown");
            this.AlarmSoundNumUDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.AlarmSoundNumUDown.Name = "AlarmSoundNumUDown";
            this.AlarmSoundNumUDown.ValueChanged += new System.EventHandler(this.AlarmSoundNumUDown_ValueChanged);
            // 
            // lbShallowUnits
            // 
            resources.ApplyResources(this.lbShallowUnits, "lbShallowUnits");
            this.lbShallowUnits.Name = "lbShallowUnits";
            // 
            // labelUnits
            // 
            resources.ApplyResources(this.labelUnits, "labelUnits");
            this.labelUnits.Name = "labelUnits";
            // 
            // SpeedLimitNumUDown
            // 
            resources.ApplyResources(this.SpeedLimitNumUDown, "SpeedLimitNumUDown");
            this.SpeedLimitNumUDown.DecimalPlaces = 3;
            this.SpeedLimitNumUDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.SpeedLimitNumUDown.Name = "SpeedLimitNumUDown";
            this.SpeedLimitNumUDown.ValueChanged += new System.EventHandler(this.SpeedLimitNumUDown_ValueChanged);
            // 
            // SpeedAlarmCheckBox
            // 
            resources.ApplyResources(this.SpeedAlarmCheckBox, "SpeedAlarmCheckBox");
            this.SpeedAlarmCheckBox.Name = "SpeedAlarmCheckBox";
            this.SpeedAlarmCheckBox.UseVisualStyleBackColor = true;
            this.SpeedAlarmCheckBox.CheckedChanged += new System.EventHandler(this.SpeedAlarmCheckBox_CheckedChanged);
            // 
            // labelSoundSize
            // 
            resources.ApplyResources(this.labelSoundSize, "labelSoundSize");
            this.labelSoundSize.Name = "labelSoundSize";
            // 
            // ShallowlimitNumUDown
            // 
            resources.ApplyResources(this.ShallowlimitNumUDown, "ShallowlimitNumUDown");
            this.ShallowlimitNumUDown.DecimalPlaces = 2;
            this.ShallowlimitNumUDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ShallowlimitNumUDown.Name = "ShallowlimitNumUDown";
            this.ShallowlimitNumUDown.ValueChanged += new System.EventHandler(this.ShallowlimitNumUDown_ValueChanged);
            // 
            // ShallowAlarmCheckBox
            // 
            resources.ApplyResources(this.ShallowAlarmCheckBox, "ShallowAlarmCheckBox");
            this.ShallowAlarmCheckBox.Name = "ShallowAlarmCheckBox";
            this.ShallowAlarmCheckBox.UseVisualStyleBackColor = true;
            this.ShallowAlarmCheckBox.CheckedChanged += new System.EventHandler(this.ShallowAlarmCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.UnitsCmbBox);
            this.groupBox1.Controls.Add(this.labelSpeedUnit);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // UnitsCmbBox
            // 
            resources.ApplyResources(this.UnitsCmbBox, "UnitsCmbBox");
            this.UnitsCmbBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UnitsCmbBox.FormattingEnabled = true;
            this.UnitsCmbBox.Name = "UnitsCmbBox";
            this.UnitsCmbBox.SelectedIndexChanged += new System.EventHandler(this.UnitsCmbBox_SelectedIndexChanged);
            // 
            // labelSpeedUnit
            // 
            resources.ApplyResources(this.labelSpeedUnit, "labelSpeedUnit");
            this.labelSpeedUnit.Name = "labelSpeedUnit";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.RecordCheckBox);
            this.groupBox2.Controls.Add(this.lbShallowUnits);
            this.groupBox2.Controls.Add(this.AlarmSoundNumUDown);
            this.groupBox2.Controls.Add(this.labelUnits);
            this.groupBox2.Controls.Add(this.ShallowAlarmCheckBox);
            this.groupBox2.Controls.Add(this.labelSoundSize);
            this.groupBox2.Controls.Add(this.ShallowlimitNumUDown);
            this.groupBox2.Controls.Add(this.SpeedAlarmCheckBox);
            this.groupBox2.Controls.Add(this.SpeedLimitNumUDown);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // AlertParasSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "AlertParasSetting";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlarmSettingForm_FormClosing);
            this.Load += new System.EventHandler(this.AlarmSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AlarmSoundNumUDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpeedLimitNumUDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShallowlimitNumUDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region AlarmParaForm_Load
        public AlertParasSetting()
        {
            InitializeComponent();
            m_Disconfig = HiMaxSys.CurrentDisplayConfig;
        }

        /// <summary>
        /// Copies the configuration into the controls. Each assignment can run its control's
        /// handler, which writes the value back into the same configuration; for the checkboxes
        /// this only rewrites the value just read.
        /// </summary>
        void ShowConfigToUI()
        {
            ComboxItem[] unitItems = new ComboxItem[] { new ComboxItem(HCollector.DataSturct.SpeedUnits.Knots, Properties.Resources.Knots),
            new ComboxItem(HCollector.DataSturct.SpeedUnits.MPH, Properties.Resources.Mph),
            new ComboxItem(HCollector.DataSturct.SpeedUnits.KPH, Properties.Resources.Kph)};
            // Items are appended, not replaced, so this must run only once per form. Load is its
            // only caller.
            UnitsCmbBox.Items.AddRange(unitItems);
            // If no item matches the stored unit, nothing is selected and the unit handler does
            // not run. The label and limit below are still set, with an empty label and a
            // coefficient of 1.
            foreach (ComboxItem item in unitItems)
            {
                if ((SpeedUnits)item.Data == m_Disconfig.DisplayUnits.SpeedUnit)
                {
                    // Selecting an item here fires SelectedIndexChanged before the limit is
                    // loaded. Line 214 must run afterwards to overwrite whatever that handler
                    // wrote.
                    UnitsCmbBox.SelectedItem = item;
                    break;
                }
            }

            ShallowAlarmCheckBox.Checked = m_Disconfig.AlarmsParam.ShallowAlarm;
            SpeedAlarmCheckBox.Checked = m_Disconfig.AlarmsParam.SpeedAlarm;
            RecordCheckBox.Checked = m_Disconfig.AlarmsParam.RecordErrorAlarm;
            ShallowlimitNumUDown.Text = m_Disconfig.AlarmsParam.ShallowLimit.ToString();
            labelUnits.Text = GetUnitsString(m_Disconfig.DisplayUnits.SpeedUnit);
            // Dividing by the coefficient turns the stored limit into the selected unit. Values
            // above 1000 are clamped by the control's Maximum.
            SpeedLimitNumUDown.Text = (m_Disconfig.AlarmsParam.SpeedLimit / GetCoefficient(m_Disconfig.DisplayUnits.SpeedUnit)).ToString();
            AlarmSoundNumUDown.Text = m_Disconfig.AlarmsParam.SoundSize.ToString();
        }

        /// <summary>
        /// Maps a unit to its localized label text from the resources; used for the label beside
        /// the speed limit.
        /// </summary>
        string GetUnitsString(SpeedUnits units)
        {
            switch (units)
            {
                case SpeedUnits.Knots:
                    return Properties.Resources.Knots;
                case SpeedUnits.MPH:
                    return Properties.Resources.Mph;
                case SpeedUnits.KPH:
                    return Properties.Resources.Kph;
                // An unknown unit leaves the units label blank.
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The stored speed limit, in metres per second as the fixes' speed, equals the displayed
        /// value times this coefficient. For example, a stored 10 shows as 10 / (1/3.6) = 36 under KPH.
        /// </summary>
        double GetCoefficient(SpeedUnits units)
        {
            switch (units)
            {
                case SpeedUnits.Knots:
                    // Metres per second in one knot; the MPH case below gives metres per second in
                    // one mile per hour.
                    return 0.5144444444444445;
                case SpeedUnits.MPH:
                    return 0.44704;
                case SpeedUnits.KPH:
                    return (1.0 / 3.6);
                // An unknown unit is taken as metres per second, so the stored and displayed values
                // are equal.
                default: return 1.0;
            }
        }
        #endregion

        #region UI Control Event

        private void RecordCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_Disconfig.AlarmsParam.RecordErrorAlarm = RecordCheckBox.Checked;
        }

        private void ShallowAlarmCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_Disconfig.AlarmsParam.ShallowAlarm = ShallowAlarmCheckBox.Checked;
        }

        private void SpeedAlarmCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            m_Disconfig.AlarmsParam.SpeedAlarm = SpeedAlarmCheckBox.Checked;
        }

        private void ShallowlimitNumUDown_ValueChanged(object sender, EventArgs e)
        {
            // The shallow limit gets no unit conversion; it is stored exactly as shown, to two
            // decimal places.
            m_Disconfig.AlarmsParam.ShallowLimit = (double)ShallowlimitNumUDown.Value;
        }

        private void SpeedLimitNumUDown_ValueChanged(object sender, EventArgs e)
        {
            // Any change to the control, including one set from code, writes the limit straight
            // back into the config.
            m_Disconfig.AlarmsParam.SpeedLimit = GetCoefficient(m_Disconfig.DisplayUnits.SpeedUnit) * (double)SpeedLimitNumUDown.Value;
        }

        private void AlarmSoundNumUDown_ValueChanged(object sender, EventArgs e)
        {
            // Volume ranges from 0 to 10, as set by the control's Maximum.
            m_Disconfig.AlarmsParam.SoundSize = (int)AlarmSoundNumUDown.Value;
        }

        /// <summary>
        /// Filling the controls waits until Load, after InitializeComponent has wired the handlers,
        /// so each value set here reaches the configuration through them.
        /// </summary>
        private void AlarmSettingForm_Load(object sender, EventArgs e)
        {
            ShowConfigToUI();
        }

        /// <summary>
        /// For example, switching from Knots to KPH with 10 shown gives limitvalue = 10 × 0.51444 =
        /// 5.14444. The new text is then 5.14444 / (1/3.6) ≈ 18.52, so the stored limit stays the
        /// same.
        /// </summary>
        private void UnitsCmbBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The limit is converted with the old unit before the unit is changed, so it keeps the
            // same stored value. Reordering these lines would rescale the limit by the ratio of
            // the two coefficients.
            double limitvalue = GetCoefficient(m_Disconfig.DisplayUnits.SpeedUnit) * (double)SpeedLimitNumUDown.Value;
            m_Disconfig.DisplayUnits.SpeedUnit = (SpeedUnits)((ComboxItem)UnitsCmbBox.SelectedItem).Data;
            // The label is refreshed before the limit so the text beside the control matches the
            // unit of the number written next.
            labelUnits.Text = GetUnitsString(m_Disconfig.DisplayUnits.SpeedUnit);
            // Setting Text fires ValueChanged, which stores the value again using the new unit.
            // With three decimal places the stored limit can shift slightly on each unit switch.
            SpeedLimitNumUDown.Text = (limitvalue / GetCoefficient(m_Disconfig.DisplayUnits.SpeedUnit)).ToString();
        }

        private void AlarmSettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved on every close, however the dialog is dismissed, so there is no
            // cancel path.
            HiMaxSys.CurrentDisplayConfig.SaveParam();
        }


        #endregion

        /// <summary>
        /// Releases the designer container if there is one, then lets the base Form dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
