using System;
using System.Windows.Forms;
using HCollector.Controls;

namespace ComDebug
{
    partial class FrmBaseSetting_K8 : SkinForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBaseSetting_K8));
            this.pnMain = new System.Windows.Forms.Panel();
            this.gbPosition = new System.Windows.Forms.GroupBox();
            this.nudH = new System.Windows.Forms.NumericUpDown();
            this.nudY = new System.Windows.Forms.NumericUpDown();
            this.nudX = new System.Windows.Forms.NumericUpDown();
            this.nudAnH = new System.Windows.Forms.NumericUpDown();
            this.btnSmooth = new System.Windows.Forms.Button();
            this.btnAntennaH = new System.Windows.Forms.Button();
            this.lbAntennaH = new System.Windows.Forms.Label();
            this.rdoXYH = new System.Windows.Forms.RadioButton();
            this.rdoBLH = new System.Windows.Forms.RadioButton();
            this.lbCoord3 = new System.Windows.Forms.Label();
            this.lbCoord2 = new System.Windows.Forms.Label();
            this.lbCoord1 = new System.Windows.Forms.Label();
            this.nudL = new HCollector.Controls.CoordTextBox();
            this.nudB = new HCollector.Controls.CoordTextBox();
            this.btnOk1 = new System.Windows.Forms.Button();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.nudEcutoff = new System.Windows.Forms.NumericUpDown();
            this.ckbxBD2 = new System.Windows.Forms.CheckBox();
            this.ckbxGLONAS = new System.Windows.Forms.CheckBox();
            this.cbxBaseStatus = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxDiff = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.gbDataLink = new System.Windows.Forms.GroupBox();
            this.rdoAuto = new System.Windows.Forms.RadioButton();
            this.rdoBaseStation = new System.Windows.Forms.RadioButton();
            this.pnMain.SuspendLayout();
            this.gbPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnH)).BeginInit();
            this.gb2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEcutoff)).BeginInit();
            this.gbDataLink.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnMain
            // 
            resources.ApplyResources(this.pnMain, "pnMain");
            this.pnMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnMain.Controls.Add(this.gbPosition);
            this.pnMain.Controls.Add(this.btnOk1);
            this.pnMain.Controls.Add(this.gb2);
            this.pnMain.Controls.Add(this.gbDataLink);
            this.pnMain.Name = "pnMain";
            // 
            // gbPosition
            // 
            resources.ApplyResources(this.gbPosition, "gbPosition");
            this.gbPosition.BackColor = System.Drawing.SystemColors.Control;
            this.gbPosition.Controls.Add(this.nudH);
            this.gbPosition.Controls.Add(this.nudY);
            this.gbPosition.Controls.Add(this.nudX);
            this.gbPosition.Controls.Add(this.nudAnH);
            this.gbPosition.Controls.Add(this.btnSmooth);
            this.gbPosition.Controls.Add(this.btnAntennaH);
            this.gbPosition.Controls.Add(this.lbAntennaH);
            this.gbPosition.Controls.Add(this.rdoXYH);
            this.gbPosition.Controls.Add(this.rdoBLH);
            this.gbPosition.Controls.Add(this.lbCoord3);
            this.gbPosition.Controls.Add(this.lbCoord2);
            this.gbPosition.Controls.Add(this.lbCoord1);
            this.gbPosition.Controls.Add(this.nudL);
            this.gbPosition.Controls.Add(this.nudB);
            this.gbPosition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbPosition.Name = "gbPosition";
            this.gbPosition.TabStop = false;
            // 
            // nudH
            // 
            resources.ApplyResources(this.nudH, "nudH");
            this.nudH.DecimalPlaces = 4;
            this.nudH.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudH.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.nudH.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.nudH.Name = "nudH";
            this.nudH.ValueChanged += new System.EventHandler(this.nudAntennaH_ValueChanged);
            // 
            // nudY
            // 
            resources.ApplyResources(this.nudY, "nudY");
            this.nudY.DecimalPlaces = 4;
            this.nudY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudY.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.nudY.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.nudY.Name = "nudY";
            // 
            // nudX
            // 
            resources.ApplyResources(this.nudX, "nudX");
            this.nudX.DecimalPlaces = 4;
            this.nudX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudX.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.nudX.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.nudX.Name = "nudX";
            // 
            // nudAnH
            // 
            resources.ApplyResources(this.nudAnH, "nudAnH");
            this.nudAnH.DecimalPlaces = 4;
            this.nudAnH.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.nudAnH.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudAnH.Name = "nudAnH";
            // 
            // btnSmooth
            // 
            resources.ApplyResources(this.btnSmooth, "btnSmooth");
            this.btnSmooth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSmooth.Name = "btnSmooth";
            this.btnSmooth.UseVisualStyleBackColor = true;
            this.btnSmooth.Click += new System.EventHandler(this.btnSmooth_Click);
            // 
            // btnAntennaH
            // 
            resources.ApplyResources(this.btnAntennaH, "btnAntennaH");
            this.btnAntennaH.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAntennaH.Name = "btnAntennaH";
            this.btnAntennaH.UseVisualStyleBackColor = true;
            this.btnAntennaH.Click += new System.EventHandler(this.btnAntennaH_Click);
            // 
            // lbAntennaH
            // 
            resources.ApplyResources(this.lbAntennaH, "lbAntennaH");
            this.lbAntennaH.Name = "lbAntennaH";
            // 
            // rdoXYH
            // 
            resources.ApplyResources(this.rdoXYH, "rdoXYH");
            this.rdoXYH.Name = "rdoXYH";
            this.rdoXYH.UseVisualStyleBackColor = true;
            this.rdoXYH.CheckedChanged += new System.EventHandler(this.nudX_ValueChanged);
            // 
            // rdoBLH
            // 
            resources.ApplyResources(this.rdoBLH, "rdoBLH");
            this.rdoBLH.Checked = true;
            this.rdoBLH.Name = "rdoBLH";
            this.rdoBLH.TabStop = true;
            this.rdoBLH.UseVisualStyleBackColor = true;
            this.rdoBLH.CheckedChanged += new System.EventHandler(this.nudX_ValueChanged);
            // 
            // lbCoord3
            // 
            resources.ApplyResources(this.lbCoord3, "lbCoord3");
            this.lbCoord3.Name = "lbCoord3";
            // 
            // lbCoord2
            // 
            resources.ApplyResources(this.lbCoord2, "lbCoord2");
            this.lbCoord2.Name = "lbCoord2";
            // 
            // lbCoord1
            // 
            resources.ApplyResources(this.lbCoord1, "lbCoord1");
            this.lbCoord1.Name = "lbCoord1";
            // 
            // nudL
            // 
            this.nudL.AcceptsReturn = true;
            resources.ApplyResources(this.nudL, "nudL");
            this.nudL.AngleType = HCollector.Controls.AngleFormat.Longitude;
            this.nudL.DecimalPlaces = 5;
            this.nudL.Name = "nudL";
            this.nudL.UnitType = HCollector.Controls.UnitFormat.Radian;
            this.nudL.Value = 0D;
            // 
            // nudB
            // 
            resources.ApplyResources(this.nudB, "nudB");
            this.nudB.AngleType = HCollector.Controls.AngleFormat.Latitude;
            this.nudB.DecimalPlaces = 5;
            this.nudB.Name = "nudB";
            this.nudB.UnitType = HCollector.Controls.UnitFormat.Radian;
            this.nudB.Value = 0D;
            // 
            // btnOk1
            // 
            resources.ApplyResources(this.btnOk1, "btnOk1");
            this.btnOk1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk1.Name = "btnOk1";
            this.btnOk1.UseVisualStyleBackColor = true;
            this.btnOk1.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // gb2
            // 
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Controls.Add(this.nudEcutoff);
            this.gb2.Controls.Add(this.ckbxBD2);
            this.gb2.Controls.Add(this.ckbxGLONAS);
            this.gb2.Controls.Add(this.cbxBaseStatus);
            this.gb2.Controls.Add(this.label1);
            this.gb2.Controls.Add(this.cbxDiff);
            this.gb2.Controls.Add(this.label2);
            this.gb2.Controls.Add(this.label3);
            this.gb2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // nudEcutoff
            // 
            resources.ApplyResources(this.nudEcutoff, "nudEcutoff");
            this.nudEcutoff.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nudEcutoff.Name = "nudEcutoff";
            this.nudEcutoff.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // ckbxBD2
            // 
            resources.ApplyResources(this.ckbxBD2, "ckbxBD2");
            this.ckbxBD2.Checked = true;
            this.ckbxBD2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbxBD2.Name = "ckbxBD2";
            this.ckbxBD2.UseVisualStyleBackColor = true;
            // 
            // ckbxGLONAS
            // 
            resources.ApplyResources(this.ckbxGLONAS, "ckbxGLONAS");
            this.ckbxGLONAS.Checked = true;
            this.ckbxGLONAS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbxGLONAS.Name = "ckbxGLONAS";
            this.ckbxGLONAS.UseVisualStyleBackColor = true;
            // 
            // cbxBaseStatus
            // 
            resources.ApplyResources(this.cbxBaseStatus, "cbxBaseStatus");
            this.cbxBaseStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBaseStatus.FormattingEnabled = true;
            this.cbxBaseStatus.Items.AddRange(new object[] {
            resources.GetString("cbxBaseStatus.Items"),
            resources.GetString("cbxBaseStatus.Items1"),
            resources.GetString("cbxBaseStatus.Items2"),
            resources.GetString("cbxBaseStatus.Items3"),
            resources.GetString("cbxBaseStatus.Items4"),
            resources.GetString("cbxBaseStatus.Items5")});
            this.cbxBaseStatus.Name = "cbxBaseStatus";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbxDiff
            // 
            resources.ApplyResources(this.cbxDiff, "cbxDiff");
            this.cbxDiff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDiff.FormattingEnabled = true;
            this.cbxDiff.Items.AddRange(new object[] {
            resources.GetString("cbxDiff.Items"),
            resources.GetString("cbxDiff.Items1"),
            resources.GetString("cbxDiff.Items2")});
            this.cbxDiff.Name = "cbxDiff";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gbDataLink
            // 
            resources.ApplyResources(this.gbDataLink, "gbDataLink");
            this.gbDataLink.Controls.Add(this.rdoAuto);
            this.gbDataLink.Controls.Add(this.rdoBaseStation);
            this.gbDataLink.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbDataLink.Name = "gbDataLink";
            this.gbDataLink.TabStop = false;
            // 
            // rdoAuto
            // 
            resources.ApplyResources(this.rdoAuto, "rdoAuto");
            this.rdoAuto.Checked = true;
            this.rdoAuto.Name = "rdoAuto";
            this.rdoAuto.TabStop = true;
            this.rdoAuto.UseVisualStyleBackColor = true;
            // 
            // rdoBaseStation
            // 
            resources.ApplyResources(this.rdoBaseStation, "rdoBaseStation");
            this.rdoBaseStation.Name = "rdoBaseStation";
            this.rdoBaseStation.UseVisualStyleBackColor = true;
            // 
            // frmBaseSetting_K8
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnMain);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmBaseSetting_K8";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBaseSetting_FormClosing);
            this.pnMain.ResumeLayout(false);
            this.gbPosition.ResumeLayout(false);
            this.gbPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAnH)).EndInit();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEcutoff)).EndInit();
            this.gbDataLink.ResumeLayout(false);
            this.gbDataLink.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnMain;
        private System.Windows.Forms.GroupBox gbPosition;
        private System.Windows.Forms.NumericUpDown nudH;
        private System.Windows.Forms.NumericUpDown nudY;
        private System.Windows.Forms.NumericUpDown nudX;
        private System.Windows.Forms.NumericUpDown nudAnH;
        private System.Windows.Forms.Button btnSmooth;
        private System.Windows.Forms.Button btnAntennaH;
        private System.Windows.Forms.Label lbAntennaH;
        private System.Windows.Forms.RadioButton rdoXYH;
        private System.Windows.Forms.RadioButton rdoBLH;
        private System.Windows.Forms.Label lbCoord3;
        private System.Windows.Forms.Label lbCoord2;
        private System.Windows.Forms.Label lbCoord1;
        private CoordTextBox nudL;
        private CoordTextBox nudB;
        private System.Windows.Forms.Button btnOk1;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.NumericUpDown nudEcutoff;
        private System.Windows.Forms.CheckBox ckbxBD2;
        private System.Windows.Forms.CheckBox ckbxGLONAS;
        private System.Windows.Forms.ComboBox cbxBaseStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxDiff;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gbDataLink;
        private System.Windows.Forms.RadioButton rdoAuto;
        private System.Windows.Forms.RadioButton rdoBaseStation;


    }
}
