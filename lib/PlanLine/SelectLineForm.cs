using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using SurveyLib;

namespace PlanLine
{
    /// <summary>
    /// Where a click on the chart caught more than one plan line: the lines by name, one to pick (a double
    /// click or OK). Index (LineIndex) is the picked line's place in the array the form was given.
    /// </summary>
    public class SelectLineForm : Form
    {
        private readonly ListBox listLines = new ListBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public SelectLineForm(BaseLine[] lines)
        {
            Text = "Select a line";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(220, 180);
            listLines.SetBounds(8, 8, 204, 130);
            foreach (BaseLine line in lines)
                listLines.Items.Add(line.lineName);
            if (lines.Length > 0)
                listLines.SelectedIndex = 0;
            listLines.DoubleClick += new EventHandler(listLines_DoubleClick);
            btnOK.SetBounds(56, 146, 75, 25);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.SetBounds(137, 146, 75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { listLines, btnOK, btnCancel });
            BackColor = HiMaxSys.themestyle.Backgroudcolor;
            ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }

        /// <summary>The picked line's index in the lines given.</summary>
        public int Index
        {
            get { return listLines.SelectedIndex; }
        }

        public int LineIndex
        {
            get { return Index; }
        }

        private void listLines_DoubleClick(object sender, EventArgs e)
        {
            if (listLines.SelectedIndex < 0)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
