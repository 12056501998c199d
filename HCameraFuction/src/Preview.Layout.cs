/*
 * Builds the docked Preview window's controls, applies their layout from resources, and wires
 * control, timer and load/close events to handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Threading;
using System.Data.SqlClient;
using HCollector;


namespace HCameraFuction
{
    public partial class Preview : DockContent
    {
        /// <summary>
        /// Every container stays suspended until its children are added, so the resource-supplied
        /// positions settle in one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preview));
            this.videoPanel = new System.Windows.Forms.Panel();
            this.channelLabel = new System.Windows.Forms.Label();
            this.deviceListView = new System.Windows.Forms.ListView();
            this.ipColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.portColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.userColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.irisCloseButton = new System.Windows.Forms.Button();
            this.channelTextBox = new System.Windows.Forms.TextBox();
            this.PlayProgress = new System.Windows.Forms.ProgressBar();
            this.channelTextLabel = new System.Windows.Forms.Label();
            this.PlayButton = new System.Windows.Forms.Button();
            this.irisOpenButton = new System.Windows.Forms.Button();
            this.focusNearButton = new System.Windows.Forms.Button();
            this.presetSetButton = new System.Windows.Forms.Button();
            this.streamIdTextBox = new System.Windows.Forms.TextBox();
            this.ScreenBox = new System.Windows.Forms.PictureBox();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.devicesTabPage = new System.Windows.Forms.TabPage();
            this.streamGroupBox = new System.Windows.Forms.GroupBox();
            this.comboBoxDevices = new System.Windows.Forms.ComboBox();
            this.presetLabel = new System.Windows.Forms.Label();
            this.controlGroupBox = new System.Windows.Forms.GroupBox();
            this.upButton = new System.Windows.Forms.Button();
            this.controlButton = new System.Windows.Forms.Button();
            this.zoomInButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.zoomOutButton = new System.Windows.Forms.Button();
            this.channelGroupBox = new System.Windows.Forms.GroupBox();
            this.addButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.refreshButton = new System.Windows.Forms.Button();
            this.previewTabPage = new System.Windows.Forms.TabPage();
            this.displayPanel = new System.Windows.Forms.Panel();
            this.playbackGroupBox = new System.Windows.Forms.GroupBox();
            this.downloadProgressBar = new System.Windows.Forms.ProgressBar();
            this.rewindButton = new System.Windows.Forms.Button();
            this.pauseButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.StartButton = new System.Windows.Forms.Button();
            this.timeGroupBox = new System.Windows.Forms.GroupBox();
            this.startTimeLabel = new System.Windows.Forms.Label();
            this.fastForwardButton = new System.Windows.Forms.Button();
            this.endTimeLabel = new System.Windows.Forms.Label();
            this.StopTimePicker = new System.Windows.Forms.DateTimePicker();
            this.StartTimePicker = new System.Windows.Forms.DateTimePicker();
            this.deviceGroupBox = new System.Windows.Forms.GroupBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.deviceIpComboBox = new System.Windows.Forms.ComboBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.userLabel = new System.Windows.Forms.Label();
            this.playbackTimer = new System.Windows.Forms.Timer(this.components);
            this.ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.toolbarPanel = new System.Windows.Forms.Panel();
            this.videoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenBox)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.devicesTabPage.SuspendLayout();
            this.streamGroupBox.SuspendLayout();
            this.controlGroupBox.SuspendLayout();
            this.channelGroupBox.SuspendLayout();
            this.previewTabPage.SuspendLayout();
            this.displayPanel.SuspendLayout();
            this.playbackGroupBox.SuspendLayout();
            this.timeGroupBox.SuspendLayout();
            this.deviceGroupBox.SuspendLayout();
            this.toolbarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // videoPanel
            // 
            resources.ApplyResources(this.videoPanel, "videoPanel");
            this.videoPanel.Controls.Add(this.channelLabel);
            this.videoPanel.Controls.Add(this.deviceListView);
            this.videoPanel.Controls.Add(this.irisCloseButton);
            this.videoPanel.Controls.Add(this.channelTextBox);
            this.videoPanel.Controls.Add(this.PlayProgress);
            this.videoPanel.Controls.Add(this.channelTextLabel);
            this.videoPanel.Controls.Add(this.PlayButton);
            this.videoPanel.Controls.Add(this.irisOpenButton);
            this.videoPanel.Controls.Add(this.focusNearButton);
            this.videoPanel.Controls.Add(this.presetSetButton);
            this.videoPanel.Controls.Add(this.streamIdTextBox);
            this.videoPanel.Name = "videoPanel";
            // 
            // channelLabel
            // 
            resources.ApplyResources(this.channelLabel, "channelLabel");
            this.channelLabel.Name = "channelLabel";
            // 
            // deviceListView
            // 
            resources.ApplyResources(this.deviceListView, "deviceListView");
            this.deviceListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ipColumnHeader,
            this.portColumnHeader,
            this.userColumnHeader});
            this.deviceListView.FullRowSelect = true;
            this.deviceListView.GridLines = true;
            this.deviceListView.MultiSelect = false;
            this.deviceListView.Name = "deviceListView";
            this.deviceListView.UseCompatibleStateImageBehavior = false;
            this.deviceListView.View = System.Windows.Forms.View.Details;
            this.deviceListView.SelectedIndexChanged += new System.EventHandler(this.OnFileListSelectionChanged);
            // 
            // ipColumnHeader
            // 
            resources.ApplyResources(this.ipColumnHeader, "ipColumnHeader");
            // 
            // portColumnHeader
            // 
            resources.ApplyResources(this.portColumnHeader, "portColumnHeader");
            // 
            // userColumnHeader
            // 
            resources.ApplyResources(this.userColumnHeader, "userColumnHeader");
            // 
            // irisCloseButton
            // 
            resources.ApplyResources(this.irisCloseButton, "irisCloseButton");
            this.irisCloseButton.Name = "irisCloseButton";
            this.irisCloseButton.UseVisualStyleBackColor = true;
            this.irisCloseButton.Click += new System.EventHandler(this.OnNextFrameClicked);
            // 
            // channelTextBox
            // 
            resources.ApplyResources(this.channelTextBox, "channelTextBox");
            this.channelTextBox.Name = "channelTextBox";
            // 
            // PlayProgress
            // 
            resources.ApplyResources(this.PlayProgress, "PlayProgress");
            this.PlayProgress.Name = "PlayProgress";
            // 
            // channelTextLabel
            // 
            resources.ApplyResources(this.channelTextLabel, "channelTextLabel");
            this.channelTextLabel.Name = "channelTextLabel";
            // 
            // PlayButton
            // 
            resources.ApplyResources(this.PlayButton, "PlayButton");
            this.PlayButton.Name = "PlayButton";
            this.PlayButton.UseVisualStyleBackColor = true;
            this.PlayButton.Click += new System.EventHandler(this.OnAudioToggled);
            // 
            // irisOpenButton
            // 
            resources.ApplyResources(this.irisOpenButton, "irisOpenButton");
            this.irisOpenButton.Name = "irisOpenButton";
            this.irisOpenButton.UseVisualStyleBackColor = true;
            this.irisOpenButton.Click += new System.EventHandler(this.OnPauseClicked);
            // 
            // focusNearButton
            // 
            resources.ApplyResources(this.focusNearButton, "focusNearButton");
            this.focusNearButton.Name = "focusNearButton";
            this.focusNearButton.UseVisualStyleBackColor = true;
            this.focusNearButton.Click += new System.EventHandler(this.OnPlayClicked);
            // 
            // presetSetButton
            // 
            resources.ApplyResources(this.presetSetButton, "presetSetButton");
            this.presetSetButton.Name = "presetSetButton";
            this.presetSetButton.UseVisualStyleBackColor = true;
            this.presetSetButton.Click += new System.EventHandler(this.OnStopClicked);
            // 
            // streamIdTextBox
            // 
            resources.ApplyResources(this.streamIdTextBox, "streamIdTextBox");
            this.streamIdTextBox.Name = "streamIdTextBox";
            // 
            // ScreenBox
            // 
            resources.ApplyResources(this.ScreenBox, "ScreenBox");
            this.ScreenBox.BackColor = System.Drawing.Color.Black;
            this.ScreenBox.Name = "ScreenBox";
            this.ScreenBox.TabStop = false;
            // 
            // mainTabControl
            // 
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            this.mainTabControl.Controls.Add(this.devicesTabPage);
            this.mainTabControl.Controls.Add(this.previewTabPage);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabChanged);
            // 
            // devicesTabPage
            // 
            resources.ApplyResources(this.devicesTabPage, "devicesTabPage");
            this.devicesTabPage.Controls.Add(this.streamGroupBox);
            this.devicesTabPage.Controls.Add(this.channelGroupBox);
            this.devicesTabPage.Name = "devicesTabPage";
            this.devicesTabPage.UseVisualStyleBackColor = true;
            // 
            // streamGroupBox
            // 
            resources.ApplyResources(this.streamGroupBox, "streamGroupBox");
            this.streamGroupBox.Controls.Add(this.comboBoxDevices);
            this.streamGroupBox.Controls.Add(this.presetLabel);
            this.streamGroupBox.Controls.Add(this.controlGroupBox);
            this.streamGroupBox.Name = "streamGroupBox";
            this.streamGroupBox.TabStop = false;
            // 
            // comboBoxDevices
            // 
            resources.ApplyResources(this.comboBoxDevices, "comboBoxDevices");
            this.comboBoxDevices.FormattingEnabled = true;
            this.comboBoxDevices.Items.AddRange(new object[] {
            resources.GetString("comboBoxDevices.Items"),
            resources.GetString("comboBoxDevices.Items1"),
            resources.GetString("comboBoxDevices.Items2"),
            resources.GetString("comboBoxDevices.Items3"),
            resources.GetString("comboBoxDevices.Items4"),
            resources.GetString("comboBoxDevices.Items5"),
            resources.GetString("comboBoxDevices.Items6")});
            this.comboBoxDevices.Name = "comboBoxDevices";
            // 
            // presetLabel
            // 
            resources.ApplyResources(this.presetLabel, "presetLabel");
            this.presetLabel.Name = "presetLabel";
            // 
            // controlGroupBox
            // 
            resources.ApplyResources(this.controlGroupBox, "controlGroupBox");
            this.controlGroupBox.Controls.Add(this.upButton);
            this.controlGroupBox.Controls.Add(this.controlButton);
            this.controlGroupBox.Controls.Add(this.zoomInButton);
            this.controlGroupBox.Controls.Add(this.stopButton);
            this.controlGroupBox.Controls.Add(this.zoomOutButton);
            this.controlGroupBox.Name = "controlGroupBox";
            this.controlGroupBox.TabStop = false;
            // 
            // upButton
            // 
            resources.ApplyResources(this.upButton, "upButton");
            this.upButton.Name = "upButton";
            this.upButton.UseVisualStyleBackColor = true;
            this.upButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnUpButtonMouseDown);
            this.upButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnUpButtonMouseUp);
            // 
            // controlButton
            // 
            resources.ApplyResources(this.controlButton, "controlButton");
            this.controlButton.Name = "controlButton";
            this.controlButton.UseVisualStyleBackColor = true;
            this.controlButton.Click += new System.EventHandler(this.OnControlButtonClick);
            // 
            // zoomInButton
            // 
            resources.ApplyResources(this.zoomInButton, "zoomInButton");
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.UseVisualStyleBackColor = true;
            this.zoomInButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnZoomInMouseDown);
            this.zoomInButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnZoomInMouseUp);
            // 
            // stopButton
            // 
            resources.ApplyResources(this.stopButton, "stopButton");
            this.stopButton.Name = "stopButton";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnStopButtonMouseDown);
            this.stopButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnStopButtonMouseUp);
            // 
            // zoomOutButton
            // 
            resources.ApplyResources(this.zoomOutButton, "zoomOutButton");
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.UseVisualStyleBackColor = true;
            this.zoomOutButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnZoomOutMouseDown);
            this.zoomOutButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnZoomOutMouseUp);
            // 
            // channelGroupBox
            // 
            resources.ApplyResources(this.channelGroupBox, "channelGroupBox");
            this.channelGroupBox.Controls.Add(this.addButton);
            this.channelGroupBox.Controls.Add(this.deleteButton);
            this.channelGroupBox.Controls.Add(this.refreshButton);
            this.channelGroupBox.Name = "channelGroupBox";
            this.channelGroupBox.TabStop = false;
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.OnAddClick);
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.OnConfigureClick);
            // 
            // previewTabPage
            // 
            resources.ApplyResources(this.previewTabPage, "previewTabPage");
            this.previewTabPage.Controls.Add(this.videoPanel);
            this.previewTabPage.Controls.Add(this.displayPanel);
            this.previewTabPage.Name = "previewTabPage";
            this.previewTabPage.UseVisualStyleBackColor = true;
            // 
            // displayPanel
            // 
            resources.ApplyResources(this.displayPanel, "displayPanel");
            this.displayPanel.Controls.Add(this.playbackGroupBox);
            this.displayPanel.Controls.Add(this.timeGroupBox);
            this.displayPanel.Name = "displayPanel";
            // 
            // playbackGroupBox
            // 
            resources.ApplyResources(this.playbackGroupBox, "playbackGroupBox");
            this.playbackGroupBox.Controls.Add(this.downloadProgressBar);
            this.playbackGroupBox.Controls.Add(this.rewindButton);
            this.playbackGroupBox.Controls.Add(this.pauseButton);
            this.playbackGroupBox.Controls.Add(this.StopButton);
            this.playbackGroupBox.Controls.Add(this.StartButton);
            this.playbackGroupBox.Name = "playbackGroupBox";
            this.playbackGroupBox.TabStop = false;
            // 
            // downloadProgressBar
            // 
            resources.ApplyResources(this.downloadProgressBar, "downloadProgressBar");
            this.downloadProgressBar.Name = "downloadProgressBar";
            // 
            // rewindButton
            // 
            resources.ApplyResources(this.rewindButton, "rewindButton");
            this.rewindButton.Name = "rewindButton";
            this.rewindButton.UseVisualStyleBackColor = true;
            this.rewindButton.Click += new System.EventHandler(this.OnDownloadClick);
            // 
            // pauseButton
            // 
            resources.ApplyResources(this.pauseButton, "pauseButton");
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.UseVisualStyleBackColor = true;
            this.pauseButton.Click += new System.EventHandler(this.OnStartPlaybackClick);
            // 
            // StopButton
            // 
            resources.ApplyResources(this.StopButton, "StopButton");
            this.StopButton.Name = "StopButton";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.OnPlaybackClosed);
            // 
            // StartButton
            // 
            resources.ApplyResources(this.StartButton, "StartButton");
            this.StartButton.Name = "StartButton";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.OnStopDownloadClick);
            // 
            // timeGroupBox
            // 
            resources.ApplyResources(this.timeGroupBox, "timeGroupBox");
            this.timeGroupBox.Controls.Add(this.startTimeLabel);
            this.timeGroupBox.Controls.Add(this.fastForwardButton);
            this.timeGroupBox.Controls.Add(this.endTimeLabel);
            this.timeGroupBox.Controls.Add(this.StopTimePicker);
            this.timeGroupBox.Controls.Add(this.StartTimePicker);
            this.timeGroupBox.Name = "timeGroupBox";
            this.timeGroupBox.TabStop = false;
            // 
            // startTimeLabel
            // 
            resources.ApplyResources(this.startTimeLabel, "startTimeLabel");
            this.startTimeLabel.Name = "startTimeLabel";
            // 
            // fastForwardButton
            // 
            resources.ApplyResources(this.fastForwardButton, "fastForwardButton");
            this.fastForwardButton.Name = "fastForwardButton";
            this.fastForwardButton.UseVisualStyleBackColor = true;
            this.fastForwardButton.Click += new System.EventHandler(this.StartDownload);
            // 
            // endTimeLabel
            // 
            resources.ApplyResources(this.endTimeLabel, "endTimeLabel");
            this.endTimeLabel.Name = "endTimeLabel";
            // 
            // StopTimePicker
            // 
            resources.ApplyResources(this.StopTimePicker, "StopTimePicker");
            this.StopTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StopTimePicker.Name = "StopTimePicker";
            this.StopTimePicker.Value = new System.DateTime(2019, 10, 21, 0, 0, 0, 0);
            // 
            // StartTimePicker
            // 
            resources.ApplyResources(this.StartTimePicker, "StartTimePicker");
            this.StartTimePicker.Cursor = System.Windows.Forms.Cursors.Default;
            this.StartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartTimePicker.Name = "StartTimePicker";
            this.StartTimePicker.Value = new System.DateTime(2019, 10, 20, 0, 0, 0, 0);
            // 
            // deviceGroupBox
            // 
            resources.ApplyResources(this.deviceGroupBox, "deviceGroupBox");
            this.deviceGroupBox.Controls.Add(this.closeButton);
            this.deviceGroupBox.Controls.Add(this.deviceIpComboBox);
            this.deviceGroupBox.Controls.Add(this.connectButton);
            this.deviceGroupBox.Controls.Add(this.passwordTextBox);
            this.deviceGroupBox.Controls.Add(this.userNameTextBox);
            this.deviceGroupBox.Controls.Add(this.portTextBox);
            this.deviceGroupBox.Controls.Add(this.ipAddressLabel);
            this.deviceGroupBox.Controls.Add(this.portLabel);
            this.deviceGroupBox.Controls.Add(this.passwordLabel);
            this.deviceGroupBox.Controls.Add(this.userLabel);
            this.deviceGroupBox.Name = "deviceGroupBox";
            this.deviceGroupBox.TabStop = false;
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.OnToggleTabClick);
            // 
            // deviceIpComboBox
            // 
            resources.ApplyResources(this.deviceIpComboBox, "deviceIpComboBox");
            this.deviceIpComboBox.FormattingEnabled = true;
            this.deviceIpComboBox.Name = "deviceIpComboBox";
            this.deviceIpComboBox.SelectedIndexChanged += new System.EventHandler(this.OnCameraSelectionChanged);
            // 
            // connectButton
            // 
            resources.ApplyResources(this.connectButton, "connectButton");
            this.connectButton.Name = "connectButton";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.OnConnectClick);
            // 
            // passwordTextBox
            // 
            resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // userNameTextBox
            // 
            resources.ApplyResources(this.userNameTextBox, "userNameTextBox");
            this.userNameTextBox.Name = "userNameTextBox";
            // 
            // portTextBox
            // 
            resources.ApplyResources(this.portTextBox, "portTextBox");
            this.portTextBox.Name = "portTextBox";
            // 
            // ipAddressLabel
            // 
            resources.ApplyResources(this.ipAddressLabel, "ipAddressLabel");
            this.ipAddressLabel.Name = "ipAddressLabel";
            // 
            // portLabel
            // 
            resources.ApplyResources(this.portLabel, "portLabel");
            this.portLabel.Name = "portLabel";
            // 
            // passwordLabel
            // 
            resources.ApplyResources(this.passwordLabel, "passwordLabel");
            this.passwordLabel.Name = "passwordLabel";
            // 
            // userLabel
            // 
            resources.ApplyResources(this.userLabel, "userLabel");
            this.userLabel.Name = "userLabel";
            // 
            // PlaybackTimer
            // 
            this.playbackTimer.Tick += new System.EventHandler(this.OnPlaybackTick);
            // 
            // ProgressTimer
            // 
            this.ProgressTimer.Tick += new System.EventHandler(this.OnDownloadTick);
            // 
            // toolbarPanel
            // 
            resources.ApplyResources(this.toolbarPanel, "toolbarPanel");
            this.toolbarPanel.Controls.Add(this.deviceGroupBox);
            this.toolbarPanel.Name = "toolbarPanel";
            // 
            // Preview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoHidePortion = 0.3D;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ScreenBox);
            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.toolbarPanel);
            this.Name = "Preview";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaveConfigOnClose);
            this.Load += new System.EventHandler(this.LoadCameraConfig);
            this.videoPanel.ResumeLayout(false);
            this.videoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenBox)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.devicesTabPage.ResumeLayout(false);
            this.streamGroupBox.ResumeLayout(false);
            this.streamGroupBox.PerformLayout();
            this.controlGroupBox.ResumeLayout(false);
            this.channelGroupBox.ResumeLayout(false);
            this.previewTabPage.ResumeLayout(false);
            this.displayPanel.ResumeLayout(false);
            this.playbackGroupBox.ResumeLayout(false);
            this.timeGroupBox.ResumeLayout(false);
            this.timeGroupBox.PerformLayout();
            this.deviceGroupBox.ResumeLayout(false);
            this.deviceGroupBox.PerformLayout();
            this.toolbarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
