namespace SounderParams
{
    partial class SounderSetForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SounderSetForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.DetailParamSetGB = new System.Windows.Forms.GroupBox();
            this.num_ManualSpace = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.num_MinRange = new System.Windows.Forms.NumericUpDown();
            this.num_Draft = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_Unit = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_Mode = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_PulseWidthMode = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_FranceTarget = new System.Windows.Forms.ComboBox();
            this.comboBox_SeaBed = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBox_Ping = new System.Windows.Forms.CheckBox();
            this.comboBox_PulseWidth = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox_HFrequency = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.button_HTVG = new System.Windows.Forms.Button();
            this.num_HFrequency = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox_LFrequency = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.button_LTVG = new System.Windows.Forms.Button();
            this.num_LFrequency = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.DetailParamSetGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_ManualSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_MinRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Draft)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox_HFrequency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_HFrequency)).BeginInit();
            this.groupBox_LFrequency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_LFrequency)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.DetailParamSetGB);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // DetailParamSetGB
            // 
            this.DetailParamSetGB.BackColor = System.Drawing.SystemColors.Control;
            this.DetailParamSetGB.Controls.Add(this.num_ManualSpace);
            this.DetailParamSetGB.Controls.Add(this.label1);
            this.DetailParamSetGB.Controls.Add(this.label2);
            this.DetailParamSetGB.Controls.Add(this.num_MinRange);
            this.DetailParamSetGB.Controls.Add(this.num_Draft);
            this.DetailParamSetGB.Controls.Add(this.label3);
            this.DetailParamSetGB.Controls.Add(this.comboBox_Unit);
            this.DetailParamSetGB.Controls.Add(this.label4);
            this.DetailParamSetGB.Controls.Add(this.comboBox_Mode);
            this.DetailParamSetGB.Controls.Add(this.label5);
            this.DetailParamSetGB.Controls.Add(this.comboBox_PulseWidthMode);
            this.DetailParamSetGB.Controls.Add(this.label6);
            this.DetailParamSetGB.Controls.Add(this.label7);
            this.DetailParamSetGB.Controls.Add(this.comboBox_FranceTarget);
            this.DetailParamSetGB.Controls.Add(this.comboBox_SeaBed);
            this.DetailParamSetGB.Controls.Add(this.label8);
            this.DetailParamSetGB.Controls.Add(this.checkBox_Ping);
            this.DetailParamSetGB.Controls.Add(this.comboBox_PulseWidth);
            this.DetailParamSetGB.Controls.Add(this.label9);
            resources.ApplyResources(this.DetailParamSetGB, "DetailParamSetGB");
            this.DetailParamSetGB.Name = "DetailParamSetGB";
            this.DetailParamSetGB.TabStop = false;
            // 
            // num_ManualSpace
            // 
            this.num_ManualSpace.DecimalPlaces = 2;
            this.num_ManualSpace.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.num_ManualSpace, "num_ManualSpace");
            this.num_ManualSpace.Name = "num_ManualSpace";
            this.num_ManualSpace.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.num_ManualSpace.ValueChanged += new System.EventHandler(this.num_ManualSpace_ValueChanged);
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
            // num_MinRange
            // 
            this.num_MinRange.DecimalPlaces = 2;
            this.num_MinRange.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.num_MinRange, "num_MinRange");
            this.num_MinRange.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.num_MinRange.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_MinRange.Name = "num_MinRange";
            this.num_MinRange.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
            this.num_MinRange.ValueChanged += new System.EventHandler(this.num_MinRange_ValueChanged);
            // 
            // num_Draft
            // 
            this.num_Draft.DecimalPlaces = 2;
            this.num_Draft.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.num_Draft, "num_Draft");
            this.num_Draft.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.num_Draft.Name = "num_Draft";
            this.num_Draft.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Draft.ValueChanged += new System.EventHandler(this.num_Draft_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBox_Unit
            // 
            this.comboBox_Unit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Unit.FormattingEnabled = true;
            this.comboBox_Unit.Items.AddRange(new object[] {
            resources.GetString("comboBox_Unit.Items"),
            resources.GetString("comboBox_Unit.Items1")});
            resources.ApplyResources(this.comboBox_Unit, "comboBox_Unit");
            this.comboBox_Unit.Name = "comboBox_Unit";
            this.comboBox_Unit.SelectedIndexChanged += new System.EventHandler(this.comboBox_Unit_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // comboBox_Mode
            // 
            this.comboBox_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Mode.FormattingEnabled = true;
            this.comboBox_Mode.Items.AddRange(new object[] {
            resources.GetString("comboBox_Mode.Items"),
            resources.GetString("comboBox_Mode.Items1")});
            resources.ApplyResources(this.comboBox_Mode, "comboBox_Mode");
            this.comboBox_Mode.Name = "comboBox_Mode";
            this.comboBox_Mode.SelectedIndexChanged += new System.EventHandler(this.comboBox_Mode_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboBox_PulseWidthMode
            // 
            this.comboBox_PulseWidthMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PulseWidthMode.FormattingEnabled = true;
            this.comboBox_PulseWidthMode.Items.AddRange(new object[] {
            resources.GetString("comboBox_PulseWidthMode.Items")});
            resources.ApplyResources(this.comboBox_PulseWidthMode, "comboBox_PulseWidthMode");
            this.comboBox_PulseWidthMode.Name = "comboBox_PulseWidthMode";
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
            // comboBox_FranceTarget
            // 
            this.comboBox_FranceTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FranceTarget.FormattingEnabled = true;
            this.comboBox_FranceTarget.Items.AddRange(new object[] {
            resources.GetString("comboBox_FranceTarget.Items"),
            resources.GetString("comboBox_FranceTarget.Items1"),
            resources.GetString("comboBox_FranceTarget.Items2")});
            resources.ApplyResources(this.comboBox_FranceTarget, "comboBox_FranceTarget");
            this.comboBox_FranceTarget.Name = "comboBox_FranceTarget";
            this.comboBox_FranceTarget.SelectedIndexChanged += new System.EventHandler(this.comboBox_FranceTarget_SelectedIndexChanged);
            // 
            // comboBox_SeaBed
            // 
            this.comboBox_SeaBed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SeaBed.FormattingEnabled = true;
            this.comboBox_SeaBed.Items.AddRange(new object[] {
            resources.GetString("comboBox_SeaBed.Items"),
            resources.GetString("comboBox_SeaBed.Items1"),
            resources.GetString("comboBox_SeaBed.Items2")});
            resources.ApplyResources(this.comboBox_SeaBed, "comboBox_SeaBed");
            this.comboBox_SeaBed.Name = "comboBox_SeaBed";
            this.comboBox_SeaBed.SelectedIndexChanged += new System.EventHandler(this.comboBox_SeaBed_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // checkBox_Ping
            // 
            resources.ApplyResources(this.checkBox_Ping, "checkBox_Ping");
            this.checkBox_Ping.Name = "checkBox_Ping";
            this.checkBox_Ping.UseVisualStyleBackColor = true;
            this.checkBox_Ping.CheckedChanged += new System.EventHandler(this.checkBox_Ping_CheckedChanged);
            // 
            // comboBox_PulseWidth
            // 
            this.comboBox_PulseWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PulseWidth.FormattingEnabled = true;
            this.comboBox_PulseWidth.Items.AddRange(new object[] {
            resources.GetString("comboBox_PulseWidth.Items"),
            resources.GetString("comboBox_PulseWidth.Items1"),
            resources.GetString("comboBox_PulseWidth.Items2"),
            resources.GetString("comboBox_PulseWidth.Items3"),
            resources.GetString("comboBox_PulseWidth.Items4")});
            resources.ApplyResources(this.comboBox_PulseWidth, "comboBox_PulseWidth");
            this.comboBox_PulseWidth.Name = "comboBox_PulseWidth";
            this.comboBox_PulseWidth.SelectedIndexChanged += new System.EventHandler(this.comboBox_PulseWidth_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox_HFrequency);
            this.panel2.Controls.Add(this.groupBox_LFrequency);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // groupBox_HFrequency
            // 
            this.groupBox_HFrequency.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox_HFrequency.Controls.Add(this.label10);
            this.groupBox_HFrequency.Controls.Add(this.button_HTVG);
            this.groupBox_HFrequency.Controls.Add(this.num_HFrequency);
            this.groupBox_HFrequency.Controls.Add(this.label11);
            resources.ApplyResources(this.groupBox_HFrequency, "groupBox_HFrequency");
            this.groupBox_HFrequency.Name = "groupBox_HFrequency";
            this.groupBox_HFrequency.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // button_HTVG
            // 
            resources.ApplyResources(this.button_HTVG, "button_HTVG");
            this.button_HTVG.Name = "button_HTVG";
            this.button_HTVG.UseVisualStyleBackColor = true;
            this.button_HTVG.Click += new System.EventHandler(this.button_HTVG_Click);
            // 
            // num_HFrequency
            // 
            this.num_HFrequency.DecimalPlaces = 1;
            resources.ApplyResources(this.num_HFrequency, "num_HFrequency");
            this.num_HFrequency.Maximum = new decimal(new int[] {
            750,
            0,
            0,
            0});
            this.num_HFrequency.Name = "num_HFrequency";
            this.num_HFrequency.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.num_HFrequency.ValueChanged += new System.EventHandler(this.num_HFrequency_ValueChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // groupBox_LFrequency
            // 
            this.groupBox_LFrequency.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox_LFrequency.Controls.Add(this.label12);
            this.groupBox_LFrequency.Controls.Add(this.button_LTVG);
            this.groupBox_LFrequency.Controls.Add(this.num_LFrequency);
            this.groupBox_LFrequency.Controls.Add(this.label13);
            resources.ApplyResources(this.groupBox_LFrequency, "groupBox_LFrequency");
            this.groupBox_LFrequency.Name = "groupBox_LFrequency";
            this.groupBox_LFrequency.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // button_LTVG
            // 
            resources.ApplyResources(this.button_LTVG, "button_LTVG");
            this.button_LTVG.Name = "button_LTVG";
            this.button_LTVG.UseVisualStyleBackColor = true;
            this.button_LTVG.Click += new System.EventHandler(this.button_LTVG_Click);
            // 
            // num_LFrequency
            // 
            this.num_LFrequency.DecimalPlaces = 1;
            resources.ApplyResources(this.num_LFrequency, "num_LFrequency");
            this.num_LFrequency.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_LFrequency.Name = "num_LFrequency";
            this.num_LFrequency.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.num_LFrequency.ValueChanged += new System.EventHandler(this.num_LFrequency_ValueChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // SounderSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SounderSetForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SounderParamForm_Load);
            this.panel1.ResumeLayout(false);
            this.DetailParamSetGB.ResumeLayout(false);
            this.DetailParamSetGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_ManualSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_MinRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Draft)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBox_HFrequency.ResumeLayout(false);
            this.groupBox_HFrequency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_HFrequency)).EndInit();
            this.groupBox_LFrequency.ResumeLayout(false);
            this.groupBox_LFrequency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_LFrequency)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox DetailParamSetGB;
        private System.Windows.Forms.ComboBox comboBox_Mode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_PulseWidthMode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox_FranceTarget;
        private System.Windows.Forms.ComboBox comboBox_SeaBed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBox_Ping;
        private System.Windows.Forms.ComboBox comboBox_PulseWidth;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox_HFrequency;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button button_HTVG;
        private System.Windows.Forms.NumericUpDown num_HFrequency;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox_LFrequency;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button_LTVG;
        private System.Windows.Forms.NumericUpDown num_LFrequency;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboBox_Unit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown num_Draft;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown num_MinRange;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown num_ManualSpace;
    }
}
