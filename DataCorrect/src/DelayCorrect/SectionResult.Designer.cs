namespace DataCorrect.DelayCorrect
{
    partial class SectionResult
    {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SectionResult));
            this.panel1 = new System.Windows.Forms.Panel();
            this.drawViewer1 = new HCollector.Controls.DrawViewer(this.components);
            this.dgvResultList = new System.Windows.Forms.DataGridView();
            this.colDelay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCorrelation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drawViewer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.drawViewer1);
            this.panel1.Name = "panel1";
            // 
            // drawViewer1
            // 
            this.drawViewer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.drawViewer1, "drawViewer1");
            this.drawViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.drawViewer1.Checked = false;
            this.drawViewer1.DisplayName = "";
            this.drawViewer1.HRulerHeight = 20;
            this.drawViewer1.HScale = double.PositiveInfinity;
            this.drawViewer1.Name = "drawViewer1";
            this.drawViewer1.TabStop = false;
            this.drawViewer1.VRulerMarkUnit = "相关值";
            this.drawViewer1.VScale = double.PositiveInfinity;
            // 
            // dgvResultList
            // 
            this.dgvResultList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResultList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDelay,
            this.colCorrelation});
            resources.ApplyResources(this.dgvResultList, "dgvResultList");
            this.dgvResultList.Name = "dgvResultList";
            this.dgvResultList.RowHeadersVisible = false;
            this.dgvResultList.RowTemplate.Height = 23;
            // 
            // colDelay
            // 
            resources.ApplyResources(this.colDelay, "colDelay");
            this.colDelay.Name = "colDelay";
            // 
            // colCorrelation
            // 
            resources.ApplyResources(this.colCorrelation, "colCorrelation");
            this.colCorrelation.Name = "colCorrelation";
            // 
            // SectionResult
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvResultList);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SectionResult";
            this.Load += new System.EventHandler(this.SectionResult_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.drawViewer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvResultList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCorrelation;
        private HCollector.Controls.DrawViewer drawViewer1;
        private System.Windows.Forms.Panel panel1;
    }
}
