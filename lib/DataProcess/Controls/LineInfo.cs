using System.Drawing;
using System.Windows.Forms;

namespace DataProcess.Controls
{
    /// <summary>
    /// The summary of the open survey line (the sampling window's status-bar button): the GNSS antenna height
    /// the line was corrected with, and the draft and sound velocity of its first echo.
    /// </summary>
    public class LineInfo : Form
    {
        public LineInfo(double gnssHeight, double draft, double soundVelocity)
        {
            Text = "Line information";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 150);
            AddRow(0, "GNSS antenna height (m)", gnssHeight.ToString("F3"));
            AddRow(1, "Draft (cm)", draft.ToString("F0"));
            AddRow(2, "Sound velocity (m/s)", soundVelocity.ToString("F1"));
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(210, 112) };
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
        }

        private void AddRow(int row, string caption, string value)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, 16 + row * 30), AutoSize = true });
            Controls.Add(new TextBox { Text = value, ReadOnly = true, Location = new Point(180, 12 + row * 30), Width = 105, Name = "value" + row });
        }
    }
}
