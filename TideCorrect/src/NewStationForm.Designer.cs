namespace TideCorrect
{
    partial class NewStationForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewStationForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.comFormClosedBtn = new System.Windows.Forms.Button();
            this.FormClosedBtn = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RightRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.LeftRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CreateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.CancelBtn);
            this.splitContainer1.Panel2.Controls.Add(this.label7);
            this.splitContainer1.Panel2.Controls.Add(this.comFormClosedBtn);
            this.splitContainer1.Panel2.Controls.Add(this.FormClosedBtn);
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comFormClosedBtn
            // 
            resources.ApplyResources(this.comFormClosedBtn, "comFormClosedBtn");
            this.comFormClosedBtn.Name = "comFormClosedBtn";
            this.comFormClosedBtn.UseVisualStyleBackColor = true;
            this.comFormClosedBtn.Click += new System.EventHandler(this.comFormClosedBtn_Click);
            // 
            // FormClosedBtn
            // 
            resources.ApplyResources(this.FormClosedBtn, "FormClosedBtn");
            this.FormClosedBtn.Name = "FormClosedBtn";
            this.FormClosedBtn.UseVisualStyleBackColor = true;
            this.FormClosedBtn.Click += new System.EventHandler(this.FormClosedBtn_Click);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RightRotate,
            this.LeftRotate,
            this.MoveToolStripMenuItem,
            this.CreateToolStripMenuItem,
            this.DeleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // RightRotate
            // 
            resources.ApplyResources(this.RightRotate, "RightRotate");
            this.RightRotate.Name = "RightRotate";
            // 
            // LeftRotate
            // 
            resources.ApplyResources(this.LeftRotate, "LeftRotate");
            this.LeftRotate.Name = "LeftRotate";
            // 
            // MoveToolStripMenuItem
            // 
            resources.ApplyResources(this.MoveToolStripMenuItem, "MoveToolStripMenuItem");
            this.MoveToolStripMenuItem.Name = "MoveToolStripMenuItem";
            // 
            // CreateToolStripMenuItem
            // 
            resources.ApplyResources(this.CreateToolStripMenuItem, "CreateToolStripMenuItem");
            this.CreateToolStripMenuItem.Name = "CreateToolStripMenuItem";
            // 
            // DeleteToolStripMenuItem
            // 
            resources.ApplyResources(this.DeleteToolStripMenuItem, "DeleteToolStripMenuItem");
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            // 
            // NewStationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "NewStationForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewStationForm_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button comFormClosedBtn;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem RightRotate;
        private System.Windows.Forms.ToolStripMenuItem LeftRotate;
        private System.Windows.Forms.ToolStripMenuItem MoveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CreateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button FormClosedBtn;

    }
}
