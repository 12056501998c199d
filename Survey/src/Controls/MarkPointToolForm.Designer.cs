namespace Survey.Controls
{
    partial class MarkPointToolForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkPointToolForm));
            this.lblSetPoint = new System.Windows.Forms.LinkLabel();
            this.lblMovePoint = new System.Windows.Forms.LinkLabel();
            this.lblDeletePoint = new System.Windows.Forms.LinkLabel();
            this.lblDelete = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblSetPoint
            // 
            this.lblSetPoint.AccessibleDescription = null;
            this.lblSetPoint.AccessibleName = null;
            resources.ApplyResources(this.lblSetPoint, "lblSetPoint");
            this.lblSetPoint.Font = null;
            this.lblSetPoint.Name = "lblSetPoint";
            this.lblSetPoint.TabStop = true;
            this.lblSetPoint.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.move_point_LinkClicked);
            // 
            // lblMovePoint
            // 
            this.lblMovePoint.AccessibleDescription = null;
            this.lblMovePoint.AccessibleName = null;
            resources.ApplyResources(this.lblMovePoint, "lblMovePoint");
            this.lblMovePoint.Font = null;
            this.lblMovePoint.Name = "lblMovePoint";
            this.lblMovePoint.TabStop = true;
            this.lblMovePoint.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.set_point_LinkClicked);
            // 
            // lblDeletePoint
            // 
            this.lblDeletePoint.AccessibleDescription = null;
            this.lblDeletePoint.AccessibleName = null;
            resources.ApplyResources(this.lblDeletePoint, "lblDeletePoint");
            this.lblDeletePoint.Font = null;
            this.lblDeletePoint.Name = "lblDeletePoint";
            this.lblDeletePoint.TabStop = true;
            this.lblDeletePoint.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.delete_LinkClicked);
            // 
            // lblDelete
            // 
            this.lblDelete.AccessibleDescription = null;
            this.lblDelete.AccessibleName = null;
            resources.ApplyResources(this.lblDelete, "lblDelete");
            this.lblDelete.Font = null;
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.TabStop = true;
            this.lblDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.close_LinkClicked);
            // 
            // MarkPointToolForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.lblDelete);
            this.Controls.Add(this.lblDeletePoint);
            this.Controls.Add(this.lblMovePoint);
            this.Controls.Add(this.lblSetPoint);
            this.Icon = null;
            this.Name = "MarkPointToolForm";
            this.Load += new System.EventHandler(this.PointMarkToolForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel lblSetPoint;
        private System.Windows.Forms.LinkLabel lblMovePoint;
        private System.Windows.Forms.LinkLabel lblDeletePoint;
        private System.Windows.Forms.LinkLabel lblDelete;
    }
}
