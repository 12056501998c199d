using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
#pragma warning disable 108, 114
namespace SounderMain {
    public partial class DFSounderForm : HCollector.Controls.SkinForm {

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DFSounderForm));
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.channel1GroupBox = new System.Windows.Forms.GroupBox();
            this.coordinateLabel = new System.Windows.Forms.Label();
            this.highEchoDisplay = new SounderGraph._1.WaveImage.EchoDisplay();
            this.depthPanel = new System.Windows.Forms.Panel();
            this.channel2MiddleLabel = new SounderCollection._1.Controls.NewLabel.DFStautusLabel();
            this.channel1TopLabel = new SounderCollection._1.Controls.NewLabel.DFStautusLabel();
            this.channel1BottomLabel = new SounderCollection._1.Controls.NewLabel.DFStautusLabel();
            this.channel2GroupBox = new System.Windows.Forms.GroupBox();
            this.depthUnitLabel = new System.Windows.Forms.Label();
            this.lowEchoDisplay = new SounderGraph._1.WaveImage.EchoDisplay();
            this.sidePanel = new System.Windows.Forms.Panel();
            this.channel2ThresholdLabel = new SounderCollection._1.Controls.NewLabel.DFStautusLabel();
            this.autoGainLabel = new SounderCollection._1.Controls.NewLabel.DFStautusLabel();
            this.channel2BottomLabel = new SounderCollection._1.Controls.NewLabel.DFStautusLabel();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.playButton2 = new System.Windows.Forms.ToolStripButton();
            this.playButton = new System.Windows.Forms.ToolStripButton();
            this.highAutoButton = new System.Windows.Forms.ToolStripButton();
            this.lowAutoButton = new System.Windows.Forms.ToolStripButton();
            this.autoCatchButton = new System.Windows.Forms.ToolStripButton();
            this.resetColorButton = new System.Windows.Forms.ToolStripButton();
            this.markButton = new System.Windows.Forms.ToolStripButton();
            this.ioFormButton = new System.Windows.Forms.ToolStripButton();
            this.commandComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.filePathTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.openButton = new System.Windows.Forms.ToolStripButton();
            this.fileLabel = new System.Windows.Forms.ToolStripLabel();
            this.minRangeTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.positionLabel = new System.Windows.Forms.ToolStripLabel();
            this.maxRangeTextBox = new System.Windows.Forms.ToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.channel1GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.highEchoDisplay)).BeginInit();
            this.depthPanel.SuspendLayout();
            this.channel2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowEchoDisplay)).BeginInit();
            this.sidePanel.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainSplitContainer
            // 
            resources.ApplyResources(this.mainSplitContainer, GetLocalizedText(2370));
            this.mainSplitContainer.Name = GetLocalizedText(2370);
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.channel1GroupBox);
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.channel2GroupBox);
            // 
            // channel1GroupBox
            // 
            this.channel1GroupBox.Controls.Add(this.coordinateLabel);
            this.channel1GroupBox.Controls.Add(this.highEchoDisplay);
            this.channel1GroupBox.Controls.Add(this.depthPanel);
            resources.ApplyResources(this.channel1GroupBox, GetLocalizedText(856));
            this.channel1GroupBox.Name = GetLocalizedText(856);
            this.channel1GroupBox.TabStop = false;
            // 
            // coordinateLabel
            // 
            resources.ApplyResources(this.coordinateLabel, GetLocalizedText(878));
            this.coordinateLabel.BackColor = System.Drawing.Color.LightBlue;
            this.coordinateLabel.ForeColor = System.Drawing.Color.Black;
            this.coordinateLabel.Name = GetLocalizedText(878);
            this.coordinateLabel.Tag = GetLocalizedText(906);
            // 
            // highEchoDisplay
            // 
            SetEchoBackRulerColor(this.highEchoDisplay, System.Drawing.Color.White);
            SetEchoBackWaveColor(this.highEchoDisplay, System.Drawing.Color.White);
            SetEchoBottomLineColor(this.highEchoDisplay, System.Drawing.Color.Black);
            SetEchoBottomLineEnable(this.highEchoDisplay, true);
            SetEchoBottomLineOtherColor(this.highEchoDisplay, System.Drawing.Color.Orange);
            SetEchoBottomLineOtherEnable(this.highEchoDisplay, false);
            resources.ApplyResources(this.highEchoDisplay, GetLocalizedText(918));
            SetEchoDraftLineColor(this.highEchoDisplay, System.Drawing.Color.Brown);
            SetEchoDraftLineEnable(this.highEchoDisplay, false);
            SetEchoFrameDirection(this.highEchoDisplay, SounderGraph._1.WaveImage.WaveFrameDirection.ToLeft);
            SetEchoFrameSpeed(this.highEchoDisplay, 1);
            SetEchoFrameWidth(this.highEchoDisplay, 1);
            SetEchoHeaveLineColor(this.highEchoDisplay, System.Drawing.Color.DarkGreen);
            SetEchoHeaveLineEnable(this.highEchoDisplay, false);
            SetEchoMarkColor(this.highEchoDisplay, System.Drawing.Color.LightBlue);
            SetEchoMarkEnable(this.highEchoDisplay, false);
            SetEchoMarkFont(this.highEchoDisplay, null);
            this.highEchoDisplay.Name = GetLocalizedText(918);
            SetEchoRulerLayerRect(this.highEchoDisplay, new System.Drawing.Rectangle(489, 0, 40, 436));
            SetEchoWaveLayerRect(this.highEchoDisplay, new System.Drawing.Rectangle(0, 0, 489, 436));
            SetEchoRulerGridLineColor(this.highEchoDisplay, System.Drawing.Color.Red);
            SetEchoRulerGridLineEnable(this.highEchoDisplay, false);
            SetEchoRulerScaleColor(this.highEchoDisplay, System.Drawing.Color.Black);
            SetEchoRulerTextColor(this.highEchoDisplay, System.Drawing.Color.Black);
            SetEchoRulerUnit(this.highEchoDisplay, QUADATIA.TalsaTec.SounderCollection.Unit.Meter);
            SetEchoShowRuler(this.highEchoDisplay, true);
            this.highEchoDisplay.TabStop = false;
            SetEchoTrackGateLineColor(this.highEchoDisplay, System.Drawing.Color.Gray);
            SetEchoTrackGateLineEnable(this.highEchoDisplay, false);
            SetEchoWaveColorList(this.highEchoDisplay, new System.Drawing.Color[] {
            System.Drawing.Color.Red});
            SetEchoWaveLineColor(this.highEchoDisplay, System.Drawing.Color.Empty);
            SetEchoWaveLineEnable(this.highEchoDisplay, false);
            this.highEchoDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnHighCatchDrag);
            // 
            // depthPanel
            // 
            this.depthPanel.Controls.Add(this.channel2MiddleLabel);
            this.depthPanel.Controls.Add(this.channel1TopLabel);
            this.depthPanel.Controls.Add(this.channel1BottomLabel);
            resources.ApplyResources(this.depthPanel, GetLocalizedText(952));
            this.depthPanel.Name = GetLocalizedText(952);
            // 
            // channel2MiddleLabel
            // 
            SetStatusCapText(this.channel2MiddleLabel, GetLocalizedText(2404));
            SetStatusCapVisible(this.channel2MiddleLabel, true);
            resources.ApplyResources(this.channel2MiddleLabel, GetLocalizedText(988));
            SetStatusIsAuto(this.channel2MiddleLabel, false);
            SetStatusLabelMaxValue(this.channel2MiddleLabel, 10D);
            SetStatusLabelMinValue(this.channel2MiddleLabel, 1D);
            this.channel2MiddleLabel.Name = GetLocalizedText(988);
            this.channel2MiddleLabel.Tag = GetLocalizedText(906);
            SetStatusToolTipText(this.channel2MiddleLabel, GetLocalizedText(2404));
            SetStatusValue(this.channel2MiddleLabel, 7D);
            this.channel2MiddleLabel.ValueChanged += new SounderCollection._1.Controls.NewLabel.DFStautusLabel.ValueChangedHandler(this.UpdateHighThreshold);
            // 
            // channel1TopLabel
            // 
            SetStatusCapText(this.channel1TopLabel, GetLocalizedText(2416));
            SetStatusCapVisible(this.channel1TopLabel, true);
            resources.ApplyResources(this.channel1TopLabel, GetLocalizedText(2428));
            SetStatusIsAuto(this.channel1TopLabel, false);
            SetStatusLabelMaxValue(this.channel1TopLabel, 80D);
            SetStatusLabelMinValue(this.channel1TopLabel, 0D);
            this.channel1TopLabel.Name = GetLocalizedText(2428);
            this.channel1TopLabel.Tag = GetLocalizedText(906);
            SetStatusToolTipText(this.channel1TopLabel, GetLocalizedText(2416));
            SetStatusValue(this.channel1TopLabel, 5D);
            this.channel1TopLabel.ValueChanged += new SounderCollection._1.Controls.NewLabel.DFStautusLabel.ValueChangedHandler(this.SaveAutoGainHigh);
            // 
            // channel1BottomLabel
            // 
            SetStatusCapText(this.channel1BottomLabel, GetLocalizedText(2470));
            SetStatusCapVisible(this.channel1BottomLabel, true);
            resources.ApplyResources(this.channel1BottomLabel, GetLocalizedText(1090));
            SetStatusIsAuto(this.channel1BottomLabel, false);
            SetStatusLabelMaxValue(this.channel1BottomLabel, 30D);
            SetStatusLabelMinValue(this.channel1BottomLabel, 1D);
            this.channel1BottomLabel.Name = GetLocalizedText(1090);
            this.channel1BottomLabel.Tag = GetLocalizedText(906);
            SetStatusToolTipText(this.channel1BottomLabel, GetLocalizedText(2470));
            SetStatusValue(this.channel1BottomLabel, 20D);
            this.channel1BottomLabel.ValueChanged += new SounderCollection._1.Controls.NewLabel.DFStautusLabel.ValueChangedHandler(this.SaveAutoPowerHigh);
            // 
            // channel2GroupBox
            // 
            this.channel2GroupBox.Controls.Add(this.depthUnitLabel);
            this.channel2GroupBox.Controls.Add(this.lowEchoDisplay);
            this.channel2GroupBox.Controls.Add(this.sidePanel);
            resources.ApplyResources(this.channel2GroupBox, GetLocalizedText(1598));
            this.channel2GroupBox.Name = GetLocalizedText(1598);
            this.channel2GroupBox.TabStop = false;
            // 
            // depthUnitLabel
            // 
            resources.ApplyResources(this.depthUnitLabel, GetLocalizedText(1620));
            this.depthUnitLabel.BackColor = System.Drawing.Color.LightBlue;
            this.depthUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.depthUnitLabel.Name = GetLocalizedText(1620);
            this.depthUnitLabel.Tag = GetLocalizedText(906);
            // 
            // lowEchoDisplay
            // 
            SetEchoBackRulerColor(this.lowEchoDisplay, System.Drawing.Color.White);
            SetEchoBackWaveColor(this.lowEchoDisplay, System.Drawing.Color.White);
            SetEchoBottomLineColor(this.lowEchoDisplay, System.Drawing.Color.Black);
            SetEchoBottomLineEnable(this.lowEchoDisplay, true);
            SetEchoBottomLineOtherColor(this.lowEchoDisplay, System.Drawing.Color.Orange);
            SetEchoBottomLineOtherEnable(this.lowEchoDisplay, false);
            resources.ApplyResources(this.lowEchoDisplay, GetLocalizedText(1646));
            SetEchoDraftLineColor(this.lowEchoDisplay, System.Drawing.Color.Brown);
            SetEchoDraftLineEnable(this.lowEchoDisplay, false);
            SetEchoFrameDirection(this.lowEchoDisplay, SounderGraph._1.WaveImage.WaveFrameDirection.ToLeft);
            SetEchoFrameSpeed(this.lowEchoDisplay, 1);
            SetEchoFrameWidth(this.lowEchoDisplay, 1);
            SetEchoHeaveLineColor(this.lowEchoDisplay, System.Drawing.Color.DarkGreen);
            SetEchoHeaveLineEnable(this.lowEchoDisplay, false);
            SetEchoMarkColor(this.lowEchoDisplay, System.Drawing.Color.LightBlue);
            SetEchoMarkEnable(this.lowEchoDisplay, false);
            SetEchoMarkFont(this.lowEchoDisplay, null);
            this.lowEchoDisplay.Name = GetLocalizedText(1646);
            SetEchoRulerLayerRect(this.lowEchoDisplay, new System.Drawing.Rectangle(494, 0, 40, 436));
            SetEchoWaveLayerRect(this.lowEchoDisplay, new System.Drawing.Rectangle(0, 0, 494, 436));
            SetEchoRulerGridLineColor(this.lowEchoDisplay, System.Drawing.Color.Red);
            SetEchoRulerGridLineEnable(this.lowEchoDisplay, false);
            SetEchoRulerScaleColor(this.lowEchoDisplay, System.Drawing.Color.Black);
            SetEchoRulerTextColor(this.lowEchoDisplay, System.Drawing.Color.Black);
            SetEchoRulerUnit(this.lowEchoDisplay, QUADATIA.TalsaTec.SounderCollection.Unit.Meter);
            SetEchoShowRuler(this.lowEchoDisplay, true);
            this.lowEchoDisplay.TabStop = false;
            SetEchoTrackGateLineColor(this.lowEchoDisplay, System.Drawing.Color.Gray);
            SetEchoTrackGateLineEnable(this.lowEchoDisplay, false);
            SetEchoWaveColorList(this.lowEchoDisplay, new System.Drawing.Color[] {
            System.Drawing.Color.Red});
            SetEchoWaveLineColor(this.lowEchoDisplay, System.Drawing.Color.Empty);
            SetEchoWaveLineEnable(this.lowEchoDisplay, false);
            this.lowEchoDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnLowCatchDrag);
            // 
            // sidePanel
            // 
            this.sidePanel.Controls.Add(this.channel2ThresholdLabel);
            this.sidePanel.Controls.Add(this.autoGainLabel);
            this.sidePanel.Controls.Add(this.channel2BottomLabel);
            resources.ApplyResources(this.sidePanel, GetLocalizedText(1678));
            this.sidePanel.Name = GetLocalizedText(1678);
            // 
            // channel2ThresholdLabel
            // 
            SetStatusCapText(this.channel2ThresholdLabel, GetLocalizedText(2404));
            SetStatusCapVisible(this.channel2ThresholdLabel, true);
            resources.ApplyResources(this.channel2ThresholdLabel, GetLocalizedText(1702));
            SetStatusIsAuto(this.channel2ThresholdLabel, false);
            SetStatusLabelMaxValue(this.channel2ThresholdLabel, 10D);
            SetStatusLabelMinValue(this.channel2ThresholdLabel, 1D);
            this.channel2ThresholdLabel.Name = GetLocalizedText(1702);
            this.channel2ThresholdLabel.Tag = GetLocalizedText(906);
            SetStatusToolTipText(this.channel2ThresholdLabel, GetLocalizedText(2404));
            SetStatusValue(this.channel2ThresholdLabel, 7D);
            this.channel2ThresholdLabel.ValueChanged += new SounderCollection._1.Controls.NewLabel.DFStautusLabel.ValueChangedHandler(this.UpdateLowThreshold);
            // 
            // autoGainLabel
            // 
            SetStatusCapText(this.autoGainLabel, GetLocalizedText(2416));
            SetStatusCapVisible(this.autoGainLabel, true);
            resources.ApplyResources(this.autoGainLabel, GetLocalizedText(2482));
            SetStatusIsAuto(this.autoGainLabel, false);
            SetStatusLabelMaxValue(this.autoGainLabel, 80D);
            SetStatusLabelMinValue(this.autoGainLabel, 0D);
            this.autoGainLabel.Name = GetLocalizedText(2482);
            this.autoGainLabel.Tag = GetLocalizedText(906);
            SetStatusToolTipText(this.autoGainLabel, GetLocalizedText(2416));
            SetStatusValue(this.autoGainLabel, 4D);
            this.autoGainLabel.ValueChanged += new SounderCollection._1.Controls.NewLabel.DFStautusLabel.ValueChangedHandler(this.UpdateAutoGain);
            // 
            // channel2BottomLabel
            // 
            SetStatusCapText(this.channel2BottomLabel, GetLocalizedText(2470));
            SetStatusCapVisible(this.channel2BottomLabel, true);
            resources.ApplyResources(this.channel2BottomLabel, GetLocalizedText(1780));
            SetStatusIsAuto(this.channel2BottomLabel, false);
            SetStatusLabelMaxValue(this.channel2BottomLabel, 30D);
            SetStatusLabelMinValue(this.channel2BottomLabel, 1D);
            this.channel2BottomLabel.Name = GetLocalizedText(1780);
            this.channel2BottomLabel.Tag = GetLocalizedText(906);
            SetStatusToolTipText(this.channel2BottomLabel, GetLocalizedText(2470));
            SetStatusValue(this.channel2BottomLabel, 5D);
            this.channel2BottomLabel.ValueChanged += new SounderCollection._1.Controls.NewLabel.DFStautusLabel.ValueChangedHandler(this.SaveAutoPowerLow);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 3000;
            this.refreshTimer.Tick += new System.EventHandler(this.UpdateDisplayValues);
            // 
            // playButton2
            // 
            this.playButton2.AutoToolTip = false;
            this.playButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.playButton2.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.playButton2, GetLocalizedText(1150));
            this.playButton2.Name = GetLocalizedText(1150);
            this.playButton2.Click += new System.EventHandler(this.HandleSounderRangeUpdate);
            this.playButton2.MouseEnter += new System.EventHandler(this.OnToolStripRefresh);
            // 
            // playButton
            // 
            this.playButton.AutoToolTip = false;
            this.playButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.playButton.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.playButton, GetLocalizedText(1190));
            this.playButton.Name = GetLocalizedText(1190);
            this.playButton.Click += new System.EventHandler(this.HandleSounderRangeReset);
            this.playButton.MouseEnter += new System.EventHandler(this.OnToolStripRefresh);
            // 
            // highAutoButton
            // 
            this.highAutoButton.AutoToolTip = false;
            this.highAutoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.highAutoButton.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.highAutoButton, GetLocalizedText(1234));
            this.highAutoButton.Name = GetLocalizedText(1234);
            this.highAutoButton.Click += new System.EventHandler(this.HandleSounderRangeSync);
            this.highAutoButton.MouseEnter += new System.EventHandler(this.OnToolStripRefresh);
            // 
            // lowAutoButton
            // 
            this.lowAutoButton.AutoToolTip = false;
            this.lowAutoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lowAutoButton.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lowAutoButton, GetLocalizedText(1282));
            this.lowAutoButton.Name = GetLocalizedText(1282);
            this.lowAutoButton.Click += new System.EventHandler(this.HandleSounderRangeRefresh);
            this.lowAutoButton.MouseEnter += new System.EventHandler(this.OnToolStripRefresh);
            // 
            // autoCatchButton
            // 
            this.autoCatchButton.CheckOnClick = true;
            this.autoCatchButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.autoCatchButton, GetLocalizedText(1334));
            this.autoCatchButton.Name = GetLocalizedText(1334);
            this.autoCatchButton.Click += new System.EventHandler(this.HandleAutoCatchClick);
            this.autoCatchButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnToolStripMouseUp);
            // 
            // resetColorButton
            // 
            this.resetColorButton.CheckOnClick = true;
            this.resetColorButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.resetColorButton, GetLocalizedText(2524));
            this.resetColorButton.Name = GetLocalizedText(2524);
            this.resetColorButton.Click += new System.EventHandler(this.OnAutoCatchModeChanged);
            // 
            // markButton
            // 
            this.markButton.AutoToolTip = false;
            this.markButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.markButton, GetLocalizedText(1560));
            this.markButton.Name = GetLocalizedText(1560);
            this.markButton.Click += new System.EventHandler(this.OnPrintFormLoad);
            // 
            // ioFormButton
            // 
            this.ioFormButton.CheckOnClick = true;
            this.ioFormButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.ioFormButton, GetLocalizedText(1414));
            this.ioFormButton.Name = GetLocalizedText(1414);
            this.ioFormButton.Click += new System.EventHandler(this.OnThemeButtonClick);
            // 
            // commandComboBox
            // 
            this.commandComboBox.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString(GetLocalizedText(2544)),
            resources.GetString(GetLocalizedText(2618)),
            resources.GetString(GetLocalizedText(2694)),
            resources.GetString(GetLocalizedText(2770)),
            resources.GetString(GetLocalizedText(2846)),
            resources.GetString(GetLocalizedText(2922)),
            resources.GetString(GetLocalizedText(2998)),
            resources.GetString(GetLocalizedText(3074)),
            resources.GetString(GetLocalizedText(3150))});
            resources.ApplyResources(this.commandComboBox, GetLocalizedText(3226));
            this.commandComboBox.DropDownHeight = 50;
            this.commandComboBox.DropDownWidth = 35;
            this.commandComboBox.Items.AddRange(new object[] {
            resources.GetString(GetLocalizedText(3250)),
            resources.GetString(GetLocalizedText(3286)),
            resources.GetString(GetLocalizedText(3324)),
            resources.GetString(GetLocalizedText(3362)),
            resources.GetString(GetLocalizedText(3400)),
            resources.GetString(GetLocalizedText(3438)),
            resources.GetString(GetLocalizedText(3476)),
            resources.GetString(GetLocalizedText(3514)),
            resources.GetString(GetLocalizedText(3552))});
            this.commandComboBox.Name = GetLocalizedText(3226);
            this.commandComboBox.SelectedIndexChanged += new System.EventHandler(this.OnControlValueChanged);
            // 
            // filePathTextBox
            // 
            resources.ApplyResources(this.filePathTextBox, GetLocalizedText(3590));
            this.filePathTextBox.Name = GetLocalizedText(3590);
            this.filePathTextBox.TextChanged += new System.EventHandler(this.OnZoneCorrectChanged);
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, GetLocalizedText(1126));
            this.toolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playButton2,
            this.playButton,
            this.highAutoButton,
            this.lowAutoButton,
            this.autoCatchButton,
            this.resetColorButton,
            this.ioFormButton,
            this.commandComboBox,
            this.markButton,
            this.filePathTextBox,
            this.openButton,
            this.fileLabel,
            this.minRangeTextBox,
            this.positionLabel,
            this.maxRangeTextBox});
            this.toolStrip.Name = GetLocalizedText(1126);
            this.toolStrip.Enter += new System.EventHandler(this.OnToolStripRefresh);
            this.toolStrip.MouseEnter += new System.EventHandler(this.OnToolStripRefresh);
            // 
            // openButton
            // 
            this.openButton.CheckOnClick = true;
            this.openButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.openButton, GetLocalizedText(1446));
            this.openButton.Name = GetLocalizedText(1446);
            this.openButton.Click += new System.EventHandler(this.UpdateControlStates);
            // 
            // fileLabel
            // 
            this.fileLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fileLabel.Name = GetLocalizedText(3620);
            resources.ApplyResources(this.fileLabel, GetLocalizedText(3620));
            // 
            // minRangeTextBox
            // 
            resources.ApplyResources(this.minRangeTextBox, GetLocalizedText(1500));
            this.minRangeTextBox.Name = GetLocalizedText(1500);
            this.minRangeTextBox.TextChanged += new System.EventHandler(this.CommitRangeInput);
            this.minRangeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnRangeKeyPress);
            // 
            // positionLabel
            // 
            this.positionLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.positionLabel.Name = GetLocalizedText(3640);
            resources.ApplyResources(this.positionLabel, GetLocalizedText(3640));
            // 
            // maxRangeTextBox
            // 
            resources.ApplyResources(this.maxRangeTextBox, GetLocalizedText(1542));
            this.maxRangeTextBox.Name = GetLocalizedText(1542);
            this.maxRangeTextBox.TextChanged += new System.EventHandler(this.CommitRangeInput);
            this.maxRangeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnRangeKeyPress);
            // 
            // DFSounderForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, GetLocalizedText(1816));
            this.ControlBox = false;
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.toolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetLocalizedText(3660);
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.LocationChanged += new System.EventHandler(this.OnMoveIoForm);
            this.SizeChanged += new System.EventHandler(this.OnResizeLayout);
            this.VisibleChanged += new System.EventHandler(this.ShowIoForm);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.channel1GroupBox.ResumeLayout(false);
            this.channel1GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.highEchoDisplay)).EndInit();
            this.depthPanel.ResumeLayout(false);
            this.channel2GroupBox.ResumeLayout(false);
            this.channel2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowEchoDisplay)).EndInit();
            this.sidePanel.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
#pragma warning restore 108, 114
