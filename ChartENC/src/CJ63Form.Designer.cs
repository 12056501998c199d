using System.Windows.Forms;

namespace ChartENC
{
    partial class CJ63Form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CJ63Form));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkButton = new System.Windows.Forms.Button();
            this.updateButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "ebrxaWjMeU");
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Name = "ebrxaWjMeU";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "jcVxG23WcH");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "LdgxCGULNv");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "VOxxSRjXnN");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "W0txj74obk");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "E9Wx4cQa34");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "qfmxMBFlN5");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "aeexNn9bwx");
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "cDtxyXM1Jr");
            this.checkBox1.Name = "cDtxyXM1Jr";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.CheckAll);
            // 
            // checkButton
            // 
            resources.ApplyResources(this.checkButton, "IQmxORWhN4");
            this.checkButton.Name = "IQmxORWhN4";
            this.checkButton.UseVisualStyleBackColor = true;
            this.checkButton.Click += new System.EventHandler(this.StartCheckUpdate);
            // 
            // updateButton
            // 
            resources.ApplyResources(this.updateButton, "bTexkfGZKr");
            this.updateButton.Name = "bTexkfGZKr";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.StartUpdate);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "u9qxD2kg3e");
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Controls.Add(this.updateButton);
            this.panel1.Controls.Add(this.checkButton);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Name = "u9qxD2kg3e";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "U8ax76ZdYO");
            this.progressBar1.Name = "U8ax76ZdYO";
            // 
            // CJ63Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.Name = "CJ63Form";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button checkButton;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
