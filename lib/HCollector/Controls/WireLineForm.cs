using System;
using System.Drawing;
using System.Windows.Forms;

namespace HCollector.Controls
{
    /// <summary>
    /// Enters the antenna height measured with a line (tape) from the antenna down to the water; the caller
    /// reads AntennaHeight (metres) after OK.
    /// </summary>
    public class WireLineForm : SkinForm
    {
        private readonly NumericUpDown numHeight = new NumericUpDown();

        public WireLineForm(double antennaHeight)
        {
            this.Text = "Antenna height";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(290, 80);
            this.numHeight.DecimalPlaces = 3;
            this.numHeight.Increment = 0.001m;
            this.numHeight.Minimum = -1000;
            this.numHeight.Maximum = 1000;
            this.numHeight.Value = (decimal)Math.Max(-1000, Math.Min(1000, antennaHeight));
            this.numHeight.SetBounds(158, 12, 120, 21);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(122, 46, 75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(203, 46, 75, 25) };
            this.Controls.Add(new Label { Text = "Measured height (m):", Location = new Point(12, 15), Size = new Size(140, 20) });
            this.Controls.AddRange(new Control[] { this.numHeight, ok, cancel });
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        public double AntennaHeight
        {
            get { return (double)this.numHeight.Value; }
        }
    }
}
