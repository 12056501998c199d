namespace PlanLine.Controls
{
    partial class CreateLinesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateLinesForm));
            this.panelMain = new System.Windows.Forms.Panel();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.buttonCoordLibrary = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listViewPoints = new System.Windows.Forms.ListView();
            this.columnNo = new System.Windows.Forms.ColumnHeader();
            this.columnNorth = new System.Windows.Forms.ColumnHeader();
            this.columnEast = new System.Windows.Forms.ColumnHeader();
            this.columnLatitude = new System.Windows.Forms.ColumnHeader();
            this.columnLongitude = new System.Windows.Forms.ColumnHeader();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelParameter = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "K7cF3PYP3i");
            this.panelMain.Controls.Add(this.comboBoxMode);
            this.panelMain.Controls.Add(this.buttonCoordLibrary);
            this.panelMain.Controls.Add(this.buttonAdd);
            this.panelMain.Controls.Add(this.listViewPoints);
            this.panelMain.Controls.Add(this.buttonInsert);
            this.panelMain.Controls.Add(this.buttonEdit);
            this.panelMain.Controls.Add(this.buttonDelete);
            this.panelMain.Controls.Add(this.buttonClear);
            this.panelMain.Name = "K7cF3PYP3i";
            // 
            // comboBoxMode
            // 
            resources.ApplyResources(this.comboBoxMode, "lXRF9sGqsw");
            this.comboBoxMode.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Items.AddRange(new object[] {
            resources.GetString("lXRF9sGqsw.Items"),
            resources.GetString("lXRF9sGqsw.Items1")});
            this.comboBoxMode.Name = "lXRF9sGqsw";
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
            // 
            // buttonCoordLibrary
            // 
            resources.ApplyResources(this.buttonCoordLibrary, "VVsFbmRSSF");
            this.buttonCoordLibrary.Name = "VVsFbmRSSF";
            this.buttonCoordLibrary.UseVisualStyleBackColor = true;
            this.buttonCoordLibrary.Click += new System.EventHandler(this.buttonCoordLibrary_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "HRXFRbhNcS");
            this.buttonAdd.Name = "HRXFRbhNcS";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listViewPoints
            // 
            resources.ApplyResources(this.listViewPoints, "jJmFhJ0LBD");
            this.listViewPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNo,
            this.columnNorth,
            this.columnEast,
            this.columnLatitude,
            this.columnLongitude});
            this.listViewPoints.FullRowSelect = true;
            this.listViewPoints.MultiSelect = false;
            this.listViewPoints.Name = "jJmFhJ0LBD";
            this.listViewPoints.UseCompatibleStateImageBehavior = false;
            this.listViewPoints.View = System.Windows.Forms.View.Details;
            this.listViewPoints.SelectedIndexChanged += new System.EventHandler(this.listViewPoints_SelectedIndexChanged);
            // 
            // columnNo
            // 
            resources.ApplyResources(this.columnNo, "XebFT9vbGB");
            // 
            // columnNorth
            // 
            resources.ApplyResources(this.columnNorth, "c2gFpRU14d");
            // 
            // columnEast
            // 
            resources.ApplyResources(this.columnEast, "bv2FCYIgpZ");
            // 
            // columnLatitude
            // 
            resources.ApplyResources(this.columnLatitude, "F0MF17YQh3");
            // 
            // columnLongitude
            // 
            resources.ApplyResources(this.columnLongitude, "pLhFS72M9M");
            // 
            // buttonInsert
            // 
            resources.ApplyResources(this.buttonInsert, "hgyFxkimhB");
            this.buttonInsert.Name = "hgyFxkimhB";
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "mIvFvZ84d6");
            this.buttonEdit.Name = "mIvFvZ84d6";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "H3PFr5PSHv");
            this.buttonDelete.Name = "H3PFr5PSHv";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "K6uF02mKtM");
            this.buttonClear.Name = "K6uF02mKtM";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "iGRFie5Fv2");
            this.panelBottom.Controls.Add(this.panelParameter);
            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Name = "iGRFie5Fv2";
            // 
            // panelParameter
            // 
            resources.ApplyResources(this.panelParameter, "Yt7FgHrbuZ");
            this.panelParameter.Name = "Yt7FgHrbuZ";
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "CyXFVKh6p9");
            this.buttonSave.Name = "CyXFVKh6p9";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // CreateLinesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox =false;
            this.Name = "CreateLinesForm";
            this.ShowInTaskbar = false;
            this.panelMain.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ListView listViewPoints;
        private System.Windows.Forms.ColumnHeader columnNo;
        private System.Windows.Forms.ColumnHeader columnNorth;
        private System.Windows.Forms.ColumnHeader columnEast;
        private System.Windows.Forms.ColumnHeader columnLatitude;
        private System.Windows.Forms.ColumnHeader columnLongitude;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonInsert;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Panel panelParameter;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.ComboBox comboBoxMode;
        private System.Windows.Forms.Button buttonCoordLibrary;
    }
}
