using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// The colour editor of the "two colours" record display (DisplayParamForm shows it in its colour
    /// panel): soundings shallower than ThresholdValue are drawn in ShallowColor, the others in DeepColor;
    /// ValueChanged when either colour or the threshold changes.
    /// </summary>
    public class DoubleColor : Form
    {
        private readonly ColorPicker shallowPicker = new ColorPicker();
        private readonly ColorPicker deepPicker = new ColorPicker();
        private readonly NumericUpDown numThreshold = new NumericUpDown();

        public event EventHandler ValueChanged;

        public DoubleColor(Color shallow, Color deep, double threshold)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.Controls.Add(new Label { Text = "Shallow colour:", Location = new Point(8, 11), Size = new Size(110, 18) });
            this.Controls.Add(new Label { Text = "Deep colour:", Location = new Point(8, 38), Size = new Size(110, 18) });
            this.Controls.Add(new Label { Text = "Threshold (m):", Location = new Point(8, 65), Size = new Size(110, 18) });
            this.shallowPicker.SetBounds(124, 8, 120, 21);
            this.shallowPicker.Color = shallow;
            this.deepPicker.SetBounds(124, 35, 120, 21);
            this.deepPicker.Color = deep;
            this.numThreshold.SetBounds(124, 62, 120, 21);
            this.numThreshold.DecimalPlaces = 2;
            this.numThreshold.Maximum = 12000;
            this.numThreshold.Value = (decimal)Math.Max(0, Math.Min(12000, threshold));
            this.shallowPicker.ColorChanged += new EventHandler(this.Value_Changed);
            this.deepPicker.ColorChanged += new EventHandler(this.Value_Changed);
            this.numThreshold.ValueChanged += new EventHandler(this.Value_Changed);
            this.Controls.AddRange(new Control[] { this.shallowPicker, this.deepPicker, this.numThreshold });
        }

        public Color ShallowColor
        {
            get { return this.shallowPicker.Color; }
        }

        public Color DeepColor
        {
            get { return this.deepPicker.Color; }
        }

        public double ThresholdValue
        {
            get { return (double)this.numThreshold.Value; }
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(this, EventArgs.Empty);
        }
    }
}
