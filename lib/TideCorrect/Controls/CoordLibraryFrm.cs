using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Collector;

namespace TideCorrect.Controls
{
    /// <summary>
    /// The corner points of a tide area as a table of north/east values to type or paste; OK hands
    /// the rows that parse over in CoordPoints.
    /// </summary>
    public class CoordLibraryFrm : Form
    {
        private readonly DataGridView pointGrid = new DataGridView();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();
        private PointXY[] coordPoints;

        public CoordLibraryFrm(PointXY[] points)
        {
            coordPoints = points;
            Text = "Area points";
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 280);
            pointGrid.SetBounds(8, 8, 324, 226);
            pointGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pointGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            pointGrid.Columns.Add("North", "North (X)");
            pointGrid.Columns.Add("East", "East (Y)");
            foreach (PointXY p in points)
            {
                pointGrid.Rows.Add(p.dNorth.ToString(), p.dEast.ToString());
            }
            okButton.Text = "OK";
            okButton.SetBounds(176, 244, 75, 25);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Click += OkButton_Click;
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(257, 244, 75, 25);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { pointGrid, okButton, cancelButton });
            CancelButton = cancelButton;
        }

        public PointXY[] CoordPoints
        {
            get { return coordPoints; }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            pointGrid.EndEdit();
            List<PointXY> list = new List<PointXY>();
            foreach (DataGridViewRow row in pointGrid.Rows)
            {
                double north, east;
                if (double.TryParse(Convert.ToString(row.Cells[0].Value), out north) && double.TryParse(Convert.ToString(row.Cells[1].Value), out east))
                {
                    list.Add(new PointXY(north, east));
                }
            }
            coordPoints = list.ToArray();
            DialogResult = DialogResult.OK;
        }
    }
}
