using System;
using System.Windows.Forms;

namespace DeviceConnectE
{
    partial class SounderNetForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SounderNetForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxBaud = new System.Windows.Forms.ComboBox();
            this.comboBoxControlPort = new System.Windows.Forms.ComboBox();
            this.lblremoteport = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxProductType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxLocalip = new System.Windows.Forms.ComboBox();
            this.textBoxRemoteIP = new System.Windows.Forms.TextBox();
            this.textBoxDataPort = new System.Windows.Forms.TextBox();
            this.textBoxRemoteport = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxBaud);
            this.groupBox1.Controls.Add(this.comboBoxControlPort);
            this.groupBox1.Controls.Add(this.lblremoteport);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.comboBoxProductType);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBoxLocalip);
            this.groupBox1.Controls.Add(this.textBoxRemoteIP);
            this.groupBox1.Controls.Add(this.textBoxDataPort);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxRemoteport);
            this.groupBox1.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBoxBaud
            // 
            this.comboBoxBaud.FormattingEnabled = true;
            this.comboBoxBaud.Items.AddRange(new object[] {
            resources.GetString("comboBoxBaud.Items"),
            resources.GetString("comboBoxBaud.Items1"),
            resources.GetString("comboBoxBaud.Items2"),
            resources.GetString("comboBoxBaud.Items3")});
            resources.ApplyResources(this.comboBoxBaud, "comboBoxBaud");
            this.comboBoxBaud.Name = "comboBoxBaud";
            this.comboBoxBaud.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaud_SelectedIndexChanged);
            // 
            // comboBoxControlPort
            // 
            this.comboBoxControlPort.FormattingEnabled = true;
            this.comboBoxControlPort.Items.AddRange(new object[] {
            resources.GetString("comboBoxControlPort.Items"),
            resources.GetString("comboBoxControlPort.Items1"),
            resources.GetString("comboBoxControlPort.Items2"),
            resources.GetString("comboBoxControlPort.Items3")});
            resources.ApplyResources(this.comboBoxControlPort, "comboBoxControlPort");
            this.comboBoxControlPort.Name = "comboBoxControlPort";
            this.comboBoxControlPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxControlPort_SelectedIndexChanged);
            // 
            // lblremoteport
            // 
            resources.ApplyResources(this.lblremoteport, "lblremoteport");
            this.lblremoteport.Name = "lblremoteport";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // comboBoxProductType
            // 
            this.comboBoxProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProductType.FormattingEnabled = true;
            this.comboBoxProductType.Items.AddRange(new object[] {
            resources.GetString("comboBoxProductType.Items"),
            resources.GetString("comboBoxProductType.Items1"),
            resources.GetString("comboBoxProductType.Items2"),
            resources.GetString("comboBoxProductType.Items3"),
            resources.GetString("comboBoxProductType.Items4")});
            resources.ApplyResources(this.comboBoxProductType, "comboBoxProductType");
            this.comboBoxProductType.Name = "comboBoxProductType";
            this.comboBoxProductType.SelectedIndexChanged += new System.EventHandler(this.comboBoxProductType_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxLocalip
            // 
            resources.ApplyResources(this.comboBoxLocalip, "comboBoxLocalip");
            this.comboBoxLocalip.FormattingEnabled = true;
            this.comboBoxLocalip.Name = "comboBoxLocalip";
            // 
            // textBoxRemoteIP
            // 
            resources.ApplyResources(this.textBoxRemoteIP, "textBoxRemoteIP");
            this.textBoxRemoteIP.Name = "textBoxRemoteIP";
            // 
            // textBoxDataPort
            // 
            resources.ApplyResources(this.textBoxDataPort, "textBoxDataPort");
            this.textBoxDataPort.Name = "textBoxDataPort";
            // 
            // textBoxRemoteport
            // 
            resources.ApplyResources(this.textBoxRemoteport, "textBoxRemoteport");
            this.textBoxRemoteport.Name = "textBoxRemoteport";
            // 
            // SounderNetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SounderNetForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SounderNetForm_FormClosing);
            this.Load += new System.EventHandler(this.SounderNetForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public enum SelectMode
        {
            HiMax,
            BS3,
            Other, 
            HiMaxD,
            HiMax680
        }
        public struct InputSounderData
        {
            public int Hardness;
            public int Time;
            public long Depth;
        }
        private GroupBox groupBox1;
        private TextBox textBoxRemoteIP;
        private TextBox textBoxDataPort;
        private TextBox textBoxRemoteport;
        private ComboBox comboBoxLocalip;
        private ComboBox comboBoxProductType;
        private Label label2;
        private ComboBox comboBoxBaud;
        private ComboBox comboBoxControlPort;
        private SounderNetForm.SelectMode selectMode;
        private HCollector.FunctionClass.LayoutPersistor layoutPersistor = new HCollector.FunctionClass.LayoutPersistor();
        private Label lblremoteport;
        private Label label9;
        private Label label1;
        private Label label4;
        private Label label6;
        private Label label5;
       
    }
}
