using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ChartENC
{
    public partial class S57Form
    {
        private IContainer components;

        private Panel panelBottom;

        private Button btnLoadFolder;

        private TextBox txtFolder;

        private Label lblFolder;

        private TreeView treeFiles;

        private Label lblProgress;

        private Button btnImport;

        private ProgressBar progressBar;

        private TextBox txtLog;

        private FolderBrowserDialog folderBrowserDialog;

        private ImageList imageList;

        #region initial component
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(S57Form));
            this.panelBottom = new System.Windows.Forms.Panel();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnImport = new System.Windows.Forms.Button();
            this.treeFiles = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnLoadFolder = new System.Windows.Forms.Button();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.txtLog);
            this.panelBottom.Controls.Add(this.progressBar);
            this.panelBottom.Controls.Add(this.btnImport);
            this.panelBottom.Controls.Add(this.treeFiles);
            this.panelBottom.Controls.Add(this.lblProgress);
            this.panelBottom.Controls.Add(this.btnLoadFolder);
            this.panelBottom.Controls.Add(this.txtFolder);
            this.panelBottom.Controls.Add(this.lblFolder);
            resources.ApplyResources(this.panelBottom, LookupString(70));
            this.panelBottom.Name = LookupString(70);
            // 
            // txtLog
            // 
            resources.ApplyResources(this.txtLog, LookupString(1900));
            this.txtLog.Name = LookupString(1900);
            this.txtLog.ReadOnly = true;
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, LookupString(1926));
            this.progressBar.Name = LookupString(1926);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, LookupString(1964));
            this.btnImport.Name = LookupString(1964);
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // treeFiles
            // 
            resources.ApplyResources(this.treeFiles, LookupString(1992));
            this.treeFiles.ImageList = this.imageList;
            this.treeFiles.Name = LookupString(1992);
            this.treeFiles.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject(LookupString(2024))))});
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(LookupString(446))));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, LookupString(2068));
            this.imageList.Images.SetKeyName(1, LookupString(2090));
            this.imageList.Images.SetKeyName(2, LookupString(2116));
            this.imageList.Images.SetKeyName(3, LookupString(2138));
            this.imageList.Images.SetKeyName(4, LookupString(2154));
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, LookupString(2172));
            this.lblProgress.Name = LookupString(2172);
            // 
            // btnLoadFolder
            // 
            resources.ApplyResources(this.btnLoadFolder, LookupString(2192));
            this.btnLoadFolder.Name = LookupString(2192);
            this.btnLoadFolder.UseVisualStyleBackColor = true;
            this.btnLoadFolder.Click += new EventHandler(this.btnLoadFolder_Click);
            // 
            // txtFolder
            // 
            resources.ApplyResources(this.txtFolder, LookupString(2220));
            this.txtFolder.Name = LookupString(2220);
            this.txtFolder.ReadOnly = true;
            // 
            // lblFolder
            // 
            resources.ApplyResources(this.lblFolder, LookupString(168));
            this.lblFolder.Name = LookupString(168);
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, LookupString(2256));
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // S57Form
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, LookupString(410));
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = LookupString(2300);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
