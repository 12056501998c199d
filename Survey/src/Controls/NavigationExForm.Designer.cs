namespace Survey.Controls
{
    partial class NavigationExForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationExForm));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.AddBT = new System.Windows.Forms.Button();
            this.ChangeBT = new System.Windows.Forms.Button();
            this.DeleteBT = new System.Windows.Forms.Button();
            this.AutoSetCoordBt = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // AddBT
            // 
            resources.ApplyResources(this.AddBT, "AddBT");
            this.AddBT.Name = "AddBT";
            this.AddBT.UseVisualStyleBackColor = true;
            this.AddBT.Click += new System.EventHandler(this.AddBT_Click);
            // 
            // ChangeBT
            // 
            resources.ApplyResources(this.ChangeBT, "ChangeBT");
            this.ChangeBT.Name = "ChangeBT";
            this.ChangeBT.UseVisualStyleBackColor = true;
            this.ChangeBT.Click += new System.EventHandler(this.ChangeBT_Click);
            // 
            // DeleteBT
            // 
            resources.ApplyResources(this.DeleteBT, "DeleteBT");
            this.DeleteBT.Name = "DeleteBT";
            this.DeleteBT.UseVisualStyleBackColor = true;
            this.DeleteBT.Click += new System.EventHandler(this.DeleteBT_Click);
            // 
            // AutoSetCoordBt
            // 
            resources.ApplyResources(this.AutoSetCoordBt, "AutoSetCoordBt");
            this.AutoSetCoordBt.Name = "AutoSetCoordBt";
            this.AutoSetCoordBt.UseVisualStyleBackColor = true;
            this.AutoSetCoordBt.CheckedChanged += new System.EventHandler(this.AutoSetCoordBt_CheckedChanged);
            // 
            // NavigationExForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AutoSetCoordBt);
            this.Controls.Add(this.DeleteBT);
            this.Controls.Add(this.ChangeBT);
            this.Controls.Add(this.AddBT);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NavigationExForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button AddBT;
        private System.Windows.Forms.Button ChangeBT;
        private System.Windows.Forms.Button DeleteBT;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.CheckBox AutoSetCoordBt;
    }
}
