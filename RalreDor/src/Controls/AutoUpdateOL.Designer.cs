using RalreDor.Controls.Component;

namespace RalreDor.Controls
{
    partial class AutoUpdateOL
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdateOL));
            this.UpdateButton = new System.Windows.Forms.Button();
            this.CancelUpdate = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.PictureBox();
            this.title = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelUp = new System.Windows.Forms.Panel();
            this.HXipt = new System.Windows.Forms.TextBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.LogoPictureBox = new System.Windows.Forms.PictureBox();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.panel6 = new System.Windows.Forms.Panel();
            this.LogMes = new System.Windows.Forms.Label();
            this.UpdateText = new System.Windows.Forms.Label();
            this.sysAutoUpdateLogLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ExplainLinkLabel = new System.Windows.Forms.LinkLabel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.UpdateTxt = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.sysAutoUpdateProgressbar = new IProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).BeginInit();
            this.panelUp.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
            this.panel6.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // UpdateButton
            // 
            resources.ApplyResources(this.UpdateButton, "UpdateButton");
            this.UpdateButton.BackColor = System.Drawing.Color.White;
            this.UpdateButton.ForeColor = System.Drawing.Color.DarkGray;
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Tag = "";
            this.toolTip2.SetToolTip(this.UpdateButton, resources.GetString("UpdateButton.ToolTip"));
            this.UpdateButton.UseVisualStyleBackColor = false;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // CancelUpdate
            // 
            resources.ApplyResources(this.CancelUpdate, "CancelUpdate");
            this.CancelUpdate.BackColor = System.Drawing.Color.White;
            this.CancelUpdate.Name = "CancelUpdate";
            this.CancelUpdate.Tag = "";
            this.toolTip2.SetToolTip(this.CancelUpdate, resources.GetString("CancelUpdate.ToolTip"));
            this.CancelUpdate.UseVisualStyleBackColor = false;
            this.CancelUpdate.Click += new System.EventHandler(this.CancelUpdate_Click);
            // 
            // CloseButton
            // 
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.TabStop = false;
            this.toolTip2.SetToolTip(this.CloseButton, resources.GetString("CloseButton.ToolTip"));
            this.CloseButton.Click += new System.EventHandler(this.closebutton1_Click);
            this.CloseButton.Paint += new System.Windows.Forms.PaintEventHandler(this.CloseButton_Paint);
            this.CloseButton.MouseLeave += new System.EventHandler(this.CloseButton_MouseLeave);
            this.CloseButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CloseButton_MouseMove);
            // 
            // title
            // 
            resources.ApplyResources(this.title, "title");
            this.title.Cursor = System.Windows.Forms.Cursors.Hand;
            this.title.Name = "title";
            this.toolTip2.SetToolTip(this.title, resources.GetString("title.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip2.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // panelUp
            // 
            resources.ApplyResources(this.panelUp, "panelUp");
            this.panelUp.Controls.Add(this.HXipt);
            this.panelUp.Name = "panelUp";
            this.toolTip2.SetToolTip(this.panelUp, resources.GetString("panelUp.ToolTip"));
            // 
            // HXipt
            // 
            resources.ApplyResources(this.HXipt, "HXipt");
            this.HXipt.BackColor = System.Drawing.Color.White;
            this.HXipt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HXipt.Name = "HXipt";
            this.HXipt.ReadOnly = true;
            this.toolTip2.SetToolTip(this.HXipt, resources.GetString("HXipt.ToolTip"));
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Controls.Add(this.label4);
            this.panel10.Controls.Add(this.LogoPictureBox);
            this.panel10.Name = "panel10";
            this.toolTip2.SetToolTip(this.panel10, resources.GetString("panel10.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip2.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // LogoPictureBox
            // 
            resources.ApplyResources(this.LogoPictureBox, "LogoPictureBox");
            this.LogoPictureBox.Name = "LogoPictureBox";
            this.LogoPictureBox.TabStop = false;
            this.toolTip2.SetToolTip(this.LogoPictureBox, resources.GetString("LogoPictureBox.ToolTip"));
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.sysAutoUpdateProgressbar);
            this.panel6.Controls.Add(this.LogMes);
            this.panel6.Controls.Add(this.UpdateText);
            this.panel6.Controls.Add(this.sysAutoUpdateLogLabel);
            this.panel6.Name = "panel6";
            this.toolTip2.SetToolTip(this.panel6, resources.GetString("panel6.ToolTip"));
            // 
            // LogMes
            // 
            resources.ApplyResources(this.LogMes, "LogMes");
            this.LogMes.Name = "LogMes";
            this.toolTip2.SetToolTip(this.LogMes, resources.GetString("LogMes.ToolTip"));
            // 
            // UpdateText
            // 
            resources.ApplyResources(this.UpdateText, "UpdateText");
            this.UpdateText.Name = "UpdateText";
            this.toolTip2.SetToolTip(this.UpdateText, resources.GetString("UpdateText.ToolTip"));
            // 
            // sysAutoUpdateLogLabel
            // 
            resources.ApplyResources(this.sysAutoUpdateLogLabel, "sysAutoUpdateLogLabel");
            this.sysAutoUpdateLogLabel.Name = "sysAutoUpdateLogLabel";
            this.toolTip2.SetToolTip(this.sysAutoUpdateLogLabel, resources.GetString("sysAutoUpdateLogLabel.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip2.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // ExplainLinkLabel
            // 
            resources.ApplyResources(this.ExplainLinkLabel, "ExplainLinkLabel");
            this.ExplainLinkLabel.ActiveLinkColor = System.Drawing.Color.SeaGreen;
            this.ExplainLinkLabel.LinkColor = System.Drawing.Color.Green;
            this.ExplainLinkLabel.Name = "ExplainLinkLabel";
            this.ExplainLinkLabel.TabStop = true;
            this.toolTip2.SetToolTip(this.ExplainLinkLabel, resources.GetString("ExplainLinkLabel.ToolTip"));
            this.ExplainLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ExplainLinkLabel_LinkClicked);
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Controls.Add(this.UpdateTxt);
            this.panel8.Controls.Add(this.ExplainLinkLabel);
            this.panel8.Controls.Add(this.label3);
            this.panel8.Name = "panel8";
            this.toolTip2.SetToolTip(this.panel8, resources.GetString("panel8.ToolTip"));
            // 
            // UpdateTxt
            // 
            resources.ApplyResources(this.UpdateTxt, "UpdateTxt");
            this.UpdateTxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UpdateTxt.Name = "UpdateTxt";
            this.toolTip2.SetToolTip(this.UpdateTxt, resources.GetString("UpdateTxt.ToolTip"));
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // sysAutoUpdateProgressbar
            // 
            resources.ApplyResources(this.sysAutoUpdateProgressbar, "sysAutoUpdateProgressbar");
            this.sysAutoUpdateProgressbar.Name = "sysAutoUpdateProgressbar";
            this.sysAutoUpdateProgressbar.Step = 5;
            this.toolTip2.SetToolTip(this.sysAutoUpdateProgressbar, resources.GetString("sysAutoUpdateProgressbar.ToolTip"));
            // 
            // AutoUpdateOL
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.title);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.CancelUpdate);
            this.Controls.Add(this.UpdateButton);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panelUp);
            this.Controls.Add(this.panel10);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpdateOL";
            this.toolTip2.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoUpdateOL_FormClosing);
            this.Load += new System.EventHandler(this.AutoUpdateOL_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.AutoUpdateOL_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AutoUpdateOL_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AutoUpdateOL_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.CloseButton)).EndInit();
            this.panelUp.ResumeLayout(false);
            this.panelUp.PerformLayout();
            this.panel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label title;
        private System.Windows.Forms.Panel panelUp;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Button UpdateButton;
        protected System.Windows.Forms.PictureBox CloseButton;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label UpdateText;
        private System.Windows.Forms.TextBox UpdateTxt;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox LogoPictureBox;
        private System.Windows.Forms.TextBox HXipt;
        private IProgressBar sysAutoUpdateProgressbar;
        private System.Windows.Forms.Label sysAutoUpdateLogLabel;
        private System.Windows.Forms.LinkLabel ExplainLinkLabel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button CancelUpdate;
        private System.Windows.Forms.Label LogMes;
    }
}
