using System.ComponentModel;

namespace IntelligentProcess.Controls
{

    partial class LevelFilter
    {

        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelWay;
        private System.Windows.Forms.ComboBox comboBoxWay;
        private System.Windows.Forms.Label labelWay;
        private System.Windows.Forms.Panel panelIntensity;
        private System.Windows.Forms.ComboBox comboBoxIntensity;
        private System.Windows.Forms.Label labelIntensity;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LevelFilter));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            panelWay = new System.Windows.Forms.Panel();
            comboBoxWay = new System.Windows.Forms.ComboBox();
            labelWay = new System.Windows.Forms.Label();
            panelIntensity = new System.Windows.Forms.Panel();
            comboBoxIntensity = new System.Windows.Forms.ComboBox();
            labelIntensity = new System.Windows.Forms.Label();
            panelButtons = new System.Windows.Forms.Panel();
            buttonCancel = new System.Windows.Forms.Button();
            buttonOK = new System.Windows.Forms.Button();
            tableLayoutPanel1.SuspendLayout();
            panelWay.SuspendLayout();
            panelIntensity.SuspendLayout();
            panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(panelWay, 0, 0);
            tableLayoutPanel1.Controls.Add(panelIntensity, 1, 0);
            tableLayoutPanel1.Controls.Add(panelButtons, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelWay
            // 
            panelWay.Controls.Add(comboBoxWay);
            panelWay.Controls.Add(labelWay);
            resources.ApplyResources(panelWay, "panelWay");
            panelWay.Name = "panelWay";
            // 
            // comboBoxWay
            // 
            comboBoxWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(comboBoxWay, "comboBoxWay");
            comboBoxWay.FormattingEnabled = true;
            comboBoxWay.Items.AddRange(new object[] {
            resources.GetString("comboBoxWay.Items"),
            resources.GetString("comboBoxWay.Items1"),
            resources.GetString("comboBoxWay.Items2")});
            comboBoxWay.Name = "comboBoxWay";
            comboBoxWay.SelectedIndexChanged += new System.EventHandler(comboBox_SelectedIndexChanged);
            // 
            // labelWay
            // 
            resources.ApplyResources(labelWay, "labelWay");
            labelWay.Name = "labelWay";
            // 
            // panelIntensity
            // 
            panelIntensity.Controls.Add(comboBoxIntensity);
            panelIntensity.Controls.Add(labelIntensity);
            resources.ApplyResources(panelIntensity, "panelIntensity");
            panelIntensity.Name = "panelIntensity";
            // 
            // comboBoxIntensity
            // 
            comboBoxIntensity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(comboBoxIntensity, "comboBoxIntensity");
            comboBoxIntensity.FormattingEnabled = true;
            comboBoxIntensity.Items.AddRange(new object[] {
            resources.GetString("comboBoxIntensity.Items"),
            resources.GetString("comboBoxIntensity.Items1"),
            resources.GetString("comboBoxIntensity.Items2"),
            resources.GetString("comboBoxIntensity.Items3"),
            resources.GetString("comboBoxIntensity.Items4"),
            resources.GetString("comboBoxIntensity.Items5"),
            resources.GetString("comboBoxIntensity.Items6"),
            resources.GetString("comboBoxIntensity.Items7"),
            resources.GetString("comboBoxIntensity.Items8"),
            resources.GetString("comboBoxIntensity.Items9"),
            resources.GetString("comboBoxIntensity.Items10")});
            comboBoxIntensity.Name = "comboBoxIntensity";
            comboBoxIntensity.SelectedIndexChanged += new System.EventHandler(comboBox_SelectedIndexChanged);
            // 
            // labelIntensity
            // 
            resources.ApplyResources(labelIntensity, "labelIntensity");
            labelIntensity.Name = "labelIntensity";
            // 
            // panelButtons
            // 
            tableLayoutPanel1.SetColumnSpan(panelButtons, 2);
            panelButtons.Controls.Add(buttonCancel);
            panelButtons.Controls.Add(buttonOK);
            resources.ApplyResources(panelButtons, "panelButtons");
            panelButtons.Name = "panelButtons";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.Name = "buttonOK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new System.EventHandler(buttonOK_Click);
            // 
            // LevelFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LevelFilter";
            this.Load += new System.EventHandler(LevelFilter_Load);
            tableLayoutPanel1.ResumeLayout(false);
            panelWay.ResumeLayout(false);
            panelWay.PerformLayout();
            panelIntensity.ResumeLayout(false);
            panelIntensity.PerformLayout();
            panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
