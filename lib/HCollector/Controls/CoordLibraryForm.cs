using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace HCollector.Controls
{
    /// <summary>
    /// The coordinate library: named plane points kept in LibraryFile ("name,x,y,h" a line). As a
    /// tool page (isTool) it only edits the library; as a dialog, OK hands the selected points over
    /// in CoordData, with their B/L/H through HiMaxSys.CurrentCoord.
    /// </summary>
    public class CoordLibraryForm : SkinForm
    {
        /// <summary>The library file.</summary>
        public static string LibraryFile = Path.Combine(HiMaxSys.Config.Path, "CoordLibrary.txt");

        private readonly ListView pointList = new ListView();
        private readonly TextBox nameBox = new TextBox();
        private readonly NumericUpDown[] valueBoxes = new NumericUpDown[3];
        private readonly Button addButton = new Button();
        private readonly Button deleteButton = new Button();
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();
        private CoordLib[] coordData = new CoordLib[0];

        public CoordLibraryForm(bool isTool)
        {
            // The size comes first: the anchored list and buttons keep their distances to the edges
            // this size gives them.
            ClientSize = new Size(436, 300);
            pointList.Location = new Point(8, 8);
            pointList.Size = new Size(420, 220);
            pointList.View = View.Details;
            pointList.FullRowSelect = true;
            pointList.HideSelection = false;
            pointList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            foreach (string column in new string[] { "Name", "x", "y", "h" })
            {
                pointList.Columns.Add(column, 100);
            }
            nameBox.Location = new Point(8, 236);
            nameBox.Size = new Size(96, 21);
            nameBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Controls.Add(pointList);
            Controls.Add(nameBox);
            for (int i = 0; i < valueBoxes.Length; i++)
            {
                valueBoxes[i] = new NumericUpDown();
                valueBoxes[i].DecimalPlaces = 4;
                valueBoxes[i].Maximum = 100000000m;
                valueBoxes[i].Minimum = -100000000m;
                valueBoxes[i].Location = new Point(108 + i * 100, 236);
                valueBoxes[i].Size = new Size(96, 21);
                valueBoxes[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                Controls.Add(valueBoxes[i]);
            }
            AddButton(addButton, "Add", 8, AddButton_Click);
            AddButton(deleteButton, "Delete", 92, DeleteButton_Click);
            AddButton(okButton, "OK", 260, OkButton_Click);
            AddButton(cancelButton, "Cancel", 344, CancelButton_Click);
            okButton.Visible = !isTool;
            cancelButton.Visible = !isTool;
            // As a tool it fills a page of the tools window, framed by that window.
            if (isTool)
            {
                FormBorderStyle = FormBorderStyle.None;
            }
            ShowInTaskbar = false;
            LoadLibrary();
        }

        /// <summary>The points selected when OK was pressed.</summary>
        public CoordLib[] CoordData
        {
            get { return coordData; }
        }

        private void AddButton(Button button, string text, int x, EventHandler click)
        {
            button.Text = text;
            button.Location = new Point(x, 266);
            button.Size = new Size(80, 26);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button.Click += click;
            Controls.Add(button);
        }

        private void LoadLibrary()
        {
            pointList.Items.Clear();
            if (!File.Exists(LibraryFile))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(LibraryFile))
            {
                string[] fields = line.Split(',');
                if (fields.Length >= 4)
                {
                    pointList.Items.Add(new ListViewItem(fields));
                }
            }
        }

        private void SaveLibrary()
        {
            List<string> lines = new List<string>();
            foreach (ListViewItem item in pointList.Items)
            {
                lines.Add(item.SubItems[0].Text + "," + item.SubItems[1].Text + "," + item.SubItems[2].Text + "," + item.SubItems[3].Text);
            }
            File.WriteAllLines(LibraryFile, lines.ToArray());
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            string name = nameBox.Text.Replace(",", " ").Trim();
            if (name == "")
            {
                return;
            }
            string[] fields = { name, "", "", "" };
            for (int i = 0; i < valueBoxes.Length; i++)
            {
                fields[i + 1] = ((double)valueBoxes[i].Value).ToString("R", CultureInfo.InvariantCulture);
            }
            pointList.Items.Add(new ListViewItem(fields));
            SaveLibrary();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in pointList.SelectedItems)
            {
                pointList.Items.Remove(item);
            }
            SaveLibrary();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            List<CoordLib> picked = new List<CoordLib>();
            foreach (ListViewItem item in pointList.SelectedItems)
            {
                CoordLib point = new CoordLib();
                point.Name = item.SubItems[0].Text;
                point.Coord = new PointXY(double.Parse(item.SubItems[1].Text, CultureInfo.InvariantCulture), double.Parse(item.SubItems[2].Text, CultureInfo.InvariantCulture));
                point.h = double.Parse(item.SubItems[3].Text, CultureInfo.InvariantCulture);
                HiMaxSys.CurrentCoord.xyhtoBLH(point.Coord.dNorth, point.Coord.dEast, point.h, ref point.B, ref point.L, ref point.H);
                picked.Add(point);
            }
            coordData = picked.ToArray();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
