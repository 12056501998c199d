namespace SingleSurvey.Controls
{
    partial class GradientColor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GradientColor));
            this.label1 = new System.Windows.Forms.Label();
            this.NDepth = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.NGhjs = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbcolor = new System.Windows.Forms.ComboBox();
            this.panelcolors = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.NDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NGhjs)).BeginInit();
            this.panelcolors.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // NDepth
            // 
            resources.ApplyResources(this.NDepth, "NDepth");
            this.NDepth.DecimalPlaces = 2;
            this.NDepth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NDepth.Name = "NDepth";
            this.NDepth.ValueChanged += new System.EventHandler(this.NDepth_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // NGhjs
            // 
            resources.ApplyResources(this.NGhjs, "NGhjs");
            this.NGhjs.DecimalPlaces = 2;
            this.NGhjs.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.NGhjs.Name = "NGhjs";
            this.NGhjs.ValueChanged += new System.EventHandler(this.NGhjs_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cbcolor
            // 
            resources.ApplyResources(this.cbcolor, "cbcolor");
            this.cbcolor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbcolor.FormattingEnabled = true;
            this.cbcolor.Items.AddRange(new object[] {
            resources.GetString("cbcolor.Items")});
            this.cbcolor.Name = "cbcolor";
            // 
            // panelcolors
            // 
            resources.ApplyResources(this.panelcolors, "panelcolors");
            this.panelcolors.Controls.Add(this.cbcolor);
            this.panelcolors.Controls.Add(this.label3);
            this.panelcolors.Controls.Add(this.label5);
            this.panelcolors.Controls.Add(this.label1);
            this.panelcolors.Controls.Add(this.label4);
            this.panelcolors.Controls.Add(this.NDepth);
            this.panelcolors.Controls.Add(this.NGhjs);
            this.panelcolors.Controls.Add(this.label2);
            this.panelcolors.Name = "panelcolors";
            // 
            // GradientColor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelcolors);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GradientColor";
            ((System.ComponentModel.ISupportInitialize)(this.NDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NGhjs)).EndInit();
            this.panelcolors.ResumeLayout(false);
            this.panelcolors.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown NDepth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown NGhjs;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbcolor;
        private System.Windows.Forms.Panel panelcolors;
    }
}
