using System;
using System.Drawing;
using System.Windows.Forms;

namespace HCollector.Controls.Layout
{
    /// <summary>
    /// Saves the survey window's layout under a new name: OK raises LayoutNew with the name typed
    /// (the container writes the layout file and makes it current).
    /// </summary>
    public class LayoutSave : SkinForm
    {
        private readonly TextBox textName = new TextBox();

        /// <summary>Raised with the name to save the current layout under.</summary>
        public event Action<string> LayoutNew;

        public LayoutSave()
        {
            this.Text = "Save window layout";
            this.ClientSize = new Size(300, 80);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Controls.Add(new Label { Text = "Layout name:", Location = new Point(12, 15), Size = new Size(90, 20) });
            this.textName.SetBounds(108, 12, 180, 21);
            Button ok = new Button { Text = "OK", Bounds = new Rectangle(132, 46, 75, 25) };
            Button cancel = new Button { Text = "Cancel", Bounds = new Rectangle(213, 46, 75, 25) };
            ok.Click += new EventHandler(this.buttonOK_Click);
            cancel.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { this.textName, ok, cancel });
            this.AcceptButton = ok;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = this.textName.Text.Trim();
            if (name.Length == 0)
            {
                this.textName.Focus();
                return;
            }
            if (this.LayoutNew != null)
            {
                this.LayoutNew(name);
            }
            this.Close();
        }
    }
}
