namespace MapImport
{
    partial class MapImportForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapImportForm));
            this.btn_ReplaceFile = new System.Windows.Forms.Button();
            this.col_FileName = new System.Windows.Forms.ColumnHeader();
            this.col_FilePath = new System.Windows.Forms.ColumnHeader();
            this.pan_Left = new System.Windows.Forms.Panel();
            this.pan_Main = new System.Windows.Forms.Panel();
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.pic_Line = new System.Windows.Forms.PictureBox();
            this.lab_Header = new System.Windows.Forms.Label();
            this.lab_Tip = new System.Windows.Forms.Label();
            this.listView_FileList = new System.Windows.Forms.ListView();
            this.btn_ReplaceFile2 = new System.Windows.Forms.Button();
            this.btn_ReplaceFile3 = new System.Windows.Forms.Button();
            this.btn_AddFile = new System.Windows.Forms.Button();
            this.btn_DeleteFileList = new System.Windows.Forms.Button();
            this.btn_SelectDepthFormat = new System.Windows.Forms.Button();
            this.pan_Main.SuspendLayout();
            this.pan_Left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Line)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_ReplaceFile
            // 
            resources.ApplyResources(this.btn_ReplaceFile, "Y2n4X6Qs67");
            this.btn_ReplaceFile.Name = "Y2n4X6Qs67";
            this.btn_ReplaceFile.UseVisualStyleBackColor = true;
            this.btn_ReplaceFile.Click += new System.EventHandler(this.btn_ReplaceFile_Click);
            // 
            // col_FileName
            // 
            resources.ApplyResources(this.col_FileName, "dvBNxapsZ");
            // 
            // col_FilePath
            // 
            resources.ApplyResources(this.col_FilePath, "hLUMo46jp");
            // 
            // pan_Left
            // 
            resources.ApplyResources(this.pan_Left, "ivnzGtG54");
            this.pan_Left.Controls.Add(this.btn_ReplaceFile3);
            this.pan_Left.Controls.Add(this.btn_ReplaceFile2);
            this.pan_Left.Controls.Add(this.btn_ReplaceFile);
            this.pan_Left.Controls.Add(this.listView_FileList);
            this.pan_Left.Controls.Add(this.lab_Tip);
            this.pan_Left.Controls.Add(this.btn_SelectDepthFormat);
            this.pan_Left.Controls.Add(this.btn_AddFile);
            this.pan_Left.Controls.Add(this.btn_DeleteFileList);
            this.pan_Left.Name = "ivnzGtG54";
            // 
            // pan_Main
            // 
            resources.ApplyResources(this.pan_Main, "qaJUXdFwp");
            this.pan_Main.Controls.Add(this.pan_Left);
            this.pan_Main.Controls.Add(this.lab_Header);
            this.pan_Main.Controls.Add(this.pic_Line);
            this.pan_Main.Controls.Add(this.pic_Close);
            this.pan_Main.Name = "qaJUXdFwp";
            // 
            // pic_Close
            // 
            resources.ApplyResources(this.pic_Close, "JQwRl3nW7");
            this.pic_Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_Close.Image = global::MapImport.Properties.Resources.ytB4JDoyuf;
            this.pic_Close.Name = "JQwRl3nW7";
            this.pic_Close.TabStop = false;
            this.pic_Close.Click += new System.EventHandler(this.pic_Close_Click);
            // 
            // pic_Line
            // 
            resources.ApplyResources(this.pic_Line, "AUx5mSnH2");
            this.pic_Line.Image = global::MapImport.Properties.Resources.ckF4kjcZ9l;
            this.pic_Line.Name = "AUx5mSnH2";
            this.pic_Line.TabStop = false;
            // 
            // lab_Header
            // 
            resources.ApplyResources(this.lab_Header, "uR5GOdRxl");
            this.lab_Header.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lab_Header.Name = "uR5GOdRxl";
            // 
            // lab_Tip
            // 
            resources.ApplyResources(this.lab_Tip, "DuGEU6oOU");
            this.lab_Tip.Name = "DuGEU6oOU";
            // 
            // listView_FileList
            // 
            resources.ApplyResources(this.listView_FileList, "W2vZDbo7n");
            this.listView_FileList.CheckBoxes = true;
            this.listView_FileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_FileName,
            this.col_FilePath});
            this.listView_FileList.FullRowSelect = true;
            this.listView_FileList.GridLines = true;
            this.listView_FileList.HideSelection = false;
            this.listView_FileList.MultiSelect = false;
            this.listView_FileList.Name = "W2vZDbo7n";
            this.listView_FileList.ShowItemToolTips = true;
            this.listView_FileList.UseCompatibleStateImageBehavior = false;
            this.listView_FileList.View = System.Windows.Forms.View.Details;
            // 
            // btn_ReplaceFile2
            // 
            resources.ApplyResources(this.btn_ReplaceFile2, "Qtp44hX8Ma");
            this.btn_ReplaceFile2.Name = "Qtp44hX8Ma";
            this.btn_ReplaceFile2.UseVisualStyleBackColor = true;
            this.btn_ReplaceFile2.Click += new System.EventHandler(this.btn_ReplaceFile2_Click);
            // 
            // btn_ReplaceFile3
            // 
            resources.ApplyResources(this.btn_ReplaceFile3, "YW74KZXTvc");
            this.btn_ReplaceFile3.Name = "YW74KZXTvc";
            this.btn_ReplaceFile3.UseVisualStyleBackColor = true;
            this.btn_ReplaceFile3.Click += new System.EventHandler(this.btn_ReplaceFile3_Click);
            // 
            // btn_AddFile
            // 
            resources.ApplyResources(this.btn_AddFile, "uaRw9nMj5");
            this.btn_AddFile.Name = "uaRw9nMj5";
            this.btn_AddFile.UseVisualStyleBackColor = true;
            this.btn_AddFile.Click += new System.EventHandler(this.btn_AddFile_Click);
            // 
            // btn_DeleteFileList
            // 
            resources.ApplyResources(this.btn_DeleteFileList, "AYvFn1JlK");
            this.btn_DeleteFileList.Name = "AYvFn1JlK";
            this.btn_DeleteFileList.UseVisualStyleBackColor = true;
            this.btn_DeleteFileList.Click += new System.EventHandler(this.DeleteFileList_Click);
            // 
            // btn_SelectDepthFormat
            // 
            resources.ApplyResources(this.btn_SelectDepthFormat, "evkLoM9iB");
            this.btn_SelectDepthFormat.Name = "evkLoM9iB";
            this.btn_SelectDepthFormat.UseVisualStyleBackColor = true;
            this.btn_SelectDepthFormat.Click += new System.EventHandler(this.btn_SelectDepthFormat_Click);
            // 
            // MapImportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pan_Main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapImportForm";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MapImportForm_FormClosed);
            this.Load += new System.EventHandler(this.MapImportForm_Load);
            this.pan_Main.ResumeLayout(false);
            this.pan_Main.PerformLayout();
            this.pan_Left.ResumeLayout(false);
            this.pan_Left.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Line)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btn_ReplaceFile;
        private System.Windows.Forms.ColumnHeader col_FileName;
        private System.Windows.Forms.ColumnHeader col_FilePath;
        private System.Windows.Forms.Panel pan_Left;
        private System.Windows.Forms.Panel pan_Main;
        private System.Windows.Forms.PictureBox pic_Close;
        private System.Windows.Forms.PictureBox pic_Line;
        private System.Windows.Forms.Label lab_Header;
        private System.Windows.Forms.Label lab_Tip;
        private System.Windows.Forms.ListView listView_FileList;
        private System.Windows.Forms.Button btn_ReplaceFile2;
        private System.Windows.Forms.Button btn_ReplaceFile3;
        private System.Windows.Forms.Button btn_AddFile;
        private System.Windows.Forms.Button btn_DeleteFileList;
        private System.Windows.Forms.Button btn_SelectDepthFormat;
    }
}
