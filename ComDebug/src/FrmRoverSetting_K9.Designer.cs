using System;
namespace ComDebug
{
    partial class FrmRoverSetting_K9
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRoverSetting_K9));
            this.panel_Net = new System.Windows.Forms.Panel();
            this.groupBoxElecMode = new System.Windows.Forms.GroupBox();
            this.cboRef = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numHeading = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numSatCutoff = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.btnNMEASetting = new System.Windows.Forms.Button();
            this.rbUhf = new System.Windows.Forms.RadioButton();
            this.groupBoxRef = new System.Windows.Forms.GroupBox();
            this.btnRadio = new System.Windows.Forms.Button();
            this.btnWireless = new System.Windows.Forms.Button();
            this.rBtnDiffNetwork = new System.Windows.Forms.RadioButton();
            this.btnNet = new System.Windows.Forms.Button();
            this.rBtnDiffUhf = new System.Windows.Forms.RadioButton();
            this.rBtnDiffAPC = new System.Windows.Forms.RadioButton();
            this.rBtnDiffRadio = new System.Windows.Forms.RadioButton();
            this.panel_Net.SuspendLayout();
            this.groupBoxElecMode.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSatCutoff)).BeginInit();
            this.groupBoxOutput.SuspendLayout();
            this.groupBoxRef.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Net
            // 
            resources.ApplyResources(this.panel_Net, "panel_Net");
            this.panel_Net.BackColor = System.Drawing.SystemColors.Control;
            this.panel_Net.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Net.Controls.Add(this.groupBoxElecMode);
            this.panel_Net.Controls.Add(this.groupBox2);
            this.panel_Net.Controls.Add(this.btnOk);
            this.panel_Net.Controls.Add(this.groupBoxOutput);
            this.panel_Net.Controls.Add(this.groupBoxRef);
            this.panel_Net.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel_Net.Name = "panel_Net";
            // 
            // groupBoxElecMode
            // 
            resources.ApplyResources(this.groupBoxElecMode, "groupBoxElecMode");
            this.groupBoxElecMode.Controls.Add(this.cboRef);
            this.groupBoxElecMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxElecMode.Name = "groupBoxElecMode";
            this.groupBoxElecMode.TabStop = false;
            // 
            // cbxPortType
            // 
            resources.ApplyResources(this.cboRef, "cbxPortType");
            this.cboRef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRef.FormattingEnabled = true;
            this.cboRef.Items.AddRange(new object[] {
            resources.GetString("cbxPortType.Items"),
            resources.GetString("cbxPortType.Items1"),
            resources.GetString("cbxPortType.Items2"),
            resources.GetString("cbxPortType.Items3"),
            resources.GetString("cbxPortType.Items4"),
            resources.GetString("cbxPortType.Items5"),
            resources.GetString("cbxPortType.Items6")});
            this.cboRef.Name = "cbxPortType";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.numHeading);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.numSatCutoff);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // numHeading  航向角最多小数点后保留两位
            // 
            resources.ApplyResources(this.numHeading, "numHeading");
            this.numHeading.DecimalPlaces = 2;
            this.numHeading.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numHeading.Maximum = new decimal(new int[] {
            35999,
            0,
            0,
            131072});
            this.numHeading.Name = "numHeading";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numSatCutoff
            // 
            resources.ApplyResources(this.numSatCutoff, "numSatCutoff");
            this.numSatCutoff.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numSatCutoff.Name = "numSatCutoff";
            this.numSatCutoff.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBoxOutput
            // 
            resources.ApplyResources(this.groupBoxOutput, "groupBoxOutput");
            this.groupBoxOutput.Controls.Add(this.btnNMEASetting);
            this.groupBoxOutput.Controls.Add(this.rbUhf);
            this.groupBoxOutput.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxOutput.Name = "groupBoxOutput";
            this.groupBoxOutput.TabStop = false;
            // 
            // btnNMEASetting
            // 
            resources.ApplyResources(this.btnNMEASetting, "btnNMEASetting");
            this.btnNMEASetting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNMEASetting.Name = "btnNMEASetting";
            this.btnNMEASetting.UseVisualStyleBackColor = true;
            this.btnNMEASetting.Click += new System.EventHandler(this.btnNMEASetting_Click);
            // 
            // rbUhf
            // 
            resources.ApplyResources(this.rbUhf, "rbUhf");
            this.rbUhf.Checked = true;
            this.rbUhf.Name = "rbUhf";
            this.rbUhf.TabStop = true;
            this.rbUhf.UseVisualStyleBackColor = true;
            // 
            // groupBoxRef
            // 
            resources.ApplyResources(this.groupBoxRef, "groupBoxRef");
            this.groupBoxRef.Controls.Add(this.btnRadio);
            this.groupBoxRef.Controls.Add(this.btnWireless);
            this.groupBoxRef.Controls.Add(this.rBtnDiffNetwork);
            this.groupBoxRef.Controls.Add(this.btnNet);
            this.groupBoxRef.Controls.Add(this.rBtnDiffUhf);
            this.groupBoxRef.Controls.Add(this.rBtnDiffAPC);
            this.groupBoxRef.Controls.Add(this.rBtnDiffRadio);
            this.groupBoxRef.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxRef.Name = "groupBoxRef";
            this.groupBoxRef.TabStop = false;
            // 
            // btnRadio
            // 
            resources.ApplyResources(this.btnRadio, "btnRadio");
            this.btnRadio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRadio.Name = "btnRadio";
            this.btnRadio.UseVisualStyleBackColor = true;
            this.btnRadio.Click += new System.EventHandler(this.btnRadio_Click);
            // 
            // btnWireless
            // 
            resources.ApplyResources(this.btnWireless, "btnWireless");
            this.btnWireless.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnWireless.Name = "btnWireless";
            this.btnWireless.UseVisualStyleBackColor = true;
            this.btnWireless.Click += new System.EventHandler(this.btnWireless_Click);
            // 
            // rBtnDiffNetwork
            // 
            resources.ApplyResources(this.rBtnDiffNetwork, "rBtnDiffNetwork");
            this.rBtnDiffNetwork.Name = "rBtnDiffNetwork";
            this.rBtnDiffNetwork.UseVisualStyleBackColor = true;
            this.rBtnDiffNetwork.CheckedChanged += new System.EventHandler(this.rBtnDiffNetwork_CheckedChanged);
            // 
            // btnNet
            // 
            resources.ApplyResources(this.btnNet, "btnNet");
            this.btnNet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNet.Name = "btnNet";
            this.btnNet.UseVisualStyleBackColor = true;
            this.btnNet.Click += new System.EventHandler(this.btnNet_Click);
            // 
            // rBtnDiffUhf
            // 
            resources.ApplyResources(this.rBtnDiffUhf, "rBtnDiffUhf");
            this.rBtnDiffUhf.Checked = true;
            this.rBtnDiffUhf.Name = "rBtnDiffUhf";
            this.rBtnDiffUhf.TabStop = true;
            this.rBtnDiffUhf.UseVisualStyleBackColor = true;
            // 
            // rBtnDiffAPC
            // 
            resources.ApplyResources(this.rBtnDiffAPC, "rBtnDiffAPC");
            this.rBtnDiffAPC.Name = "rBtnDiffAPC";
            this.rBtnDiffAPC.UseVisualStyleBackColor = true;
            this.rBtnDiffAPC.CheckedChanged += new System.EventHandler(this.rBtnDiffAPC_CheckedChanged);
            // 
            // rBtnDiffRadio
            // 
            resources.ApplyResources(this.rBtnDiffRadio, "rBtnDiffRadio");
            this.rBtnDiffRadio.Name = "rBtnDiffRadio";
            this.rBtnDiffRadio.UseVisualStyleBackColor = true;
            this.rBtnDiffRadio.CheckedChanged += new System.EventHandler(this.rBtnRadio_CheckedChanged);
            // 
            // FrmRoverSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(81, 81, 81);
            this.Controls.Add(this.panel_Net);
            this.ForeColor = System.Drawing.SystemColors.Window;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRoverSetting";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRoverSetting_FormClosing);
            this.panel_Net.ResumeLayout(false);
            this.groupBoxElecMode.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSatCutoff)).EndInit();
            this.groupBoxOutput.ResumeLayout(false);
            this.groupBoxOutput.PerformLayout();
            this.groupBoxRef.ResumeLayout(false);
            this.groupBoxRef.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Net;
        private System.Windows.Forms.GroupBox groupBoxRef;
        private System.Windows.Forms.RadioButton rBtnDiffUhf;
        private System.Windows.Forms.RadioButton rBtnDiffAPC;
        private System.Windows.Forms.RadioButton rBtnDiffRadio;
        private System.Windows.Forms.GroupBox groupBoxOutput;
        private System.Windows.Forms.Button btnNMEASetting;
        private System.Windows.Forms.RadioButton rbUhf;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnNet;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numSatCutoff;
        private System.Windows.Forms.Button btnWireless;
        private System.Windows.Forms.RadioButton rBtnDiffNetwork;
        private System.Windows.Forms.GroupBox groupBoxElecMode;
        private System.Windows.Forms.ComboBox cboRef;
        private System.Windows.Forms.NumericUpDown numHeading;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRadio;
    }
}
