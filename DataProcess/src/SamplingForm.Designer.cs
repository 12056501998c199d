namespace DataProcess
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class SamplingForm : System.Windows.Forms.Form
    {
        //窗体设计器自动机产生的代码源
		#region Windows 窗体设计器自动产生的代码


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
          new  ComponentResourceManager(typeof(SamplingForm));
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.heightEdit = new DataCorrect.Controls.UserHeightEdit();
            this.sideToolStrip = new System.Windows.Forms.ToolStrip();
            this.sideZoomInButton = new System.Windows.Forms.ToolStripButton();
            this.sideZoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.sideFitButton = new System.Windows.Forms.ToolStripButton();
            this.sideHelpButton = new System.Windows.Forms.ToolStripButton();
            this.sideSamplingButton = new System.Windows.Forms.ToolStripButton();
            this.depthControl = new DepthControl();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.rangeAutoButton = new System.Windows.Forms.ToolStripButton();
            this.rangeFixedButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRulerUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRulerDown = new System.Windows.Forms.ToolStripButton();
            this.helpButton = new System.Windows.Forms.ToolStripButton();
            this.rangeFitButton = new System.Windows.Forms.ToolStripButton();
            this.depthTextButton = new System.Windows.Forms.ToolStripButton();
            this.clearButton = new System.Windows.Forms.ToolStripButton();
            this.firstSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpButton = new System.Windows.Forms.ToolStripButton();
            this.addLineButton = new System.Windows.Forms.ToolStripButton();
            this.gridButton = new System.Windows.Forms.ToolStripButton();
            this.moveLowerButton = new System.Windows.Forms.ToolStripButton();
            this.deleteLineButton = new System.Windows.Forms.ToolStripButton();
            this.secondSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPre = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
            this.thirdSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.fitButton = new System.Windows.Forms.ToolStripButton();
            this.sampleButton = new System.Windows.Forms.ToolStripButton();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.viewPanel = new System.Windows.Forms.Panel();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusPositionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.fileNameLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusTextLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.timeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusModeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusFileLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusHintLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.depth0Label = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusUnitLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.firstDepthEditLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.samplingStateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.depth1Label = new System.Windows.Forms.ToolStripStatusLabel();
            this.samplingActiveLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.secondDepthEditLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusZoneLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusScaleLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusCursorLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.sampleNorthLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusDepthLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.sampleEastLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.exportSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.sideToolStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.chartPanel.SuspendLayout();
            this.viewPanel.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainSplitContainer
            // 
            resources.ApplyResources(this.mainSplitContainer, GetResourceString(3574));
            this.mainSplitContainer.Name = GetResourceString(3574);
            // 
            // mainSplitContainer.Panel1
            // 
            resources.ApplyResources(this.mainSplitContainer.Panel1, GetResourceString(3608));
            this.mainSplitContainer.Panel1.Controls.Add(this.heightEdit);
            this.mainSplitContainer.Panel1.Controls.Add(this.sideToolStrip);
            this.toolTip.SetToolTip(this.mainSplitContainer.Panel1, resources.GetString(GetResourceString(3656)));
            // 
            // mainSplitContainer.Panel2
            // 
            resources.ApplyResources(this.mainSplitContainer.Panel2, GetResourceString(3720));
            this.mainSplitContainer.Panel2.Controls.Add(this.depthControl);
            this.toolTip.SetToolTip(this.mainSplitContainer.Panel2, resources.GetString(GetResourceString(3768)));
            this.toolTip.SetToolTip(this.mainSplitContainer, resources.GetString(GetResourceString(3832)));
            // 
            // heightEdit
            // 
            resources.ApplyResources(this.heightEdit, GetResourceString(3882));
            SetDataType(this.heightEdit, DataCorrect.Controls.DataType.Height);
            SetRulerRangeLineVisible(this.heightEdit, false);
            SetVerticalLineVisible(this.heightEdit, false);
            SetEditEnabled(this.heightEdit, false);
            SetHorizontalScale(this.heightEdit, 2.5);
            this.heightEdit.Name = GetResourceString(3882);
            SetHeightPoints(this.heightEdit, new DataCorrect.Controls.HeightDepthCorrection[0]);
            SetProportion(this.heightEdit, 1000);
            SetHeightBarVisible(this.heightEdit, false);
            SetHorizontalBarVisible(this.heightEdit, false);
            this.toolTip.SetToolTip(this.heightEdit, resources.GetString(GetResourceString(3916)));
            SetWaveLength(this.heightEdit, 0);
            // 
            // sideToolStrip
            // 
            resources.ApplyResources(this.sideToolStrip, GetResourceString(3966));
            this.sideToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sideZoomInButton,
            this.sideZoomOutButton,
            this.sideFitButton,
            this.sideHelpButton,
            this.sideSamplingButton});
            this.sideToolStrip.Name = GetResourceString(3966);
            this.toolTip.SetToolTip(this.sideToolStrip, resources.GetString(GetResourceString(4000)));
            // 
            // sideZoomInButton
            // 
            resources.ApplyResources(this.sideZoomInButton, GetResourceString(4050));
            this.sideZoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sideZoomInButton.Image = GetFifthResource();
            this.sideZoomInButton.Name = GetResourceString(4050);
            this.sideZoomInButton.Click += new System.EventHandler(this.OnHeightEditEnabled);
            // 
            // sideZoomOutButton
            // 
            resources.ApplyResources(this.sideZoomOutButton, GetResourceString(4076));
            this.sideZoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sideZoomOutButton.Image = GetSixthResource();
            this.sideZoomOutButton.Name = GetResourceString(4076);
            this.sideZoomOutButton.Click += new System.EventHandler(this.OnDepthEditEnabled);
            // 
            // sideFitButton
            // 
            resources.ApplyResources(this.sideFitButton, GetResourceString(4106));
            this.sideFitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sideFitButton.Image = GetSeventhResource();
            this.sideFitButton.Name = GetResourceString(4106);
            this.sideFitButton.Click += new System.EventHandler(this.OnHeightEditRefresh);
            // 
            // sideHelpButton
            // 
            resources.ApplyResources(this.sideHelpButton, GetResourceString(4140));
            this.sideHelpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sideHelpButton.Image = GetEighthResource();
            this.sideHelpButton.Name = GetResourceString(4140);
            this.sideHelpButton.Click += new System.EventHandler(this.OnHeightEditChanged);
            // 
            // sideSamplingButton
            // 
            resources.ApplyResources(this.sideSamplingButton, GetResourceString(4178));
            this.sideSamplingButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sideSamplingButton.Name = GetResourceString(4178);
            this.sideSamplingButton.Click += new System.EventHandler(this.OpenFixCorrectForm);
            // 
            // depthControl
            // 
            resources.ApplyResources(this.depthControl, GetResourceString(4210));
            SetDepthModel(this.depthControl, DepthModel.SingleModel);
            SetEditModel(this.depthControl, SamplingEditModel.Nothing);
            SetShowDoubleWave(this.depthControl, false);
            SetLineShown(this.depthControl, false);
            SetShowWave(this.depthControl, false);
            this.depthControl.Name = GetResourceString(4210);
            SetDepthOffset(this.depthControl, 0);
            SetRulerHeight(this.depthControl, 30);
            SetStartPointIndex(this.depthControl, 0);
            SetTScale(this.depthControl, 25d);
            SetTimeInterval(this.depthControl, 2d);
            this.toolTip.SetToolTip(this.depthControl, resources.GetString(GetResourceString(4238)));
            // 
            // mainToolStrip
            // 
            resources.ApplyResources(this.mainToolStrip, GetResourceString(4282));
            this.mainToolStrip.BackColor = System.Drawing.SystemColors.ControlDark;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rangeAutoButton,
            this.rangeFixedButton,
            this.toolStripButtonRulerUp,
            this.toolStripButtonRulerDown,
            this.helpButton,
            this.rangeFitButton,
            this.depthTextButton,
            this.clearButton,
            this.firstSeparator,
            this.moveUpButton,
            this.addLineButton,
            this.gridButton,
            this.moveLowerButton,
            this.deleteLineButton,
            this.secondSeparator,
            this.toolStripButtonPre,
            this.toolStripButtonNext,
            this.thirdSeparator,
            this.fitButton,
            this.sampleButton});
            this.mainToolStrip.Name = GetResourceString(4282);
            this.toolTip.SetToolTip(this.mainToolStrip, resources.GetString(GetResourceString(4320)));
            // 
            // rangeAutoButton
            // 
            resources.ApplyResources(this.rangeAutoButton, GetResourceString(4374));
            this.rangeAutoButton.ForeColor = System.Drawing.Color.White;
            this.rangeAutoButton.Name = GetResourceString(4374);
            this.rangeAutoButton.Click += new System.EventHandler(this.RangeButtonClicked);
            // 
            // rangeFixedButton
            // 
            resources.ApplyResources(this.rangeFixedButton, GetResourceString(4406));
            this.rangeFixedButton.ForeColor = System.Drawing.Color.White;
            this.rangeFixedButton.Name = GetResourceString(4406);
            this.rangeFixedButton.Click += new System.EventHandler(this.RangeButtonClicked);
            // 
            // toolStripButtonRulerUp
            // 
            resources.ApplyResources(this.toolStripButtonRulerUp, GetResourceString(4442));
            this.toolStripButtonRulerUp.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonRulerUp.Image = GetSeventhResource();
            this.toolStripButtonRulerUp.Name = GetResourceString(4442);
            this.toolStripButtonRulerUp.Click += new System.EventHandler(this.ShiftRangeUpClicked);
            // 
            // toolStripButtonRulerDown
            // 
            resources.ApplyResources(this.toolStripButtonRulerDown, GetResourceString(4490));
            this.toolStripButtonRulerDown.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonRulerDown.Image = GetEighthResource();
            this.toolStripButtonRulerDown.Name = GetResourceString(4490);
            this.toolStripButtonRulerDown.Click += new System.EventHandler(this.ShiftRangeDownClicked);
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, GetResourceString(4542));
            this.helpButton.ForeColor = System.Drawing.Color.White;
            this.helpButton.Image = GetNinthResource();
            this.helpButton.Name = GetResourceString(4542);
            this.helpButton.Click += new System.EventHandler(this.RangeButtonClicked);
            // 
            // rangeFitButton
            // 
            resources.ApplyResources(this.rangeFitButton, GetResourceString(4580));
            this.rangeFitButton.ForeColor = System.Drawing.Color.White;
            this.rangeFitButton.Image = GetTenthResource();
            this.rangeFitButton.Name = GetResourceString(4580);
            this.rangeFitButton.Click += new System.EventHandler(this.RangeButtonClicked);
            // 
            // depthTextButton
            // 
            resources.ApplyResources(this.depthTextButton, GetResourceString(4618));
            this.depthTextButton.ForeColor = System.Drawing.Color.White;
            this.depthTextButton.Name = GetResourceString(4618);
            this.depthTextButton.Click += new System.EventHandler(this.UpdateHeightLabel);
            // 
            // clearButton
            // 
            resources.ApplyResources(this.clearButton, GetResourceString(4656));
            this.clearButton.ForeColor = System.Drawing.Color.White;
            this.clearButton.Image = GetEleventhResource();
            this.clearButton.Name = GetResourceString(4656);
            this.clearButton.Click += new System.EventHandler(this.UpdateControlStates);
            // 
            // firstSeparator
            // 
            resources.ApplyResources(this.firstSeparator, GetResourceString(4700));
            this.firstSeparator.Name = GetResourceString(4700);
            // 
            // moveUpButton
            // 
            resources.ApplyResources(this.moveUpButton, GetResourceString(4742));
            this.moveUpButton.ForeColor = System.Drawing.Color.White;
            this.moveUpButton.Image = GetTwelfthResource();
            this.moveUpButton.Name = GetResourceString(4742);
            this.moveUpButton.CheckedChanged += new System.EventHandler(this.SetButtonCaption);
            this.moveUpButton.Click += new System.EventHandler(this.MoveHighDepthClicked);
            // 
            // addLineButton
            // 
            resources.ApplyResources(this.addLineButton, GetResourceString(4782));
            this.addLineButton.ForeColor = System.Drawing.Color.White;
            this.addLineButton.Name = GetResourceString(4782);
            this.addLineButton.CheckedChanged += new System.EventHandler(this.SetButtonCaption);
            this.addLineButton.Click += new System.EventHandler(this.MoveLowDepthClicked);
            // 
            // gridButton
            // 
            resources.ApplyResources(this.gridButton, GetResourceString(4818));
            this.gridButton.ForeColor = System.Drawing.Color.White;
            this.gridButton.Image = GetTwelfthResource();
            this.gridButton.Name = GetResourceString(4818);
            this.gridButton.CheckedChanged += new System.EventHandler(this.SetButtonCaption);
            this.gridButton.Click += new System.EventHandler(this.ToggleSamplingClicked);
            // 
            // moveLowerButton
            // 
            resources.ApplyResources(this.moveLowerButton, GetResourceString(4862));
            this.moveLowerButton.ForeColor = System.Drawing.Color.White;
            this.moveLowerButton.Image = GetThirteenthResource();
            this.moveLowerButton.Name = GetResourceString(4862);
            this.moveLowerButton.CheckedChanged += new System.EventHandler(this.SetButtonCaption);
            this.moveLowerButton.Click += new System.EventHandler(this.AddSampleLineClicked);
            // 
            // deleteLineButton
            // 
            resources.ApplyResources(this.deleteLineButton, GetResourceString(4906));
            this.deleteLineButton.ForeColor = System.Drawing.Color.White;
            this.deleteLineButton.Image = GetFourteenthResource();
            this.deleteLineButton.Name = GetResourceString(4906);
            this.deleteLineButton.CheckedChanged += new System.EventHandler(this.RefreshButtonCaption);
            this.deleteLineButton.Click += new System.EventHandler(this.DeleteSampleLineClicked);
            // 
            // secondSeparator
            // 
            resources.ApplyResources(this.secondSeparator, GetResourceString(4968));
            this.secondSeparator.Name = GetResourceString(4968);
            // 
            // toolStripButtonPre
            // 
            resources.ApplyResources(this.toolStripButtonPre, GetResourceString(5010));
            this.toolStripButtonPre.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonPre.Image = GetFifteenthResource();
            this.toolStripButtonPre.Name = GetResourceString(5010);
            this.toolStripButtonPre.Click += new System.EventHandler(this.PreviousErrorClicked);
            // 
            // toolStripButtonNext
            // 
            resources.ApplyResources(this.toolStripButtonNext, GetResourceString(5050));
            this.toolStripButtonNext.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonNext.Image = GetSixteenthResource();
            this.toolStripButtonNext.Name = GetResourceString(5050);
            this.toolStripButtonNext.Click += new System.EventHandler(this.NextErrorClicked);
            // 
            // thirdSeparator
            // 
            resources.ApplyResources(this.thirdSeparator, GetResourceString(5092));
            this.thirdSeparator.Name = GetResourceString(5092);
            // 
            // fitButton
            // 
            resources.ApplyResources(this.fitButton, GetResourceString(5134));
            this.fitButton.ForeColor = System.Drawing.Color.White;
            this.fitButton.Name = GetResourceString(5134);
            this.fitButton.Click += new System.EventHandler(this.RangeButtonClicked);
            // 
            // sampleButton
            // 
            resources.ApplyResources(this.sampleButton, GetResourceString(5172));
            this.sampleButton.ForeColor = System.Drawing.Color.White;
            this.sampleButton.Name = GetResourceString(5172);
            this.sampleButton.Click += new System.EventHandler(this.OnIntelligentProcessClick);
            // 
            // chartPanel
            // 
            resources.ApplyResources(this.chartPanel, GetResourceString(422));
            this.chartPanel.Controls.Add(this.viewPanel);
            this.chartPanel.Controls.Add(this.statusPanel);
            this.chartPanel.Controls.Add(this.mainToolStrip);
            this.chartPanel.Name = GetResourceString(422);
            this.toolTip.SetToolTip(this.chartPanel, resources.GetString(GetResourceString(5208)));
            // 
            // viewPanel
            // 
            resources.ApplyResources(this.viewPanel, GetResourceString(5240));
            this.viewPanel.Controls.Add(this.mainSplitContainer);
            this.viewPanel.Name = GetResourceString(5240);
            this.toolTip.SetToolTip(this.viewPanel, resources.GetString(GetResourceString(5270)));
            // 
            // statusPanel
            // 
            resources.ApplyResources(this.statusPanel, GetResourceString(5316));
            this.statusPanel.Controls.Add(this.statusBar);
            this.statusPanel.Name = GetResourceString(5316);
            this.toolTip.SetToolTip(this.statusPanel, resources.GetString(GetResourceString(5344)));
            // 
            // statusBar
            // 
            resources.ApplyResources(this.statusBar, GetResourceString(5388));
            this.statusBar.BackColor = System.Drawing.SystemColors.Control;
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusPositionLabel,
            this.fileNameLabel,
            this.statusTextLabel,
            this.timeLabel,
            this.statusModeLabel,
            this.statusFileLabel,
            this.statusHintLabel,
            this.depth0Label,
            this.statusUnitLabel,
            this.firstDepthEditLabel,
            this.samplingStateLabel,
            this.depth1Label,
            this.samplingActiveLabel,
            this.secondDepthEditLabel,
            this.statusZoneLabel,
            this.statusScaleLabel,
            this.statusCursorLabel,
            this.sampleNorthLabel,
            this.statusDepthLabel,
            this.sampleEastLabel,
            this.exportSplitButton});
            this.statusBar.Name = GetResourceString(5388);
            this.statusBar.ShowItemToolTips = true;
            this.toolTip.SetToolTip(this.statusBar, resources.GetString(GetResourceString(5430)));
            // 
            // statusPositionLabel
            // 
            resources.ApplyResources(this.statusPositionLabel, GetResourceString(5488));
            this.statusPositionLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.statusPositionLabel.Name = GetResourceString(5488);
            // 
            // fileNameLabel
            // 
            resources.ApplyResources(this.fileNameLabel, GetResourceString(5534));
            this.fileNameLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.fileNameLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fileNameLabel.Name = GetResourceString(5534);
            // 
            // statusTextLabel
            // 
            resources.ApplyResources(this.statusTextLabel, GetResourceString(5582));
            this.statusTextLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.statusTextLabel.Name = GetResourceString(5582);
            // 
            // timeLabel
            // 
            resources.ApplyResources(this.timeLabel, GetResourceString(5628));
            this.timeLabel.AutoToolTip = true;
            this.timeLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.timeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.timeLabel.Name = GetResourceString(5628);
            // 
            // statusModeLabel
            // 
            resources.ApplyResources(this.statusModeLabel, GetResourceString(5676));
            this.statusModeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.statusModeLabel.Name = GetResourceString(5676);
            // 
            // statusFileLabel
            // 
            resources.ApplyResources(this.statusFileLabel, GetResourceString(5722));
            this.statusFileLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusFileLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.statusFileLabel.Name = GetResourceString(5722);
            // 
            // statusHintLabel
            // 
            resources.ApplyResources(this.statusHintLabel, GetResourceString(5772));
            this.statusHintLabel.Name = GetResourceString(5772);
            // 
            // depth0Label
            // 
            resources.ApplyResources(this.depth0Label, GetResourceString(5818));
            this.depth0Label.Name = GetResourceString(5818);
            // 
            // statusUnitLabel
            // 
            resources.ApplyResources(this.statusUnitLabel, GetResourceString(5878));
            this.statusUnitLabel.Name = GetResourceString(5878);
            // 
            // firstDepthEditLabel
            // 
            resources.ApplyResources(this.firstDepthEditLabel, GetResourceString(5924));
            this.firstDepthEditLabel.Name = GetResourceString(5924);
            // 
            // samplingStateLabel
            // 
            resources.ApplyResources(this.samplingStateLabel, GetResourceString(5986));
            this.samplingStateLabel.Name = GetResourceString(5986);
            // 
            // depth1Label
            // 
            resources.ApplyResources(this.depth1Label, GetResourceString(6032));
            this.depth1Label.Name = GetResourceString(6032);
            // 
            // samplingActiveLabel
            // 
            resources.ApplyResources(this.samplingActiveLabel, GetResourceString(6094));
            this.samplingActiveLabel.Name = GetResourceString(6094);
            // 
            // secondDepthEditLabel
            // 
            resources.ApplyResources(this.secondDepthEditLabel, GetResourceString(6140));
            this.secondDepthEditLabel.Name = GetResourceString(6140);
            // 
            // statusZoneLabel
            // 
            resources.ApplyResources(this.statusZoneLabel, GetResourceString(6204));
            this.statusZoneLabel.Name = GetResourceString(6204);
            // 
            // statusScaleLabel
            // 
            resources.ApplyResources(this.statusScaleLabel, GetResourceString(6250));
            this.statusScaleLabel.Name = GetResourceString(6250);
            // 
            // statusCursorLabel
            // 
            resources.ApplyResources(this.statusCursorLabel, GetResourceString(6312));
            this.statusCursorLabel.Name = GetResourceString(6312);
            // 
            // sampleNorthLabel
            // 
            resources.ApplyResources(this.sampleNorthLabel, GetResourceString(6334));
            this.sampleNorthLabel.Name = GetResourceString(6334);
            // 
            // statusDepthLabel
            // 
            resources.ApplyResources(this.statusDepthLabel, GetResourceString(6366));
            this.statusDepthLabel.Name = GetResourceString(6366);
            // 
            // sampleEastLabel
            // 
            resources.ApplyResources(this.sampleEastLabel, GetResourceString(6388));
            this.sampleEastLabel.Name = GetResourceString(6388);
            // 
            // exportSplitButton
            // 
            resources.ApplyResources(this.exportSplitButton, GetResourceString(6420));
            this.exportSplitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.exportSplitButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.exportSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportSplitButton.Name = GetResourceString(6420);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = GetResourceString(6438);
            resources.ApplyResources(this.saveFileDialog, GetResourceString(6448));
            // 
            // SamplingForm
            // 
            resources.ApplyResources(this, GetResourceString(268));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.chartPanel);
            this.Name = GetResourceString(6482);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTip(this, resources.GetString(GetResourceString(6510)));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnViewResized);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.sideToolStrip.ResumeLayout(false);
            this.sideToolStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.chartPanel.ResumeLayout(false);
            this.viewPanel.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
