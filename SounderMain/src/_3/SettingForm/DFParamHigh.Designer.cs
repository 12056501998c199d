namespace SounderMain._3.SettingForm
{
    public partial class DFParamHigh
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
            this.labelPI = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this.labelDFRT = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this.labelRPTI = new SounderCollection._1.Controls.NewLabel.StautusLabel();
            this.SuspendLayout();
            // 
            // labelPI
            // 
            this.labelPI.CapText = "Auto";
            this.labelPI.EnableStatusLabel = true;
            this.labelPI.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelPI.IsAuto = true;
            this.labelPI.Location = new System.Drawing.Point(185, 5);
            this.labelPI.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.labelPI.MaxValue = 99D;
            this.labelPI.MinValue = 1D;
            this.labelPI.Name = "labelPI";
            this.labelPI.Size = new System.Drawing.Size(73, 46);
            this.labelPI.TabIndex = 59;
            this.labelPI.Tag = "";
            this.labelPI.ToolTipText = "以周数(1-99发射)乘以计算出的声纳换能器每日的最大量程。";
            this.labelPI.Value = 1D;
            this.labelPI.ValueChanged += new SounderCollection._1.Controls.NewLabel.StautusLabel.ValueChangedHandler(this.labelPI_ValueChanged);
            // 
            // labelDFRT
            // 
            this.labelDFRT.CapText = "重复频率";
            this.labelDFRT.Enabled = false;
            this.labelDFRT.EnableStatusLabel = true;
            this.labelDFRT.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelDFRT.IsAuto = true;
            this.labelDFRT.Location = new System.Drawing.Point(100, 5);
            this.labelDFRT.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.labelDFRT.MaxValue = 63D;
            this.labelDFRT.MinValue = 1D;
            this.labelDFRT.Name = "labelDFRT";
            this.labelDFRT.Size = new System.Drawing.Size(73, 46);
            this.labelDFRT.TabIndex = 58;
            this.labelDFRT.Tag = "";
            this.labelDFRT.ToolTipText = "在指定时间范围内发射的脉冲数 - 重复频率的倒数脉冲周期 (PRI)。";
            this.labelDFRT.Value = 1D;
            this.labelDFRT.Visible = false;
            this.labelDFRT.ValueChanged += new SounderCollection._1.Controls.NewLabel.StautusLabel.ValueChangedHandler(this.labelRPTI_ValueChanged2);
            // 
            // labelRPTI
            // 
            this.labelRPTI.CapText = "Auto";
            this.labelRPTI.EnableStatusLabel = true;
            this.labelRPTI.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelRPTI.IsAuto = true;
            this.labelRPTI.Location = new System.Drawing.Point(15, 5);
            this.labelRPTI.Margin = new System.Windows.Forms.Padding(10, 14, 10, 14);
            this.labelRPTI.MaxValue = 10D;
            this.labelRPTI.MinValue = 1D;
            this.labelRPTI.Name = "labelRPTI";
            this.labelRPTI.Size = new System.Drawing.Size(73, 46);
            this.labelRPTI.TabIndex = 57;
            this.labelRPTI.Tag = "";
            this.labelRPTI.ToolTipText = "通过调整在水中传播的发射脉冲宽度控制信号能量。";
            this.labelRPTI.Value = 1D;
            this.labelRPTI.ValueChanged += new SounderCollection._1.Controls.NewLabel.StautusLabel.ValueChangedHandler(this.labelRPTI_ValueChanged);
            // 
            // DFParamHigh
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightCyan;
            this.ClientSize = new System.Drawing.Size(288, 54);
            this.Controls.Add(this.labelPI);
            this.Controls.Add(this.labelDFRT);
            this.Controls.Add(this.labelRPTI);
            this.Name = "DFParamHigh";
            this.Text = "DFParamHigh";
            this.ResumeLayout(false);

        }

        #endregion

        private SounderCollection._1.Controls.NewLabel.StautusLabel labelRPTI;
        private SounderCollection._1.Controls.NewLabel.StautusLabel labelPI;
        private SounderCollection._1.Controls.NewLabel.StautusLabel labelDFRT;
    }
}
