namespace DeviceConnect
{
    partial class BaundRateTestForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initialization
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaundRateTestForm));
            this.btn_Start = new System.Windows.Forms.Button();
            this.lbl_baud = new System.Windows.Forms.Label();
            this.lbl_hint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_Start
            // 
            resources.ApplyResources(this.btn_Start, "btn_Start");
            this.btn_Start.Name = "btn_Start";
            this.btn_Start.UseVisualStyleBackColor = true;
            this.btn_Start.Click += new System.EventHandler(this.btn_Start_Click);
            // 
            // lbl_baud
            // 
            resources.ApplyResources(this.lbl_baud, "lbl_baud");
            this.lbl_baud.Name = "lbl_baud";
            // 
            // lbl_hint
            // 
            resources.ApplyResources(this.lbl_hint, "lbl_hint");
            this.lbl_hint.Name = "lbl_hint";
            // 
            // BaundRateTestForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_hint);
            this.Controls.Add(this.lbl_baud);
            this.Controls.Add(this.btn_Start);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaundRateTestForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaundRateTest_FormClosing);
            this.Load += new System.EventHandler(this.BaundRateTest_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btn_Start;
        private System.Windows.Forms.Label lbl_baud;
        private System.Windows.Forms.Label lbl_hint;
    }
}
