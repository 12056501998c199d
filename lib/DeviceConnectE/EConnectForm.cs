using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceConnectE
{
    /// <summary>
    /// The network sounder's connection window that EConnectMainForm shows at its client origin: a header
    /// with a close button over the embedded SounderNetForm. It closes only when that page agrees.
    /// </summary>
    public class EConnectForm : HCollector.Controls.SkinForm
    {
        private readonly SounderNetForm sounderNetForm = new SounderNetForm();

        public EConnectForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            Panel header = new Panel { Dock = DockStyle.Top, Size = new Size(this.sounderNetForm.Width, 32) };
            Label title = new Label { Text = "Network sounder", AutoSize = true, Location = new Point(8, 8) };
            Button close = new Button { Text = "X", FlatStyle = FlatStyle.Flat, Size = new Size(28, 24), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            close.Location = new Point(this.sounderNetForm.Width - close.Width - 4, 4);
            close.Click += new EventHandler(this.btnClose_Click);
            header.Controls.Add(title);
            header.Controls.Add(close);
            this.sounderNetForm.TopLevel = false;
            this.sounderNetForm.Dock = DockStyle.Fill;
            this.Controls.Add(this.sounderNetForm);
            this.Controls.Add(header);
            this.ClientSize = new Size(this.sounderNetForm.Width, this.sounderNetForm.Height + header.Height);
            this.sounderNetForm.Show();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            this.sounderNetForm.Visible = this.Visible;
            base.OnVisibleChanged(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            this.sounderNetForm.Close();
            if (!this.sounderNetForm.IsDisposed)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.Owner != null)
            {
                this.Owner.Close();
            }
            else
            {
                this.Close();
            }
        }
    }
}
