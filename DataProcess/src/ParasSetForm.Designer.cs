namespace DataProcess
{
    partial class ParasSetForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParasSetForm));
            this.btnHelp = new System.Windows.Forms.Button();
            this.labSmoothModel = new System.Windows.Forms.Label();
            this.labPointDensity = new System.Windows.Forms.Label();
            this.btnApplySampling = new System.Windows.Forms.Button();
            this.btnApplySmooth = new System.Windows.Forms.Button();
            this.numInservel = new System.Windows.Forms.NumericUpDown();
            this.cbxPointDensity = new System.Windows.Forms.ComboBox();
            this.lisFileList = new System.Windows.Forms.ListView();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.colSamplingFile = new System.Windows.Forms.ColumnHeader();
            this.colStartTime = new System.Windows.Forms.ColumnHeader();
            this.labSamplingModel = new System.Windows.Forms.Label();
            this.cbxSamplingModel = new System.Windows.Forms.ComboBox();
            this.labInservel = new System.Windows.Forms.Label();
            this.btnSaveData = new System.Windows.Forms.Button();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.cbxSmoothModel = new System.Windows.Forms.ComboBox();
            this.grpDisplay = new System.Windows.Forms.GroupBox();
            this.btnDisplayParam = new System.Windows.Forms.Button();
            this.btnLinesView = new System.Windows.Forms.Button();
            this.grpSmooth = new System.Windows.Forms.GroupBox();
            this.cbxOptSelectObject = new System.Windows.Forms.ComboBox();
            this.labSelectObject = new System.Windows.Forms.Label();
            this.cbRPHState = new System.Windows.Forms.CheckBox();
            this.grpSampling = new System.Windows.Forms.GroupBox();
            this.grpFileList = new System.Windows.Forms.GroupBox();
            this.grpRecordLimit = new System.Windows.Forms.GroupBox();
            this.cbxRecordLimit = new System.Windows.Forms.ComboBox();
            this.grpTimeCheck = new System.Windows.Forms.GroupBox();
            this.btnCheckFileList = new System.Windows.Forms.Button();
            this.dtPickerTimeCheck = new System.Windows.Forms.DateTimePicker();
            this.labTimeCheck = new System.Windows.Forms.Label();
            this.grpFileOperation = new System.Windows.Forms.GroupBox();
            this.labWidth = new System.Windows.Forms.Label();
            this.txtbxWidth = new System.Windows.Forms.TextBox();
            this.labWidthUnit = new System.Windows.Forms.Label();
            this.grpBeam = new System.Windows.Forms.GroupBox();
            this.labBeamPara1 = new System.Windows.Forms.Label();
            this.labBeamPara2 = new System.Windows.Forms.Label();
            this.labBeamPara3 = new System.Windows.Forms.Label();
            this.txtbxTrimPara = new System.Windows.Forms.TextBox();
            this.txtbxHeavePara = new System.Windows.Forms.TextBox();
            this.txtbxHeelPara = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numInservel)).BeginInit();
            this.grpDisplay.SuspendLayout();
            this.grpSmooth.SuspendLayout();
            this.grpSampling.SuspendLayout();
            this.grpFileList.SuspendLayout();
            this.grpRecordLimit.SuspendLayout();
            this.grpTimeCheck.SuspendLayout();
            this.grpFileOperation.SuspendLayout();
            this.grpBeam.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Image = global::DataProcess.Properties.Resources.HelpIcon;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // labSmoothModel
            // 
            resources.ApplyResources(this.labSmoothModel, "labSmoothModel");
            this.labSmoothModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labSmoothModel.Name = "labSmoothModel";
            // 
            // labPointDensity
            // 
            resources.ApplyResources(this.labPointDensity, "labPointDensity");
            this.labPointDensity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labPointDensity.Name = "labPointDensity";
            // 
            // btnApplySampling
            // 
            resources.ApplyResources(this.btnApplySampling, "btnApplySampling");
            this.btnApplySampling.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnApplySampling.Name = "btnApplySampling";
            this.btnApplySampling.UseVisualStyleBackColor = true;
            this.btnApplySampling.Click += new System.EventHandler(this.btnApplySampling_Click);
            // 
            // btnApplySmooth
            // 
            resources.ApplyResources(this.btnApplySmooth, "btnApplySmooth");
            this.btnApplySmooth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnApplySmooth.Name = "btnApplySmooth";
            this.btnApplySmooth.UseVisualStyleBackColor = true;
            this.btnApplySmooth.Click += new System.EventHandler(this.btnApplySmooth_Click);
            // 
            // numInservel
            // 
            resources.ApplyResources(this.numInservel, "numInservel");
            this.numInservel.DecimalPlaces = 1;
            this.numInservel.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numInservel.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numInservel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numInservel.Name = "numInservel";
            this.numInservel.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // cbxPointDensity
            // 
            resources.ApplyResources(this.cbxPointDensity, "cbxPointDensity");
            this.cbxPointDensity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPointDensity.FormattingEnabled = true;
            this.cbxPointDensity.Items.AddRange(new object[] {
            resources.GetString("cbxPointDensity.Items"),
            resources.GetString("cbxPointDensity.Items1"),
            resources.GetString("cbxPointDensity.Items2"),
            resources.GetString("cbxPointDensity.Items3"),
            resources.GetString("cbxPointDensity.Items4"),
            resources.GetString("cbxPointDensity.Items5"),
            resources.GetString("cbxPointDensity.Items6"),
            resources.GetString("cbxPointDensity.Items7"),
            resources.GetString("cbxPointDensity.Items8"),
            resources.GetString("cbxPointDensity.Items9")});
            this.cbxPointDensity.Name = "cbxPointDensity";
            this.cbxPointDensity.SelectedIndexChanged += new System.EventHandler(this.CbxSmoothModel_SelectedIndexChanged);
            // 
            // lisFileList
            // 
            resources.ApplyResources(this.lisFileList, "lisFileList");
            this.lisFileList.BackColor = System.Drawing.SystemColors.Window;
            this.lisFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName,
            this.colSamplingFile,
            this.colStartTime});
            this.lisFileList.FullRowSelect = true;
            this.lisFileList.GridLines = true;
            this.lisFileList.HideSelection = false;
            this.lisFileList.MultiSelect = false;
            this.lisFileList.Name = "lisFileList";
            this.lisFileList.UseCompatibleStateImageBehavior = false;
            this.lisFileList.View = System.Windows.Forms.View.Details;
            this.lisFileList.DoubleClick += new System.EventHandler(this.lisFileList_DoubleClick);
            // 
            // colFileName
            // 
            resources.ApplyResources(this.colFileName, "colFileName");
            // 
            // colSamplingFile
            // 
            resources.ApplyResources(this.colSamplingFile, "colSamplingFile");
            // 
            // colStartTime
            // 
            resources.ApplyResources(this.colStartTime, "colStartTime");
            // 
            // labSamplingModel
            // 
            resources.ApplyResources(this.labSamplingModel, "labSamplingModel");
            this.labSamplingModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labSamplingModel.Name = "labSamplingModel";
            // 
            // cbxSamplingModel
            // 
            resources.ApplyResources(this.cbxSamplingModel, "cbxSamplingModel");
            this.cbxSamplingModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSamplingModel.FormattingEnabled = true;
            this.cbxSamplingModel.Items.AddRange(new object[] {
            resources.GetString("cbxSamplingModel.Items"),
            resources.GetString("cbxSamplingModel.Items1"),
            resources.GetString("cbxSamplingModel.Items2"),
            resources.GetString("cbxSamplingModel.Items3"),
            resources.GetString("cbxSamplingModel.Items4"),
            resources.GetString("cbxSamplingModel.Items5"),
            resources.GetString("cbxSamplingModel.Items6")});
            this.cbxSamplingModel.Name = "cbxSamplingModel";
            this.cbxSamplingModel.SelectedIndexChanged += new System.EventHandler(this.cbxSamplingModel_SelectedIndexChanged);
            // 
            // labInservel
            // 
            resources.ApplyResources(this.labInservel, "labInservel");
            this.labInservel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labInservel.Name = "labInservel";
            this.labInservel.Tag = "";
            // 
            // btnSaveData
            // 
            resources.ApplyResources(this.btnSaveData, "btnSaveData");
            this.btnSaveData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveData.Name = "btnSaveData";
            this.btnSaveData.UseVisualStyleBackColor = true;
            this.btnSaveData.Click += new System.EventHandler(this.btnSaveData_Click);
            // 
            // btnOpenFile
            // 
            resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
            this.btnOpenFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // cbxSmoothModel
            // 
            resources.ApplyResources(this.cbxSmoothModel, "cbxSmoothModel");
            this.cbxSmoothModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSmoothModel.FormattingEnabled = true;
            this.cbxSmoothModel.Items.AddRange(new object[] {
            resources.GetString("cbxSmoothModel.Items"),
            resources.GetString("cbxSmoothModel.Items1"),
            resources.GetString("cbxSmoothModel.Items2"),
            resources.GetString("cbxSmoothModel.Items3")});
            this.cbxSmoothModel.Name = "cbxSmoothModel";
            this.cbxSmoothModel.SelectedIndexChanged += new System.EventHandler(this.CbxSmoothModel_SelectedIndexChanged);
            // 
            // grpDisplay
            // 
            resources.ApplyResources(this.grpDisplay, "grpDisplay");
            this.grpDisplay.Controls.Add(this.btnDisplayParam);
            this.grpDisplay.Controls.Add(this.btnLinesView);
            this.grpDisplay.Name = "grpDisplay";
            this.grpDisplay.TabStop = false;
            // 
            // btnDisplayParam
            // 
            resources.ApplyResources(this.btnDisplayParam, "btnDisplayParam");
            this.btnDisplayParam.Name = "btnDisplayParam";
            this.btnDisplayParam.UseVisualStyleBackColor = true;
            this.btnDisplayParam.Click += new System.EventHandler(this.btnDisplayParam_Click);
            // 
            // btnLinesView
            // 
            resources.ApplyResources(this.btnLinesView, "btnLinesView");
            this.btnLinesView.Name = "btnLinesView";
            this.btnLinesView.UseVisualStyleBackColor = true;
            this.btnLinesView.Click += new System.EventHandler(this.btnLinesView_Click);
            // 
            // grpSmooth
            // 
            resources.ApplyResources(this.grpSmooth, "grpSmooth");
            this.grpSmooth.Controls.Add(this.cbxOptSelectObject);
            this.grpSmooth.Controls.Add(this.labSelectObject);
            this.grpSmooth.Controls.Add(this.cbxPointDensity);
            this.grpSmooth.Controls.Add(this.cbxSmoothModel);
            this.grpSmooth.Controls.Add(this.btnHelp);
            this.grpSmooth.Controls.Add(this.btnApplySmooth);
            this.grpSmooth.Controls.Add(this.labSmoothModel);
            this.grpSmooth.Controls.Add(this.labPointDensity);
            this.grpSmooth.Name = "grpSmooth";
            this.grpSmooth.TabStop = false;
            // 
            // cbxOptSelectObject
            // 
            resources.ApplyResources(this.cbxOptSelectObject, "cbxOptSelectObject");
            this.cbxOptSelectObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOptSelectObject.FormattingEnabled = true;
            this.cbxOptSelectObject.Items.AddRange(new object[] {
            resources.GetString("cbxOptSelectObject.Items"),
            resources.GetString("cbxOptSelectObject.Items1")});
            this.cbxOptSelectObject.Name = "cbxOptSelectObject";
            // 
            // labSelectObject
            // 
            resources.ApplyResources(this.labSelectObject, "labSelectObject");
            this.labSelectObject.Name = "labSelectObject";
            // 
            // cbRPHState
            // 
            resources.ApplyResources(this.cbRPHState, "cbRPHState");
            this.cbRPHState.Name = "cbRPHState";
            this.cbRPHState.UseVisualStyleBackColor = true;
            this.cbRPHState.CheckedChanged += new System.EventHandler(this.cbRPHState_CheckedChanged);
            // 
            // grpSampling
            // 
            resources.ApplyResources(this.grpSampling, "grpSampling");
            this.grpSampling.Controls.Add(this.cbxSamplingModel);
            this.grpSampling.Controls.Add(this.labInservel);
            this.grpSampling.Controls.Add(this.labSamplingModel);
            this.grpSampling.Controls.Add(this.numInservel);
            this.grpSampling.Controls.Add(this.btnApplySampling);
            this.grpSampling.Name = "grpSampling";
            this.grpSampling.TabStop = false;
            // 
            // grpFileList
            // 
            resources.ApplyResources(this.grpFileList, "grpFileList");
            this.grpFileList.Controls.Add(this.lisFileList);
            this.grpFileList.Name = "grpFileList";
            this.grpFileList.TabStop = false;
            // 
            // grpRecordLimit
            // 
            resources.ApplyResources(this.grpRecordLimit, "grpRecordLimit");
            this.grpRecordLimit.Controls.Add(this.cbxRecordLimit);
            this.grpRecordLimit.Name = "grpRecordLimit";
            this.grpRecordLimit.TabStop = false;
            // 
            // cbxRecordLimit
            // 
            resources.ApplyResources(this.cbxRecordLimit, "cbxRecordLimit");
            this.cbxRecordLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRecordLimit.FormattingEnabled = true;
            this.cbxRecordLimit.Items.AddRange(new object[] {
            resources.GetString("cbxRecordLimit.Items"),
            resources.GetString("cbxRecordLimit.Items1"),
            resources.GetString("cbxRecordLimit.Items2"),
            resources.GetString("cbxRecordLimit.Items3")});
            this.cbxRecordLimit.Name = "cbxRecordLimit";
            this.cbxRecordLimit.SelectedIndexChanged += new System.EventHandler(this.cbxRecordLimit_SelectedIndexChanged);
            // 
            // grpTimeCheck
            // 
            resources.ApplyResources(this.grpTimeCheck, "grpTimeCheck");
            this.grpTimeCheck.Controls.Add(this.btnCheckFileList);
            this.grpTimeCheck.Controls.Add(this.dtPickerTimeCheck);
            this.grpTimeCheck.Controls.Add(this.labTimeCheck);
            this.grpTimeCheck.Name = "grpTimeCheck";
            this.grpTimeCheck.TabStop = false;
            // 
            // btnCheckFileList
            // 
            resources.ApplyResources(this.btnCheckFileList, "btnCheckFileList");
            this.btnCheckFileList.Name = "btnCheckFileList";
            this.btnCheckFileList.UseVisualStyleBackColor = true;
            this.btnCheckFileList.Click += new System.EventHandler(this.btnCheckFileList_Click);
            // 
            // dtPickerTimeCheck
            // 
            resources.ApplyResources(this.dtPickerTimeCheck, "dtPickerTimeCheck");
            this.dtPickerTimeCheck.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPickerTimeCheck.Name = "dtPickerTimeCheck";
            // 
            // labTimeCheck
            // 
            resources.ApplyResources(this.labTimeCheck, "labTimeCheck");
            this.labTimeCheck.Name = "labTimeCheck";
            // 
            // grpFileOperation
            // 
            resources.ApplyResources(this.grpFileOperation, "grpFileOperation");
            this.grpFileOperation.Controls.Add(this.btnSaveData);
            this.grpFileOperation.Controls.Add(this.btnOpenFile);
            this.grpFileOperation.Name = "grpFileOperation";
            this.grpFileOperation.TabStop = false;
            // 
            // labWidth
            // 
            resources.ApplyResources(this.labWidth, "labWidth");
            this.labWidth.Name = "labWidth";
            // 
            // txtbxWidth
            // 
            resources.ApplyResources(this.txtbxWidth, "txtbxWidth");
            this.txtbxWidth.Name = "txtbxWidth";
            this.txtbxWidth.TextChanged += new System.EventHandler(this.txtbx_TextChanged);
            // 
            // labWidthUnit
            // 
            resources.ApplyResources(this.labWidthUnit, "labWidthUnit");
            this.labWidthUnit.Name = "labWidthUnit";
            // 
            // grpBeam
            // 
            resources.ApplyResources(this.grpBeam, "grpBeam");
            this.grpBeam.Controls.Add(this.labBeamPara1);
            this.grpBeam.Controls.Add(this.labBeamPara2);
            this.grpBeam.Controls.Add(this.labBeamPara3);
            this.grpBeam.Controls.Add(this.txtbxTrimPara);
            this.grpBeam.Controls.Add(this.txtbxHeavePara);
            this.grpBeam.Controls.Add(this.txtbxHeelPara);
            this.grpBeam.Controls.Add(this.labWidthUnit);
            this.grpBeam.Controls.Add(this.txtbxWidth);
            this.grpBeam.Controls.Add(this.labWidth);
            this.grpBeam.Controls.Add(this.cbRPHState);
            this.grpBeam.Name = "grpBeam";
            this.grpBeam.TabStop = false;
            // 
            // labBeamPara1
            // 
            resources.ApplyResources(this.labBeamPara1, "labBeamPara1");
            this.labBeamPara1.Name = "labBeamPara1";
            // 
            // labBeamPara2
            // 
            resources.ApplyResources(this.labBeamPara2, "labBeamPara2");
            this.labBeamPara2.Name = "labBeamPara2";
            // 
            // labBeamPara3
            // 
            resources.ApplyResources(this.labBeamPara3, "labBeamPara3");
            this.labBeamPara3.Name = "labBeamPara3";
            // 
            // txtbxTrimPara
            // 
            resources.ApplyResources(this.txtbxTrimPara, "txtbxTrimPara");
            this.txtbxTrimPara.Name = "txtbxTrimPara";
            this.txtbxTrimPara.TextChanged += new System.EventHandler(this.txtbx_TextChanged);
            // 
            // txtbxHeavePara
            // 
            resources.ApplyResources(this.txtbxHeavePara, "txtbxHeavePara");
            this.txtbxHeavePara.Name = "txtbxHeavePara";
            this.txtbxHeavePara.TextChanged += new System.EventHandler(this.txtbx_TextChanged);
            // 
            // txtbxHeelPara
            // 
            resources.ApplyResources(this.txtbxHeelPara, "txtbxHeelPara");
            this.txtbxHeelPara.Name = "txtbxHeelPara";
            this.txtbxHeelPara.TextChanged += new System.EventHandler(this.txtbx_TextChanged);
            // 
            // ParasSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grpBeam);
            this.Controls.Add(this.grpFileOperation);
            this.Controls.Add(this.grpTimeCheck);
            this.Controls.Add(this.grpRecordLimit);
            this.Controls.Add(this.grpFileList);
            this.Controls.Add(this.grpSampling);
            this.Controls.Add(this.grpSmooth);
            this.Controls.Add(this.grpDisplay);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParasSetForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ParasSetForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numInservel)).EndInit();
            this.grpDisplay.ResumeLayout(false);
            this.grpSmooth.ResumeLayout(false);
            this.grpSmooth.PerformLayout();
            this.grpSampling.ResumeLayout(false);
            this.grpSampling.PerformLayout();
            this.grpFileList.ResumeLayout(false);
            this.grpRecordLimit.ResumeLayout(false);
            this.grpTimeCheck.ResumeLayout(false);
            this.grpTimeCheck.PerformLayout();
            this.grpFileOperation.ResumeLayout(false);
            this.grpBeam.ResumeLayout(false);
            this.grpBeam.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label labSmoothModel;
        private System.Windows.Forms.Label labPointDensity;
        private System.Windows.Forms.Button btnApplySampling;
        private System.Windows.Forms.Button btnApplySmooth;
        private System.Windows.Forms.NumericUpDown numInservel;
        private System.Windows.Forms.ComboBox cbxPointDensity;
        private System.Windows.Forms.ListView lisFileList;
        private System.Windows.Forms.ColumnHeader colFileName;
        private System.Windows.Forms.ColumnHeader colSamplingFile;
        private System.Windows.Forms.ColumnHeader colStartTime;
        private System.Windows.Forms.Label labSamplingModel;
        private System.Windows.Forms.ComboBox cbxSamplingModel;
        private System.Windows.Forms.Label labInservel;
        private System.Windows.Forms.Button btnSaveData;
        private System.Windows.Forms.Button btnOpenFile;
        private System.Windows.Forms.ComboBox cbxSmoothModel;
        private System.Windows.Forms.GroupBox grpDisplay;
        private System.Windows.Forms.GroupBox grpSmooth;
        private System.Windows.Forms.GroupBox grpSampling;
        private System.Windows.Forms.GroupBox grpFileList;
        private System.Windows.Forms.Button btnLinesView;
        private System.Windows.Forms.Button btnDisplayParam;
        private System.Windows.Forms.GroupBox grpRecordLimit;
        private System.Windows.Forms.ComboBox cbxRecordLimit;
        private System.Windows.Forms.GroupBox grpTimeCheck;
        private System.Windows.Forms.DateTimePicker dtPickerTimeCheck;
        private System.Windows.Forms.Label labTimeCheck;
        private System.Windows.Forms.Button btnCheckFileList;
        private System.Windows.Forms.GroupBox grpFileOperation;
        private System.Windows.Forms.ComboBox cbxOptSelectObject;
        private System.Windows.Forms.Label labSelectObject;
        private System.Windows.Forms.CheckBox cbRPHState;
        private System.Windows.Forms.Label labWidth;
        private System.Windows.Forms.TextBox txtbxWidth;
        private System.Windows.Forms.Label labWidthUnit;
        private System.Windows.Forms.GroupBox grpBeam;
        private System.Windows.Forms.TextBox txtbxHeelPara;
        private System.Windows.Forms.TextBox txtbxHeavePara;
        private System.Windows.Forms.TextBox txtbxTrimPara;
        private System.Windows.Forms.Label labBeamPara3;
        private System.Windows.Forms.Label labBeamPara2;
        private System.Windows.Forms.Label labBeamPara1;
    }
}
