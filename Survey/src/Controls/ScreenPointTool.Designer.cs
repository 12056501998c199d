namespace Survey.Controls
{
    partial class ScreenPointTool
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenPointTool));
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeader_IDText = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Xtext = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Ltext = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Ytext = new System.Windows.Forms.ColumnHeader();
            this.ionButton_Library = new System.Windows.Forms.Button();
            this.ionButton_Grid = new System.Windows.Forms.Button();
            this.ionButton_DelAll = new System.Windows.Forms.Button();
            this.ionButton_Insert = new System.Windows.Forms.Button();
            this.ionButton_ReturmLine = new System.Windows.Forms.Button();
            this.ionButton_Choice = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.AccessibleDescription = null;
            this.listView.AccessibleName = null;
            resources.ApplyResources(this.listView, "listView");
            this.listView.BackgroundImage = null;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_IDText,
            this.columnHeader_Name,
            this.columnHeader_Xtext,
            this.columnHeader_Ltext,
            this.columnHeader_Ytext});
            this.listView.FullRowSelect = true;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // columnHeader_IDText
            // 
            resources.ApplyResources(this.columnHeader_IDText, "columnHeader_IDText");
            // 
            // columnHeader_Name
            // 
            resources.ApplyResources(this.columnHeader_Name, "columnHeader_Name");
            // 
            // columnHeader_Xtext
            // 
            resources.ApplyResources(this.columnHeader_Xtext, "columnHeader_Xtext");
            // 
            // columnHeader_Ltext
            // 
            resources.ApplyResources(this.columnHeader_Ltext, "columnHeader_Ltext");
            // 
            // columnHeader_Ytext
            // 
            resources.ApplyResources(this.columnHeader_Ytext, "columnHeader_Ytext");
            // 
            // ionButton_Library
            // 
            this.ionButton_Library.AccessibleDescription = null;
            this.ionButton_Library.AccessibleName = null;
            resources.ApplyResources(this.ionButton_Library, "ionButton_Library");
            this.ionButton_Library.BackgroundImage = null;
            this.ionButton_Library.Font = null;
            this.ionButton_Library.Name = "ionButton_Library";
            this.ionButton_Library.UseVisualStyleBackColor = true;
            this.ionButton_Library.Click += new System.EventHandler(this.ionButton_Library_Click);
            // 
            // ionButton_Grid
            // 
            this.ionButton_Grid.AccessibleDescription = null;
            this.ionButton_Grid.AccessibleName = null;
            resources.ApplyResources(this.ionButton_Grid, "ionButton_Grid");
            this.ionButton_Grid.BackgroundImage = null;
            this.ionButton_Grid.Font = null;
            this.ionButton_Grid.Name = "ionButton_Grid";
            this.ionButton_Grid.UseVisualStyleBackColor = true;
            this.ionButton_Grid.Click += new System.EventHandler(this.ionButton_Grid_Click);
            // 
            // ionButton_DelAll
            // 
            this.ionButton_DelAll.AccessibleDescription = null;
            this.ionButton_DelAll.AccessibleName = null;
            resources.ApplyResources(this.ionButton_DelAll, "ionButton_DelAll");
            this.ionButton_DelAll.BackgroundImage = null;
            this.ionButton_DelAll.Font = null;
            this.ionButton_DelAll.Name = "ionButton_DelAll";
            this.ionButton_DelAll.UseVisualStyleBackColor = true;
            this.ionButton_DelAll.Click += new System.EventHandler(this.ionButton_DelAll_Click);
            // 
            // ionButton_Insert
            // 
            this.ionButton_Insert.AccessibleDescription = null;
            this.ionButton_Insert.AccessibleName = null;
            resources.ApplyResources(this.ionButton_Insert, "ionButton_Insert");
            this.ionButton_Insert.BackgroundImage = null;
            this.ionButton_Insert.Font = null;
            this.ionButton_Insert.Name = "ionButton_Insert";
            this.ionButton_Insert.UseVisualStyleBackColor = true;
            this.ionButton_Insert.Click += new System.EventHandler(this.ionButton_Insert_Click);
            // 
            // ionButton_ReturmLine
            // 
            this.ionButton_ReturmLine.AccessibleDescription = null;
            this.ionButton_ReturmLine.AccessibleName = null;
            resources.ApplyResources(this.ionButton_ReturmLine, "ionButton_ReturmLine");
            this.ionButton_ReturmLine.BackgroundImage = null;
            this.ionButton_ReturmLine.Font = null;
            this.ionButton_ReturmLine.Name = "ionButton_ReturmLine";
            this.ionButton_ReturmLine.UseVisualStyleBackColor = true;
            this.ionButton_ReturmLine.Click += new System.EventHandler(this.ionButton_ReturmLine_Click);
            // 
            // ionButton_Choice
            // 
            this.ionButton_Choice.AccessibleDescription = null;
            this.ionButton_Choice.AccessibleName = null;
            resources.ApplyResources(this.ionButton_Choice, "ionButton_Choice");
            this.ionButton_Choice.BackgroundImage = null;
            this.ionButton_Choice.Font = null;
            this.ionButton_Choice.Name = "ionButton_Choice";
            this.ionButton_Choice.UseVisualStyleBackColor = true;
            this.ionButton_Choice.Click += new System.EventHandler(this.ionButton_Choice_Click);
            // 
            // ScreenPointTool
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.ionButton_Library);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.ionButton_Choice);
            this.Controls.Add(this.ionButton_Grid);
            this.Controls.Add(this.ionButton_Insert);
            this.Controls.Add(this.ionButton_ReturmLine);
            this.Controls.Add(this.ionButton_DelAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "ScreenPointTool";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button ionButton_Choice;
        private System.Windows.Forms.Button ionButton_DelAll;
        private System.Windows.Forms.Button ionButton_Grid;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader columnHeader_IDText;
        private System.Windows.Forms.ColumnHeader columnHeader_Name;
        private System.Windows.Forms.ColumnHeader columnHeader_Xtext;
        private System.Windows.Forms.ColumnHeader columnHeader_Ltext;
        private System.Windows.Forms.ColumnHeader columnHeader_Ytext;
        private System.Windows.Forms.Button ionButton_ReturmLine;
        private System.Windows.Forms.Button ionButton_Library;
        private System.Windows.Forms.Button ionButton_Insert;



    }
}
