using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// The colour editor of the "single colour" record display (DisplayParamForm shows it in its colour
    /// panel): every sounding is drawn in Color; ValueChanged when it is picked.
    /// </summary>
    public class SingleColor : Form
    {
        private readonly ColorPicker colorPicker = new ColorPicker();

        public event EventHandler ValueChanged;

        public SingleColor(Color color)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.Controls.Add(new Label { Text = "Colour:", Location = new Point(8, 11), Size = new Size(90, 18) });
            this.colorPicker.SetBounds(104, 8, 120, 21);
            this.colorPicker.Color = color;
            this.colorPicker.ColorChanged += new EventHandler(this.colorPicker_ColorChanged);
            this.Controls.Add(this.colorPicker);
        }

        public Color Color
        {
            get { return this.colorPicker.Color; }
        }

        private void colorPicker_ColorChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(this, EventArgs.Empty);
        }
    }
}
