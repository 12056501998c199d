using HCollector;
using HCollector.Controls;
using System;
using System.Windows.Forms;

namespace SounderParams._1.Forms
{
	public partial class DFFrmFirmwareInfo : SkinForm
	{
		private System.Drawing.Size defaultSize;
		private System.ComponentModel.IContainer components;
		private Label labelFirmwareVersionShow;
		private Label labelFirmwareVersion;
		private Button okay_button;
		private Label labelTestVersion;
		private Label labelTestVersionShow;
		private Label labelTestTime;
		private Label labelTestTimeShow;
		private Label labelDriverVersionShow;
		private Label labelDriverVersion;
		private Label labelSNShow;
		private Label labelSN;
		private Label labelComPortShow;
		private Label labelComPort;
		private GroupBox groupBox1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelComPort = new Label();
			this.labelComPortShow = new Label();
			this.labelDriverVersion = new Label();
			this.labelDriverVersionShow = new Label();
			this.okay_button = new Button();
			this.labelSN = new Label();
			this.labelSNShow = new Label();
			this.labelTestVersion = new Label();
			this.labelTestVersionShow = new Label();
			this.labelFirmwareVersion = new Label();
			this.labelFirmwareVersionShow = new Label();
			this.labelTestTime = new Label();
			this.labelTestTimeShow = new Label();
			this.groupBox1 = new GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.labelComPort.AutoSize = true;
			this.labelComPort.Location = new System.Drawing.Point(18, 27);
			this.labelComPort.Name = "labelComPort";
			this.labelComPort.Size = new System.Drawing.Size(53, 12);
			this.labelComPort.TabIndex = 0;
			this.labelComPort.Text = "串口：";
			this.labelComPortShow.AutoSize = true;
			this.labelComPortShow.Location = new System.Drawing.Point(75, 26);
			this.labelComPortShow.Name = "labelComPortShow";
			this.labelComPortShow.Size = new System.Drawing.Size(41, 12);
			this.labelComPortShow.TabIndex = 1;
			this.labelComPortShow.Text = GetLocalizedText(80);
			this.labelDriverVersion.AutoSize = true;
			this.labelDriverVersion.Location = new System.Drawing.Point(190, 27);
			this.labelDriverVersion.Name = "labelDriverVersion";
			this.labelDriverVersion.Size = new System.Drawing.Size(113, 12);
			this.labelDriverVersion.TabIndex = 2;
			this.labelDriverVersion.Text = "驱动版本：";
			this.labelDriverVersionShow.AutoSize = true;
			this.labelDriverVersionShow.Location = new System.Drawing.Point(302, 27);
			this.labelDriverVersionShow.Name = "labelDriverVersionShow";
			this.labelDriverVersionShow.Size = new System.Drawing.Size(41, 12);
			this.labelDriverVersionShow.TabIndex = 3;
			this.labelDriverVersionShow.Text = GetLocalizedText(158);
			this.okay_button.Location = new System.Drawing.Point(368, 85);
			this.okay_button.Name = "okay_button";
			this.okay_button.Size = new System.Drawing.Size(101, 31);
			this.okay_button.TabIndex = 4;
			this.okay_button.Text = "确定";
			this.okay_button.UseVisualStyleBackColor = true;
			this.okay_button.Click += new System.EventHandler(this.okay_button_Click);
			this.labelSN.AutoSize = true;
			this.labelSN.Location = new System.Drawing.Point(20, 54);
			this.labelSN.Name = "labelSN";
			this.labelSN.Size = new System.Drawing.Size(89, 12);
			this.labelSN.TabIndex = 5;
			this.labelSN.Text = "机身SN：";
			this.labelSNShow.AutoSize = true;
			this.labelSNShow.Location = new System.Drawing.Point(112, 54);
			this.labelSNShow.Name = "labelSNShow";
			this.labelSNShow.Size = new System.Drawing.Size(41, 12);
			this.labelSNShow.TabIndex = 6;
			this.labelSNShow.Text = GetLocalizedText(80);
			this.labelTestVersion.AutoSize = true;
			this.labelTestVersion.Location = new System.Drawing.Point(190, 54);
			this.labelTestVersion.Name = "labelTestVersion";
			this.labelTestVersion.Size = new System.Drawing.Size(89, 12);
			this.labelTestVersion.TabIndex = 7;
			this.labelTestVersion.Text = "测试版本";
			this.labelTestVersionShow.AutoSize = true;
			this.labelTestVersionShow.Location = new System.Drawing.Point(285, 54);
			this.labelTestVersionShow.Name = "labelTestVersionShow";
			this.labelTestVersionShow.Size = new System.Drawing.Size(41, 12);
			this.labelTestVersionShow.TabIndex = 8;
			this.labelTestVersionShow.Text = GetLocalizedText(158);
			this.labelFirmwareVersion.AutoSize = true;
			this.labelFirmwareVersion.Location = new System.Drawing.Point(22, 84);
			this.labelFirmwareVersion.Name = "labelFirmwareVersion";
			this.labelFirmwareVersion.Size = new System.Drawing.Size(83, 12);
			this.labelFirmwareVersion.TabIndex = 9;
			this.labelFirmwareVersion.Text = "固件版本：";
			this.labelFirmwareVersionShow.AutoSize = true;
			this.labelFirmwareVersionShow.Location = new System.Drawing.Point(106, 84);
			this.labelFirmwareVersionShow.Name = "labelFirmwareVersionShow";
			this.labelFirmwareVersionShow.Size = new System.Drawing.Size(41, 12);
			this.labelFirmwareVersionShow.TabIndex = 10;
			this.labelFirmwareVersionShow.Text = GetLocalizedText(80);
			this.labelTestTime.AutoSize = true;
			this.labelTestTime.Location = new System.Drawing.Point(193, 82);
			this.labelTestTime.Name = "labelTestTime";
			this.labelTestTime.Size = new System.Drawing.Size(65, 12);
			this.labelTestTime.TabIndex = 11;
			this.labelTestTime.Text = "测试日期：";
			this.labelTestTimeShow.AutoSize = true;
			this.labelTestTimeShow.Location = new System.Drawing.Point(267, 82);
			this.labelTestTimeShow.Name = "labelTestTimeShow";
			this.labelTestTimeShow.Size = new System.Drawing.Size(41, 12);
			this.labelTestTimeShow.TabIndex = 12;
			this.labelTestTimeShow.Text = GetLocalizedText(158);
			this.groupBox1.Controls.Add(this.labelTestTimeShow);
			this.groupBox1.Controls.Add(this.labelTestTime);
			this.groupBox1.Controls.Add(this.labelFirmwareVersionShow);
			this.groupBox1.Controls.Add(this.labelFirmwareVersion);
			this.groupBox1.Controls.Add(this.labelTestVersionShow);
			this.groupBox1.Controls.Add(this.labelTestVersion);
			this.groupBox1.Controls.Add(this.labelSNShow);
			this.groupBox1.Controls.Add(this.labelSN);
			this.groupBox1.Controls.Add(this.labelDriverVersionShow);
			this.groupBox1.Controls.Add(this.labelDriverVersion);
			this.groupBox1.Controls.Add(this.labelComPortShow);
			this.groupBox1.Controls.Add(this.labelComPort);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(350, 174);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "固件信息";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(472, 191);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.okay_button);
			base.FormBorderStyle = FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "DFFrmharewareInfo";
			this.Text = "固件信息";
			base.Load += new System.EventHandler(this.DFFrmharewareInfo_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
