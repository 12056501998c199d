using System;
using System.Windows.Forms;

namespace DeviceConnect
{
    partial class HeadingForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeadingForm));
            this.lblRemoteIP = new System.Windows.Forms.Label();
            this.lblLocalIP = new System.Windows.Forms.Label();
            this.lblRemotePort = new System.Windows.Forms.Label();
            this.lblLocalPort = new System.Windows.Forms.Label();
            this.grpBoxNetStting = new System.Windows.Forms.GroupBox();
            this.radioUDP = new System.Windows.Forms.RadioButton();
            this.radioTcp = new System.Windows.Forms.RadioButton();
            this.cbBoxLocalIP = new System.Windows.Forms.ComboBox();
            this.txtRemoteIP = new System.Windows.Forms.TextBox();
            this.txtLocalPort = new System.Windows.Forms.TextBox();
            this.txtRemotePort = new System.Windows.Forms.TextBox();
            this.lblDeviceStatus = new System.Windows.Forms.Label();
            this.btnCloseQuadatiaCps = new System.Windows.Forms.Button();
            this.cpsDeviceStatusInfoTxt = new System.Windows.Forms.Label();
            this.rbBtnResult = new System.Windows.Forms.RadioButton();
            this.rbBtnHex = new System.Windows.Forms.RadioButton();
            this.rbBtnAscII = new System.Windows.Forms.RadioButton();
            this.btnOpenQuadatiaCps = new System.Windows.Forms.Button();
            this.rtbOutputData = new System.Windows.Forms.RichTextBox();
            this.timerWaveAtrophy = new System.Windows.Forms.Timer(this.components);
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.cbBoxHeadingDevices = new System.Windows.Forms.ComboBox();
            this.grpBoxSerialPort = new System.Windows.Forms.GroupBox();
            this.txtBtnSetPort = new System.Windows.Forms.Button();
            this.btnbaudRate = new System.Windows.Forms.Button();
            this.cbBoxPortName = new System.Windows.Forms.ComboBox();
            this.cbBoxBaudRate = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblPortName = new System.Windows.Forms.Label();
            this.grpBoxCommMode = new System.Windows.Forms.GroupBox();
            this.rbBtnSerial = new System.Windows.Forms.RadioButton();
            this.rbBtnNetwork = new System.Windows.Forms.RadioButton();
            this.grpBoxNetStting.SuspendLayout();
            this.grpBoxSerialPort.SuspendLayout();
            this.grpBoxCommMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRemoteIP
            // 
            resources.ApplyResources(this.lblRemoteIP, "lblRemoteIP");
            this.lblRemoteIP.Name = "lblRemoteIP";
            // 
            // lblLocalIP
            // 
            resources.ApplyResources(this.lblLocalIP, "lblLocalIP");
            this.lblLocalIP.Name = "lblLocalIP";
            // 
            // lblRemotePort
            // 
            resources.ApplyResources(this.lblRemotePort, "lblRemotePort");
            this.lblRemotePort.Name = "lblRemotePort";
            // 
            // lblLocalPort
            // 
            resources.ApplyResources(this.lblLocalPort, "lblLocalPort");
            this.lblLocalPort.Name = "lblLocalPort";
            // 
            // grpBoxNetStting
            // 
            resources.ApplyResources(this.grpBoxNetStting, "grpBoxNetStting");
            this.grpBoxNetStting.Controls.Add(this.radioUDP);
            this.grpBoxNetStting.Controls.Add(this.radioTcp);
            this.grpBoxNetStting.Controls.Add(this.cbBoxLocalIP);
            this.grpBoxNetStting.Controls.Add(this.txtRemoteIP);
            this.grpBoxNetStting.Controls.Add(this.txtLocalPort);
            this.grpBoxNetStting.Controls.Add(this.lblRemoteIP);
            this.grpBoxNetStting.Controls.Add(this.lblLocalIP);
            this.grpBoxNetStting.Controls.Add(this.lblLocalPort);
            this.grpBoxNetStting.Controls.Add(this.txtRemotePort);
            this.grpBoxNetStting.Controls.Add(this.lblRemotePort);
            this.grpBoxNetStting.Name = "grpBoxNetStting";
            this.grpBoxNetStting.TabStop = false;
            // 
            // radioUDP
            // 
            resources.ApplyResources(this.radioUDP, "radioUDP");
            this.radioUDP.Name = "radioUDP";
            this.radioUDP.UseVisualStyleBackColor = true;
            this.radioUDP.CheckedChanged += new System.EventHandler(this.SelectUdp);
            // 
            // radioTcp
            // 
            resources.ApplyResources(this.radioTcp, "radioTcp");
            this.radioTcp.Checked = true;
            this.radioTcp.Name = "radioTcp";
            this.radioTcp.TabStop = true;
            this.radioTcp.UseVisualStyleBackColor = true;
            this.radioTcp.CheckedChanged += new System.EventHandler(this.SelectTcp);
            // 
            // cbBoxLocalIP
            // 
            resources.ApplyResources(this.cbBoxLocalIP, "cbBoxLocalIP");
            this.cbBoxLocalIP.FormattingEnabled = true;
            this.cbBoxLocalIP.Name = "cbBoxLocalIP";
            this.cbBoxLocalIP.Leave += new System.EventHandler(this.cbBoxLocalIP_Leave);
            // 
            // txtRemoteIP
            // 
            resources.ApplyResources(this.txtRemoteIP, "txtRemoteIP");
            this.txtRemoteIP.Name = "txtRemoteIP";
            this.txtRemoteIP.Leave += new System.EventHandler(this.txtRemoteIP_Leave);
            // 
            // txtLocalPort
            // 
            resources.ApplyResources(this.txtLocalPort, "txtLocalPort");
            this.txtLocalPort.Name = "txtLocalPort";
            this.txtLocalPort.Leave += new System.EventHandler(this.txtLocalPort_Leave);
            // 
            // txtRemotePort
            // 
            resources.ApplyResources(this.txtRemotePort, "txtRemotePort");
            this.txtRemotePort.Name = "txtRemotePort";
            this.txtRemotePort.Leave += new System.EventHandler(this.txtRemotePort_Leave);
            // 
            // lblDeviceStatus
            // 
            resources.ApplyResources(this.lblDeviceStatus, "lblDeviceStatus");
            this.lblDeviceStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDeviceStatus.Name = "lblDeviceStatus";
            // 
            // btnCloseQuadatiaCps
            // 
            resources.ApplyResources(this.btnCloseQuadatiaCps, "btnCloseQuadatiaCps");
            this.btnCloseQuadatiaCps.Name = "btnCloseQuadatiaCps";
            this.btnCloseQuadatiaCps.UseVisualStyleBackColor = true;
            this.btnCloseQuadatiaCps.Click += new System.EventHandler(this.btnCloseQuadatiaCps_Click);
            // 
            // cpsDeviceStatusInfoTxt
            // 
            resources.ApplyResources(this.cpsDeviceStatusInfoTxt, "cpsDeviceStatusInfoTxt");
            this.cpsDeviceStatusInfoTxt.Name = "cpsDeviceStatusInfoTxt";
            // 
            // rbBtnResult
            // 
            resources.ApplyResources(this.rbBtnResult, "rbBtnResult");
            this.rbBtnResult.Name = "rbBtnResult";
            this.rbBtnResult.UseVisualStyleBackColor = true;
            this.rbBtnResult.CheckedChanged += new System.EventHandler(this.rbBtnResult_CheckedChanged);
            // 
            // rbBtnHex
            // 
            resources.ApplyResources(this.rbBtnHex, "rbBtnHex");
            this.rbBtnHex.Name = "rbBtnHex";
            this.rbBtnHex.UseVisualStyleBackColor = true;
            this.rbBtnHex.CheckedChanged += new System.EventHandler(this.rbBtnHex_CheckedChanged);
            // 
            // rbBtnAscII
            // 
            resources.ApplyResources(this.rbBtnAscII, "rbBtnAscII");
            this.rbBtnAscII.Checked = true;
            this.rbBtnAscII.Name = "rbBtnAscII";
            this.rbBtnAscII.TabStop = true;
            this.rbBtnAscII.UseVisualStyleBackColor = true;
            this.rbBtnAscII.CheckedChanged += new System.EventHandler(this.rbBtnAscII_CheckedChanged);
            // 
            // btnOpenQuadatiaCps
            // 
            resources.ApplyResources(this.btnOpenQuadatiaCps, "btnOpenQuadatiaCps");
            this.btnOpenQuadatiaCps.Name = "btnOpenQuadatiaCps";
            this.btnOpenQuadatiaCps.UseVisualStyleBackColor = true;
            this.btnOpenQuadatiaCps.Click += new System.EventHandler(this.btnOpenQuadatiaCps_Click);
            // 
            // rtbOutputData
            // 
            resources.ApplyResources(this.rtbOutputData, "rtbOutputData");
            this.rtbOutputData.Name = "rtbOutputData";
            this.rtbOutputData.ReadOnly = true;
            // 
            // timerWaveAtrophy
            // 
            this.timerWaveAtrophy.Interval = 1000;
            this.timerWaveAtrophy.Tick += new System.EventHandler(this.timerWaveAtrophy_Tick);
            // 
            // lblDeviceType
            // 
            resources.ApplyResources(this.lblDeviceType, "lblDeviceType");
            this.lblDeviceType.Name = "lblDeviceType";
            // 
            // cbBoxHeadingDevices
            // 
            resources.ApplyResources(this.cbBoxHeadingDevices, "cbBoxHeadingDevices");
            this.cbBoxHeadingDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoxHeadingDevices.FormattingEnabled = true;
            this.cbBoxHeadingDevices.Name = "cbBoxHeadingDevices";
            this.cbBoxHeadingDevices.SelectedIndexChanged += new System.EventHandler(this.cbBoxHeadingDevices_SelectedIndexChanged);
            this.cbBoxHeadingDevices.SelectedValueChanged += new System.EventHandler(this.cbBoxHeadingDevices_SelectedIndexChanged);
            // 
            // grpBoxSerialPort
            // 
            resources.ApplyResources(this.grpBoxSerialPort, "grpBoxSerialPort");
            this.grpBoxSerialPort.Controls.Add(this.txtBtnSetPort);
            this.grpBoxSerialPort.Controls.Add(this.btnbaudRate);
            this.grpBoxSerialPort.Controls.Add(this.cbBoxPortName);
            this.grpBoxSerialPort.Controls.Add(this.cbBoxBaudRate);
            this.grpBoxSerialPort.Controls.Add(this.lblBaudRate);
            this.grpBoxSerialPort.Controls.Add(this.lblPortName);
            this.grpBoxSerialPort.Name = "grpBoxSerialPort";
            this.grpBoxSerialPort.TabStop = false;
            // 
            // txtBtnSetPort
            // 
            resources.ApplyResources(this.txtBtnSetPort, "txtBtnSetPort");
            this.txtBtnSetPort.Image = global::DeviceConnect.Properties.Resources.SetPort;
            this.txtBtnSetPort.Name = "txtBtnSetPort";
            this.txtBtnSetPort.UseVisualStyleBackColor = true;
            this.txtBtnSetPort.Click += new System.EventHandler(this.btnSetPort_Click);
            // 
            // btnbaudRate
            // 
            resources.ApplyResources(this.btnbaudRate, "btnbaudRate");
            this.btnbaudRate.Image = global::DeviceConnect.Properties.Resources.BaudRate;
            this.btnbaudRate.Name = "btnbaudRate";
            this.btnbaudRate.UseVisualStyleBackColor = true;
            this.btnbaudRate.Click += new System.EventHandler(this.btnBaudRateTest_Click);
            // 
            // cbBoxPortName
            // 
            resources.ApplyResources(this.cbBoxPortName, "cbBoxPortName");
            this.cbBoxPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoxPortName.FormattingEnabled = true;
            this.cbBoxPortName.Name = "cbBoxPortName";
            this.cbBoxPortName.SelectedIndexChanged += new System.EventHandler(this.UpdatePortName);
            // 
            // cbBoxBaudRate
            // 
            resources.ApplyResources(this.cbBoxBaudRate, "cbBoxBaudRate");
            this.cbBoxBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoxBaudRate.FormattingEnabled = true;
            this.cbBoxBaudRate.Name = "cbBoxBaudRate";
            this.cbBoxBaudRate.SelectedIndexChanged += new System.EventHandler(this.UpdateBaudRate);
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // lblPortName
            // 
            resources.ApplyResources(this.lblPortName, "lblPortName");
            this.lblPortName.Name = "lblPortName";
            // 
            // grpBoxCommMode
            // 
            resources.ApplyResources(this.grpBoxCommMode, "grpBoxCommMode");
            this.grpBoxCommMode.Controls.Add(this.rbBtnSerial);
            this.grpBoxCommMode.Controls.Add(this.rbBtnNetwork);
            this.grpBoxCommMode.Name = "grpBoxCommMode";
            this.grpBoxCommMode.TabStop = false;
            // 
            // rbBtnSerial
            // 
            resources.ApplyResources(this.rbBtnSerial, "rbBtnSerial");
            this.rbBtnSerial.Name = "rbBtnSerial";
            this.rbBtnSerial.TabStop = true;
            this.rbBtnSerial.UseVisualStyleBackColor = true;
            this.rbBtnSerial.CheckedChanged += new System.EventHandler(this.rbBtnCommMode_CheckedChanged);
            // 
            // rbBtnNetwork
            // 
            resources.ApplyResources(this.rbBtnNetwork, "rbBtnNetwork");
            this.rbBtnNetwork.Name = "rbBtnNetwork";
            this.rbBtnNetwork.TabStop = true;
            this.rbBtnNetwork.UseVisualStyleBackColor = true;
            this.rbBtnNetwork.CheckedChanged += new System.EventHandler(this.rbBtnCommMode_CheckedChanged);
            // 
            // HeadingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpBoxSerialPort);
            this.Controls.Add(this.grpBoxCommMode);
            this.Controls.Add(this.lblDeviceType);
            this.Controls.Add(this.cbBoxHeadingDevices);
            this.Controls.Add(this.rtbOutputData);
            this.Controls.Add(this.lblDeviceStatus);
            this.Controls.Add(this.btnCloseQuadatiaCps);
            this.Controls.Add(this.grpBoxNetStting);
            this.Controls.Add(this.cpsDeviceStatusInfoTxt);
            this.Controls.Add(this.btnOpenQuadatiaCps);
            this.Controls.Add(this.rbBtnResult);
            this.Controls.Add(this.rbBtnAscII);
            this.Controls.Add(this.rbBtnHex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HeadingForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HeadingForm_FormClosing);
            this.Load += new System.EventHandler(this.HeadingForm_Load);
            this.Shown += new System.EventHandler(this.HeadingForm_Shown);
            this.grpBoxNetStting.ResumeLayout(false);
            this.grpBoxNetStting.PerformLayout();
            this.grpBoxSerialPort.ResumeLayout(false);
            this.grpBoxSerialPort.PerformLayout();
            this.grpBoxCommMode.ResumeLayout(false);
            this.grpBoxCommMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lblRemoteIP;
        private System.Windows.Forms.Label lblLocalIP;
        private System.Windows.Forms.Label lblRemotePort;
        private System.Windows.Forms.Label lblLocalPort;
        private System.Windows.Forms.GroupBox grpBoxNetStting;
        private System.Windows.Forms.TextBox txtRemoteIP;
        private System.Windows.Forms.TextBox txtLocalPort;
        private System.Windows.Forms.TextBox txtRemotePort;
        private System.Windows.Forms.Button btnOpenQuadatiaCps;
        private System.Windows.Forms.ComboBox cbBoxLocalIP;
        private System.Windows.Forms.RadioButton rbBtnResult;
        private System.Windows.Forms.RadioButton rbBtnHex;
        private System.Windows.Forms.RadioButton rbBtnAscII;
        private System.Windows.Forms.Label lblDeviceStatus;
        private System.Windows.Forms.Button btnCloseQuadatiaCps;
        private System.Windows.Forms.Label cpsDeviceStatusInfoTxt;
        private System.Windows.Forms.RichTextBox rtbOutputData;
        private System.Windows.Forms.Timer timerWaveAtrophy;
        private System.Windows.Forms.RadioButton radioUDP;
        private System.Windows.Forms.RadioButton radioTcp;
        private System.Windows.Forms.Label lblDeviceType;
        private System.Windows.Forms.ComboBox cbBoxHeadingDevices;
        private System.Windows.Forms.GroupBox grpBoxSerialPort;
        private System.Windows.Forms.Button txtBtnSetPort;
        private System.Windows.Forms.Button btnbaudRate;
        private System.Windows.Forms.ComboBox cbBoxPortName;
        private System.Windows.Forms.ComboBox cbBoxBaudRate;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblPortName;
        private System.Windows.Forms.GroupBox grpBoxCommMode;
        private System.Windows.Forms.RadioButton rbBtnSerial;
        private System.Windows.Forms.RadioButton rbBtnNetwork;
    }
}
