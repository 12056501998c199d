namespace ResultView
{
    partial class DepthFormatFrm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.ComboBox comboFormat;
        private System.Windows.Forms.GroupBox groupCustom;
        private System.Windows.Forms.ListBox listAvailable;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ListBox listSelected;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.ComboBox comboSeparator;
        private System.Windows.Forms.Label labelSeparator;
        private System.Windows.Forms.TextBox textSeparator;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.TextBox textPath;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkCombine;
        private System.Windows.Forms.CheckBox checkSaveFormat;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.GroupBox groupData;
        private System.Windows.Forms.RadioButton radioHigh;
        private System.Windows.Forms.RadioButton radioLow;

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultView.DepthFormatFrm));
            this.labelFormat = new System.Windows.Forms.Label();
            this.comboFormat = new System.Windows.Forms.ComboBox();
            this.groupCustom = new System.Windows.Forms.GroupBox();
            this.textSeparator = new System.Windows.Forms.TextBox();
            this.comboSeparator = new System.Windows.Forms.ComboBox();
            this.labelSeparator = new System.Windows.Forms.Label();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listSelected = new System.Windows.Forms.ListBox();
            this.listAvailable = new System.Windows.Forms.ListBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.labelPath = new System.Windows.Forms.Label();
            this.textPath = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkCombine = new System.Windows.Forms.CheckBox();
            this.checkSaveFormat = new System.Windows.Forms.CheckBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.groupData = new System.Windows.Forms.GroupBox();
            this.radioLow = new System.Windows.Forms.RadioButton();
            this.radioHigh = new System.Windows.Forms.RadioButton();
            this.groupCustom.SuspendLayout();
            this.groupData.SuspendLayout();
            this.SuspendLayout();
            //
            // labelFormat
            //
            resources.ApplyResources(this.labelFormat, DepthFormatStrings.Get(426));
            this.labelFormat.Name = DepthFormatStrings.Get(426);
            //
            // comboFormat
            //
            resources.ApplyResources(this.comboFormat, DepthFormatStrings.Get(442));
            this.comboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFormat.FormattingEnabled = true;
            this.comboFormat.Items.AddRange(new object[]
            {
                resources.GetString(DepthFormatStrings.Get(474)),
                resources.GetString(DepthFormatStrings.Get(518)),
                resources.GetString(DepthFormatStrings.Get(564)),
                resources.GetString(DepthFormatStrings.Get(610)),
                resources.GetString(DepthFormatStrings.Get(656)),
                resources.GetString(DepthFormatStrings.Get(702)),
                resources.GetString(DepthFormatStrings.Get(748)),
                resources.GetString(DepthFormatStrings.Get(794))
            });
            this.comboFormat.Name = DepthFormatStrings.Get(442);
            this.comboFormat.SelectedIndexChanged += new System.EventHandler(this.comboFormat_SelectedIndexChanged);
            this.comboFormat.Leave += new System.EventHandler(this.comboFormat_Leave);
            //
            // groupCustom
            //
            resources.ApplyResources(this.groupCustom, DepthFormatStrings.Get(840));
            this.groupCustom.Controls.Add(this.textSeparator);
            this.groupCustom.Controls.Add(this.comboSeparator);
            this.groupCustom.Controls.Add(this.labelSeparator);
            this.groupCustom.Controls.Add(this.buttonDown);
            this.groupCustom.Controls.Add(this.buttonUp);
            this.groupCustom.Controls.Add(this.buttonRemove);
            this.groupCustom.Controls.Add(this.buttonAdd);
            this.groupCustom.Controls.Add(this.listSelected);
            this.groupCustom.Controls.Add(this.listAvailable);
            this.groupCustom.Name = DepthFormatStrings.Get(840);
            this.groupCustom.TabStop = false;
            //
            // textSeparator
            //
            resources.ApplyResources(this.textSeparator, DepthFormatStrings.Get(868));
            this.textSeparator.Name = DepthFormatStrings.Get(868);
            //
            // comboSeparator
            //
            resources.ApplyResources(this.comboSeparator, DepthFormatStrings.Get(904));
            this.comboSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSeparator.FormattingEnabled = true;
            this.comboSeparator.Name = DepthFormatStrings.Get(904);
            this.comboSeparator.SelectedIndexChanged += new System.EventHandler(this.comboSeparator_SelectedIndexChanged);
            //
            // labelSeparator
            //
            resources.ApplyResources(this.labelSeparator, DepthFormatStrings.Get(942));
            this.labelSeparator.Name = DepthFormatStrings.Get(942);
            //
            // buttonDown
            //
            resources.ApplyResources(this.buttonDown, DepthFormatStrings.Get(958));
            this.buttonDown.Name = DepthFormatStrings.Get(958);
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            //
            // buttonUp
            //
            resources.ApplyResources(this.buttonUp, DepthFormatStrings.Get(982));
            this.buttonUp.Name = DepthFormatStrings.Get(982);
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            //
            // buttonRemove
            //
            resources.ApplyResources(this.buttonRemove, DepthFormatStrings.Get(1002));
            this.buttonRemove.Name = DepthFormatStrings.Get(1002);
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            //
            // buttonAdd
            //
            resources.ApplyResources(this.buttonAdd, DepthFormatStrings.Get(1030));
            this.buttonAdd.Name = DepthFormatStrings.Get(1030);
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            //
            // listSelected
            //
            resources.ApplyResources(this.listSelected, DepthFormatStrings.Get(1052));
            this.listSelected.FormattingEnabled = true;
            this.listSelected.Name = DepthFormatStrings.Get(1052);
            this.listSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listSelected.DoubleClick += new System.EventHandler(this.listSelected_DoubleClick);
            //
            // listAvailable
            //
            resources.ApplyResources(this.listAvailable, DepthFormatStrings.Get(1078));
            this.listAvailable.FormattingEnabled = true;
            this.listAvailable.Name = DepthFormatStrings.Get(1078);
            this.listAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listAvailable.DoubleClick += new System.EventHandler(this.listAvailable_DoubleClick);
            //
            // buttonDelete
            //
            resources.ApplyResources(this.buttonDelete, DepthFormatStrings.Get(1104));
            this.buttonDelete.Name = DepthFormatStrings.Get(1104);
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            //
            // labelPath
            //
            resources.ApplyResources(this.labelPath, DepthFormatStrings.Get(1126));
            this.labelPath.Name = DepthFormatStrings.Get(1126);
            //
            // textPath
            //
            resources.ApplyResources(this.textPath, DepthFormatStrings.Get(1142));
            this.textPath.Name = DepthFormatStrings.Get(1142);
            this.textPath.ReadOnly = true;
            //
            // buttonBrowse
            //
            resources.ApplyResources(this.buttonBrowse, DepthFormatStrings.Get(1170));
            this.buttonBrowse.Name = DepthFormatStrings.Get(1170);
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            //
            // buttonOK
            //
            resources.ApplyResources(this.buttonOK, DepthFormatStrings.Get(1198));
            this.buttonOK.Name = DepthFormatStrings.Get(1198);
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            resources.ApplyResources(this.buttonCancel, DepthFormatStrings.Get(1218));
            this.buttonCancel.Name = DepthFormatStrings.Get(1218);
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // checkCombine
            //
            resources.ApplyResources(this.checkCombine, DepthFormatStrings.Get(1246));
            this.checkCombine.Checked = true;
            this.checkCombine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkCombine.Name = DepthFormatStrings.Get(1246);
            this.checkCombine.UseVisualStyleBackColor = true;
            this.checkCombine.CheckedChanged += new System.EventHandler(this.checkCombine_CheckedChanged);
            //
            // checkSaveFormat
            //
            resources.ApplyResources(this.checkSaveFormat, DepthFormatStrings.Get(1278));
            this.checkSaveFormat.Name = DepthFormatStrings.Get(1278);
            this.checkSaveFormat.UseVisualStyleBackColor = true;
            this.checkSaveFormat.CheckedChanged += new System.EventHandler(this.checkSaveFormat_CheckedChanged);
            //
            // labelDescription
            //
            resources.ApplyResources(this.labelDescription, DepthFormatStrings.Get(1306));
            this.labelDescription.Name = DepthFormatStrings.Get(1306);
            //
            // textDescription
            //
            resources.ApplyResources(this.textDescription, DepthFormatStrings.Get(1322));
            this.textDescription.BackColor = System.Drawing.SystemColors.Control;
            this.textDescription.ForeColor = System.Drawing.Color.Red;
            this.textDescription.Name = DepthFormatStrings.Get(1322);
            //
            // groupData
            //
            resources.ApplyResources(this.groupData, DepthFormatStrings.Get(1352));
            this.groupData.Controls.Add(this.radioLow);
            this.groupData.Controls.Add(this.radioHigh);
            this.groupData.Name = DepthFormatStrings.Get(1352);
            this.groupData.TabStop = false;
            //
            // radioLow
            //
            resources.ApplyResources(this.radioLow, DepthFormatStrings.Get(1374));
            this.radioLow.Name = DepthFormatStrings.Get(1374);
            this.radioLow.UseVisualStyleBackColor = true;
            //
            // radioHigh
            //
            resources.ApplyResources(this.radioHigh, DepthFormatStrings.Get(1400));
            this.radioHigh.Checked = true;
            this.radioHigh.Name = DepthFormatStrings.Get(1400);
            this.radioHigh.TabStop = true;
            this.radioHigh.UseVisualStyleBackColor = true;
            this.radioHigh.CheckedChanged += new System.EventHandler(this.radioHigh_CheckedChanged);
            //
            // DepthFormatFrm
            //
            resources.ApplyResources(this, DepthFormatStrings.Get(1428));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupData);
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.checkSaveFormat);
            this.Controls.Add(this.checkCombine);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textPath);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.groupCustom);
            this.Controls.Add(this.comboFormat);
            this.Controls.Add(this.labelFormat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = DepthFormatStrings.Get(1442);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DepthFormatFrm_Load);
            this.groupCustom.ResumeLayout(false);
            this.groupCustom.PerformLayout();
            this.groupData.ResumeLayout(false);
            this.groupData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
