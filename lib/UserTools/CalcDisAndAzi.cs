using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace UserTools
{
    /// <summary>
    /// Tool page for the distance and the grid azimuth (clockwise from north) between two plane
    /// points x (north), y (east).
    /// </summary>
    public class CalcDisAndAzi : Form
    {
        private readonly NumericUpDown[] points = new NumericUpDown[4];
        private TextBox distanceTextBox;
        private TextBox azimuthTextBox;
        private Button calcButton;

        public CalcDisAndAzi()
        {
            string[] captions = { "x1", "y1", "x2", "y2" };
            for (int i = 0; i < points.Length; i++)
            {
                Label label = new Label();
                label.Text = captions[i];
                label.Location = new Point(10, 13 + i * 28);
                label.AutoSize = true;
                points[i] = new NumericUpDown();
                points[i].DecimalPlaces = 4;
                points[i].Maximum = 100000000m;
                points[i].Minimum = -100000000m;
                points[i].Location = new Point(100, 10 + i * 28);
                points[i].Size = new Size(150, 21);
                Controls.Add(label);
                Controls.Add(points[i]);
            }
            calcButton = new Button();
            calcButton.Text = "Calculate";
            calcButton.Location = new Point(100, 122);
            calcButton.Click += new EventHandler(CalcButton_Click);
            distanceTextBox = NewResultBox(156, "Distance");
            azimuthTextBox = NewResultBox(184, "Azimuth");
            Controls.Add(calcButton);
            ClientSize = new Size(270, 220);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
        }

        private TextBox NewResultBox(int y, string caption)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(10, y + 3);
            label.AutoSize = true;
            TextBox box = new TextBox();
            box.ReadOnly = true;
            box.Location = new Point(100, y);
            box.Size = new Size(150, 21);
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        private void CalcButton_Click(object sender, EventArgs e)
        {
            double dx = (double)(points[2].Value - points[0].Value);
            double dy = (double)(points[3].Value - points[1].Value);
            double azimuth = Math.Atan2(dy, dx) * 180.0 / Math.PI;
            if (azimuth < 0)
            {
                azimuth += 360.0;
            }
            distanceTextBox.Text = Math.Sqrt(dx * dx + dy * dy).ToString("0.0000");
            azimuthTextBox.Text = Units.ToFormatAngle(azimuth, CoordUnits.DegreeMinSec);
        }
    }
}
