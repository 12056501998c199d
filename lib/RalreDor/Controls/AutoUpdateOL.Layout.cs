using System.ComponentModel;
using System.Windows.Forms;
using RalreDor.Controls.Component;

namespace RalreDor.Controls
{
    /// <summary>
    /// AutoUpdateOL's controls (the field list of AutoUpdateOL.cs), lost with the first commit's designer file:
    /// the title, the status tip and four panels in one place, of which ShowStatusPanel shows one (message,
    /// new version, progress, up to date), and the two buttons. Places, sizes and fixed texts are in
    /// AutoUpdateOL.resx.
    /// </summary>
    public partial class AutoUpdateOL : Form
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AutoUpdateOL));
            this.LbTitle = new Label();
            this.pctDownRHClose = new PictureBox();
            this.LbTip = new Label();
            this.PnlTitle = new Panel();
            this.PctLogo = new PictureBox();
            this.LbUpdateInfo = new Label();
            this.PnlContent = new Panel();
            this.TxtUpdateContent = new TextBox();
            this.PnlProgress = new Panel();
            this.LbProgressTitle = new Label();
            this.LbPercent = new Label();
            this.PbDownload = new IProgressBar();
            this.LbDownloadTitle = new Label();
            this.PnlHistory = new Panel();
            this.LbVersion = new Label();
            this.LinkHistory = new LinkLabel();
            this.TxtHistory = new TextBox();
            this.BtnDownload = new Button();
            this.BtnOperate = new Button();
            this.ToolTipInfo = new ToolTip(this.components);
            this.CheckTimer = new Timer(this.components);
            ((ISupportInitialize)this.pctDownRHClose).BeginInit();
            ((ISupportInitialize)this.PctLogo).BeginInit();
            this.PnlTitle.SuspendLayout();
            this.PnlContent.SuspendLayout();
            this.PnlProgress.SuspendLayout();
            this.PnlHistory.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.LbTitle, "LbTitle");
            this.LbTitle.Name = "LbTitle";
            resources.ApplyResources(this.pctDownRHClose, "pctDownRHClose");
            this.pctDownRHClose.Image = Properties.Resources.close;
            this.pctDownRHClose.Name = "pctDownRHClose";
            this.pctDownRHClose.TabStop = false;
            this.pctDownRHClose.Click += this.pctDownRHClose_Click;
            this.pctDownRHClose.MouseDown += this.pctDownRHClose_MouseDown;
            this.pctDownRHClose.MouseUp += this.pctDownRHClose_MouseUp;
            this.pctDownRHClose.Paint += this.pctDownRHClose_Paint;
            resources.ApplyResources(this.LbTip, "LbTip");
            this.LbTip.Name = "LbTip";
            resources.ApplyResources(this.PnlTitle, "PnlTitle");
            this.PnlTitle.Controls.Add(this.PctLogo);
            this.PnlTitle.Controls.Add(this.LbUpdateInfo);
            this.PnlTitle.Name = "PnlTitle";
            this.PnlTitle.MouseDown += this.PnlTitleMouseDown;
            this.PnlTitle.MouseMove += this.PnlTitleMouseMove;
            this.PnlTitle.MouseUp += this.PnlTitleMouseUp;
            resources.ApplyResources(this.PctLogo, "PctLogo");
            this.PctLogo.Name = "PctLogo";
            this.PctLogo.TabStop = false;
            resources.ApplyResources(this.LbUpdateInfo, "LbUpdateInfo");
            this.LbUpdateInfo.Name = "LbUpdateInfo";
            resources.ApplyResources(this.PnlContent, "PnlContent");
            this.PnlContent.Controls.Add(this.TxtUpdateContent);
            this.PnlContent.Name = "PnlContent";
            resources.ApplyResources(this.TxtUpdateContent, "TxtUpdateContent");
            this.TxtUpdateContent.BackColor = System.Drawing.SystemColors.Window;
            this.TxtUpdateContent.Name = "TxtUpdateContent";
            this.TxtUpdateContent.ReadOnly = true;
            resources.ApplyResources(this.PnlProgress, "PnlProgress");
            this.PnlProgress.Controls.Add(this.LbProgressTitle);
            this.PnlProgress.Controls.Add(this.LbPercent);
            this.PnlProgress.Controls.Add(this.PbDownload);
            this.PnlProgress.Controls.Add(this.LbDownloadTitle);
            this.PnlProgress.Name = "PnlProgress";
            resources.ApplyResources(this.LbProgressTitle, "LbProgressTitle");
            this.LbProgressTitle.Name = "LbProgressTitle";
            resources.ApplyResources(this.LbPercent, "LbPercent");
            this.LbPercent.Name = "LbPercent";
            resources.ApplyResources(this.PbDownload, "PbDownload");
            this.PbDownload.Name = "PbDownload";
            this.PbDownload.Step = 1;
            resources.ApplyResources(this.LbDownloadTitle, "LbDownloadTitle");
            this.LbDownloadTitle.Name = "LbDownloadTitle";
            resources.ApplyResources(this.PnlHistory, "PnlHistory");
            this.PnlHistory.Controls.Add(this.LbVersion);
            this.PnlHistory.Controls.Add(this.LinkHistory);
            this.PnlHistory.Controls.Add(this.TxtHistory);
            this.PnlHistory.Name = "PnlHistory";
            resources.ApplyResources(this.LbVersion, "LbVersion");
            this.LbVersion.Name = "LbVersion";
            resources.ApplyResources(this.LinkHistory, "LinkHistory");
            this.LinkHistory.Name = "LinkHistory";
            this.LinkHistory.TabStop = true;
            this.LinkHistory.LinkClicked += this.LinkHistory_LinkClicked;
            resources.ApplyResources(this.TxtHistory, "TxtHistory");
            this.TxtHistory.BackColor = System.Drawing.SystemColors.Window;
            this.TxtHistory.Name = "TxtHistory";
            this.TxtHistory.ReadOnly = true;
            resources.ApplyResources(this.BtnDownload, "BtnDownload");
            this.BtnDownload.Name = "BtnDownload";
            this.BtnDownload.UseVisualStyleBackColor = true;
            this.BtnDownload.Click += this.BtnDownload_Click;
            resources.ApplyResources(this.BtnOperate, "BtnOperate");
            this.BtnOperate.Name = "BtnOperate";
            this.BtnOperate.UseVisualStyleBackColor = true;
            this.BtnOperate.Click += this.BtnOperate_Click;
            this.CheckTimer.Interval = 100;
            this.CheckTimer.Tick += this.OnCloseTimerTick;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.LbTitle);
            this.Controls.Add(this.pctDownRHClose);
            this.Controls.Add(this.LbTip);
            this.Controls.Add(this.PnlTitle);
            this.Controls.Add(this.PnlContent);
            this.Controls.Add(this.PnlProgress);
            this.Controls.Add(this.PnlHistory);
            this.Controls.Add(this.BtnDownload);
            this.Controls.Add(this.BtnOperate);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpdateOL";
            this.FormClosing += this.AutoUpdateOL_FormClosing;
            this.Load += this.AutoUpdateOL_Load;
            ((ISupportInitialize)this.pctDownRHClose).EndInit();
            ((ISupportInitialize)this.PctLogo).EndInit();
            this.PnlTitle.ResumeLayout(false);
            this.PnlContent.ResumeLayout(false);
            this.PnlContent.PerformLayout();
            this.PnlProgress.ResumeLayout(false);
            this.PnlHistory.ResumeLayout(false);
            this.PnlHistory.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
