using System;
using System.Collections.Generic;

namespace ComDebug
{
    partial class FrmSbasSetting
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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSbasSetting));
            this.lvSbasSat = new System.Windows.Forms.ListView();
            this.svnId = new System.Windows.Forms.ColumnHeader();
            this.systemType = new System.Windows.Forms.ColumnHeader();
            this.satFunc = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbxWAAS = new System.Windows.Forms.ComboBox();
            this.lblWAAS = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lvSbasSat
            // 
            resources.ApplyResources(this.lvSbasSat, "lvSbasSat");
            this.lvSbasSat.CheckBoxes = true;
            this.lvSbasSat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.svnId,
            this.systemType,
            this.satFunc});
            this.lvSbasSat.FullRowSelect = true;
            this.lvSbasSat.GridLines = true;
            this.lvSbasSat.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvSbasSat.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvSbasSat.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvSbasSat.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvSbasSat.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvSbasSat.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvSbasSat.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvSbasSat.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvSbasSat.Items7")))});
            this.lvSbasSat.Name = "lvSbasSat";
            this.lvSbasSat.Scrollable = false;
            this.lvSbasSat.ShowItemToolTips = true;
            this.lvSbasSat.UseCompatibleStateImageBehavior = false;
            this.lvSbasSat.View = System.Windows.Forms.View.Details;

            // 
            // svnId
            // 
            resources.ApplyResources(this.svnId, "svnId");
            // 
            // systemType
            // 
            resources.ApplyResources(this.systemType, "systemType");
            // 
            // satFunc
            // 
            resources.ApplyResources(this.satFunc, "satFunc");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            // 
            // cbxWAAS
            // 
            resources.ApplyResources(this.cbxWAAS, "cbxWAAS");
            this.cbxWAAS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxWAAS.FormattingEnabled = true;
            this.cbxWAAS.Items.AddRange(new object[] {
            resources.GetString("cbxWAAS.Items"),
            resources.GetString("cbxWAAS.Items1")});
            this.cbxWAAS.Name = "cbxWAAS";
            this.cbxWAAS.SelectedIndexChanged += new System.EventHandler(this.CbxWAAS_SelectedIndexChanged);
            // 
            // lblWAAS
            // 
            resources.ApplyResources(this.lblWAAS, "lblWAAS");
            this.lblWAAS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWAAS.Name = "lblWAAS";
            // 
            // FrmSbasSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ControlBox = false;
            this.Controls.Add(this.lblWAAS);
            this.Controls.Add(this.cbxWAAS);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lvSbasSat);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSbasSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvSbasSat;
        private System.Windows.Forms.ColumnHeader svnId;
        private System.Windows.Forms.ColumnHeader systemType;
        private System.Windows.Forms.ColumnHeader satFunc;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbxWAAS;
        private System.Windows.Forms.Label lblWAAS;
    }
}
