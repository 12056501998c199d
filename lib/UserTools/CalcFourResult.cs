using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.Controls;
using QUADATIA.CoordLib;

namespace UserTools
{
    /// <summary>
    /// Read-only result of a four-parameter calculation: shifts, rotation (degrees), scale and the
    /// largest plane residual. OK (DialogResult.OK) tells the caller to apply the parameters.
    /// </summary>
    public class CalcFourResult : SkinForm
    {
        private Button okButton;

        public CalcFourResult(QUADATIAFourPar fourPar, double maxResidual)
        {
            string[] captions = { "DX", "DY", "T (°)", "K", "Max residual" };
            string[] values =
            {
                fourPar.DX.ToString("0.0000"),
                fourPar.DY.ToString("0.0000"),
                (fourPar.T * 180.0 / Math.PI).ToString("0.00000000"),
                fourPar.K.ToString("0.0000000000"),
                maxResidual.ToString("0.0000")
            };
            for (int i = 0; i < captions.Length; i++)
            {
                Label label = new Label();
                label.Text = captions[i];
                label.Location = new Point(10, 13 + i * 28);
                label.AutoSize = true;
                TextBox box = new TextBox();
                box.Name = "txt" + i;
                box.ReadOnly = true;
                box.Text = values[i];
                box.Location = new Point(100, 10 + i * 28);
                box.Size = new Size(150, 21);
                Controls.Add(label);
                Controls.Add(box);
            }
            okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(175, 156);
            okButton.Click += new EventHandler(OkButton_Click);
            Controls.Add(okButton);
            ClientSize = new Size(265, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
