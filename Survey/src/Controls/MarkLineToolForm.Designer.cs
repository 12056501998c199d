namespace Survey.Controls
{
    partial class MarkLineToolForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkLineToolForm));
            this.lLinePickUp = new System.Windows.Forms.LinkLabel();
            this.lLineDelNode = new System.Windows.Forms.LinkLabel();
            this.lLineAddNode = new System.Windows.Forms.LinkLabel();
            this.lLinePop = new System.Windows.Forms.LinkLabel();
            this.lLineDelete = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lLinePickUp
            // 
            this.lLinePickUp.AccessibleDescription = null;
            this.lLinePickUp.AccessibleName = null;
            resources.ApplyResources(this.lLinePickUp, "lLinePickUp");
            this.lLinePickUp.Font = null;
            this.lLinePickUp.Name = "lLinePickUp";
            this.lLinePickUp.TabStop = true;
            this.lLinePickUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnChangeToSet);
            // 
            // lLineDelNode
            // 
            this.lLineDelNode.AccessibleDescription = null;
            this.lLineDelNode.AccessibleName = null;
            resources.ApplyResources(this.lLineDelNode, "lLineDelNode");
            this.lLineDelNode.Font = null;
            this.lLineDelNode.Name = "lLineDelNode";
            this.lLineDelNode.TabStop = true;
            this.lLineDelNode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnChangeToDeletePoint);
            // 
            // lLineAddNode
            // 
            this.lLineAddNode.AccessibleDescription = null;
            this.lLineAddNode.AccessibleName = null;
            resources.ApplyResources(this.lLineAddNode, "lLineAddNode");
            this.lLineAddNode.Font = null;
            this.lLineAddNode.Name = "lLineAddNode";
            this.lLineAddNode.TabStop = true;
            this.lLineAddNode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnChangeToSetPoint);
            // 
            // lLinePop
            // 
            this.lLinePop.AccessibleDescription = null;
            this.lLinePop.AccessibleName = null;
            resources.ApplyResources(this.lLinePop, "lLinePop");
            this.lLinePop.Font = null;
            this.lLinePop.Name = "lLinePop";
            this.lLinePop.TabStop = true;
            this.lLinePop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnChangeToCompletedOperation);
            // 
            // lLineDelete
            // 
            this.lLineDelete.AccessibleDescription = null;
            this.lLineDelete.AccessibleName = null;
            resources.ApplyResources(this.lLineDelete, "lLineDelete");
            this.lLineDelete.Font = null;
            this.lLineDelete.Name = "lLineDelete";
            this.lLineDelete.TabStop = true;
            this.lLineDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnChangeToDelete);
            // 
            // MarkLineToolForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.lLineDelete);
            this.Controls.Add(this.lLinePop);
            this.Controls.Add(this.lLineAddNode);
            this.Controls.Add(this.lLineDelNode);
            this.Controls.Add(this.lLinePickUp);
            this.Icon = null;
            this.Name = "MarkLineToolForm";
            this.Load += new System.EventHandler(this.MarkLineToolForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel lLinePickUp;
        private System.Windows.Forms.LinkLabel lLineDelNode;
        private System.Windows.Forms.LinkLabel lLineAddNode;
        private System.Windows.Forms.LinkLabel lLinePop;
        private System.Windows.Forms.LinkLabel lLineDelete;
    }
}
