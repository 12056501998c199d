namespace PlanLine
{
    partial class CrossLineSetForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrossLineSetForm));
            this.gbxLinePara = new System.Windows.Forms.GroupBox();
            this.cpLineColor = new HCollector.Controls.ColorPicker();
            this.nudLineWidth = new System.Windows.Forms.NumericUpDown();
            this.nudRightWidth = new System.Windows.Forms.NumericUpDown();
            this.nudInterval = new System.Windows.Forms.NumericUpDown();
            this.nudEnd = new System.Windows.Forms.NumericUpDown();
            this.nudLeftWidth = new System.Windows.Forms.NumericUpDown();
            this.nudStart = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbxCrossEnable = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.rbtnBL = new System.Windows.Forms.RadioButton();
            this.rbtnNE = new System.Windows.Forms.RadioButton();
            this.gbxLinePara.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            // 
            // tbxLineName
            // 
            resources.ApplyResources(this.tbxLineName, "tbxLineName");
            // 
            // cbxDrawMode
            // 
            resources.ApplyResources(this.cbxDrawMode, "cbxDrawMode");
            // 
            // lblNunberTxt
            // 
            resources.ApplyResources(this.lblNunberTxt, "lblNunberTxt");
            // 
            // lblLineNum
            // 
            resources.ApplyResources(this.lblLineNum, "lblLineNum");
            // 
            // btnCoordLib
            // 
            resources.ApplyResources(this.btnCoordLib, "btnCoordLib");
            // 
            // gbxLinePara
            // 
            resources.ApplyResources(this.gbxLinePara, "gbxLinePara");
            this.gbxLinePara.Controls.Add(this.cpLineColor);
            this.gbxLinePara.Controls.Add(this.nudLineWidth);
            this.gbxLinePara.Controls.Add(this.nudRightWidth);
            this.gbxLinePara.Controls.Add(this.nudInterval);
            this.gbxLinePara.Controls.Add(this.nudEnd);
            this.gbxLinePara.Controls.Add(this.nudLeftWidth);
            this.gbxLinePara.Controls.Add(this.nudStart);
            this.gbxLinePara.Controls.Add(this.label1);
            this.gbxLinePara.Controls.Add(this.label2);
            this.gbxLinePara.Controls.Add(this.label3);
            this.gbxLinePara.Controls.Add(this.label4);
            this.gbxLinePara.Controls.Add(this.label6);
            this.gbxLinePara.Controls.Add(this.label7);
            this.gbxLinePara.Controls.Add(this.label5);
            this.gbxLinePara.Controls.Add(this.cbxCrossEnable);
            this.gbxLinePara.Name = "gbxLinePara";
            this.gbxLinePara.TabStop = false;
            // 
            // cpLineColor
            // 
            resources.ApplyResources(this.cpLineColor, "cpLineColor");
            this.cpLineColor.Color = System.Drawing.Color.Red;
            this.cpLineColor.EnableText = false;
            this.cpLineColor.FormattingEnabled = true;
            this.cpLineColor.Name = "cpLineColor";
            // 
            // nudLineWidth
            // 
            resources.ApplyResources(this.nudLineWidth, "nudLineWidth");
            this.nudLineWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudLineWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLineWidth.Name = "nudLineWidth";
            this.nudLineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // nudRightWidth
            // 
            resources.ApplyResources(this.nudRightWidth, "nudRightWidth");
            this.nudRightWidth.DecimalPlaces = 2;
            this.nudRightWidth.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nudRightWidth.Name = "nudRightWidth";
            this.nudRightWidth.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // nudInterval
            // 
            resources.ApplyResources(this.nudInterval, "nudInterval");
            this.nudInterval.DecimalPlaces = 2;
            this.nudInterval.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nudInterval.Name = "nudInterval";
            this.nudInterval.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // nudEnd
            // 
            resources.ApplyResources(this.nudEnd, "nudEnd");
            this.nudEnd.DecimalPlaces = 2;
            this.nudEnd.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nudEnd.Name = "nudEnd";
            // 
            // nudLeftWidth
            // 
            resources.ApplyResources(this.nudLeftWidth, "nudLeftWidth");
            this.nudLeftWidth.DecimalPlaces = 2;
            this.nudLeftWidth.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nudLeftWidth.Name = "nudLeftWidth";
            this.nudLeftWidth.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // nudStart
            // 
            resources.ApplyResources(this.nudStart, "nudStart");
            this.nudStart.DecimalPlaces = 2;
            this.nudStart.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nudStart.Name = "nudStart";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cbxCrossEnable
            // 
            resources.ApplyResources(this.cbxCrossEnable, "cbxCrossEnable");
            this.cbxCrossEnable.Name = "cbxCrossEnable";
            this.cbxCrossEnable.UseVisualStyleBackColor = true;
            this.cbxCrossEnable.CheckedChanged += new System.EventHandler(this.option_Mode_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dgv
            // 
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowTemplate.Height = 23;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgv.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgv_CellFormatting);
            this.dgv.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_RowHeaderMouseClick);
            this.dgv.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgv_RowStateChanged);
            this.dgv.DoubleClick += new System.EventHandler(this.dgv_DoubleClick);
            this.dgv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseDown);
            // 
            // rbtnBL
            // 
            resources.ApplyResources(this.rbtnBL, "rbtnBL");
            this.rbtnBL.Checked = true;
            this.rbtnBL.Name = "rbtnBL";
            this.rbtnBL.TabStop = true;
            this.rbtnBL.UseVisualStyleBackColor = true;
            this.rbtnBL.CheckedChanged += new System.EventHandler(this.rbtnBL_CheckedChanged);
            // 
            // rbtnNE
            // 
            resources.ApplyResources(this.rbtnNE, "rbtnNE");
            this.rbtnNE.Name = "rbtnNE";
            this.rbtnNE.TabStop = true;
            this.rbtnNE.UseVisualStyleBackColor = true;
            // 
            // CrossLineSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.rbtnNE);
            this.Controls.Add(this.rbtnBL);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.gbxLinePara);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CrossLineSetForm";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.gbxLinePara, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.dgv, 0);
            this.Controls.SetChildIndex(this.tbxLineName, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblNunberTxt, 0);
            this.Controls.SetChildIndex(this.lblLineNum, 0);
            this.Controls.SetChildIndex(this.cbxDrawMode, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.btnCoordLib, 0);
            this.Controls.SetChildIndex(this.rbtnBL, 0);
            this.Controls.SetChildIndex(this.rbtnNE, 0);
            this.gbxLinePara.ResumeLayout(false);
            this.gbxLinePara.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbxLinePara;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbxCrossEnable;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.NumericUpDown nudLeftWidth;
        private System.Windows.Forms.NumericUpDown nudStart;
        private System.Windows.Forms.NumericUpDown nudRightWidth;
        private System.Windows.Forms.NumericUpDown nudInterval;
        private System.Windows.Forms.NumericUpDown nudEnd;
        private System.Windows.Forms.RadioButton rbtnBL;
        private System.Windows.Forms.RadioButton rbtnNE;
        private HCollector.Controls.ColorPicker cpLineColor;
        private System.Windows.Forms.NumericUpDown nudLineWidth;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
    }
}
