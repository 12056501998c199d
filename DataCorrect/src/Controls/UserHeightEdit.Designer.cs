namespace DataCorrect.Controls
{
    partial class UserHeightEdit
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserHeightEdit));
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.labelInfo = new System.Windows.Forms.Label();
            this.heightEdit = new DataCorrect.Controls.HeightEdit();
            ((System.ComponentModel.ISupportInitialize)(this.heightEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // hScrollBar
            // 
            resources.ApplyResources(this.hScrollBar, "hScrollBar");
            this.hScrollBar.LargeChange = 2;
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // vScrollBar
            // 
            resources.ApplyResources(this.vScrollBar, "vScrollBar");
            this.vScrollBar.LargeChange = 2;
            this.vScrollBar.Maximum = 10000000;
            this.vScrollBar.Minimum = -10000000;
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // heightEdit
            // 
            resources.ApplyResources(this.heightEdit, "heightEdit");
            this.heightEdit.BackColor = System.Drawing.Color.White;
            this.heightEdit.CurrentNum = 0;
            this.heightEdit.Cursor = System.Windows.Forms.Cursors.Cross;
            this.heightEdit.DrawHorizontalLine = false;
            this.heightEdit.DrawVerticalLine = false;
            this.heightEdit.EditEnable = false;
            this.heightEdit.HorizontalScale = 20;
            this.heightEdit.Name = "heightEdit";
            this.heightEdit.Offset = 0;
            this.heightEdit.PointsData = new DataCorrect.Controls.HeightDepthCorrection[0];
            this.heightEdit.StartNumber = 0;
            this.heightEdit.TabStop = false;
            this.heightEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.heightEdit1_MouseDown);
            this.heightEdit.MouseEnter += new System.EventHandler(this.heightEdit_MouseEnter);
            this.heightEdit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.heightEdit1_MouseMove);
            this.heightEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.heightEdit1_MouseUp);
            // 
            // UserHeightEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.heightEdit);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.vScrollBar);
            this.Controls.Add(this.hScrollBar);
            this.Name = "UserHeightEdit";
            ((System.ComponentModel.ISupportInitialize)(this.heightEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.HScrollBar hScrollBar;
        private HeightEdit heightEdit;
        private System.Windows.Forms.VScrollBar vScrollBar;
        private System.Windows.Forms.Label labelInfo;

    }
}
