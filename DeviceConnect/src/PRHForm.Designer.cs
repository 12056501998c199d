namespace DeviceConnect
{
    partial class PRHForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbState;
        private System.Windows.Forms.Button btnDisconnect;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxDevice;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxBaud;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxPort;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.RichTextBox richTxtShowData;
        private System.Windows.Forms.RichTextBox richTxtShowGPSData;
        private System.Windows.Forms.CheckBox chkShowHex;
        private System.Windows.Forms.Button btnToBaudRate;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnPortSetting;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PRHForm));
            this.lbState = new System.Windows.Forms.Label();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxBaud = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxPort = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.btnPortSetting = new System.Windows.Forms.Button();
            this.btnToBaudRate = new System.Windows.Forms.Button();
            this.chkShowHex = new System.Windows.Forms.CheckBox();
            this.richTxtShowGPSData = new System.Windows.Forms.RichTextBox();
            this.richTxtShowData = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbState
            // 
            resources.ApplyResources(this.lbState, "lbState");
            this.lbState.Name = "lbState";
            // 
            // btnDisconnect
            // 
            resources.ApplyResources(this.btnDisconnect, "btnDisconnect");
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDevice.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDevice, "comboBoxDevice");
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.SelectedIndexChanged += new System.EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxBaud
            // 
            this.comboBoxBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaud.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxBaud, "comboBoxBaud");
            this.comboBoxBaud.Name = "comboBoxBaud";
            this.comboBoxBaud.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaud_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBoxPort
            // 
            this.comboBoxPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPort.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPort, "comboBoxPort");
            this.comboBoxPort.Name = "comboBoxPort";
            this.comboBoxPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxPort_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.btnPortSetting);
            this.panelMain.Controls.Add(this.btnToBaudRate);
            this.panelMain.Controls.Add(this.comboBoxBaud);
            this.panelMain.Controls.Add(this.chkShowHex);
            this.panelMain.Controls.Add(this.richTxtShowGPSData);
            this.panelMain.Controls.Add(this.richTxtShowData);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.label6);
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.comboBoxPort);
            this.panelMain.Controls.Add(this.lbState);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.btnDisconnect);
            this.panelMain.Controls.Add(this.btnConnect);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.comboBoxDevice);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // btnPortSetting
            // 
            resources.ApplyResources(this.btnPortSetting, "btnPortSetting");
            this.btnPortSetting.Name = "btnPortSetting";
            this.btnPortSetting.UseVisualStyleBackColor = true;
            this.btnPortSetting.Click += new System.EventHandler(this.btnPortSetting_Click);
            // 
            // btnToBaudRate
            // 
            this.btnToBaudRate.Image = global::DeviceConnect.Properties.Resources.BaudRateImage;
            resources.ApplyResources(this.btnToBaudRate, "btnToBaudRate");
            this.btnToBaudRate.Name = "btnToBaudRate";
            this.toolTip1.SetToolTip(this.btnToBaudRate, resources.GetString("btnToBaudRate.ToolTip"));
            this.btnToBaudRate.UseVisualStyleBackColor = true;
            this.btnToBaudRate.Click += new System.EventHandler(this.btnToBaudRate_Click);
            // 
            // chkShowHex
            // 
            resources.ApplyResources(this.chkShowHex, "chkShowHex");
            this.chkShowHex.Name = "chkShowHex";
            this.chkShowHex.UseVisualStyleBackColor = true;
            this.chkShowHex.CheckedChanged += new System.EventHandler(this.chkShowHex_CheckedChanged);
            // 
            // richTxtShowGPSData
            // 
            resources.ApplyResources(this.richTxtShowGPSData, "richTxtShowGPSData");
            this.richTxtShowGPSData.Name = "richTxtShowGPSData";
            this.richTxtShowGPSData.ReadOnly = true;
            // 
            // richTxtShowData
            // 
            resources.ApplyResources(this.richTxtShowData, "richTxtShowData");
            this.richTxtShowData.Name = "richTxtShowData";
            this.richTxtShowData.ReadOnly = true;
            // 
            // PRHForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PRHForm";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
