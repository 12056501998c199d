using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.CoordLib;
using static UserTools.DataStruct;

namespace UserTools
{
    /// <summary>
    /// Dialog that collects one point pair for the four-parameter calculation: a name, the source
    /// x/y and the target x/y. OK stores them in CalcFour; Cancel leaves them untouched.
    /// </summary>
    public class CalcFourInput : SkinForm
    {
        private CalcFourPoint calcFour;
        private TextBox nameTextBox;
        private NumericUpDown sxNumericUpDown;
        private NumericUpDown syNumericUpDown;
        private NumericUpDown dxNumericUpDown;
        private NumericUpDown dyNumericUpDown;
        private Button okButton;
        private Button cancelButton;

        public CalcFourPoint CalcFour
        {
            get { return calcFour; }
        }

        public CalcFourInput()
        {
            InitializeComponent();
        }

        /// <summary>Opens the dialog on an existing pair to edit it.</summary>
        public CalcFourInput(string name, QUADATIACalusFour calusFour)
            : this()
        {
            nameTextBox.Text = name;
            sxNumericUpDown.Value = (decimal)calusFour.SX;
            syNumericUpDown.Value = (decimal)calusFour.SY;
            dxNumericUpDown.Value = (decimal)calusFour.DX;
            dyNumericUpDown.Value = (decimal)calusFour.DY;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // An empty name keeps the dialog open, as in the other point dialogs.
            if (nameTextBox.Text == string.Empty)
            {
                MessageBox.Show(Properties.Resources.EmptyNameMessage());
                return;
            }
            calcFour.Name = nameTextBox.Text;
            calcFour.CalusFour.SX = Convert.ToDouble(sxNumericUpDown.Value);
            calcFour.CalusFour.SY = Convert.ToDouble(syNumericUpDown.Value);
            calcFour.CalusFour.DX = Convert.ToDouble(dxNumericUpDown.Value);
            calcFour.CalusFour.DY = Convert.ToDouble(dyNumericUpDown.Value);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private static NumericUpDown NewCoordinateBox(int y)
        {
            NumericUpDown box = new NumericUpDown();
            box.DecimalPlaces = 3;
            box.Increment = 0.001m;
            box.Maximum = 100000000m;
            box.Minimum = -100000000m;
            box.Location = new Point(90, y);
            box.Size = new Size(150, 21);
            return box;
        }

        private void InitializeComponent()
        {
            nameTextBox = new TextBox();
            nameTextBox.Location = new Point(90, 10);
            nameTextBox.Size = new Size(150, 21);
            sxNumericUpDown = NewCoordinateBox(38);
            syNumericUpDown = NewCoordinateBox(66);
            dxNumericUpDown = NewCoordinateBox(94);
            dyNumericUpDown = NewCoordinateBox(122);
            okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(90, 156);
            okButton.Click += new EventHandler(OkButton_Click);
            cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(170, 156);
            cancelButton.Click += new EventHandler(CancelButton_Click);
            string[] captions = { "Name", "Source x", "Source y", "Target x", "Target y" };
            for (int i = 0; i < captions.Length; i++)
            {
                Label label = new Label();
                label.Text = captions[i];
                label.Location = new Point(10, 13 + i * 28);
                label.AutoSize = true;
                Controls.Add(label);
            }
            Controls.AddRange(new Control[] { nameTextBox, sxNumericUpDown, syNumericUpDown, dxNumericUpDown, dyNumericUpDown, okButton, cancelButton });
            ClientSize = new Size(260, 192);
            FormBorderStyle = FormBorderStyle.None;
            // The four-parameter page places it over the bottom of its point list.
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
        }
    }
}
