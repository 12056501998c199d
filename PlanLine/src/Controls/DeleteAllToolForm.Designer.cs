namespace PlanLine.Controls {
    partial class DeleteAllToolForm {
        /// <summary> 
        /// 必需的設計工具變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteAllToolForm));
            this.lblMsg = new System.Windows.Forms.Label();
            this.lnkDelScreen = new System.Windows.Forms.LinkLabel();
            this.lnkDelAll = new System.Windows.Forms.LinkLabel();
            this.lnkClose = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.AccessibleDescription = null;
            this.lblMsg.AccessibleName = null;
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Font = null;
            this.lblMsg.Name = "lblMsg";
            // 
            // lnkDelScreen
            // 
            this.lnkDelScreen.AccessibleDescription = null;
            this.lnkDelScreen.AccessibleName = null;
            resources.ApplyResources(this.lnkDelScreen, "lnkDelScreen");
            this.lnkDelScreen.Font = null;
            this.lnkDelScreen.Name = "lnkDelScreen";
            this.lnkDelScreen.TabStop = true;
            this.lnkDelScreen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDelScreen_LinkClicked);
            // 
            // lnkDelAll
            // 
            this.lnkDelAll.AccessibleDescription = null;
            this.lnkDelAll.AccessibleName = null;
            resources.ApplyResources(this.lnkDelAll, "lnkDelAll");
            this.lnkDelAll.Font = null;
            this.lnkDelAll.Name = "lnkDelAll";
            this.lnkDelAll.TabStop = true;
            this.lnkDelAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDelAll_LinkClicked);
            // 
            // lnkClose
            // 
            this.lnkClose.AccessibleDescription = null;
            this.lnkClose.AccessibleName = null;
            resources.ApplyResources(this.lnkClose, "lnkClose");
            this.lnkClose.Font = null;
            this.lnkClose.Name = "lnkClose";
            this.lnkClose.TabStop = true;
            this.lnkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClose_LinkClicked);
            // 
            // DeleteAllToolForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.lnkClose);
            this.Controls.Add(this.lnkDelAll);
            this.Controls.Add(this.lnkDelScreen);
            this.Controls.Add(this.lblMsg);
            this.Icon = null;
            this.Name = "DeleteAllToolForm";
            this.Sleek = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DeleteAllToolForm_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.LinkLabel lnkDelScreen;
        private System.Windows.Forms.LinkLabel lnkDelAll;
        private System.Windows.Forms.LinkLabel lnkClose;




    }
}
