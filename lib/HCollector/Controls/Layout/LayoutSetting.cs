using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HCollector.FunctionClass;

namespace HCollector.Controls.Layout
{
    /// <summary>
    /// The survey window's layout settings: lists the saved window layouts; "Use" makes the chosen one
    /// current (LayoutSetCurrent with its name), "Reset" goes back to the default layout (LayoutReset).
    /// </summary>
    public class LayoutSetting : SkinForm
    {
        private readonly ListBox listLayouts = new ListBox();

        /// <summary>Raised with the name of the layout to make current.</summary>
        public event Action<string> LayoutSetCurrent;

        /// <summary>Raised when the default layout is asked for.</summary>
        public event Action LayoutReset;

        public LayoutSetting()
        {
            this.Text = "Window layouts";
            this.ClientSize = new Size(300, 240);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.listLayouts.SetBounds(12, 12, 276, 180);
            this.listLayouts.DoubleClick += new EventHandler(this.buttonUse_Click);
            Button use = new Button { Text = "Use", Bounds = new Rectangle(51, 204, 75, 25) };
            Button reset = new Button { Text = "Reset", Bounds = new Rectangle(132, 204, 75, 25) };
            Button close = new Button { Text = "Close", Bounds = new Rectangle(213, 204, 75, 25) };
            use.Click += new EventHandler(this.buttonUse_Click);
            reset.Click += new EventHandler(this.buttonReset_Click);
            close.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { this.listLayouts, use, reset, close });
            string defaultFile = new LayoutPersistor().GetDefautLayoutFileDir();
            foreach (string name in LayoutPersistor.GetDirFileList(Path.GetDirectoryName(defaultFile)))
            {
                this.listLayouts.Items.Add(name);
            }
            this.listLayouts.SelectedItem = LayoutPersistor.DefaultFilename;
        }

        private void buttonUse_Click(object sender, EventArgs e)
        {
            if (this.listLayouts.SelectedItem == null)
            {
                return;
            }
            if (this.LayoutSetCurrent != null)
            {
                this.LayoutSetCurrent((string)this.listLayouts.SelectedItem);
            }
            this.Close();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            if (this.LayoutReset != null)
            {
                this.LayoutReset();
            }
            this.Close();
        }
    }
}
