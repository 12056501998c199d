using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ResultView.FunctionClass;

namespace ResultView.Controls
{
    /// <summary>
    /// The channel design dialog: the design profile of a cross section as rows of distance from the left end
    /// and height. ChannelData holds the rows once OK is pressed.
    /// </summary>
    public class SectionDesign : Form
    {
        private DataGridView grid;
        private Button btnOK;
        private Button btnCancel;
        private List<SectionDataStruct> channelData = new List<SectionDataStruct>();

        public SectionDesign()
        {
            this.grid = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            this.grid.Location = new Point(12, 12);
            this.grid.Size = new Size(260, 220);
            this.grid.RowHeadersVisible = false;
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.Columns.Add("Milleage", Properties.Resources.SectionDesign_Milleage);
            this.grid.Columns.Add("Height", Properties.Resources.SectionDesign_Height);
            this.btnOK.Location = new Point(116, 240);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = Properties.Resources.SectionDesign_OK;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 240);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = Properties.Resources.SectionDesign_Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 275);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Properties.Resources.SectionDesign_Text;
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>The design profile: distance from the left end (Milleage) and height, in row order.</summary>
        public List<SectionDataStruct> ChannelData
        {
            get { return this.channelData; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<SectionDataStruct> rows = new List<SectionDataStruct>();
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                if (row.IsNewRow)
                    continue;
                SectionDataStruct data = new SectionDataStruct();
                // A row that isn't two numbers keeps the dialog open.
                if (!double.TryParse(Convert.ToString(row.Cells[0].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out data.Milleage)
                    || !double.TryParse(Convert.ToString(row.Cells[1].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out data.Height))
                {
                    this.grid.CurrentCell = row.Cells[0];
                    return;
                }
                rows.Add(data);
            }
            this.channelData = rows;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
