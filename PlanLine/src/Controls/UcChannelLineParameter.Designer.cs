using System.Windows.Forms;
namespace PlanLine.Controls
{
    partial class UcChannelLineParameter
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcChannelLineParameter));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.nudSurveyChannelWidth = new System.Windows.Forms.NumericUpDown();
            this.nudChannelWidth = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSurveyChannelWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannelWidth)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "FBTmsPKB0o");
            this.label1.Name = "FBTmsPKB0o";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "rSQmQd8RZs");
            this.label2.Name = "rSQmQd8RZs";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "hEfmWt6H3c");
            this.label3.Name = "hEfmWt6H3c";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // nudSurveyChannelWidth
            // 
            this.nudSurveyChannelWidth.DecimalPlaces = 2;
            resources.ApplyResources(this.nudSurveyChannelWidth, "nudSurveyChannelWidth");
            this.nudSurveyChannelWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSurveyChannelWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSurveyChannelWidth.Name = "nudSurveyChannelWidth";
            this.nudSurveyChannelWidth.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudSurveyChannelWidth.ValueChanged += new System.EventHandler(this.nudSurveyChannelWidth_ValueChanged);
            // 
            // nudChannelWidth
            // 
            this.nudChannelWidth.DecimalPlaces = 2;
            resources.ApplyResources(this.nudChannelWidth, "nbxn4Byv7");
            this.nudChannelWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudChannelWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudChannelWidth.Name = "nbxn4Byv7";
            this.nudChannelWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudChannelWidth.ValueChanged += new System.EventHandler(this.nudChannelWidth_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "UhFmZjDLtC");
            this.label4.Name = "UhFmZjDLtC";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "LC5mNOAxAG");
            this.label5.Name = "LC5mNOAxAG";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "KVKmAKLklO");
            this.label6.Name = "KVKmAKLklO";
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.label6);
            this.pnlContent.Controls.Add(this.nudSurveyChannelWidth);
            this.pnlContent.Controls.Add(this.label5);
            this.pnlContent.Controls.Add(this.nudChannelWidth);
            this.pnlContent.Controls.Add(this.label4);
            this.pnlContent.Controls.Add(this.label2);
            this.pnlContent.Controls.Add(this.label3);
            this.pnlContent.Controls.Add(this.numericUpDown1);
            this.pnlContent.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlContent, "jJHmHFAPyi");
            this.pnlContent.Name = "jJHmHFAPyi";
            // 
            // UcChannelLineParameter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlContent);
            this.Name = "UcChannelLineParameter";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSurveyChannelWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudChannelWidth)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown numericUpDown1;
        private NumericUpDown nudSurveyChannelWidth;
        private NumericUpDown nudChannelWidth;
        private Label label4;
        private Label label5;
        private Label label6;
        private Panel pnlContent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
