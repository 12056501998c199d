using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataCorrect
{
    /// <summary>The dialog that moves the depth ruler: up or down (DownRange) by RangeNum metres.</summary>
    public class UPandDownForm : Form
    {
        private readonly RadioButton upButton = new RadioButton();
        private readonly RadioButton downButton = new RadioButton();
        private readonly NumericUpDown rangeBox = new NumericUpDown();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();

        public UPandDownForm()
        {
            Text = "Move the ruler";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 110);
            upButton.Text = "Up";
            upButton.SetBounds(10, 10, 70, 22);
            upButton.Checked = true;
            downButton.Text = "Down";
            downButton.SetBounds(90, 10, 70, 22);
            Label label = new Label();
            label.Text = "By (m)";
            label.SetBounds(10, 45, 70, 20);
            rangeBox.SetBounds(90, 42, 100, 21);
            rangeBox.DecimalPlaces = 2;
            rangeBox.Maximum = 10000;
            rangeBox.Value = 1;
            okButton.Text = "OK";
            okButton.SetBounds(74, 76, 75, 25);
            okButton.DialogResult = DialogResult.OK;
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(155, 76, 75, 25);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { upButton, downButton, label, rangeBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public bool DownRange
        {
            get { return downButton.Checked; }
        }

        public double RangeNum
        {
            get { return (double)rangeBox.Value; }
        }
    }
}
