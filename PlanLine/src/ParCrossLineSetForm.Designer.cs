namespace PlanLine
{
    partial class ParCrossLineSetForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParCrossLineSetForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cpParColor = new HCollector.Controls.ColorPicker();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbxLeftInterval = new System.Windows.Forms.NumericUpDown();
            this.tbxParWidth = new System.Windows.Forms.NumericUpDown();
            this.tbxRightInterval = new System.Windows.Forms.NumericUpDown();
            this.tbxRightWidth = new System.Windows.Forms.NumericUpDown();
            this.tbxLeftWidth = new System.Windows.Forms.NumericUpDown();
            this.tbxParEnd = new System.Windows.Forms.NumericUpDown();
            this.tbxParStart = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.chbIsPar = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cpLineColor = new HCollector.Controls.ColorPicker();
            this.tbxWidth = new System.Windows.Forms.NumericUpDown();
            this.tbxNotchs = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.tbxInnerlineWidth = new System.Windows.Forms.NumericUpDown();
            this.tbxNewMileage = new System.Windows.Forms.NumericUpDown();
            this.tbxOutBaseWidth = new System.Windows.Forms.NumericUpDown();
            this.tbxNewStart = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.chbIsAdvance = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.dgvDisplay = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.rbxTypeBL = new System.Windows.Forms.RadioButton();
            this.rbxTypeXY = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxLeftInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxParWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxRightInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxRightWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxLeftWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxParEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxParStart)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNotchs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxInnerlineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNewMileage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxOutBaseWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNewStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDisplay)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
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
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cpParColor);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tbxLeftInterval);
            this.groupBox1.Controls.Add(this.tbxParWidth);
            this.groupBox1.Controls.Add(this.tbxRightInterval);
            this.groupBox1.Controls.Add(this.tbxRightWidth);
            this.groupBox1.Controls.Add(this.tbxLeftWidth);
            this.groupBox1.Controls.Add(this.tbxParEnd);
            this.groupBox1.Controls.Add(this.tbxParStart);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.chbIsPar);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cpParColor
            // 
            resources.ApplyResources(this.cpParColor, "cpParColor");
            this.cpParColor.Color = System.Drawing.Color.Red;
            this.cpParColor.EnableText = false;
            this.cpParColor.FormattingEnabled = true;
            this.cpParColor.Name = "cpParColor";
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
            // tbxLeftInterval
            // 
            resources.ApplyResources(this.tbxLeftInterval, "tbxLeftInterval");
            this.tbxLeftInterval.DecimalPlaces = 2;
            this.tbxLeftInterval.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxLeftInterval.Name = "tbxLeftInterval";
            this.tbxLeftInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // tbxParWidth
            // 
            resources.ApplyResources(this.tbxParWidth, "tbxParWidth");
            this.tbxParWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.tbxParWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbxParWidth.Name = "tbxParWidth";
            this.tbxParWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tbxRightInterval
            // 
            resources.ApplyResources(this.tbxRightInterval, "tbxRightInterval");
            this.tbxRightInterval.DecimalPlaces = 2;
            this.tbxRightInterval.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxRightInterval.Name = "tbxRightInterval";
            this.tbxRightInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // tbxRightWidth
            // 
            resources.ApplyResources(this.tbxRightWidth, "tbxRightWidth");
            this.tbxRightWidth.DecimalPlaces = 2;
            this.tbxRightWidth.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxRightWidth.Name = "tbxRightWidth";
            this.tbxRightWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // tbxLeftWidth
            // 
            resources.ApplyResources(this.tbxLeftWidth, "tbxLeftWidth");
            this.tbxLeftWidth.DecimalPlaces = 2;
            this.tbxLeftWidth.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxLeftWidth.Name = "tbxLeftWidth";
            this.tbxLeftWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // tbxParEnd
            // 
            resources.ApplyResources(this.tbxParEnd, "tbxParEnd");
            this.tbxParEnd.DecimalPlaces = 2;
            this.tbxParEnd.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxParEnd.Name = "tbxParEnd";
            // 
            // tbxParStart
            // 
            resources.ApplyResources(this.tbxParStart, "tbxParStart");
            this.tbxParStart.DecimalPlaces = 2;
            this.tbxParStart.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxParStart.Name = "tbxParStart";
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // chbIsPar
            // 
            resources.ApplyResources(this.chbIsPar, "chbIsPar");
            this.chbIsPar.Name = "chbIsPar";
            this.chbIsPar.UseVisualStyleBackColor = true;
            this.chbIsPar.CheckedChanged += new System.EventHandler(this.chbIsPar_CheckedChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.cpLineColor);
            this.groupBox2.Controls.Add(this.tbxWidth);
            this.groupBox2.Controls.Add(this.tbxNotchs);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tbxInnerlineWidth);
            this.groupBox2.Controls.Add(this.tbxNewMileage);
            this.groupBox2.Controls.Add(this.tbxOutBaseWidth);
            this.groupBox2.Controls.Add(this.tbxNewStart);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.chbIsAdvance);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cpLineColor
            // 
            resources.ApplyResources(this.cpLineColor, "cpLineColor");
            this.cpLineColor.Color = System.Drawing.Color.Red;
            this.cpLineColor.EnableText = false;
            this.cpLineColor.FormattingEnabled = true;
            this.cpLineColor.Name = "cpLineColor";
            // 
            // tbxWidth
            // 
            resources.ApplyResources(this.tbxWidth, "tbxWidth");
            this.tbxWidth.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbxWidth.Name = "tbxWidth";
            this.tbxWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tbxNotchs
            // 
            resources.ApplyResources(this.tbxNotchs, "tbxNotchs");
            this.tbxNotchs.DecimalPlaces = 4;
            this.tbxNotchs.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxNotchs.Name = "tbxNotchs";
            this.tbxNotchs.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbxInnerlineWidth
            // 
            resources.ApplyResources(this.tbxInnerlineWidth, "tbxInnerlineWidth");
            this.tbxInnerlineWidth.DecimalPlaces = 4;
            this.tbxInnerlineWidth.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxInnerlineWidth.Name = "tbxInnerlineWidth";
            this.tbxInnerlineWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // tbxNewMileage
            // 
            resources.ApplyResources(this.tbxNewMileage, "tbxNewMileage");
            this.tbxNewMileage.DecimalPlaces = 4;
            this.tbxNewMileage.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxNewMileage.Name = "tbxNewMileage";
            // 
            // tbxOutBaseWidth
            // 
            resources.ApplyResources(this.tbxOutBaseWidth, "tbxOutBaseWidth");
            this.tbxOutBaseWidth.DecimalPlaces = 4;
            this.tbxOutBaseWidth.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxOutBaseWidth.Name = "tbxOutBaseWidth";
            this.tbxOutBaseWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // tbxNewStart
            // 
            resources.ApplyResources(this.tbxNewStart, "tbxNewStart");
            this.tbxNewStart.DecimalPlaces = 4;
            this.tbxNewStart.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.tbxNewStart.Name = "tbxNewStart";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // chbIsAdvance
            // 
            resources.ApplyResources(this.chbIsAdvance, "chbIsAdvance");
            this.chbIsAdvance.Name = "chbIsAdvance";
            this.chbIsAdvance.UseVisualStyleBackColor = true;
            this.chbIsAdvance.CheckedChanged += new System.EventHandler(this.chbIsAdvance_CheckedChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgvDisplay
            // 
            resources.ApplyResources(this.dgvDisplay, "dgvDisplay");
            this.dgvDisplay.AllowUserToAddRows = false;
            this.dgvDisplay.AllowUserToDeleteRows = false;
            this.dgvDisplay.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDisplay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDisplay.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvDisplay.Name = "dgvDisplay";
            this.dgvDisplay.ReadOnly = true;
            this.dgvDisplay.RowTemplate.Height = 23;
            this.dgvDisplay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDisplay.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvDisplay_CellBeginEdit);
            this.dgvDisplay.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDisplay_CellFormatting);
            this.dgvDisplay.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvDisplay_RowHeaderMouseClick);
            this.dgvDisplay.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvDisplay_RowStateChanged);
            this.dgvDisplay.DoubleClick += new System.EventHandler(this.tsmiModiy_DoubleClick);
            this.dgvDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvDisplay_MouseDown);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // rbxTypeBL
            // 
            resources.ApplyResources(this.rbxTypeBL, "rbxTypeBL");
            this.rbxTypeBL.Checked = true;
            this.rbxTypeBL.Name = "rbxTypeBL";
            this.rbxTypeBL.TabStop = true;
            this.rbxTypeBL.UseVisualStyleBackColor = true;
            this.rbxTypeBL.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // rbxTypeXY
            // 
            resources.ApplyResources(this.rbxTypeXY, "rbxTypeXY");
            this.rbxTypeXY.Name = "rbxTypeXY";
            this.rbxTypeXY.UseVisualStyleBackColor = true;
            // 
            // ParCrossLineSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbxTypeXY);
            this.Controls.Add(this.rbxTypeBL);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.dgvDisplay);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParCrossLineSetForm";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.dgvDisplay, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.rbxTypeBL, 0);
            this.Controls.SetChildIndex(this.rbxTypeXY, 0);
            this.Controls.SetChildIndex(this.tbxLineName, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblNunberTxt, 0);
            this.Controls.SetChildIndex(this.lblLineNum, 0);
            this.Controls.SetChildIndex(this.cbxDrawMode, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.btnCoordLib, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxLeftInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxParWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxRightInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxRightWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxLeftWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxParEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxParStart)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNotchs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxInnerlineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNewMileage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxOutBaseWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxNewStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDisplay)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chbIsPar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chbIsAdvance;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView dgvDisplay;
        private System.Windows.Forms.NumericUpDown tbxRightInterval;
        private System.Windows.Forms.NumericUpDown tbxRightWidth;
        private System.Windows.Forms.NumericUpDown tbxParEnd;
        private System.Windows.Forms.NumericUpDown tbxLeftInterval;
        private System.Windows.Forms.NumericUpDown tbxLeftWidth;
        private System.Windows.Forms.NumericUpDown tbxParStart;
        private System.Windows.Forms.NumericUpDown tbxNotchs;
        private System.Windows.Forms.NumericUpDown tbxInnerlineWidth;
        private System.Windows.Forms.NumericUpDown tbxNewMileage;
        private System.Windows.Forms.NumericUpDown tbxOutBaseWidth;
        private System.Windows.Forms.NumericUpDown tbxNewStart;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RadioButton rbxTypeBL;
        private System.Windows.Forms.RadioButton rbxTypeXY;
        private System.Windows.Forms.NumericUpDown tbxParWidth;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private HCollector.Controls.ColorPicker cpParColor;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private HCollector.Controls.ColorPicker cpLineColor;
        private System.Windows.Forms.NumericUpDown tbxWidth;
    }
}
