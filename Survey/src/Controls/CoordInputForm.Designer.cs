#pragma warning disable 1591

namespace Survey.Controls {
    partial class CoordInputForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components ;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoordInputForm));
            txtCrdL_1 = new HCollector.Controls.CoordTextBoxEx();
            txtCrdB_1 = new HCollector.Controls.CoordTextBoxEx();
            btnCancel_1 = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            numZonang = new System.Windows.Forms.NumericUpDown();
            numQiejiao = new System.Windows.Forms.NumericUpDown();
            radBLH = new System.Windows.Forms.RadioButton();
            radXY = new System.Windows.Forms.RadioButton();
            btnLibrary = new System.Windows.Forms.Button();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            btnCoord = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)numZonang).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numQiejiao).BeginInit();
            SuspendLayout();
            // 
            // txtCrdL_1
            // 
            txtCrdL_1.AccessibleDescription = null;
            txtCrdL_1.AccessibleName = null;
            resources.ApplyResources(txtCrdL_1, "txtCrdL_1");
            txtCrdL_1.BackgroundImage = null;
            txtCrdL_1.InputMode = HCollector.DataSturct.CoordUnits.NumberOnly;
            txtCrdL_1.IsLatitude = false;
            txtCrdL_1.Name = "txtCrdL_1";
            toolTip1.SetToolTip(txtCrdL_1, resources.GetString("txtCrdL_1.ToolTip"));
            txtCrdL_1.Value = 0D;
            // 
            // txtCrdB_1
            // 
            txtCrdB_1.AccessibleDescription = null;
            txtCrdB_1.AccessibleName = null;
            resources.ApplyResources(txtCrdB_1, "txtCrdB_1");
            txtCrdB_1.BackgroundImage = null;
            txtCrdB_1.InputMode = HCollector.DataSturct.CoordUnits.NumberOnly;
            txtCrdB_1.IsLatitude = true;
            txtCrdB_1.Name = "txtCrdB_1";
            toolTip1.SetToolTip(txtCrdB_1, resources.GetString("txtCrdB_1.ToolTip"));
            txtCrdB_1.Value = 0D;
            // 
            // btnCancel_1
            // 
            btnCancel_1.AccessibleDescription = null;
            btnCancel_1.AccessibleName = null;
            resources.ApplyResources(btnCancel_1, "btnCancel_1");
            btnCancel_1.BackgroundImage = null;
            btnCancel_1.Name = "btnCancel_1";
            toolTip1.SetToolTip(btnCancel_1, resources.GetString("btnCancel_1.ToolTip"));
            btnCancel_1.UseVisualStyleBackColor = true;
            btnCancel_1.Click += new System.EventHandler(button2_Click);
            // 
            // btnOK
            // 
            btnOK.AccessibleDescription = null;
            btnOK.AccessibleName = null;
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.BackgroundImage = null;
            btnOK.Name = "btnOK";
            toolTip1.SetToolTip(btnOK, resources.GetString("btnOK.ToolTip"));
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(button1_Click);
            // 
            // label4
            // 
            label4.AccessibleDescription = null;
            label4.AccessibleName = null;
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            toolTip1.SetToolTip(label4, resources.GetString("label4.ToolTip"));
            // 
            // label3
            // 
            label3.AccessibleDescription = null;
            label3.AccessibleName = null;
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            toolTip1.SetToolTip(label3, resources.GetString("label3.ToolTip"));
            // 
            // label2
            // 
            label2.AccessibleDescription = null;
            label2.AccessibleName = null;
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            toolTip1.SetToolTip(label2, resources.GetString("label2.ToolTip"));
            // 
            // numZonang
            // 
            numZonang.AccessibleDescription = null;
            numZonang.AccessibleName = null;
            resources.ApplyResources(numZonang, "numZonang");
            numZonang.DecimalPlaces = 4;
            numZonang.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            numZonang.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            numZonang.Name = "numZonang";
            toolTip1.SetToolTip(numZonang, resources.GetString("numZonang.ToolTip"));
            numZonang.Value = new decimal(new int[] { 10, 0, 0, int.MinValue });
            // 
            // numQiejiao
            // 
            numQiejiao.AccessibleDescription = null;
            numQiejiao.AccessibleName = null;
            resources.ApplyResources(numQiejiao, "numQiejiao");
            numQiejiao.DecimalPlaces = 4;
            numQiejiao.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            numQiejiao.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            numQiejiao.Name = "numQiejiao";
            toolTip1.SetToolTip(numQiejiao, resources.GetString("numQiejiao.ToolTip"));
            // 
            // radBLH
            // 
            radBLH.AccessibleDescription = null;
            radBLH.AccessibleName = null;
            resources.ApplyResources(radBLH, "radBLH");
            radBLH.BackgroundImage = null;
            radBLH.Checked = true;
            radBLH.Name = "radBLH";
            radBLH.TabStop = true;
            toolTip1.SetToolTip(radBLH, resources.GetString("radBLH.ToolTip"));
            radBLH.UseVisualStyleBackColor = true;
            radBLH.CheckedChanged += new System.EventHandler(radBLH_CheckedChanged);
            // 
            // radXY
            // 
            radXY.AccessibleDescription = null;
            radXY.AccessibleName = null;
            resources.ApplyResources(radXY, "radXY");
            radXY.BackgroundImage = null;
            radXY.Name = "radXY";
            toolTip1.SetToolTip(radXY, resources.GetString("radXY.ToolTip"));
            radXY.UseVisualStyleBackColor = true;
            // 
            // btnLibrary
            // 
            btnLibrary.AccessibleDescription = null;
            btnLibrary.AccessibleName = null;
            resources.ApplyResources(btnLibrary, "btnLibrary");
            btnLibrary.BackgroundImage = null;
            btnLibrary.Image = Survey.Properties.Resources.icon_coordLib;
            btnLibrary.Name = "btnLibrary";
            toolTip1.SetToolTip(btnLibrary, resources.GetString("btnLibrary.ToolTip"));
            btnLibrary.UseVisualStyleBackColor = true;
            btnLibrary.Click += new System.EventHandler(button1_Click_1);
            // 
            // btnCoord
            // 
            btnCoord.AccessibleDescription = null;
            btnCoord.AccessibleName = null;
            resources.ApplyResources(btnCoord, "btnCoord");
            btnCoord.BackgroundImage = null;
            btnCoord.Name = "btnCoord";
            toolTip1.SetToolTip(btnCoord, resources.GetString("btnCoord.ToolTip"));
            btnCoord.UseVisualStyleBackColor = true;
            btnCoord.Click += new System.EventHandler(btnCoord_Click);
            // 
            // CoordInputForm
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            BackgroundImage = null;
            Controls.Add(btnCoord);
            Controls.Add(btnLibrary);
            Controls.Add(radXY);
            Controls.Add(radBLH);
            Controls.Add(numQiejiao);
            Controls.Add(numZonang);
            Controls.Add(label2);
            Controls.Add(txtCrdL_1);
            Controls.Add(txtCrdB_1);
            Controls.Add(btnCancel_1);
            Controls.Add(btnOK);
            Controls.Add(label4);
            Controls.Add(label3);
            Icon = null;
            Name = "CoordInputForm";
            Sleek = true;
            toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            TopMost = true;
            Load += new System.EventHandler(CoordInputForm_OnLoad);
            ((System.ComponentModel.ISupportInitialize)numZonang).EndInit();
            ((System.ComponentModel.ISupportInitialize)numQiejiao).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private HCollector.Controls.CoordTextBoxEx txtCrdL_1;
        private HCollector.Controls.CoordTextBoxEx txtCrdB_1;
        private System.Windows.Forms.Button btnCancel_1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numZonang;
        private System.Windows.Forms.NumericUpDown numQiejiao;
        private System.Windows.Forms.RadioButton radBLH;
        private System.Windows.Forms.RadioButton radXY;
        private System.Windows.Forms.Button btnLibrary;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnCoord;
    }
}
