using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// Editor of the seven Bursa-Wolf parameters of the coordinate-system control, beside the
    /// polynomial editors: SPara7 is edited in place, Show2UI fills the boxes from it and
    /// SaveFromUI writes them back (rotations in arc seconds, K the scale factor).
    /// </summary>
    public class ctlParaSevenEditor : UserControl
    {
        private readonly TextBox[] boxes = new TextBox[7];

        public ctlParaSevenEditor()
        {
            string[] names = { "DX", "DY", "DZ", "WX", "WY", "WZ", "K" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.Text = i >= 3 && i < 6 ? names[i] + "(\")" : names[i];
                label.Location = new Point(4, 7 + i * 26);
                label.Size = new Size(56, 20);
                boxes[i] = new TextBox();
                boxes[i].Name = "txt" + names[i];
                boxes[i].Location = new Point(64, 4 + i * 26);
                boxes[i].Size = new Size(150, 21);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            Size = new Size(220, 190);
        }

        public QUADATIASevenPar SPara7 { get; set; }

        /// <summary>Writes the boxes into SPara7; a box that does not parse stops there and throws on to the caller, as in the other editors.</summary>
        public void SaveFromUI()
        {
            if (SPara7 == null)
            {
                return;
            }
            SPara7.DX = ParseValue(boxes[0].Text);
            SPara7.DY = ParseValue(boxes[1].Text);
            SPara7.DZ = ParseValue(boxes[2].Text);
            SPara7.sWX = ParseValue(boxes[3].Text);
            SPara7.sWY = ParseValue(boxes[4].Text);
            SPara7.sWZ = ParseValue(boxes[5].Text);
            SPara7.K = ParseValue(boxes[6].Text);
        }

        public void Show2UI()
        {
            boxes[0].Text = SPara7.DX.ToString("R");
            boxes[1].Text = SPara7.DY.ToString("R");
            boxes[2].Text = SPara7.DZ.ToString("R");
            boxes[3].Text = SPara7.sWX.ToString("R");
            boxes[4].Text = SPara7.sWY.ToString("R");
            boxes[5].Text = SPara7.sWZ.ToString("R");
            boxes[6].Text = SPara7.K.ToString("R");
        }

        private double ParseValue(string text)
        {
            return text == "" ? 0 : double.Parse(text);
        }
    }
}
