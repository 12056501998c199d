using System;
using System.Windows.Forms;

namespace DeviceConnect
{
	partial class ConnectForm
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectForm));
			this.tbc_devs = new System.Windows.Forms.TabControl();
			this.tabPage_Gnss = new System.Windows.Forms.TabPage();
			this.tabPage_Sounder = new System.Windows.Forms.TabPage();
			this.tabPage_PRH = new System.Windows.Forms.TabPage();
			this.tabPage_PRH2 = new System.Windows.Forms.TabPage();
			this.tabPage_Integrated = new System.Windows.Forms.TabPage();
			this.tabPage_Attitude = new System.Windows.Forms.TabPage();
			this.tabPage_Heading = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.pnl_toolbarHeader = new System.Windows.Forms.Panel();
			this.pb_line = new System.Windows.Forms.PictureBox();
			this.pb_Exit = new System.Windows.Forms.PictureBox();
			this.tabPage_PPS = new System.Windows.Forms.TabPage();
			this.tbc_devs.SuspendLayout();
			this.pnl_toolbarHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_line)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_Exit)).BeginInit();
			this.SuspendLayout();
			// 
			// tbc_devs
			// 
			resources.ApplyResources(this.tbc_devs, "tbc_devs");
			this.tbc_devs.Controls.Add(this.tabPage_Gnss);
			this.tbc_devs.Controls.Add(this.tabPage_Sounder);
			this.tbc_devs.Controls.Add(this.tabPage_PRH);
			this.tbc_devs.Controls.Add(this.tabPage_PRH2);
			this.tbc_devs.Controls.Add(this.tabPage_Integrated);
			this.tbc_devs.Controls.Add(this.tabPage_PPS);
			this.tbc_devs.Controls.Add(this.tabPage_Attitude);
			this.tbc_devs.Controls.Add(this.tabPage_Heading);
			this.tbc_devs.Name = "tbc_devs";
			this.tbc_devs.SelectedIndex = 0;
			this.tbc_devs.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage_Gnss
			// 
			resources.ApplyResources(this.tabPage_Gnss, "tabPage_Gnss");
			this.tabPage_Gnss.Name = "tabPage_Gnss";
			this.tabPage_Gnss.UseVisualStyleBackColor = true;
			// 
			// tabPage_Sounder
			// 
			resources.ApplyResources(this.tabPage_Sounder, "tabPage_Sounder");
			this.tabPage_Sounder.Name = "tabPage_Sounder";
			this.tabPage_Sounder.UseVisualStyleBackColor = true;
			// 
			// tabPage_PRH
			// 
			resources.ApplyResources(this.tabPage_PRH, "tabPage_PRH");
			this.tabPage_PRH.Name = "tabPage_PRH";
			this.tabPage_PRH.UseVisualStyleBackColor = true;
			// 
			// tabPage_PRH2
			// 
			resources.ApplyResources(this.tabPage_PRH2, "tabPage_PRH2");
			this.tabPage_PRH2.Name = "tabPage_PRH2";
			this.tabPage_PRH2.UseVisualStyleBackColor = true;
			// 
			// tabPage_Integrated
			// 
			resources.ApplyResources(this.tabPage_Integrated, "tabPage_Integrated");
			this.tabPage_Integrated.Name = "tabPage_Integrated";
			this.tabPage_Integrated.UseVisualStyleBackColor = true;
			// 
			// tabPage_Attitude
			// 
			resources.ApplyResources(this.tabPage_Attitude, "tabPage_Attitude");
			this.tabPage_Attitude.Name = "tabPage_Attitude";
			this.tabPage_Attitude.UseVisualStyleBackColor = true;
			// 
			// tabPage_Heading
			// 
			resources.ApplyResources(this.tabPage_Heading, "tabPage_Heading");
			this.tabPage_Heading.Name = "tabPage_Heading";
			this.tabPage_Heading.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Name = "label1";
			// 
			// pnl_toolbarHeader
			// 
			resources.ApplyResources(this.pnl_toolbarHeader, "pnl_toolbarHeader");
			this.pnl_toolbarHeader.BackColor = System.Drawing.SystemColors.Control;
			this.pnl_toolbarHeader.Controls.Add(this.pb_line);
			this.pnl_toolbarHeader.Controls.Add(this.pb_Exit);
			this.pnl_toolbarHeader.Controls.Add(this.label1);
			this.pnl_toolbarHeader.Controls.Add(this.tbc_devs);
			this.pnl_toolbarHeader.Name = "pnl_toolbarHeader";
			// 
			// pb_line
			// 
			this.pb_line.Image = global::DeviceConnect.Properties.Resources.menu_dark;
			resources.ApplyResources(this.pb_line, "pb_line");
			this.pb_line.Name = "pb_line";
			this.pb_line.TabStop = false;
			// 
			// pb_Exit
			// 
			resources.ApplyResources(this.pb_Exit, "pb_Exit");
			this.pb_Exit.Image = global::DeviceConnect.Properties.Resources.close_2;
			this.pb_Exit.Name = "pb_Exit";
			this.pb_Exit.TabStop = false;
			this.pb_Exit.Click += new System.EventHandler(this.PageMain_btn_Close_Click);
			// 
			// tabPage_PPS
			// 
			resources.ApplyResources(this.tabPage_PPS, "tabPage_PPS");
			this.tabPage_PPS.Name = "tabPage_PPS";
			this.tabPage_PPS.UseVisualStyleBackColor = true;
			// 
			// ConnectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.pnl_toolbarHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ConnectForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.AntDev_Load);
			this.tbc_devs.ResumeLayout(false);
			this.pnl_toolbarHeader.ResumeLayout(false);
			this.pnl_toolbarHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_line)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_Exit)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tbc_devs;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pnl_toolbarHeader;
		private TabPage tabPage_Gnss;
		private TabPage tabPage_PPS;
		private TabPage tabPage_Attitude;
		private TabPage tabPage_Heading;
		private TabPage tabPage_PRH;
		private TabPage tabPage_PRH2;
		private TabPage tabPage_Integrated;
		private PictureBox pb_line;
		private PictureBox pb_Exit;
		private TabPage tabPage_Sounder;
	}
}
