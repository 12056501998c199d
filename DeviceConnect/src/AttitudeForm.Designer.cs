namespace DeviceConnect
{
    partial class AttitudeForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttitudeForm));
            this.lblLocalIP = new System.Windows.Forms.Label();
            this.lblLocalPort = new System.Windows.Forms.Label();
            this.lblRemotePort = new System.Windows.Forms.Label();
            this.lblRemoteIP = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdbNet = new System.Windows.Forms.RadioButton();
            this.rdbWifi = new System.Windows.Forms.RadioButton();
            this.cmbLocalIP = new System.Windows.Forms.ComboBox();
            this.txtRemoteIP = new System.Windows.Forms.TextBox();
            this.txtLocalPort = new System.Windows.Forms.TextBox();
            this.txtRemotePort = new System.Windows.Forms.TextBox();
            this.lblVesrion = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.lblPort = new System.Windows.Forms.Label();
            this.rdbResult = new System.Windows.Forms.RadioButton();
            this.rdbHex = new System.Windows.Forms.RadioButton();
            this.rdbASCii = new System.Windows.Forms.RadioButton();
            this.btnDevice = new System.Windows.Forms.Button();
            this.txtMessage = new System.Windows.Forms.RichTextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblPortsName = new System.Windows.Forms.Label();
            this.cmbDeviceType = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.cmbDevicePort = new System.Windows.Forms.ComboBox();
            this.cmbDeviceBaud = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbnSerialPort = new System.Windows.Forms.RadioButton();
            this.rbnTCP = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLocalIP
            // 
            resources.ApplyResources(this.lblLocalIP, "lblLocalIP");
            this.lblLocalIP.Name = "lblLocalIP";
            // 
            // lblLocalPort
            // 
            resources.ApplyResources(this.lblLocalPort, "lblLocalPort");
            this.lblLocalPort.Name = "lblLocalPort";
            // 
            // lblRemotePort
            // 
            resources.ApplyResources(this.lblRemotePort, "lblRemotePort");
            this.lblRemotePort.Name = "lblRemotePort";
            // 
            // lblRemoteIP
            // 
            resources.ApplyResources(this.lblRemoteIP, "lblRemoteIP");
            this.lblRemoteIP.Name = "lblRemoteIP";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rdbNet);
            this.groupBox1.Controls.Add(this.rdbWifi);
            this.groupBox1.Controls.Add(this.cmbLocalIP);
            this.groupBox1.Controls.Add(this.txtRemoteIP);
            this.groupBox1.Controls.Add(this.txtLocalPort);
            this.groupBox1.Controls.Add(this.lblLocalIP);
            this.groupBox1.Controls.Add(this.lblLocalPort);
            this.groupBox1.Controls.Add(this.lblRemoteIP);
            this.groupBox1.Controls.Add(this.txtRemotePort);
            this.groupBox1.Controls.Add(this.lblRemotePort);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rdbWifi
            // 
            resources.ApplyResources(this.rdbWifi, "rdbWifi");
            this.rdbWifi.Checked = true;
            this.rdbWifi.Name = "rdbWifi";
            this.rdbWifi.TabStop = true;
            this.rdbWifi.UseVisualStyleBackColor = true;
            this.rdbWifi.CheckedChanged += new System.EventHandler(this.rdbWifi_CheckedChanged);
            // 
            // rdbNet
            // 
            resources.ApplyResources(this.rdbNet, "rdbNet");
            this.rdbNet.Name = "rdbNet";
            this.rdbNet.UseVisualStyleBackColor = true;
            this.rdbNet.CheckedChanged += new System.EventHandler(this.rdbNet_CheckedChanged);
            // 
            // cmbLocalIP
            // 
            resources.ApplyResources(this.cmbLocalIP, "cmbLocalIP");
            this.cmbLocalIP.FormattingEnabled = true;
            this.cmbLocalIP.Name = "cmbLocalIP";
            this.cmbLocalIP.Leave += new System.EventHandler(this.cmbLocalIPNetAdapters_Leave);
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
            // btnDevice
            // 
            resources.ApplyResources(this.btnDevice, "btnDevice");
            this.btnDevice.Name = "btnDevice";
            this.btnDevice.UseVisualStyleBackColor = true;
            this.btnDevice.Click += new System.EventHandler(this.btnDevice_Click);
            // 
            // lblVesrion
            // 
            resources.ApplyResources(this.lblVesrion, "lblVesrion");
            this.lblVesrion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVesrion.Name = "lblVesrion";
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // rdbResult
            // 
            resources.ApplyResources(this.rdbResult, "rdbResult");
            this.rdbResult.Name = "rdbResult";
            this.rdbResult.UseVisualStyleBackColor = true;
            this.rdbResult.CheckedChanged += new System.EventHandler(this.rdbResult_CheckedChanged);
            // 
            // rdbHex
            // 
            resources.ApplyResources(this.rdbHex, "rdbHex");
            this.rdbHex.Name = "rdbHex";
            this.rdbHex.UseVisualStyleBackColor = true;
            this.rdbHex.CheckedChanged += new System.EventHandler(this.rdbHex_CheckedChanged);
            // 
            // rdbASCii
            // 
            resources.ApplyResources(this.rdbASCii, "rdbASCii");
            this.rdbASCii.Checked = true;
            this.rdbASCii.Name = "rdbASCii";
            this.rdbASCii.TabStop = true;
            this.rdbASCii.UseVisualStyleBackColor = true;
            this.rdbASCii.CheckedChanged += new System.EventHandler(this.rdbASCii_CheckedChanged);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // txtMessage
            // 
            resources.ApplyResources(this.txtMessage, "txtMessage");
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblPortsName
            // 
            resources.ApplyResources(this.lblPortsName, "lblPortsName");
            this.lblPortsName.Name = "lblPortsName";
            // 
            // cmbDeviceType
            // 
            resources.ApplyResources(this.cmbDeviceType, "cmbDeviceType");
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceType.FormattingEnabled = true;
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceType_SelectedIndexChanged);
            this.cmbDeviceType.SelectedValueChanged += new System.EventHandler(this.cmbDeviceType_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.cmbDevicePort);
            this.groupBox2.Controls.Add(this.cmbDeviceBaud);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // cmbDevicePort
            // 
            resources.ApplyResources(this.cmbDevicePort, "cmbDevicePort");
            this.cmbDevicePort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevicePort.FormattingEnabled = true;
            this.cmbDevicePort.Name = "cmbDevicePort";
            this.cmbDevicePort.SelectedIndexChanged += new System.EventHandler(this.cmbDevicePort_SelectedIndexChanged);
            // 
            // cmbDeviceBaud
            // 
            resources.ApplyResources(this.cmbDeviceBaud, "cmbDeviceBaud");
            this.cmbDeviceBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceBaud.FormattingEnabled = true;
            this.cmbDeviceBaud.Name = "cmbDeviceBaud";
            this.cmbDeviceBaud.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceBaud_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.rbnSerialPort);
            this.groupBox3.Controls.Add(this.rbnTCP);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rbnSerialPort
            // 
            resources.ApplyResources(this.rbnSerialPort, "rbnSerialPort");
            this.rbnSerialPort.Name = "rbnSerialPort";
            this.rbnSerialPort.TabStop = true;
            this.rbnSerialPort.UseVisualStyleBackColor = true;
            this.rbnSerialPort.CheckedChanged += new System.EventHandler(this.rbnSerialPort_CheckedChanged);
            // 
            // rbnTCP
            // 
            resources.ApplyResources(this.rbnTCP, "rbnTCP");
            this.rbnTCP.Name = "rbnTCP";
            this.rbnTCP.TabStop = true;
            this.rbnTCP.UseVisualStyleBackColor = true;
            this.rbnTCP.CheckedChanged += new System.EventHandler(this.rbnSerialPort_CheckedChanged);
            // 
            // AttitudeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lblPortsName);
            this.Controls.Add(this.cmbDeviceType);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.lblVesrion);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.btnDevice);
            this.Controls.Add(this.rdbResult);
            this.Controls.Add(this.rdbASCii);
            this.Controls.Add(this.rdbHex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AttitudeForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GPSForm_FormClosing);
            this.Load += new System.EventHandler(this.ConnectForm_Load);
            this.Shown += new System.EventHandler(this.AttitudeForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblLocalIP;
        private System.Windows.Forms.Label lblLocalPort;
        private System.Windows.Forms.Label lblRemotePort;
        private System.Windows.Forms.Label lblRemoteIP;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtRemoteIP;
        private System.Windows.Forms.TextBox txtLocalPort;
        private System.Windows.Forms.TextBox txtRemotePort;
        private System.Windows.Forms.Button btnDevice;
        private System.Windows.Forms.ComboBox cmbLocalIP;
        private System.Windows.Forms.RadioButton rdbWifi;
        private System.Windows.Forms.RadioButton rdbNet;
        private System.Windows.Forms.Label lblVesrion;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.RadioButton rdbResult;
        private System.Windows.Forms.RadioButton rdbHex;
        private System.Windows.Forms.RadioButton rdbASCii;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.RichTextBox txtMessage;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPortsName;
        private System.Windows.Forms.ComboBox cmbDeviceType;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox cmbDevicePort;
        private System.Windows.Forms.ComboBox cmbDeviceBaud;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbnTCP;
        private System.Windows.Forms.RadioButton rbnSerialPort;
    }
}
