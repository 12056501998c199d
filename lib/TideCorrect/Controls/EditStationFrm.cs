using System;
using System.Drawing;
using System.Windows.Forms;
using Collector;

namespace TideCorrect.Controls
{
    /// <summary>
    /// The tide station dialog: name and plane position (north, east). OK only with a position that
    /// parses; the name box is locked while IsCreatNew is false (an existing station keeps its name).
    /// </summary>
    public class EditStationFrm : Form
    {
        private readonly TextBox nameBox = new TextBox();
        private readonly TextBox northBox = new TextBox();
        private readonly TextBox eastBox = new TextBox();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();
        private PointXY stationPoint;

        public EditStationFrm()
            : this("", default(PointXY))
        {
        }

        public EditStationFrm(string stationName)
            : this(stationName, default(PointXY))
        {
        }

        public EditStationFrm(string stationName, PointXY position)
        {
            Text = "Tide station";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 136);
            AddRow("Name", nameBox, 10, stationName);
            AddRow("North (X)", northBox, 40, position.dNorth.ToString());
            AddRow("East (Y)", eastBox, 70, position.dEast.ToString());
            okButton.Text = "OK";
            okButton.SetBounds(92, 102, 75, 25);
            okButton.Click += OkButton_Click;
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(175, 102, 75, 25);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            IsCreatNew = true;
            stationPoint = position;
        }

        /// <summary>A new station's name can be typed; an existing one's can't.</summary>
        public bool IsCreatNew
        {
            get { return !nameBox.ReadOnly; }
            set { nameBox.ReadOnly = !value; }
        }

        public string StationName
        {
            get { return nameBox.Text.Trim(); }
        }

        public PointXY StationPoint
        {
            get { return stationPoint; }
        }

        public PointXY StationPos
        {
            get { return stationPoint; }
        }

        public double dNorth
        {
            get { return stationPoint.dNorth; }
        }

        public double dEast
        {
            get { return stationPoint.dEast; }
        }

        private void AddRow(string caption, TextBox box, int y, string text)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(10, y + 3, 70, 20);
            box.SetBounds(85, y, 165, 21);
            box.Text = text;
            Controls.Add(label);
            Controls.Add(box);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            double north, east;
            if (!double.TryParse(northBox.Text, out north) || !double.TryParse(eastBox.Text, out east))
            {
                MessageBox.Show("North and east must be numbers.", Text);
                return;
            }
            stationPoint = new PointXY(north, east);
            DialogResult = DialogResult.OK;
        }
    }
}
