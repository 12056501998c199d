namespace ResultView
{
    using System.Drawing;
    using System.Windows.Forms;
    using Crom.Controls.Docking;

    public partial class ResultFormContainer : Form
    {
        private DockContainer dockContainer;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dockContainer = new DockContainer();
            this.SuspendLayout();
            this.dockContainer.BackColor = Color.FromArgb(118, 118, 118);
            this.dockContainer.Location = new Point(0, 0);
            this.dockContainer.Name = "dockContainer";
            this.dockContainer.Size = new Size(1312, 600);
            this.dockContainer.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1312, 600);
            this.Controls.Add(this.dockContainer);
            this.Name = "ResultForm";
            this.WindowState = FormWindowState.Maximized;
            this.SizeChanged += new System.EventHandler(this.ResultFormContainer_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
