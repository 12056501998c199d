using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MapImport
{
    public partial class DepthFormatFrm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.ComboBox cmbSource;
        private System.Windows.Forms.GroupBox grpFormat;
        private System.Windows.Forms.ListBox lstAttributes;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lstFiles;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.ComboBox cmbSymble;
        private System.Windows.Forms.Label lblSymble;
        private System.Windows.Forms.TextBox txtSymble;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepthFormatFrm));
            this.lblSource = new System.Windows.Forms.Label();
            this.cmbSource = new System.Windows.Forms.ComboBox();
            this.grpFormat = new System.Windows.Forms.GroupBox();
            this.txtSymble = new System.Windows.Forms.TextBox();
            this.cmbSymble = new System.Windows.Forms.ComboBox();
            this.lblSymble = new System.Windows.Forms.Label();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.lstAttributes = new System.Windows.Forms.ListBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpFormat.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.lblSource, GetLocalizedString(216));
            this.lblSource.Name = GetLocalizedString(216);

            resources.ApplyResources(this.cmbSource, GetLocalizedString(232));
            this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSource.FormattingEnabled = true;
            this.cmbSource.Items.AddRange(new object[] {
                resources.GetString(GetLocalizedString(264)),
                resources.GetString(GetLocalizedString(308)),
                resources.GetString(GetLocalizedString(354))});
            this.cmbSource.Name = GetLocalizedString(232);
            this.cmbSource.SelectedIndexChanged += new System.EventHandler(this.cmbSource_SelectedIndexChanged);

            resources.ApplyResources(this.grpFormat, GetLocalizedString(400));
            this.grpFormat.Controls.Add(this.txtSymble);
            this.grpFormat.Controls.Add(this.cmbSymble);
            this.grpFormat.Controls.Add(this.lblSymble);
            this.grpFormat.Controls.Add(this.btnMoveDown);
            this.grpFormat.Controls.Add(this.btnMoveUp);
            this.grpFormat.Controls.Add(this.btnRemove);
            this.grpFormat.Controls.Add(this.btnAdd);
            this.grpFormat.Controls.Add(this.lstFiles);
            this.grpFormat.Controls.Add(this.lstAttributes);
            this.grpFormat.Name = GetLocalizedString(400);
            this.grpFormat.TabStop = false;

            resources.ApplyResources(this.txtSymble, GetLocalizedString(428));
            this.txtSymble.Name = GetLocalizedString(428);

            resources.ApplyResources(this.cmbSymble, GetLocalizedString(464));
            this.cmbSymble.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSymble.FormattingEnabled = true;
            this.cmbSymble.Name = GetLocalizedString(464);
            this.cmbSymble.SelectedIndexChanged += new System.EventHandler(this.cmbSymble_SelectedIndexChanged);

            resources.ApplyResources(this.lblSymble, GetLocalizedString(502));
            this.lblSymble.Name = GetLocalizedString(502);

            resources.ApplyResources(this.btnMoveDown, GetLocalizedString(518));
            this.btnMoveDown.Name = GetLocalizedString(518);
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);

            resources.ApplyResources(this.btnMoveUp, GetLocalizedString(542));
            this.btnMoveUp.Name = GetLocalizedString(542);
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);

            resources.ApplyResources(this.btnRemove, GetLocalizedString(562));
            this.btnRemove.Name = GetLocalizedString(562);
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);

            resources.ApplyResources(this.btnAdd, GetLocalizedString(590));
            this.btnAdd.Name = GetLocalizedString(590);
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);

            resources.ApplyResources(this.lstFiles, GetLocalizedString(612));
            this.lstFiles.FormattingEnabled = true;
            this.lstFiles.Name = GetLocalizedString(612);

            resources.ApplyResources(this.lstAttributes, GetLocalizedString(638));
            this.lstAttributes.FormattingEnabled = true;
            this.lstAttributes.Name = GetLocalizedString(638);

            resources.ApplyResources(this.lblFile, GetLocalizedString(664));
            this.lblFile.Name = GetLocalizedString(664);

            resources.ApplyResources(this.txtFile, GetLocalizedString(680));
            this.txtFile.Name = GetLocalizedString(680);
            this.txtFile.ReadOnly = true;
            this.txtFile.TextChanged += new System.EventHandler(this.txtFile_TextChanged);

            resources.ApplyResources(this.btnBrowse, GetLocalizedString(708));
            this.btnBrowse.Name = GetLocalizedString(708);
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);

            resources.ApplyResources(this.btnDone, GetLocalizedString(736));
            this.btnDone.Name = GetLocalizedString(736);
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);

            resources.ApplyResources(this.btnCancel, GetLocalizedString(756));
            this.btnCancel.Name = GetLocalizedString(756);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            resources.ApplyResources(this, GetLocalizedString(784));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.grpFormat);
            this.Controls.Add(this.cmbSource);
            this.Controls.Add(this.lblSource);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetLocalizedString(798);
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DepthFormatFrm_Load);
            this.grpFormat.ResumeLayout(false);
            this.grpFormat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
