namespace SounerDataIO._3.Forms
{
	partial class PlayBackSetForm
	{
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox EndPinTB;
        private System.Windows.Forms.Label EndLabel;
        private System.Windows.Forms.TextBox StartPinTB;
        private System.Windows.Forms.Label StartLabel;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.RadioButton PinRB;
        private System.Windows.Forms.RadioButton TimeRB;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayBackSetForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TimeRB = new System.Windows.Forms.RadioButton();
            this.PinRB = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.EndPinTB = new System.Windows.Forms.TextBox();
            this.EndLabel = new System.Windows.Forms.Label();
            this.StartPinTB = new System.Windows.Forms.TextBox();
            this.StartLabel = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.TimeRB);
            this.groupBox1.Controls.Add(this.PinRB);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // TimeRB
            // 
            this.TimeRB.AccessibleDescription = null;
            this.TimeRB.AccessibleName = null;
            resources.ApplyResources(this.TimeRB, "TimeRB");
            this.TimeRB.BackgroundImage = null;
            this.TimeRB.Font = null;
            this.TimeRB.Name = "TimeRB";
            this.TimeRB.TabStop = true;
            this.TimeRB.UseVisualStyleBackColor = true;
            this.TimeRB.CheckedChanged += new System.EventHandler(this.TimeRB_CheckedChanged);
            // 
            // PinRB
            // 
            this.PinRB.AccessibleDescription = null;
            this.PinRB.AccessibleName = null;
            resources.ApplyResources(this.PinRB, "PinRB");
            this.PinRB.BackgroundImage = null;
            this.PinRB.Font = null;
            this.PinRB.Name = "PinRB";
            this.PinRB.TabStop = true;
            this.PinRB.UseVisualStyleBackColor = true;
            this.PinRB.CheckedChanged += new System.EventHandler(this.PinRB_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.EndPinTB);
            this.groupBox2.Controls.Add(this.EndLabel);
            this.groupBox2.Controls.Add(this.StartPinTB);
            this.groupBox2.Controls.Add(this.StartLabel);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // EndPinTB
            // 
            this.EndPinTB.AccessibleDescription = null;
            this.EndPinTB.AccessibleName = null;
            resources.ApplyResources(this.EndPinTB, "EndPinTB");
            this.EndPinTB.BackgroundImage = null;
            this.EndPinTB.Font = null;
            this.EndPinTB.Name = "EndPinTB";
            this.EndPinTB.Leave += new System.EventHandler(this.EndPinTB_Leave);
            // 
            // EndLabel
            // 
            this.EndLabel.AccessibleDescription = null;
            this.EndLabel.AccessibleName = null;
            resources.ApplyResources(this.EndLabel, "EndLabel");
            this.EndLabel.Font = null;
            this.EndLabel.Name = "EndLabel";
            // 
            // StartPinTB
            // 
            this.StartPinTB.AccessibleDescription = null;
            this.StartPinTB.AccessibleName = null;
            resources.ApplyResources(this.StartPinTB, "StartPinTB");
            this.StartPinTB.BackgroundImage = null;
            this.StartPinTB.Font = null;
            this.StartPinTB.Name = "StartPinTB";
            this.StartPinTB.Leave += new System.EventHandler(this.StartPinTB_Leave);
            // 
            // StartLabel
            // 
            this.StartLabel.AccessibleDescription = null;
            this.StartLabel.AccessibleName = null;
            resources.ApplyResources(this.StartLabel, "StartLabel");
            this.StartLabel.Font = null;
            this.StartLabel.Name = "StartLabel";
            // 
            // OKBtn
            // 
            this.OKBtn.AccessibleDescription = null;
            this.OKBtn.AccessibleName = null;
            resources.ApplyResources(this.OKBtn, "OKBtn");
            this.OKBtn.BackgroundImage = null;
            this.OKBtn.Font = null;
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OK_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.AccessibleDescription = null;
            this.CancelBtn.AccessibleName = null;
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.BackgroundImage = null;
            this.CancelBtn.Font = null;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // PlayBackSetForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlayBackSetForm";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
