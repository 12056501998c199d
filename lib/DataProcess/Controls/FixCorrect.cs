using System.Drawing;
using System.Windows.Forms;

namespace DataProcess.Controls
{
    /// <summary>
    /// The fixed height correction (the sampling window's correction button): one value in metres that every
    /// sounding of the line gets as its height correction.
    /// </summary>
    public class FixCorrect : Form
    {
        private NumericUpDown numericCorrect;

        public FixCorrect()
        {
            Text = "Fixed correction";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 90);
            Controls.Add(new Label { Text = "Height correction (m)", Location = new Point(12, 16), AutoSize = true });
            numericCorrect = new NumericUpDown { Location = new Point(170, 12), Width = 115, DecimalPlaces = 3, Increment = 0.01m, Minimum = -1000, Maximum = 1000 };
            Controls.Add(numericCorrect);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(129, 52) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(210, 52) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The correction entered, in metres.</summary>
        public double CorrectNum
        {
            get { return (double)numericCorrect.Value; }
        }
    }
}
