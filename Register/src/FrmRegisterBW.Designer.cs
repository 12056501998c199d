using Register.Properties;
using System.Drawing;
using System.Windows.Forms;


namespace Register
{
    public class FrmRegisterBW : HCollector.Controls.BalloonWindow
    {
        private FrmRegister form;
        private bool pageLoadFlag;
        private System.ComponentModel.IContainer components;

        public FrmRegisterBW()
        {
            this.InitializeComponent();
            this.form = new FrmRegister();
            this.ClientSize = new Size(this.form.Size.Width + SystemInformation.FrameBorderSize.Width, this.form.Size.Height + SystemInformation.FrameBorderSize.Height);
        }

        private void this_Load(object sender, System.EventArgs e)
        {
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            if (this.form != null && this.pageLoadFlag)
                this.form.Visible = this.Visible;
            base.OnVisibleChanged(e);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (this.form != null)
                this.form.Close();
            base.OnClosing(e);
        }

        private void this_Shown(object sender, System.EventArgs e)
        {
            if (this.form == null)
                return;
            this.pageLoadFlag = true;
            this.form.Owner = this;
            this.form.Location = this.PointToScreen(new Point());
            this.form.Show();
        }

        private void this_LocationChanged(object sender, System.EventArgs e)
        {
            if (this.form != null && this.Visible)
                this.form.Location = this.PointToScreen(new Point());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(81, 81, 81);
            this.ClientSize = new Size(525, 206);
            this.Name = "FrmAlipayBW";
            this.Text = "FrmAlipayBW";
            this.Load += new System.EventHandler(this.this_Load);
            this.Shown += new System.EventHandler(this.this_Shown);
            this.LocationChanged += new System.EventHandler(this.this_LocationChanged);
            this.ResumeLayout(false);
        }
    }
}
