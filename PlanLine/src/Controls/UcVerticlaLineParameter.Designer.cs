namespace PlanLine.Controls
{
    partial class UcVerticlaLineParameter
    {
        #region	
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region	Component
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcVerticlaLineParameter));
            this.lb2 = new System.Windows.Forms.Label();
            this.lb4 = new System.Windows.Forms.Label();
            this.lb6 = new System.Windows.Forms.Label();
            this.tb_rignWidth = new System.Windows.Forms.NumericUpDown();
            this.tb_leftWidth = new System.Windows.Forms.NumericUpDown();
            this.tb_Jiange = new System.Windows.Forms.NumericUpDown();
            this.lb3 = new System.Windows.Forms.Label();
            this.lb5 = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rignWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_leftWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Jiange)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lb2
            // 
            this.lb2.AccessibleDescription = null;
            this.lb2.AccessibleName = null;
            resources.ApplyResources(this.lb2, "lb2");
            this.lb2.Name = "lb2";
            // 
            // lb4
            // 
            this.lb4.AccessibleDescription = null;
            this.lb4.AccessibleName = null;
            resources.ApplyResources(this.lb4, "lb4");
            this.lb4.Name = "lb4";
            // 
            // lb6
            // 
            this.lb6.AccessibleDescription = null;
            this.lb6.AccessibleName = null;
            resources.ApplyResources(this.lb6, "lb6");
            this.lb6.Name = "lb6";
            // 
            // tb_rignWidth
            // 
            this.tb_rignWidth.AccessibleDescription = null;
            this.tb_rignWidth.AccessibleName = null;
            resources.ApplyResources(this.tb_rignWidth, "tb_rignWidth");
            this.tb_rignWidth.DecimalPlaces = 2;
            this.tb_rignWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tb_rignWidth.Name = "tb_rignWidth";
            this.tb_rignWidth.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.tb_rignWidth.ValueChanged += new System.EventHandler(this.ChangeRight);
            // 
            // tb_leftWidth
            // 
            this.tb_leftWidth.AccessibleDescription = null;
            this.tb_leftWidth.AccessibleName = null;
            resources.ApplyResources(this.tb_leftWidth, "tb_leftWidth");
            this.tb_leftWidth.DecimalPlaces = 2;
            this.tb_leftWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tb_leftWidth.Name = "tb_leftWidth";
            this.tb_leftWidth.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.tb_leftWidth.ValueChanged += new System.EventHandler(this.ChangeLeft);
            // 
            // tb1_Width
            // 
            this.tb_Jiange.AccessibleDescription = null;
            this.tb_Jiange.AccessibleName = null;
            resources.ApplyResources(this.tb_Jiange, "tb1_Width");
            this.tb_Jiange.DecimalPlaces = 2;
            this.tb_Jiange.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tb_Jiange.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tb_Jiange.Name = "tb1_Width";
            this.tb_Jiange.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.tb_Jiange.ValueChanged += new System.EventHandler(this.ChangeLeftWidth);
            // 
            // lb3
            // 
            this.lb3.AccessibleDescription = null;
            this.lb3.AccessibleName = null;
            resources.ApplyResources(this.lb3, "lb3");
            this.lb3.Font = null;
            this.lb3.Name = "lb3";
            // 
            // lb5
            // 
            this.lb5.AccessibleDescription = null;
            this.lb5.AccessibleName = null;
            resources.ApplyResources(this.lb5, "lb5");
            this.lb5.Font = null;
            this.lb5.Name = "lb5";
            // 
            // lb1
            // 
            this.lb1.AccessibleDescription = null;
            this.lb1.AccessibleName = null;
            resources.ApplyResources(this.lb1, "lb1");
            this.lb1.Font = null;
            this.lb1.Name = "lb1";
            // 
            // panel2
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel2");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.lb1);
            this.panel1.Controls.Add(this.tb_leftWidth);
            this.panel1.Controls.Add(this.lb5);
            this.panel1.Controls.Add(this.lb4);
            this.panel1.Controls.Add(this.lb3);
            this.panel1.Controls.Add(this.tb_Jiange);
            this.panel1.Controls.Add(this.lb2);
            this.panel1.Controls.Add(this.lb6);
            this.panel1.Controls.Add(this.tb_rignWidth);
            this.panel1.Font = null;
            this.panel1.Name = "panel2";
            // 
            // UcVerticlaNormalWidthParameter
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Name = "UcVerticlaNormalWidthParameter";
            ((System.ComponentModel.ISupportInitialize)(this.tb_rignWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_leftWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Jiange)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
        private System.Windows.Forms.Label lb2;
        private System.Windows.Forms.Label lb4;
        private System.Windows.Forms.Label lb6;
        private System.Windows.Forms.NumericUpDown tb_rignWidth;
        private System.Windows.Forms.NumericUpDown tb_leftWidth;
        private System.Windows.Forms.NumericUpDown tb_Jiange;
        private System.Windows.Forms.Label lb3;
        private System.Windows.Forms.Label lb5;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.Panel panel1;
    }
}
