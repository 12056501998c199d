/*
 * Shows sounding records in a DepthControl chart next to a UserHeightEdit strip, with toolbars and
 * status labels for the selected point. The constructor connects the two controls in both
 * directions. A depth-control click forwards start numbers to the height edit, and a height-edit
 * selection updates the labels and marshals a start number back to the form. Mouse-move and value
 * callbacks from these controls are applied through Invoke, so the label and start-number updates
 * run on the UI thread. OnLoad starts a background thread running RefreshSampling. The software
 * type in HiMaxSys decides which buttons, status labels and wave display are visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DataProcess.Controls;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderDataIO;
using ControlLib;

namespace DataProcess
{
	public partial class SamplingForm : Form
    {
        /// <summary>
        /// Starts empty; currentErrPos starts at -1, so no entry is selected at first.
        /// </summary>
        protected int[] ErrPosArray;

        protected int currentErrPos;

        /// <summary>
        /// The set handed to depthControl.SamplingDepth by btnSampling_Click, which then flags it
        /// as sampling.
        /// </summary>
        private SamplingSet samplingSet;

		/// <summary>
		/// Built in the constructor only when a project path exists; otherwise it stays null.
		/// </summary>
		public SamplingClass samplingcls;

        private bool dataSaved = false;

        public RecordLimit m_GPSConditions;

        private SounderDataFile sounderDataFile;

        /// <summary>
        /// Runs RefreshSampling off the UI thread; created and started in OnLoad.
        /// </summary>
        private Thread loadThread;

		/// <summary>
		/// Backing delegate for the PointSelected event; RaisePointSelected invokes it.
		/// </summary>
		public DepthControl.MouseDownEventHandle PointSelectedHander;

        private IContainer components;

        private ToolStrip mainToolStrip;

        private Panel chartPanel;

        private ToolStripButton rangeAutoButton;

        private ToolStripButton rangeFixedButton;

        private ToolStripButton fitButton;

        private ToolStripButton addLineButton;

        private ToolStripButton depthTextButton;

        private ToolStripButton helpButton;

        private ToolStripButton rangeFitButton;

        private Panel statusPanel;

        private StatusStrip statusBar;

        private ToolStripStatusLabel statusTextLabel;

        private ToolStripStatusLabel timeLabel;

        private ToolStripStatusLabel statusModeLabel;

        private ToolStripStatusLabel statusFileLabel;

        private ToolStripStatusLabel statusPositionLabel;

        private ToolStripStatusLabel fileNameLabel;

        private ToolStripButton moveUpButton;

        private ToolStripButton moveLowerButton;

        private ToolStripSeparator firstSeparator;

        private ToolStripSeparator secondSeparator;

        private SaveFileDialog saveFileDialog;

        private ToolStripSeparator thirdSeparator;

        protected ToolStripButton toolStripButtonPre;

        protected ToolStripButton toolStripButtonNext;

        private Panel viewPanel;

        protected ToolStripButton toolStripButtonRulerUp;

        protected ToolStripButton toolStripButtonRulerDown;

        private System.Windows.Forms.ToolTip toolTip;

        private System.Windows.Forms.ToolStripButton deleteLineButton;
        /// <summary>
        /// Subscribers are combined into and removed from the public PointSelectedHander field, so
        /// code that assigns that field directly also changes who receives the event.
        /// </summary>
        public event DepthControl.MouseDownEventHandle PointSelected
        {
            add
            {
                this.PointSelectedHander = (DepthControl.MouseDownEventHandle)Delegate.Combine(this.PointSelectedHander, value);
            }
            remove
            {
                this.PointSelectedHander = (DepthControl.MouseDownEventHandle)Delegate.Remove(this.PointSelectedHander, value);
            }
        }

        public SamplingClass SamplingCls
        {
            get
            {
                return this.samplingcls;
            }
        }

        public SamplingSet SamplingDataSet
        {
            get
            {
                return this.samplingSet;
            }
        }

        private ToolStripStatusLabel statusHintLabel;

        private ToolStripStatusLabel depth0Label;

        private ToolStripStatusLabel statusUnitLabel;

        private ToolStripStatusLabel firstDepthEditLabel;

        private ToolStripStatusLabel statusZoneLabel;

        private ToolStripStatusLabel statusScaleLabel;

        private ToolStripStatusLabel statusCursorLabel;

        private ToolStripStatusLabel sampleNorthLabel;

        private ToolStripStatusLabel statusDepthLabel;

        private ToolStripStatusLabel sampleEastLabel;

        private ToolStripButton gridButton;

        private SplitContainer mainSplitContainer;

        private ToolStrip sideToolStrip;

        private ToolStripButton sideZoomInButton;

        private ToolStripButton sideZoomOutButton;

        private ToolStripButton sideFitButton;

        private ToolStripButton sideHelpButton;

        private DepthControl depthControl;

        private DataCorrect.Controls.UserHeightEdit heightEdit;

        private ToolStripButton clearButton;

        private ToolStripStatusLabel samplingStateLabel;

        private ToolStripStatusLabel depth1Label;

        private ToolStripStatusLabel samplingActiveLabel;

        private ToolStripStatusLabel secondDepthEditLabel;

        private ToolStripButton sideSamplingButton;

        private ToolStripSplitButton exportSplitButton;

        private ToolStripButton sampleButton;

        /// <summary>
        /// InitializeComponent must run before the handler hookups below, because heightEdit and
        /// depthControl are created there.
        /// </summary>
        public SamplingForm()
        {
            this.ErrPosArray = new int[0];
            this.currentErrPos = -1;
            this.samplingSet = new SamplingSet();
            // Records default to no fix limit until the caller sets other GPS conditions.
            this.m_GPSConditions = RecordLimit.None;
            this.InitializeComponent();
            AddSendInfoByIndexHandler(this.heightEdit, new DataCorrect.Controls.UserHeightEdit.SendByIndex(this.RefreshSampleLabels));
            AddHeightSetValHandler(this.heightEdit, new DataCorrect.Controls.UserHeightEdit.SetValue(this.OnHeightValueSet));
            AddOffsetXHandler(this.heightEdit, new DataCorrect.Controls.UserHeightEdit.OffsetXHandle(this.OnHeightOffsetChanged));
            this.depthControl.Dock = DockStyle.Fill;
            AddMoveMsgHandler(this.depthControl, new DepthControl.MouseMoveEventHandle(this.OnDepthUpdated));
            AddPointSelectedHandler(this.depthControl, new DepthControl.MouseDownEventHandle(this.RaisePointSelected));
            AddDepthSetValHandler(this.depthControl, new DepthControl.SetValue(this.UpdateDepthSample));
            // Both sampling files sit in the same directory as the current project file, and
            // samplingcls exists only when that path is non-empty.
            if (IsStringDifferent(GetCurrentProjectPath(), string.Empty))
            {
                string profilesPath = string.Concat(GetDirectoryOf(GetCurrentProjectPath()), "Sampling_Profiles.pročId");
                string pointPath = string.Concat(GetDirectoryOf(GetCurrentProjectPath()), "Sampling_Point.pročId");
                this.samplingcls = new SamplingClass(profilesPath, pointPath);
            }
            // In Cruise mode the clear button is hidden and the depth control stops drawing waves.
            if (HCollector.DataSturct.HiMaxSys.SoftwareType == HCollector.DataSturct.HiMaxType.HiMax_Cruise)
            {
                this.clearButton.Visible = false;
                SetShowWave(this.depthControl, false);
            }
            this.mainToolStrip.OverflowButton.DropDown.BackColor = SystemColors.ControlDark;
            this.mainToolStrip.OverflowButton.DropDown.ForeColor = Color.White;
            this.exportSplitButton.Click += new EventHandler(this.ShowLineInfo);
            // The second depth pair (depth1Label, secondDepthEditLabel) and the sampling state
            // labels are shown only for the Sweep software type.
            if (HCollector.DataSturct.HiMaxSys.SoftwareType != HCollector.DataSturct.HiMaxType.HiMax_Sweep)
            {
                this.samplingStateLabel.Visible = false;
                this.depth1Label.Visible = false;
                this.samplingActiveLabel.Visible = false;
                this.secondDepthEditLabel.Visible = false;
            }
            else
            {
                this.samplingStateLabel.Visible = true;
                this.depth1Label.Visible = true;
                this.samplingActiveLabel.Visible = true;
                this.secondDepthEditLabel.Visible = true;
            }
            // The return only skips the Red check below; it is the last step of the constructor.
            if (HCollector.DataSturct.HiMaxSys.SoftwareTypeDsg == HCollector.DataSturct.HiMaxSysDsg.HiMax_Blue)
            {
                this.fileNameLabel.Text = "S1452";
                return;
            }
            if (HCollector.DataSturct.HiMaxSys.SoftwareTypeDsg == HCollector.DataSturct.HiMaxSysDsg.HiMax_Red)
            {
                this.fileNameLabel.Text = "S1453";
            }
        }

        /// <summary>
        /// Draft and sound velocity come from the first record of m_WaveDataH, or of m_WaveDataL
        /// when H is empty, and stay 0 when both are empty. GNSS height is read only when
        /// samplingcls and its current file both exist. The LineInfo dialog is modal and centered
        /// on the screen.
        /// </summary>
        private void ShowLineInfo(object sender, EventArgs e)
        {
            double waveDraft = 0;
            double soundVelocity = 0;
            double gnssHeight = 0;
            if (GetWaveDataCount(this.depthControl.m_WaveDataH) != 0)
            {
                waveDraft = GetWaveDraft(this.depthControl.m_WaveDataH[0]);
                soundVelocity = GetSoundVelocity(this.depthControl.m_WaveDataH[0]);
            }
            else if (GetWaveDataCount(this.depthControl.m_WaveDataL) != 0)
            {
                waveDraft = GetWaveDraft(this.depthControl.m_WaveDataL[0]);
                soundVelocity = GetSoundVelocity(this.depthControl.m_WaveDataL[0]);
            }
            if (this.samplingcls != null && GetCurrentFile(this.samplingcls) != null)
            {
                gnssHeight = this.samplingcls.GNSSH;
            }

            LineInfo lineInfo = new LineInfo(gnssHeight, waveDraft, soundVelocity);
            lineInfo.StartPosition = FormStartPosition.CenterScreen;
            lineInfo.ShowDialog();
        }

        /// <summary>
        /// Passes the height edit's horizontal offset on to the depth control, so both views scroll
        /// together.
        /// </summary>
        private void OnHeightOffsetChanged(int val)
        {
            SetDepthOffset(this.depthControl, val);
        }

        /// <summary>
        /// Only index is used. A negative index is ignored, and any other value is applied through
        /// StartNumSetter on the UI thread by a blocking Invoke.
        /// </summary>
        private void OnHeightValueSet(int index, int longsapce, int shortspace, int offsetx)
        {
            SamplingForm.StartNumSetter setter = new SamplingForm.StartNumSetter();
            setter.OwnerForm = this;
            setter.val = index;
            if (setter.val >= 0)
            {
                base.Invoke(new Action(setter.ApplyStartNum));
            }
        }

        /// <summary>
        /// The reverse of OnHeightValueSet: a depth-control selection pushes the index and spacing
        /// into the height edit. Negative indexes are dropped here too.
        /// </summary>
        private void UpdateDepthSample(int index, int longSpace, int shortSpace, int offsetx)
        {
            if (index >= 0)
            {
                ApplyStartNumbers(this.heightEdit, index, longSpace, shortSpace, offsetx);
            }
        }

        /// <summary>
        /// Looks up the record at index in the depth control; when none is found, the labels keep
        /// their old values. Depth and edited depth for channels 0 and 1 are shown with two
        /// decimals, and the north and east coordinates with six.
        /// </summary>
        private void RefreshSampleLabels(int index)
        {
            ProcessData processData = (ProcessData)GetCrossByIndex(this.depthControl, index);
            if (processData != null)
            {
                SetItemText(this.timeLabel, ConvertToDateTime(processData.OriginalData.Time));
                this.depth0Label.Text = processData.DepthData.Depth[0].ToString("F2");
                this.firstDepthEditLabel.Text = processData.DepthData.Depth_Edit[0].ToString("F2");
                this.depth1Label.Text = processData.DepthData.Depth[1].ToString("F2");
                this.secondDepthEditLabel.Text = processData.DepthData.Depth_Edit[1].ToString("F2");
                this.sampleNorthLabel.Text = processData.OriginalData.SampleNorth.ToString("F6");
                this.sampleEastLabel.Text = processData.OriginalData.SampleEast.ToString("F6");
            }
        }

        /// <summary>
        /// The worker copies the UI thread's culture so number and date text it produces matches
        /// the form. As a background thread it does not keep the process alive when the form
        /// closes. It is never started in the designer.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.loadThread = new Thread(new ThreadStart(this.RefreshSampling));
            this.loadThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            this.loadThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            if (!base.DesignMode)
            {
                this.loadThread.IsBackground = true;
                this.loadThread.Start();
            }
        }

        /// <summary>
        /// Forces an immediate repaint once the form first appears.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Update();
        }

        /// <summary>
        /// Keeps the depth control the same size as its host panel whenever the panel is resized.
        /// </summary>
        private void OnViewResized(object sender, EventArgs e)
        {
            this.depthControl.Size = this.viewPanel.Size;
        }

        /// <summary>
        /// The file name label changes only when the file list is non-empty and a current file is
        /// set; otherwise it keeps its previous text.
        /// </summary>
        private void ShowCurrentFileName()
        {
            if (((Array)GetFileList(this.samplingcls)).Length > 0 && GetCurrentFile(this.samplingcls) != null)
            {
                this.fileNameLabel.Text = ((FileAttribute)GetCurrentFile(this.samplingcls)).FileName;
            }
        }

        /// <summary>
        /// Packs the callback arguments into a LabelUpdater and runs RefreshDepthLabels on the UI
        /// thread. Updates that arrive before the window handle exists are discarded.
        /// </summary>
        private void OnDepthUpdated(DepthUpdata updata, ProcessData depthData, int index)
        {
            SamplingForm.LabelUpdater updater = new SamplingForm.LabelUpdater();
            updater.HostForm = this;
            updater.DepthSample = updata;
            updater.depthData = depthData;
            updater.index = index;
            if (this.IsHandleCreated)
            {
                base.Invoke(new EventHandler(updater.RefreshDepthLabels));
            }
        }

		/// <summary>
		/// Re-raises the depth control's mouse-down to PointSelected subscribers, with this form as
		/// sender instead of the control.
		/// </summary>
		private void RaisePointSelected(object sender, ProcessData dataSet)
		{
			if (this.PointSelectedHander != null)
			{
				DepthControl.MouseDownEventHandle pointSelectedHander = this.PointSelectedHander;
				pointSelectedHander(this, dataSet);
			}
		}

        /// <summary>
        /// Hands the sampling set to the depth control first and only then marks it as sampling, so
        /// the flag is still false while SamplingDepth runs.
        /// </summary>
        public void btnSampling_Click()
        {
            this.depthControl.SamplingDepth(this.samplingSet);
            this.samplingSet.IsSampling = true;
        }
    }
}
