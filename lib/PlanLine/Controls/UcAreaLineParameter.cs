using System;
using System.Drawing;
using System.Windows.Forms;
using PlanLine.FunctionClass;
using HCollector.DataSturct;

namespace PlanLine.Controls
{
    /// <summary>The area lines' parameters in the line list window: the lines' azimuth and their spacing.</summary>
    public class UcAreaLineParameter : UserControl
    {
        AreaLine line = new AreaLine();
        private readonly Label lblAngle = new Label();
        private readonly NumericUpDown nudAngle = new NumericUpDown();
        private readonly Label lblInterval = new Label();
        private readonly NumericUpDown nudInterval = new NumericUpDown();

        public UcAreaLineParameter(AreaLine al)
        {
            Size = new Size(250, 60);
            lblAngle.SetBounds(6, 8, 110, 18);
            lblAngle.Text = "Azimuth (°)";
            nudAngle.SetBounds(120, 6, 120, 20);
            nudAngle.DecimalPlaces = 2;
            nudAngle.Maximum = 180;
            lblInterval.SetBounds(6, 34, 110, 18);
            lblInterval.Text = "Spacing (m)";
            nudInterval.SetBounds(120, 32, 120, 20);
            nudInterval.DecimalPlaces = 2;
            nudInterval.Minimum = 1;
            nudInterval.Maximum = 1000;
            Controls.AddRange(new Control[] { lblAngle, nudAngle, lblInterval, nudInterval });
            // The line is taken before the values are shown, so their change handlers write into it.
            line = al;
            nudAngle.Value = (decimal)Math.Min(179.99, line.AreaAngle);
            nudInterval.Value = (decimal)Math.Max(1.0, Math.Min(1000.0, line.AreaInterval));
            nudAngle.ValueChanged += new EventHandler(nudAngle_ValueChanged);
            nudInterval.ValueChanged += new EventHandler(nudInterval_ValueChanged);
            line.AreaInterval = (double)nudInterval.Value;
            foreach (Control item in Controls)
            {
                item.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                item.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            }
        }

        private void nudAngle_ValueChanged(object sender, EventArgs e)
        {
            line.AreaAngle = (double)nudAngle.Value;
        }

        private void nudInterval_ValueChanged(object sender, EventArgs e)
        {
            line.AreaInterval = (double)nudInterval.Value;
        }
    }
}
