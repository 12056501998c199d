using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SurveyLib;

namespace SingleSurvey.Controls
{
    public partial class SurveysExportFrm : HCollector.Controls.SkinForm
    {

        /// <summary>
        /// Builds the export dialog's controls and hooks their handlers; layout stays suspended
        /// until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SurveysExportFrm));
            this.lstAtt = new ListBox();
            this.grpFormat = new GroupBox();
            this.lstAttIndex = new ListBox();
            this.btnFile = new Button();
            this.btnAddAll = new Button();
            this.comDataFileBreak = new ComboBox();
            this.btnRemoveAll = new Button();
            this.txtFilePath = new TextBox();
            this.txtSplit = new TextBox();
            this.lblFilePath = new Label();
            this.btnMoveUp = new Button();
            this.btnMoveDown = new Button();
            this.btnExport = new Button();
            this.btnCancel = new Button();
            this.txtSavePath = new TextBox();
            this.lblCurrentFile = new Label();
            this.pbLoadBar = new ProgressBar();
            this.chkOnlyMark = new CheckBox();
            this.chkOneFile = new CheckBox();
            this.lblFormat = new Label();
            this.lblSplit = new Label();
            this.cboFomat = new ComboBox();
            this.grpFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstAtt
            // 
            this.lstAtt.FormattingEnabled = true;
            resources.ApplyResources(this.lstAtt, "lstAtt");
            this.lstAtt.Name = "lstAtt";
            this.lstAtt.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // grpFormat
            // 
            this.grpFormat.Controls.Add(this.cboFomat);
            this.grpFormat.Controls.Add(this.txtSplit);
            this.grpFormat.Controls.Add(this.lblFormat);
            this.grpFormat.Controls.Add(this.comDataFileBreak);
            this.grpFormat.Controls.Add(this.btnAddAll);
            this.grpFormat.Controls.Add(this.btnRemoveAll);
            this.grpFormat.Controls.Add(this.lblSplit);
            this.grpFormat.Controls.Add(this.btnMoveUp);
            this.grpFormat.Controls.Add(this.btnMoveDown);
            this.grpFormat.Controls.Add(this.lstAttIndex);
            this.grpFormat.Controls.Add(this.lstAtt);
            resources.ApplyResources(this.grpFormat, "grpFormat");
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.TabStop = false;
            // 
            // lstAttIndex
            // 
            this.lstAttIndex.FormattingEnabled = true;
            resources.ApplyResources(this.lstAttIndex, "lstAttIndex");
            this.lstAttIndex.Name = "lstAttIndex";
            this.lstAttIndex.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // btnFile
            // 
            resources.ApplyResources(this.btnFile, "btnFile");
            this.btnFile.Name = "btnFile";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.File_Click);
            // 
            // btnAddAll
            // 
            resources.ApplyResources(this.btnAddAll, "btnAddAll");
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // comDataFileBreak
            // 
            this.comDataFileBreak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comDataFileBreak.FormattingEnabled = true;
            resources.ApplyResources(this.comDataFileBreak, "comDataFileBreak");
            this.comDataFileBreak.Name = "comDataFileBreak";
            this.comDataFileBreak.SelectedIndexChanged += new System.EventHandler(this.RadioButtons_CheckedChanged);
            // 
            // btnRemoveAll
            // 
            resources.ApplyResources(this.btnRemoveAll, "btnRemoveAll");
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // txtFilePath
            // 
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            // 
            // txtSplit
            // 
            resources.ApplyResources(this.txtSplit, "txtSplit");
            this.txtSplit.Name = "txtSplit";
            // 
            // lblFilePath
            // 
            resources.ApplyResources(this.lblFilePath, "lblFilePath");
            this.lblFilePath.Name = "lblFilePath";
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.MoveItemDown);
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.MoveItemUp);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.Button_Multi_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtSavePath
            // 
            resources.ApplyResources(this.txtSavePath, "txtSavePath");
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.ReadOnly = true;
            // 
            // lblCurrentFile
            // 
            resources.ApplyResources(this.lblCurrentFile, "lblCurrentFile");
            this.lblCurrentFile.Name = "lblCurrentFile";
            // 
            // pbLoadBar
            // 
            resources.ApplyResources(this.pbLoadBar, "pbLoadBar");
            this.pbLoadBar.Name = "pbLoadBar";
            // 
            // chkOnlyMark
            // 
            resources.ApplyResources(this.chkOnlyMark, "chkOnlyMark");
            this.chkOnlyMark.Checked = true;
            this.chkOnlyMark.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnlyMark.Name = "chkOnlyMark";
            this.chkOnlyMark.UseVisualStyleBackColor = true;
            // 
            // chkOneFile
            // 
            resources.ApplyResources(this.chkOneFile, "chkOneFile");
            this.chkOneFile.Checked = true;
            this.chkOneFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOneFile.Name = "chkOneFile";
            this.chkOneFile.UseVisualStyleBackColor = true;
            this.chkOneFile.CheckedChanged += new System.EventHandler(this.cchkAllType_CheckedChanged);
            // 
            // lblFormat
            // 
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // lblSplit
            // 
            resources.ApplyResources(this.lblSplit, "lblSplit");
            this.lblSplit.Name = "lblSplit";
            // 
            // cboFomat
            // 
            this.cboFomat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFomat.FormattingEnabled = true;
            this.cboFomat.Items.AddRange(new object[] {
            resources.GetString("cboFomat.Items"),
            resources.GetString("cboFomat.Items1"),
            resources.GetString("cboFomat.Items2")});
            resources.ApplyResources(this.cboFomat, "cboFomat");
            this.cboFomat.Name = "cboFomat";
            this.cboFomat.SelectedIndexChanged += new System.EventHandler(this.cboSaveFormat_SelectedIndexChanged);
            // 
            // SurveysExportFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkOneFile);
            this.Controls.Add(this.chkOnlyMark);
            this.Controls.Add(this.pbLoadBar);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtSavePath);
            this.Controls.Add(this.lblCurrentFile);
            this.Controls.Add(this.grpFormat);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.lblFilePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SurveysExportFrm";
            this.Resizable = false;
            this.FormClosing += new FormClosingEventHandler(this.SurveysExportFrm_FormClosing);
            this.Load += new System.EventHandler(this.SurveysExportFrm_Load);
            this.grpFormat.ResumeLayout(false);
            this.grpFormat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
