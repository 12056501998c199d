namespace ChartENC
{
    partial class ChartForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartForm));
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox_min = new System.Windows.Forms.PictureBox();
            this.pictureBox_close = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton_CJ63 = new System.Windows.Forms.RadioButton();
            this.radioButton_List = new System.Windows.Forms.RadioButton();
            this.radioButton_S63 = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.pictureBox4);
            this.panel2.Controls.Add(this.pictureBox_close);
            this.panel2.Controls.Add(this.pictureBox_min);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.tabControl);
            this.panel2.Name = "panel2";
            // 
            // pictureBox_min
            // 
            this.pictureBox_min.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.pictureBox_min, "pictureBox_min");
            this.pictureBox_min.Image = global::ChartENC.Properties.Resources.btn_Min;
            this.pictureBox_min.Name = "pictureBox_min";
            this.pictureBox_min.TabStop = false;
            this.pictureBox_min.Click += new System.EventHandler(this.Load_Form);
            // 
            // pictureBox_close
            // 
            this.pictureBox_close.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.pictureBox_close, "pictureBox_close");
            this.pictureBox_close.Image = global::ChartENC.Properties.Resources.btn_close;
            this.pictureBox_close.Name = "pictureBox_close";
            this.pictureBox_close.TabStop = false;
            this.pictureBox_close.Click += new System.EventHandler(this.Load_Radio);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::ChartENC.Properties.Resources.logo;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.radioButton_List);
            this.tabPage2.Controls.Add(this.radioButton_S63);
            this.tabPage2.Controls.Add(this.radioButton_CJ63);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // radioButton_CJ63
            // 
            resources.ApplyResources(this.radioButton_CJ63, "radioButton_CJ63");
            this.radioButton_CJ63.Name = "radioButton_CJ63";
            this.radioButton_CJ63.UseVisualStyleBackColor = true;
            this.radioButton_CJ63.CheckedChanged += new System.EventHandler(this.RdCheck_Cj63);
            // 
            // radioButton_List
            // 
            resources.ApplyResources(this.radioButton_List, "radioButton_List");
            this.radioButton_List.Name = "radioButton_List";
            this.radioButton_List.UseVisualStyleBackColor = true;
            this.radioButton_List.CheckedChanged += new System.EventHandler(this.Rd_Check_S57);
            // 
            // radioButton_S63
            // 
            resources.ApplyResources(this.radioButton_S63, "radioButton_S63");
            this.radioButton_S63.Checked = true;
            this.radioButton_S63.Name = "radioButton_S63";
            this.radioButton_S63.TabStop = true;
            this.radioButton_S63.UseVisualStyleBackColor = true;
            this.radioButton_S63.CheckedChanged += new System.EventHandler(this.Rd_Check_S63);
            // 
            // ChartForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ChartForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ChartForm_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
