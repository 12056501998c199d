using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using HCollector.Controls;

namespace SounderParams
{
    public partial class FormSounderSet : SkinForm
    {
        

        #region 控件的初始化

       

        /// <summary>
        /// Decimal int arrays keep scale in the fourth word: {5,0,0,65536} equals 0.5.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.PictureBox pictureBox;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSounderSet));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSounder = new System.Windows.Forms.TabPage();
            this.panelSounder = new System.Windows.Forms.Panel();
            this.groupBoxCatch = new System.Windows.Forms.GroupBox();
            this.comboShowMode = new System.Windows.Forms.ComboBox();
            this.labelColor = new System.Windows.Forms.Label();
            this.labelMarkA = new System.Windows.Forms.Label();
            this.labelMarkD = new System.Windows.Forms.Label();
            this.labelMarkB = new System.Windows.Forms.Label();
            this.numericGainMin = new System.Windows.Forms.NumericUpDown();
            this.comboFrequency = new System.Windows.Forms.ComboBox();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.labelBedTerrain = new System.Windows.Forms.Label();
            this.catchUpDown = new System.Windows.Forms.NumericUpDown();
            this.labelLowCatch = new System.Windows.Forms.Label();
            this.comboLowCatch = new System.Windows.Forms.ComboBox();
            this.labelVelocity = new System.Windows.Forms.Label();
            this.numericGainPercent = new System.Windows.Forms.NumericUpDown();
            this.labelGain = new System.Windows.Forms.Label();
            this.bedTerrainCombo = new System.Windows.Forms.ComboBox();
            this.labelPulse = new System.Windows.Forms.Label();
            this.checkMaxPulse = new System.Windows.Forms.CheckBox();
            this.comboPulseWidth = new System.Windows.Forms.ComboBox();
            this.labelCatch = new System.Windows.Forms.Label();
            this.panelColor = new System.Windows.Forms.Panel();
            this.groupBoxDepth = new System.Windows.Forms.GroupBox();
            this.labelMarkE = new System.Windows.Forms.Label();
            this.buttonDepthApply = new System.Windows.Forms.Button();
            this.gainUpDown = new System.Windows.Forms.NumericUpDown();
            this.labelDepth = new System.Windows.Forms.Label();
            this.groupBoxRange = new System.Windows.Forms.GroupBox();
            this.labelMarkC = new System.Windows.Forms.Label();
            this.buttonRange = new System.Windows.Forms.Button();
            this.numericRangeMin = new System.Windows.Forms.NumericUpDown();
            this.labelRangeMin = new System.Windows.Forms.Label();
            this.tabMark = new System.Windows.Forms.TabPage();
            this.panelMark = new System.Windows.Forms.Panel();
            this.groupBoxShowB = new System.Windows.Forms.GroupBox();
            this.checkPulseF = new System.Windows.Forms.CheckBox();
            this.gridColorLabel = new System.Windows.Forms.Label();
            this.checkPulseB = new System.Windows.Forms.CheckBox();
            this.bottomColorLabel = new System.Windows.Forms.Label();
            this.checkPulseA = new System.Windows.Forms.CheckBox();
            this.trackColorLabel = new System.Windows.Forms.Label();
            this.checkMarkA = new System.Windows.Forms.CheckBox();
            this.labelMarkDepth = new System.Windows.Forms.Label();
            this.labelShowDepth = new System.Windows.Forms.Label();
            this.checkShowOptionA = new System.Windows.Forms.CheckBox();
            this.labelShowMode = new System.Windows.Forms.Label();
            this.checkShowOptionB = new System.Windows.Forms.CheckBox();
            this.groupBoxShowA = new System.Windows.Forms.GroupBox();
            this.buttonPulseB = new System.Windows.Forms.Button();
            this.colorBarBox = new System.Windows.Forms.PictureBox();
            this.labelMarkF = new System.Windows.Forms.Label();
            this.colorModeCombo = new System.Windows.Forms.ComboBox();
            this.buttonMarkA = new System.Windows.Forms.Button();
            this.buttonMarkB = new System.Windows.Forms.Button();
            this.tabPorts = new System.Windows.Forms.TabPage();
            this.groupBoxPorts = new System.Windows.Forms.GroupBox();
            this.checkMarkC = new System.Windows.Forms.CheckBox();
            this.labelPortB = new System.Windows.Forms.Label();
            this.buttonPulseA = new System.Windows.Forms.Button();
            this.labelMarkMode = new System.Windows.Forms.Label();
            this.checkMarkB = new System.Windows.Forms.CheckBox();
            this.labelPortA = new System.Windows.Forms.Label();
            this.textMarkName = new System.Windows.Forms.TextBox();
            this.checkMarkD = new System.Windows.Forms.CheckBox();
            this.checkVelocityC = new System.Windows.Forms.CheckBox();
            this.checkVelocityA = new System.Windows.Forms.CheckBox();
            this.checkVelocityB = new System.Windows.Forms.CheckBox();
            this.tabVelocity = new System.Windows.Forms.TabPage();
            this.panelPulse = new System.Windows.Forms.Panel();
            this.groupBoxVelocity = new System.Windows.Forms.GroupBox();
            this.comboPortsType = new System.Windows.Forms.ComboBox();
            this.comboSounderVName = new System.Windows.Forms.ComboBox();
            this.labelPortsName = new System.Windows.Forms.Label();
            this.labelPortsType = new System.Windows.Forms.Label();
            this.comboPortsName = new System.Windows.Forms.ComboBox();
            this.labelVelocityUnit = new System.Windows.Forms.Label();
            this.panelPorts = new System.Windows.Forms.Panel();
            this.groupBoxPortSelect = new System.Windows.Forms.GroupBox();
            this.comboUnitMode = new System.Windows.Forms.ComboBox();
            this.labelUnitE = new System.Windows.Forms.Label();
            this.labelUnitC = new System.Windows.Forms.Label();
            this.labelUnitD = new System.Windows.Forms.Label();
            this.numericUnitB = new System.Windows.Forms.NumericUpDown();
            this.numericUnitA = new System.Windows.Forms.NumericUpDown();
            this.labelUnitA = new System.Windows.Forms.Label();
            this.labelUnitB = new System.Windows.Forms.Label();
            this.buttonVelocityA = new System.Windows.Forms.Button();
            this.labelVelocityA = new System.Windows.Forms.Label();
            this.labelVelocityB = new System.Windows.Forms.Label();
            this.numericSpeedA = new System.Windows.Forms.NumericUpDown();
            this.numericSpeedB = new System.Windows.Forms.NumericUpDown();
            this.labelSpeedB = new System.Windows.Forms.Label();
            this.labelSpeedA = new System.Windows.Forms.Label();
            this.groupBoxPulse = new System.Windows.Forms.GroupBox();
            this.labelPortC = new System.Windows.Forms.Label();
            this.buttonVelocityB = new System.Windows.Forms.Button();
            this.labelVelocityC = new System.Windows.Forms.Label();
            this.numericVelocityMax = new System.Windows.Forms.NumericUpDown();
            this.comboVelocityFrom = new System.Windows.Forms.ComboBox();
            this.labelVelocityMax = new System.Windows.Forms.Label();
            this.tabShow = new System.Windows.Forms.TabPage();
            this.panelShow = new System.Windows.Forms.Panel();
            this.groupBoxUnit = new System.Windows.Forms.GroupBox();
            this.depthUpDown = new System.Windows.Forms.NumericUpDown();
            this.labelPulseWidth = new System.Windows.Forms.Label();
            this.comboUnit = new System.Windows.Forms.ComboBox();
            this.labelPulseF = new System.Windows.Forms.Label();
            this.labelSounderFlag = new System.Windows.Forms.Label();
            this.maxDepthUpDown = new System.Windows.Forms.NumericUpDown();
            this.checkSounderFlag = new System.Windows.Forms.CheckBox();
            this.minDepthUpDown = new System.Windows.Forms.NumericUpDown();
            this.labelDepthMin = new System.Windows.Forms.Label();
            this.labelDepthMax = new System.Windows.Forms.Label();
            this.labelRangeUnit = new System.Windows.Forms.Label();
            this.numericMaxRange = new System.Windows.Forms.NumericUpDown();
            this.lowerLimitUpDown = new System.Windows.Forms.NumericUpDown();
            this.panelMain = new System.Windows.Forms.Panel();
            pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabSounder.SuspendLayout();
            this.panelSounder.SuspendLayout();
            this.groupBoxCatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericGainMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.catchUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGainPercent)).BeginInit();
            this.panelColor.SuspendLayout();
            this.groupBoxDepth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gainUpDown)).BeginInit();
            this.groupBoxRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRangeMin)).BeginInit();
            this.tabMark.SuspendLayout();
            this.panelMark.SuspendLayout();
            this.groupBoxShowB.SuspendLayout();
            this.groupBoxShowA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorBarBox)).BeginInit();
            this.tabPorts.SuspendLayout();
            this.groupBoxPorts.SuspendLayout();
            this.tabVelocity.SuspendLayout();
            this.panelPulse.SuspendLayout();
            this.groupBoxVelocity.SuspendLayout();
            this.panelPorts.SuspendLayout();
            this.groupBoxPortSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUnitB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUnitA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedB)).BeginInit();
            this.groupBoxPulse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVelocityMax)).BeginInit();
            this.tabShow.SuspendLayout();
            this.panelShow.SuspendLayout();
            this.groupBoxUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.depthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDepthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minDepthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerLimitUpDown)).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            resources.ApplyResources(pictureBox, GetLocalizedString(8440));
            pictureBox.BackColor = System.Drawing.Color.Transparent;
            pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            pictureBox.Image = (System.Drawing.Image)GetResourceObject();
            pictureBox.Name = GetLocalizedString(8440);
            pictureBox.TabStop = false;
            pictureBox.Click += new System.EventHandler(this.OnFormLoad);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, GetLocalizedString(8018));
            this.tabControl.Controls.Add(this.tabSounder);
            this.tabControl.Controls.Add(this.tabMark);
            this.tabControl.Controls.Add(this.tabPorts);
            this.tabControl.Controls.Add(this.tabVelocity);
            this.tabControl.Controls.Add(this.tabShow);
            this.tabControl.Name = GetLocalizedString(8018);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabSelectedIndexChanged);
            // 
            // tabSounder
            // 
            resources.ApplyResources(this.tabSounder, GetLocalizedString(8454));
            this.tabSounder.Controls.Add(this.panelSounder);
            this.tabSounder.Name = GetLocalizedString(8454);
            this.tabSounder.UseVisualStyleBackColor = true;
            // 
            // panelSounder
            // 
            resources.ApplyResources(this.panelSounder, GetLocalizedString(16));
            this.panelSounder.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.panelSounder.Controls.Add(this.groupBoxCatch);
            this.panelSounder.Controls.Add(this.panelColor);
            this.panelSounder.Name = GetLocalizedString(16);
            // 
            // groupBoxCatch
            // 
            resources.ApplyResources(this.groupBoxCatch, GetLocalizedString(1726));
            this.groupBoxCatch.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.groupBoxCatch.Controls.Add(this.comboShowMode);
            this.groupBoxCatch.Controls.Add(this.labelColor);
            this.groupBoxCatch.Controls.Add(this.labelMarkA);
            this.groupBoxCatch.Controls.Add(this.labelMarkD);
            this.groupBoxCatch.Controls.Add(this.labelMarkB);
            this.groupBoxCatch.Controls.Add(this.numericGainMin);
            this.groupBoxCatch.Controls.Add(this.comboFrequency);
            this.groupBoxCatch.Controls.Add(this.labelFrequency);
            this.groupBoxCatch.Controls.Add(this.labelBedTerrain);
            this.groupBoxCatch.Controls.Add(this.catchUpDown);
            this.groupBoxCatch.Controls.Add(this.labelLowCatch);
            this.groupBoxCatch.Controls.Add(this.comboLowCatch);
            this.groupBoxCatch.Controls.Add(this.labelVelocity);
            this.groupBoxCatch.Controls.Add(this.numericGainPercent);
            this.groupBoxCatch.Controls.Add(this.labelGain);
            this.groupBoxCatch.Controls.Add(this.bedTerrainCombo);
            this.groupBoxCatch.Controls.Add(this.labelPulse);
            this.groupBoxCatch.Controls.Add(this.checkMaxPulse);
            this.groupBoxCatch.Controls.Add(this.comboPulseWidth);
            this.groupBoxCatch.Controls.Add(this.labelCatch);
            this.groupBoxCatch.Name = GetLocalizedString(1726);
            this.groupBoxCatch.TabStop = false;
            // 
            // comboShowMode
            // 
            resources.ApplyResources(this.comboShowMode, GetLocalizedString(738));
            this.comboShowMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboShowMode.FormattingEnabled = true;
            this.comboShowMode.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(772)),
            resources.GetString(GetLocalizedString(818))});
            this.comboShowMode.Name = GetLocalizedString(738);
            this.comboShowMode.SelectedIndexChanged += new System.EventHandler(this.OnShowSettingChanged);
            // 
            // labelColor
            // 
            resources.ApplyResources(this.labelColor, GetLocalizedString(866));
            this.labelColor.Name = GetLocalizedString(866);
            // 
            // labelMarkA
            // 
            resources.ApplyResources(this.labelMarkA, GetLocalizedString(8474));
            this.labelMarkA.Name = GetLocalizedString(8474);
            // 
            // labelMarkD
            // 
            resources.ApplyResources(this.labelMarkD, GetLocalizedString(8492));
            this.labelMarkD.Name = GetLocalizedString(8492);
            // 
            // labelMarkB
            // 
            resources.ApplyResources(this.labelMarkB, GetLocalizedString(8510));
            this.labelMarkB.Name = GetLocalizedString(8510);
            // 
            // numericGainMin
            // 
            resources.ApplyResources(this.numericGainMin, GetLocalizedString(8528));
            this.numericGainMin.DecimalPlaces = 1;
            this.numericGainMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericGainMin.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericGainMin.Name = GetLocalizedString(8528);
            this.numericGainMin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericGainMin.ValueChanged += new System.EventHandler(this.OnRoughnessChanged);
            // 
            // comboFrequency
            // 
            resources.ApplyResources(this.comboFrequency, GetLocalizedString(2070));
            this.comboFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFrequency.FormattingEnabled = true;
            this.comboFrequency.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(2026)),
            resources.GetString(GetLocalizedString(7100))});
            this.comboFrequency.Name = GetLocalizedString(2070);
            this.comboFrequency.SelectedIndexChanged += new System.EventHandler(this.OnSounderModeChanged);
            // 
            // labelFrequency
            // 
            resources.ApplyResources(this.labelFrequency, GetLocalizedString(174));
            this.labelFrequency.Name = GetLocalizedString(174);
            // 
            // labelBedTerrain
            // 
            resources.ApplyResources(this.labelBedTerrain, GetLocalizedString(3498));
            this.labelBedTerrain.Name = GetLocalizedString(3498);
            // 
            // catchUpDown
            // 
            resources.ApplyResources(this.catchUpDown, GetLocalizedString(8562));
            this.catchUpDown.DecimalPlaces = 1;
            this.catchUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.catchUpDown.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.catchUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.catchUpDown.Name = GetLocalizedString(8562);
            this.catchUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.catchUpDown.ValueChanged += new System.EventHandler(this.OnCatchChanged);
            // 
            // labelLowCatch
            // 
            resources.ApplyResources(this.labelLowCatch, GetLocalizedString(158));
            this.labelLowCatch.Name = GetLocalizedString(158);
            // 
            // comboLowCatch
            // 
            resources.ApplyResources(this.comboLowCatch, GetLocalizedString(2220));
            this.comboLowCatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLowCatch.FormattingEnabled = true;
            this.comboLowCatch.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(2102)),
            resources.GetString(GetLocalizedString(2140)),
            resources.GetString(GetLocalizedString(2180))});
            this.comboLowCatch.Name = GetLocalizedString(2220);
            this.comboLowCatch.SelectedIndexChanged += new System.EventHandler(this.OnLowCatchChanged);
            // 
            // labelVelocity
            // 
            resources.ApplyResources(this.labelVelocity, GetLocalizedString(3166));
            this.labelVelocity.Name = GetLocalizedString(3166);
            // 
            // numericGainPercent
            // 
            resources.ApplyResources(this.numericGainPercent, GetLocalizedString(8598));
            this.numericGainPercent.DecimalPlaces = 1;
            this.numericGainPercent.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericGainPercent.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericGainPercent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericGainPercent.Name = GetLocalizedString(8598);
            this.numericGainPercent.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericGainPercent.ValueChanged += new System.EventHandler(this.OnPulseChanged);
            // 
            // labelGain
            // 
            resources.ApplyResources(this.labelGain, GetLocalizedString(3428));
            this.labelGain.Name = GetLocalizedString(3428);
            // 
            // bedTerrainCombo
            // 
            resources.ApplyResources(this.bedTerrainCombo, GetLocalizedString(2376));
            this.bedTerrainCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bedTerrainCombo.FormattingEnabled = true;
            this.bedTerrainCombo.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(2246)),
            resources.GetString(GetLocalizedString(2288)),
            resources.GetString(GetLocalizedString(2332))});
            this.bedTerrainCombo.Name = GetLocalizedString(2376);
            this.bedTerrainCombo.SelectedIndexChanged += new System.EventHandler(this.OnBedTerrainChanged);
            // 
            // labelPulse
            // 
            resources.ApplyResources(this.labelPulse, GetLocalizedString(142));
            this.labelPulse.Name = GetLocalizedString(142);
            // 
            // checkMaxPulse
            // 
            resources.ApplyResources(this.checkMaxPulse, GetLocalizedString(2406));
            this.checkMaxPulse.Name = GetLocalizedString(2406);
            this.checkMaxPulse.UseVisualStyleBackColor = true;
            this.checkMaxPulse.CheckedChanged += new System.EventHandler(this.OnMaxPulseChanged);
            // 
            // comboPulseWidth
            // 
            resources.ApplyResources(this.comboPulseWidth, GetLocalizedString(2630));
            this.comboPulseWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPulseWidth.FormattingEnabled = true;
            this.comboPulseWidth.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(2432)),
            resources.GetString(GetLocalizedString(2470)),
            resources.GetString(GetLocalizedString(2510)),
            resources.GetString(GetLocalizedString(2550)),
            resources.GetString(GetLocalizedString(2590))});
            this.comboPulseWidth.Name = GetLocalizedString(2630);
            this.comboPulseWidth.SelectedIndexChanged += new System.EventHandler(this.OnPulseWidthChanged);
            // 
            // labelCatch
            // 
            resources.ApplyResources(this.labelCatch, GetLocalizedString(204));
            this.labelCatch.Name = GetLocalizedString(204);
            // 
            // panelColor
            // 
            resources.ApplyResources(this.panelColor, GetLocalizedString(2656));
            this.panelColor.Controls.Add(this.groupBoxDepth);
            this.panelColor.Controls.Add(this.groupBoxRange);
            this.panelColor.Name = GetLocalizedString(2656);
            // 
            // groupBoxDepth
            // 
            resources.ApplyResources(this.groupBoxDepth, GetLocalizedString(2674));
            this.groupBoxDepth.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.groupBoxDepth.Controls.Add(this.labelMarkE);
            this.groupBoxDepth.Controls.Add(this.buttonDepthApply);
            this.groupBoxDepth.Controls.Add(this.gainUpDown);
            this.groupBoxDepth.Controls.Add(this.labelDepth);
            this.groupBoxDepth.Name = GetLocalizedString(2674);
            this.groupBoxDepth.TabStop = false;
            // 
            // labelMarkE
            // 
            resources.ApplyResources(this.labelMarkE, GetLocalizedString(2696));
            this.labelMarkE.Name = GetLocalizedString(2696);
            // 
            // buttonDepthApply
            // 
            resources.ApplyResources(this.buttonDepthApply, GetLocalizedString(2714));
            this.buttonDepthApply.Name = GetLocalizedString(2714);
            this.buttonDepthApply.UseVisualStyleBackColor = true;
            this.buttonDepthApply.Click += new System.EventHandler(this.OnEditSounderClick);
            // 
            // gainUpDown
            // 
            resources.ApplyResources(this.gainUpDown, GetLocalizedString(2732));
            this.gainUpDown.DecimalPlaces = 1;
            this.gainUpDown.Maximum = new decimal(new int[] {
            750,
            0,
            0,
            0});
            this.gainUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.gainUpDown.Name = GetLocalizedString(2732);
            this.gainUpDown.Value = new decimal(new int[] {
            220,
            0,
            0,
            0});
            this.gainUpDown.ValueChanged += new System.EventHandler(this.OnGainChanged);
            // 
            // labelDepth
            // 
            resources.ApplyResources(this.labelDepth, GetLocalizedString(80));
            this.labelDepth.Name = GetLocalizedString(80);
            // 
            // groupBoxRange
            // 
            resources.ApplyResources(this.groupBoxRange, GetLocalizedString(2766));
            this.groupBoxRange.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.groupBoxRange.Controls.Add(this.labelMarkC);
            this.groupBoxRange.Controls.Add(this.buttonRange);
            this.groupBoxRange.Controls.Add(this.numericRangeMin);
            this.groupBoxRange.Controls.Add(this.labelRangeMin);
            this.groupBoxRange.Name = GetLocalizedString(2766);
            this.groupBoxRange.TabStop = false;
            // 
            // labelMarkC
            // 
            resources.ApplyResources(this.labelMarkC, GetLocalizedString(2788));
            this.labelMarkC.Name = GetLocalizedString(2788);
            // 
            // buttonRange
            // 
            resources.ApplyResources(this.buttonRange, GetLocalizedString(2806));
            this.buttonRange.Name = GetLocalizedString(2806);
            this.buttonRange.UseVisualStyleBackColor = true;
            this.buttonRange.Click += new System.EventHandler(this.OnOpenSounderDialog);
            // 
            // numericRangeMin
            // 
            resources.ApplyResources(this.numericRangeMin, GetLocalizedString(2824));
            this.numericRangeMin.DecimalPlaces = 1;
            this.numericRangeMin.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericRangeMin.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericRangeMin.Name = GetLocalizedString(2824);
            this.numericRangeMin.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericRangeMin.ValueChanged += new System.EventHandler(this.OnThresholdChanged);
            // 
            // labelRangeMin
            // 
            resources.ApplyResources(this.labelRangeMin, GetLocalizedString(300));
            this.labelRangeMin.Name = GetLocalizedString(300);
            // 
            // tabMark
            // 
            resources.ApplyResources(this.tabMark, GetLocalizedString(8636));
            this.tabMark.Controls.Add(this.panelMark);
            this.tabMark.Name = GetLocalizedString(8636);
            this.tabMark.UseVisualStyleBackColor = true;
            // 
            // panelMark
            // 
            resources.ApplyResources(this.panelMark, GetLocalizedString(696));
            this.panelMark.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.panelMark.Controls.Add(this.groupBoxShowB);
            this.panelMark.Controls.Add(this.groupBoxShowA);
            this.panelMark.Name = GetLocalizedString(696);
            // 
            // groupBoxShowB
            // 
            resources.ApplyResources(this.groupBoxShowB, GetLocalizedString(718));
            this.groupBoxShowB.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.groupBoxShowB.Controls.Add(this.checkPulseF);
            this.groupBoxShowB.Controls.Add(this.gridColorLabel);
            this.groupBoxShowB.Controls.Add(this.checkPulseB);
            this.groupBoxShowB.Controls.Add(this.bottomColorLabel);
            this.groupBoxShowB.Controls.Add(this.checkPulseA);
            this.groupBoxShowB.Controls.Add(this.trackColorLabel);
            this.groupBoxShowB.Controls.Add(this.checkMarkA);
            this.groupBoxShowB.Controls.Add(this.labelMarkDepth);
            this.groupBoxShowB.Controls.Add(this.labelShowDepth);
            this.groupBoxShowB.Controls.Add(this.checkShowOptionA);
            this.groupBoxShowB.Controls.Add(this.labelShowMode);
            this.groupBoxShowB.Controls.Add(this.checkShowOptionB);
            this.groupBoxShowB.Name = GetLocalizedString(718);
            this.groupBoxShowB.TabStop = false;
            // 
            // checkPulseF
            // 
            resources.ApplyResources(this.checkPulseF, GetLocalizedString(1072));
            this.checkPulseF.Name = GetLocalizedString(1072);
            this.checkPulseF.UseVisualStyleBackColor = true;
            this.checkPulseF.CheckedChanged += new System.EventHandler(this.OnShowOptionChecked);
            // 
            // gridColorLabel
            // 
            resources.ApplyResources(this.gridColorLabel, GetLocalizedString(1100));
            this.gridColorLabel.BackColor = GetRedColor();
            this.gridColorLabel.Name = GetLocalizedString(1100);
            this.gridColorLabel.Click += new System.EventHandler(this.OnGridColorPick);
            // 
            // checkPulseB
            // 
            resources.ApplyResources(this.checkPulseB, GetLocalizedString(1118));
            this.checkPulseB.Name = GetLocalizedString(1118);
            this.checkPulseB.UseVisualStyleBackColor = true;
            this.checkPulseB.CheckedChanged += new System.EventHandler(this.OnShowOptionChecked);
            // 
            // bottomColorLabel
            // 
            resources.ApplyResources(this.bottomColorLabel, GetLocalizedString(1158));
            this.bottomColorLabel.BackColor = System.Drawing.Color.Black;
            this.bottomColorLabel.Name = GetLocalizedString(1158);
            this.bottomColorLabel.Click += new System.EventHandler(this.OnBottomColorPick);
            // 
            // checkPulseA
            // 
            resources.ApplyResources(this.checkPulseA, GetLocalizedString(1188));
            this.checkPulseA.Name = GetLocalizedString(1188);
            this.checkPulseA.UseVisualStyleBackColor = true;
            this.checkPulseA.CheckedChanged += new System.EventHandler(this.OnShowOptionChecked);
            // 
            // trackColorLabel
            // 
            resources.ApplyResources(this.trackColorLabel, GetLocalizedString(1218));
            this.trackColorLabel.BackColor = System.Drawing.Color.Gray;
            this.trackColorLabel.Name = GetLocalizedString(1218);
            this.trackColorLabel.Click += new System.EventHandler(this.OnBackColorPick);
            // 
            // checkMarkA
            // 
            resources.ApplyResources(this.checkMarkA, GetLocalizedString(1238));
            this.checkMarkA.Name = GetLocalizedString(1238);
            this.checkMarkA.UseVisualStyleBackColor = true;
            this.checkMarkA.CheckedChanged += new System.EventHandler(this.OnShowOptionChecked);
            // 
            // labelMarkDepth
            // 
            resources.ApplyResources(this.labelMarkDepth, GetLocalizedString(1268));
            this.labelMarkDepth.BackColor = System.Drawing.Color.Brown;
            this.labelMarkDepth.Name = GetLocalizedString(1268);
            this.labelMarkDepth.Click += new System.EventHandler(this.OnTextColorPick);
            // 
            // labelShowDepth
            // 
            resources.ApplyResources(this.labelShowDepth, GetLocalizedString(1288));
            this.labelShowDepth.BackColor = GetRedColor();
            this.labelShowDepth.Name = GetLocalizedString(1288);
            this.labelShowDepth.Click += new System.EventHandler(this.OnShowColorPick);
            // 
            // checkShowOptionA
            // 
            resources.ApplyResources(this.checkShowOptionA, GetLocalizedString(1306));
            this.checkShowOptionA.Name = GetLocalizedString(1306);
            this.checkShowOptionA.UseVisualStyleBackColor = true;
            this.checkShowOptionA.CheckedChanged += new System.EventHandler(this.OnShowOptionChecked);
            // 
            // labelShowMode
            // 
            resources.ApplyResources(this.labelShowMode, GetLocalizedString(1342));
            this.labelShowMode.BackColor = System.Drawing.Color.DarkGreen;
            this.labelShowMode.Name = GetLocalizedString(1342);
            this.labelShowMode.Click += new System.EventHandler(this.OnLineColorPick);
            // 
            // checkShowOptionB
            // 
            resources.ApplyResources(this.checkShowOptionB, GetLocalizedString(1362));
            this.checkShowOptionB.Name = GetLocalizedString(1362);
            this.checkShowOptionB.UseVisualStyleBackColor = true;
            this.checkShowOptionB.CheckedChanged += new System.EventHandler(this.OnShowOptionChecked);
            // 
            // groupBoxShowA
            // 
            resources.ApplyResources(this.groupBoxShowA, GetLocalizedString(1392));
            this.groupBoxShowA.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.groupBoxShowA.Controls.Add(this.buttonPulseB);
            this.groupBoxShowA.Controls.Add(this.colorBarBox);
            this.groupBoxShowA.Controls.Add(this.labelMarkF);
            this.groupBoxShowA.Controls.Add(this.colorModeCombo);
            this.groupBoxShowA.Controls.Add(this.buttonMarkA);
            this.groupBoxShowA.Controls.Add(this.buttonMarkB);
            this.groupBoxShowA.Name = GetLocalizedString(1392);
            this.groupBoxShowA.TabStop = false;
            // 
            // buttonPulseB
            // 
            resources.ApplyResources(this.buttonPulseB, GetLocalizedString(1430));
            this.buttonPulseB.Name = GetLocalizedString(1430);
            this.buttonPulseB.UseVisualStyleBackColor = true;
            this.buttonPulseB.Click += new System.EventHandler(this.OnColorModeChanged);
            // 
            // colorBarBox
            // 
            resources.ApplyResources(this.colorBarBox, GetLocalizedString(1452));
            this.colorBarBox.Name = GetLocalizedString(1452);
            this.colorBarBox.TabStop = false;
            this.colorBarBox.Paint += new System.Windows.Forms.PaintEventHandler(this.OnColorBarPaint);
            this.colorBarBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnColorBarMouseDown);
            // 
            // labelMarkF
            // 
            resources.ApplyResources(this.labelMarkF, GetLocalizedString(1474));
            this.labelMarkF.Name = GetLocalizedString(1474);
            // 
            // colorModeCombo
            // 
            resources.ApplyResources(this.colorModeCombo, GetLocalizedString(1492));
            this.colorModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorModeCombo.FormattingEnabled = true;
            this.colorModeCombo.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(1524)),
            resources.GetString(GetLocalizedString(1568))});
            this.colorModeCombo.Name = GetLocalizedString(1492);
            this.colorModeCombo.SelectedIndexChanged += new System.EventHandler(this.HandleColorModeChanged);
            // 
            // buttonMarkA
            // 
            resources.ApplyResources(this.buttonMarkA, GetLocalizedString(1660));
            this.buttonMarkA.Name = GetLocalizedString(1660);
            this.buttonMarkA.UseVisualStyleBackColor = true;
            this.buttonMarkA.Click += new System.EventHandler(this.OnFirstColorChanged);
            // 
            // buttonMarkB
            // 
            resources.ApplyResources(this.buttonMarkB, GetLocalizedString(1678));
            this.buttonMarkB.Name = GetLocalizedString(1678);
            this.buttonMarkB.UseVisualStyleBackColor = true;
            this.buttonMarkB.Click += new System.EventHandler(this.OnColorResetClicked);
            // 
            // tabPorts
            // 
            resources.ApplyResources(this.tabPorts, GetLocalizedString(8656));
            this.tabPorts.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.tabPorts.Controls.Add(this.groupBoxPorts);
            this.tabPorts.Name = GetLocalizedString(8656);
            // 
            // groupBoxPorts
            // 
            resources.ApplyResources(this.groupBoxPorts, GetLocalizedString(32));
            this.groupBoxPorts.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.groupBoxPorts.Controls.Add(this.checkMarkC);
            this.groupBoxPorts.Controls.Add(this.labelPortB);
            this.groupBoxPorts.Controls.Add(this.buttonPulseA);
            this.groupBoxPorts.Controls.Add(this.labelMarkMode);
            this.groupBoxPorts.Controls.Add(this.checkMarkB);
            this.groupBoxPorts.Controls.Add(this.labelPortA);
            this.groupBoxPorts.Controls.Add(this.textMarkName);
            this.groupBoxPorts.Controls.Add(this.checkMarkD);
            this.groupBoxPorts.Controls.Add(this.checkVelocityC);
            this.groupBoxPorts.Controls.Add(this.checkVelocityA);
            this.groupBoxPorts.Controls.Add(this.checkVelocityB);
            this.groupBoxPorts.Name = GetLocalizedString(32);
            this.groupBoxPorts.TabStop = false;
            // 
            // checkMarkC
            // 
            resources.ApplyResources(this.checkMarkC, GetLocalizedString(340));
            this.checkMarkC.Name = GetLocalizedString(340);
            this.checkMarkC.UseVisualStyleBackColor = true;
            this.checkMarkC.CheckedChanged += new System.EventHandler(this.OnMarkFontChanged);
            // 
            // labelPortB
            // 
            resources.ApplyResources(this.labelPortB, GetLocalizedString(376));
            this.labelPortB.BackColor = System.Drawing.Color.Blue;
            this.labelPortB.Name = GetLocalizedString(376);
            this.labelPortB.Click += new System.EventHandler(this.OnMarkSetApplied);
            // 
            // buttonPulseA
            // 
            resources.ApplyResources(this.buttonPulseA, GetLocalizedString(404));
            this.buttonPulseA.Name = GetLocalizedString(404);
            this.buttonPulseA.UseVisualStyleBackColor = true;
            this.buttonPulseA.Click += new System.EventHandler(this.OnMarkFontButtonClicked);
            // 
            // labelMarkMode
            // 
            resources.ApplyResources(this.labelMarkMode, GetLocalizedString(422));
            this.labelMarkMode.BackColor = System.Drawing.Color.Blue;
            this.labelMarkMode.Name = GetLocalizedString(422);
            this.labelMarkMode.Click += new System.EventHandler(this.OnMarkColorPicked);
            // 
            // checkMarkB
            // 
            resources.ApplyResources(this.checkMarkB, GetLocalizedString(440));
            this.checkMarkB.Name = GetLocalizedString(440);
            this.checkMarkB.UseVisualStyleBackColor = true;
            this.checkMarkB.CheckedChanged += new System.EventHandler(this.OnMarkOptionChanged);
            // 
            // labelPortA
            // 
            resources.ApplyResources(this.labelPortA, GetLocalizedString(468));
            this.labelPortA.Name = GetLocalizedString(468);
            // 
            // textMarkName
            // 
            resources.ApplyResources(this.textMarkName, GetLocalizedString(486));
            this.textMarkName.Name = GetLocalizedString(486);
            this.textMarkName.TextChanged += new System.EventHandler(this.OnMarkSizeChanged);
            // 
            // checkMarkD
            // 
            resources.ApplyResources(this.checkMarkD, GetLocalizedString(502));
            this.checkMarkD.Name = GetLocalizedString(502);
            this.checkMarkD.UseVisualStyleBackColor = true;
            this.checkMarkD.CheckedChanged += new System.EventHandler(this.OnMarkOptionChanged);
            // 
            // checkVelocityC
            // 
            resources.ApplyResources(this.checkVelocityC, GetLocalizedString(530));
            this.checkVelocityC.Name = GetLocalizedString(530);
            this.checkVelocityC.UseVisualStyleBackColor = true;
            this.checkVelocityC.CheckedChanged += new System.EventHandler(this.OnMarkOptionChanged);
            // 
            // checkVelocityA
            // 
            resources.ApplyResources(this.checkVelocityA, GetLocalizedString(566));
            this.checkVelocityA.Name = GetLocalizedString(566);
            this.checkVelocityA.UseVisualStyleBackColor = true;
            this.checkVelocityA.CheckedChanged += new System.EventHandler(this.OnMarkOptionChanged);
            // 
            // checkVelocityB
            // 
            resources.ApplyResources(this.checkVelocityB, GetLocalizedString(594));
            this.checkVelocityB.Name = GetLocalizedString(594);
            this.checkVelocityB.UseVisualStyleBackColor = true;
            this.checkVelocityB.CheckedChanged += new System.EventHandler(this.OnMarkOptionChanged);
            // 
            // tabVelocity
            // 
            resources.ApplyResources(this.tabVelocity, GetLocalizedString(8676));
            this.tabVelocity.Controls.Add(this.panelPulse);
            this.tabVelocity.Name = GetLocalizedString(8676);
            this.tabVelocity.UseVisualStyleBackColor = true;
            // 
            // panelPulse
            // 
            resources.ApplyResources(this.panelPulse, GetLocalizedString(3654));
            this.panelPulse.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.panelPulse.Controls.Add(this.groupBoxVelocity);
            this.panelPulse.Controls.Add(this.panelPorts);
            this.panelPulse.Name = GetLocalizedString(3654);
            // 
            // groupBoxVelocity
            // 
            resources.ApplyResources(this.groupBoxVelocity, GetLocalizedString(3972));
            this.groupBoxVelocity.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.groupBoxVelocity.Controls.Add(this.comboPortsType);
            this.groupBoxVelocity.Controls.Add(this.comboSounderVName);
            this.groupBoxVelocity.Controls.Add(this.labelPortsName);
            this.groupBoxVelocity.Controls.Add(this.labelPortsType);
            this.groupBoxVelocity.Controls.Add(this.comboPortsName);
            this.groupBoxVelocity.Controls.Add(this.labelVelocityUnit);
            this.groupBoxVelocity.Name = GetLocalizedString(3972);
            this.groupBoxVelocity.TabStop = false;
            // 
            // comboPortsType
            // 
            resources.ApplyResources(this.comboPortsType, GetLocalizedString(4648));
            this.comboPortsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPortsType.FormattingEnabled = true;
            this.comboPortsType.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(3998)),
            resources.GetString(GetLocalizedString(4042)),
            resources.GetString(GetLocalizedString(4088)),
            resources.GetString(GetLocalizedString(4134)),
            resources.GetString(GetLocalizedString(4180)),
            resources.GetString(GetLocalizedString(4226)),
            resources.GetString(GetLocalizedString(4272)),
            resources.GetString(GetLocalizedString(4318)),
            resources.GetString(GetLocalizedString(4364)),
            resources.GetString(GetLocalizedString(4410)),
            resources.GetString(GetLocalizedString(4456)),
            resources.GetString(GetLocalizedString(4504)),
            resources.GetString(GetLocalizedString(4552)),
            resources.GetString(GetLocalizedString(4600))});
            this.comboPortsType.Name = GetLocalizedString(4648);
            this.comboPortsType.SelectedIndexChanged += new System.EventHandler(this.OnPortValueChanged);
            // 
            // comboSounderVName
            // 
            resources.ApplyResources(this.comboSounderVName, GetLocalizedString(4894));
            this.comboSounderVName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSounderVName.FormattingEnabled = true;
            this.comboSounderVName.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(4680)),
            resources.GetString(GetLocalizedString(4714)),
            resources.GetString(GetLocalizedString(4750)),
            resources.GetString(GetLocalizedString(4786)),
            resources.GetString(GetLocalizedString(4822)),
            resources.GetString(GetLocalizedString(4858))});
            this.comboSounderVName.Name = GetLocalizedString(4894);
            this.comboSounderVName.SelectedIndexChanged += new System.EventHandler(this.OnPortTypeChanged);
            // 
            // labelPortsName
            // 
            resources.ApplyResources(this.labelPortsName, GetLocalizedString(3148));
            this.labelPortsName.Name = GetLocalizedString(3148);
            // 
            // labelPortsType
            // 
            resources.ApplyResources(this.labelPortsType, GetLocalizedString(3332));
            this.labelPortsType.Name = GetLocalizedString(3332);
            // 
            // comboPortsName
            // 
            resources.ApplyResources(this.comboPortsName, GetLocalizedString(5350));
            this.comboPortsName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPortsName.FormattingEnabled = true;
            this.comboPortsName.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(4916)),
            resources.GetString(GetLocalizedString(4950)),
            resources.GetString(GetLocalizedString(4986)),
            resources.GetString(GetLocalizedString(5022)),
            resources.GetString(GetLocalizedString(5058)),
            resources.GetString(GetLocalizedString(5094)),
            resources.GetString(GetLocalizedString(5130)),
            resources.GetString(GetLocalizedString(5166)),
            resources.GetString(GetLocalizedString(5202)),
            resources.GetString(GetLocalizedString(5238)),
            resources.GetString(GetLocalizedString(5274)),
            resources.GetString(GetLocalizedString(5312))});
            this.comboPortsName.Name = GetLocalizedString(5350);
            this.comboPortsName.SelectedIndexChanged += new System.EventHandler(this.OnPortSettingChanged);
            // 
            // labelVelocityUnit
            // 
            resources.ApplyResources(this.labelVelocityUnit, GetLocalizedString(3350));
            this.labelVelocityUnit.Name = GetLocalizedString(3350);
            // 
            // panelPorts
            // 
            resources.ApplyResources(this.panelPorts, GetLocalizedString(620));
            this.panelPorts.Controls.Add(this.groupBoxPortSelect);
            this.panelPorts.Controls.Add(this.groupBoxPulse);
            this.panelPorts.Name = GetLocalizedString(620);
            // 
            // groupBoxPortSelect
            // 
            resources.ApplyResources(this.groupBoxPortSelect, GetLocalizedString(3676));
            this.groupBoxPortSelect.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.groupBoxPortSelect.Controls.Add(this.comboUnitMode);
            this.groupBoxPortSelect.Controls.Add(this.labelUnitE);
            this.groupBoxPortSelect.Controls.Add(this.labelUnitC);
            this.groupBoxPortSelect.Controls.Add(this.labelUnitD);
            this.groupBoxPortSelect.Controls.Add(this.numericUnitB);
            this.groupBoxPortSelect.Controls.Add(this.numericUnitA);
            this.groupBoxPortSelect.Controls.Add(this.labelUnitA);
            this.groupBoxPortSelect.Controls.Add(this.labelUnitB);
            this.groupBoxPortSelect.Controls.Add(this.buttonVelocityA);
            this.groupBoxPortSelect.Controls.Add(this.labelVelocityA);
            this.groupBoxPortSelect.Controls.Add(this.labelVelocityB);
            this.groupBoxPortSelect.Controls.Add(this.numericSpeedA);
            this.groupBoxPortSelect.Controls.Add(this.numericSpeedB);
            this.groupBoxPortSelect.Controls.Add(this.labelSpeedB);
            this.groupBoxPortSelect.Controls.Add(this.labelSpeedA);
            this.groupBoxPortSelect.Name = GetLocalizedString(3676);
            this.groupBoxPortSelect.TabStop = false;
            // 
            // comboUnitMode
            // 
            resources.ApplyResources(this.comboUnitMode, GetLocalizedString(3798));
            this.comboUnitMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUnitMode.FormattingEnabled = true;
            this.comboUnitMode.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(3712)),
            resources.GetString(GetLocalizedString(3754))});
            this.comboUnitMode.Name = GetLocalizedString(3798);
            this.comboUnitMode.SelectedIndexChanged += new System.EventHandler(this.OnFlagOptionsChanged);
            // 
            // labelUnitE
            // 
            resources.ApplyResources(this.labelUnitE, GetLocalizedString(3828));
            this.labelUnitE.Name = GetLocalizedString(3828);
            // 
            // labelUnitC
            // 
            resources.ApplyResources(this.labelUnitC, GetLocalizedString(8696));
            this.labelUnitC.Name = GetLocalizedString(8696);
            // 
            // labelUnitD
            // 
            resources.ApplyResources(this.labelUnitD, GetLocalizedString(8714));
            this.labelUnitD.Name = GetLocalizedString(8714);
            // 
            // numericUnitB
            // 
            resources.ApplyResources(this.numericUnitB, GetLocalizedString(8732));
            this.numericUnitB.DecimalPlaces = 2;
            this.numericUnitB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUnitB.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUnitB.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUnitB.Name = GetLocalizedString(8732);
            this.numericUnitB.Value = new decimal(new int[] {
            52,
            0,
            0,
            65536});
            // 
            // numericUnitA
            // 
            resources.ApplyResources(this.numericUnitA, GetLocalizedString(8776));
            this.numericUnitA.DecimalPlaces = 2;
            this.numericUnitA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUnitA.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUnitA.Name = GetLocalizedString(8776);
            this.numericUnitA.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // labelUnitA
            // 
            resources.ApplyResources(this.labelUnitA, GetLocalizedString(8814));
            this.labelUnitA.Name = GetLocalizedString(8814);
            // 
            // labelUnitB
            // 
            resources.ApplyResources(this.labelUnitB, GetLocalizedString(8832));
            this.labelUnitB.Name = GetLocalizedString(8832);
            // 
            // buttonVelocityA
            // 
            resources.ApplyResources(this.buttonVelocityA, GetLocalizedString(3568));
            this.buttonVelocityA.Name = GetLocalizedString(3568);
            this.buttonVelocityA.UseVisualStyleBackColor = true;
            this.buttonVelocityA.Click += new System.EventHandler(this.OnSounderValuesApplied);
            // 
            // labelVelocityA
            // 
            resources.ApplyResources(this.labelVelocityA, GetLocalizedString(3846));
            this.labelVelocityA.Name = GetLocalizedString(3846);
            // 
            // labelVelocityB
            // 
            resources.ApplyResources(this.labelVelocityB, GetLocalizedString(3864));
            this.labelVelocityB.Name = GetLocalizedString(3864);
            // 
            // numericSpeedA
            // 
            resources.ApplyResources(this.numericSpeedA, GetLocalizedString(3882));
            this.numericSpeedA.DecimalPlaces = 2;
            this.numericSpeedA.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericSpeedA.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericSpeedA.Name = GetLocalizedString(3882);
            this.numericSpeedA.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericSpeedB
            // 
            resources.ApplyResources(this.numericSpeedB, GetLocalizedString(3916));
            this.numericSpeedB.DecimalPlaces = 1;
            this.numericSpeedB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericSpeedB.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numericSpeedB.Minimum = new decimal(new int[] {
            70,
            0,
            0,
            -2147483648});
            this.numericSpeedB.Name = GetLocalizedString(3916);
            this.numericSpeedB.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // labelSpeedB
            // 
            resources.ApplyResources(this.labelSpeedB, GetLocalizedString(3936));
            this.labelSpeedB.Name = GetLocalizedString(3936);
            // 
            // labelSpeedA
            // 
            resources.ApplyResources(this.labelSpeedA, GetLocalizedString(3954));
            this.labelSpeedA.Name = GetLocalizedString(3954);
            // 
            // groupBoxPulse
            // 
            resources.ApplyResources(this.groupBoxPulse, GetLocalizedString(5372));
            this.groupBoxPulse.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.groupBoxPulse.Controls.Add(this.labelPortC);
            this.groupBoxPulse.Controls.Add(this.buttonVelocityB);
            this.groupBoxPulse.Controls.Add(this.labelVelocityC);
            this.groupBoxPulse.Controls.Add(this.numericVelocityMax);
            this.groupBoxPulse.Controls.Add(this.comboVelocityFrom);
            this.groupBoxPulse.Controls.Add(this.labelVelocityMax);
            this.groupBoxPulse.Name = GetLocalizedString(5372);
            this.groupBoxPulse.TabStop = false;
            // 
            // labelPortC
            // 
            resources.ApplyResources(this.labelPortC, GetLocalizedString(5478));
            this.labelPortC.Name = GetLocalizedString(5478);
            // 
            // buttonVelocityB
            // 
            resources.ApplyResources(this.buttonVelocityB, GetLocalizedString(5488));
            this.buttonVelocityB.Name = GetLocalizedString(5488);
            this.buttonVelocityB.UseVisualStyleBackColor = true;
            this.buttonVelocityB.Click += new System.EventHandler(this.OnDefaultSounderSetClicked);
            // 
            // labelVelocityC
            // 
            resources.ApplyResources(this.labelVelocityC, GetLocalizedString(5512));
            this.labelVelocityC.Name = GetLocalizedString(5512);
            // 
            // numericVelocityMax
            // 
            resources.ApplyResources(this.numericVelocityMax, GetLocalizedString(5530));
            this.numericVelocityMax.DecimalPlaces = 1;
            this.numericVelocityMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericVelocityMax.Maximum = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.numericVelocityMax.Minimum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.numericVelocityMax.Name = GetLocalizedString(5530);
            this.numericVelocityMax.Value = new decimal(new int[] {
            1480,
            0,
            0,
            0});
            this.numericVelocityMax.ValueChanged += new System.EventHandler(this.OnSounderVelocityRefreshed);
            // 
            // comboVelocityFrom
            // 
            resources.ApplyResources(this.comboVelocityFrom, GetLocalizedString(5660));
            this.comboVelocityFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVelocityFrom.FormattingEnabled = true;
            this.comboVelocityFrom.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(5550)),
            resources.GetString(GetLocalizedString(5604))});
            this.comboVelocityFrom.Name = GetLocalizedString(5660);
            this.comboVelocityFrom.SelectedIndexChanged += new System.EventHandler(this.OnVelocitySourceChanged);
            // 
            // labelVelocityMax
            // 
            resources.ApplyResources(this.labelVelocityMax, GetLocalizedString(3368));
            this.labelVelocityMax.Name = GetLocalizedString(3368);
            // 
            // tabShow
            // 
            resources.ApplyResources(this.tabShow, GetLocalizedString(8850));
            this.tabShow.Controls.Add(this.panelShow);
            this.tabShow.Name = GetLocalizedString(8850);
            this.tabShow.UseVisualStyleBackColor = true;
            // 
            // panelShow
            // 
            resources.ApplyResources(this.panelShow, GetLocalizedString(8870));
            this.panelShow.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.panelShow.Controls.Add(this.groupBoxUnit);
            this.panelShow.Name = GetLocalizedString(8870);
            // 
            // groupBoxUnit
            // 
            resources.ApplyResources(this.groupBoxUnit, GetLocalizedString(3096));
            this.groupBoxUnit.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.groupBoxUnit.Controls.Add(this.depthUpDown);
            this.groupBoxUnit.Controls.Add(this.labelPulseWidth);
            this.groupBoxUnit.Controls.Add(this.comboUnit);
            this.groupBoxUnit.Controls.Add(this.labelPulseF);
            this.groupBoxUnit.Controls.Add(this.labelSounderFlag);
            this.groupBoxUnit.Controls.Add(this.maxDepthUpDown);
            this.groupBoxUnit.Controls.Add(this.checkSounderFlag);
            this.groupBoxUnit.Controls.Add(this.minDepthUpDown);
            this.groupBoxUnit.Controls.Add(this.labelDepthMin);
            this.groupBoxUnit.Controls.Add(this.labelDepthMax);
            this.groupBoxUnit.Controls.Add(this.labelRangeUnit);
            this.groupBoxUnit.Controls.Add(this.numericMaxRange);
            this.groupBoxUnit.Controls.Add(this.lowerLimitUpDown);
            this.groupBoxUnit.Name = GetLocalizedString(3096);
            this.groupBoxUnit.TabStop = false;
            // 
            // depthUpDown
            // 
            resources.ApplyResources(this.depthUpDown, GetLocalizedString(1868));
            this.depthUpDown.DecimalPlaces = 2;
            this.depthUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.depthUpDown.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.depthUpDown.Name = GetLocalizedString(1868);
            this.depthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.depthUpDown.ValueChanged += new System.EventHandler(this.OnSoundingDepthChanged);
            // 
            // labelPulseWidth
            // 
            resources.ApplyResources(this.labelPulseWidth, GetLocalizedString(1892));
            this.labelPulseWidth.Name = GetLocalizedString(1892);
            // 
            // comboUnit
            // 
            resources.ApplyResources(this.comboUnit, GetLocalizedString(1984));
            this.comboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUnit.FormattingEnabled = true;
            this.comboUnit.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedString(1910)),
            resources.GetString(GetLocalizedString(1946))});
            this.comboUnit.Name = GetLocalizedString(1984);
            this.comboUnit.SelectedIndexChanged += new System.EventHandler(this.OnUnitSelectionChanged);
            // 
            // labelPulseF
            // 
            resources.ApplyResources(this.labelPulseF, GetLocalizedString(8894));
            this.labelPulseF.Name = GetLocalizedString(8894);
            // 
            // labelSounderFlag
            // 
            resources.ApplyResources(this.labelSounderFlag, GetLocalizedString(2008));
            this.labelSounderFlag.Name = GetLocalizedString(2008);
            // 
            // maxDepthUpDown
            // 
            resources.ApplyResources(this.maxDepthUpDown, GetLocalizedString(8912));
            this.maxDepthUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.maxDepthUpDown.Name = GetLocalizedString(8912);
            this.maxDepthUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // checkSounderFlag
            // 
            resources.ApplyResources(this.checkSounderFlag, GetLocalizedString(8948));
            this.checkSounderFlag.Name = GetLocalizedString(8948);
            this.checkSounderFlag.UseVisualStyleBackColor = true;
            this.checkSounderFlag.CheckedChanged += new System.EventHandler(this.OnEnableCheckChanged);
            // 
            // minDepthUpDown
            // 
            resources.ApplyResources(this.minDepthUpDown, GetLocalizedString(8976));
            this.minDepthUpDown.Maximum = new decimal(new int[] {
            960,
            0,
            0,
            0});
            this.minDepthUpDown.Name = GetLocalizedString(8976);
            // 
            // labelDepthMin
            // 
            resources.ApplyResources(this.labelDepthMin, GetLocalizedString(9012));
            this.labelDepthMin.Name = GetLocalizedString(9012);
            // 
            // labelDepthMax
            // 
            resources.ApplyResources(this.labelDepthMax, GetLocalizedString(1812));
            this.labelDepthMax.Name = GetLocalizedString(1812);
            // 
            // labelRangeUnit
            // 
            resources.ApplyResources(this.labelRangeUnit, GetLocalizedString(9030));
            this.labelRangeUnit.Name = GetLocalizedString(9030);
            // 
            // numericMaxRange
            // 
            resources.ApplyResources(this.numericMaxRange, GetLocalizedString(9048));
            this.numericMaxRange.DecimalPlaces = 2;
            this.numericMaxRange.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericMaxRange.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericMaxRange.Name = GetLocalizedString(9048);
            this.numericMaxRange.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lowerLimitUpDown
            // 
            resources.ApplyResources(this.lowerLimitUpDown, GetLocalizedString(1830));
            this.lowerLimitUpDown.DecimalPlaces = 2;
            this.lowerLimitUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.lowerLimitUpDown.Maximum = new decimal(new int[] {
            960,
            0,
            0,
            0});
            this.lowerLimitUpDown.Name = GetLocalizedString(1830);
            this.lowerLimitUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, GetLocalizedString(8002));
            this.panelMain.Controls.Add(pictureBox);
            this.panelMain.Controls.Add(this.tabControl);
            this.panelMain.Name = GetLocalizedString(8002);
            // 
            // FormSounderSet
            // 
            resources.ApplyResources(this, GetLocalizedString(636));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = GetLocalizedString(9086);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnTempSlider_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabSounder.ResumeLayout(false);
            this.panelSounder.ResumeLayout(false);
            this.groupBoxCatch.ResumeLayout(false);
            this.groupBoxCatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericGainMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.catchUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGainPercent)).EndInit();
            this.panelColor.ResumeLayout(false);
            this.groupBoxDepth.ResumeLayout(false);
            this.groupBoxDepth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gainUpDown)).EndInit();
            this.groupBoxRange.ResumeLayout(false);
            this.groupBoxRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRangeMin)).EndInit();
            this.tabMark.ResumeLayout(false);
            this.panelMark.ResumeLayout(false);
            this.groupBoxShowB.ResumeLayout(false);
            this.groupBoxShowB.PerformLayout();
            this.groupBoxShowA.ResumeLayout(false);
            this.groupBoxShowA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorBarBox)).EndInit();
            this.tabPorts.ResumeLayout(false);
            this.groupBoxPorts.ResumeLayout(false);
            this.groupBoxPorts.PerformLayout();
            this.tabVelocity.ResumeLayout(false);
            this.panelPulse.ResumeLayout(false);
            this.groupBoxVelocity.ResumeLayout(false);
            this.groupBoxVelocity.PerformLayout();
            this.panelPorts.ResumeLayout(false);
            this.groupBoxPortSelect.ResumeLayout(false);
            this.groupBoxPortSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUnitB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUnitA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeedB)).EndInit();
            this.groupBoxPulse.ResumeLayout(false);
            this.groupBoxPulse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVelocityMax)).EndInit();
            this.tabShow.ResumeLayout(false);
            this.panelShow.ResumeLayout(false);
            this.groupBoxUnit.ResumeLayout(false);
            this.groupBoxUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.depthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDepthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minDepthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowerLimitUpDown)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
