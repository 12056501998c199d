using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE.ctl
{
    /// <summary>
    /// Tide page of the coordinate-system control: edits the chart datum height used for RTK
    /// tide and hands it back through SendDarum when applied.
    /// </summary>
    public class RTKTide : Form
    {
        private readonly NumericUpDown heightBox = new NumericUpDown();
        private readonly Button applyButton = new Button();

        public event Action<double> SendDarum;

        public RTKTide(double chartDatumHeight)
        {
            Label label = new Label();
            label.Text = "Chart datum height (m)";
            label.Location = new Point(8, 12);
            label.Size = new Size(150, 20);
            heightBox.DecimalPlaces = 3;
            heightBox.Minimum = -100000;
            heightBox.Maximum = 100000;
            heightBox.Location = new Point(160, 10);
            heightBox.Size = new Size(120, 21);
            heightBox.Value = (decimal)chartDatumHeight;
            applyButton.Text = "OK";
            applyButton.Location = new Point(160, 40);
            applyButton.Click += new EventHandler(ApplyButton_Click);
            Controls.Add(label);
            Controls.Add(heightBox);
            Controls.Add(applyButton);
        }

        public double ChartDatumHeight
        {
            get { return (double)heightBox.Value; }
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            if (SendDarum != null)
            {
                SendDarum(ChartDatumHeight);
            }
        }
    }
}
