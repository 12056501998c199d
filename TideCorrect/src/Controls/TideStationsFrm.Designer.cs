using System.Windows.Forms;
using System.ComponentModel;

namespace TideCorrect.Controls
{
    partial class TideStationsFrm
    {
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ListView listViewTideFile;
        private System.Windows.Forms.ColumnHeader columnStationName;
        private System.Windows.Forms.ColumnHeader columnX;
        private System.Windows.Forms.ColumnHeader columnY;

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TideStationsFrm));
            this.listViewTideFile = new ListView();
            this.columnStationName = new ColumnHeader();
            this.columnX = new ColumnHeader();
            this.columnY = new ColumnHeader();
            this.SuspendLayout();
            this.listViewTideFile.AccessibleDescription = null;
            this.listViewTideFile.AccessibleName = null;
            componentResourceManager.ApplyResources(this.listViewTideFile, "7e2ceJXaF");
            this.listViewTideFile.BackgroundImage = null;
            this.listViewTideFile.CheckBoxes = true;
            this.listViewTideFile.Columns.AddRange(new ColumnHeader[]
            {
                this.columnStationName,
                this.columnX,
                this.columnY
            });
            this.listViewTideFile.FullRowSelect = true;
            this.listViewTideFile.GridLines = true;
            this.listViewTideFile.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewTideFile.MultiSelect = false;
            this.listViewTideFile.Name = "7e2ceJXaF";
            this.listViewTideFile.UseCompatibleStateImageBehavior = false;
            this.listViewTideFile.View = View.Details;
            this.listViewTideFile.SelectedIndexChanged += this.listViewTide_SelectedIndexChanged;
            this.listViewTideFile.ItemCheck += this.listViewTide_ItemCheck;
            componentResourceManager.ApplyResources(this.columnStationName, "-=F]$");
            componentResourceManager.ApplyResources(this.columnX, "VMO[_U");
            componentResourceManager.ApplyResources(this.columnY, "bKMYc");
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = AutoScaleMode.None;
            componentResourceManager.ApplyResources(this, "@[W_");
            this.BackgroundImage = null;
            this.Controls.Add(this.listViewTideFile);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = null;
            this.Name = "Bn6R,";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
