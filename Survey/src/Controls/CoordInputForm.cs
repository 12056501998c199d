/*
 * Lets the user enter one point, either as plane northing/easting or as latitude/longitude, and
 * returns it as a PointXY. Two pairs of input boxes sit at the same screen positions, and the
 * BLH/XY radio pair swaps which pair is visible, converting the current value through
 * HiMaxSys.CurrentCoord so the point carries across. The load handler switches to plane mode and
 * fills the plane boxes from the constructor's point. The OK handler rebuilds m_pos from the
 * visible boxes and accepts it only if it maps back inside latitude ±90 and longitude ±180.
 */
using System;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;

namespace Survey.Controls
{
    public partial class CoordInputForm : HCollector.Controls.BalloonWindow
    {
        public CoordInputForm(Collector.PointXY pt)
        {
            InitializeComponent();

            // The numeric boxes are stacked on the latitude/longitude boxes, so only visibility
            // decides which pair the user sees.
            numZonang.Location = txtCrdB_1.Location;
            numQiejiao.Location = txtCrdL_1.Location;

            // Widens the designer's ±999999999 limits so that large plane coordinates are never
            // clamped.
            numQiejiao.Maximum = decimal.MaxValue;
            numZonang.Maximum = decimal.MaxValue;
            numQiejiao.Minimum = decimal.MinValue;
            numZonang.Minimum = decimal.MinValue;

            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            foreach (Control c in this.Controls)
            {
                if (c is System.Windows.Forms.Button)
                {
                    c.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    c.BackColor = HiMaxSys.themestyle.Button_backcolor;
                }
                else
                {
                    c.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                    c.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                }
            }

            // Holds the starting point until OnLoad copies it into the boxes; the OK handler
            // replaces it.
            m_pos = pt;
        }

        private Collector.PointXY m_pos;

        /// <summary>
        /// 得到用户输入的点位
        /// </summary>
        public Collector.PointXY Pos { get { return m_pos; } }
        public Collector.PointXY Psd { get { return m_pos; } }
        public Collector.PointXY InputCoord { get { return m_pos; } }

        /// <summary>The easting typed (the horizontal axis).</summary>
        public double X { get { return m_pos.dEast; } }

        /// <summary>The northing typed (the vertical axis).</summary>
        public double Y { get { return m_pos.dNorth; } }


        private void CoordInputForm_OnLoad(object sender, EventArgs e)
        {
            // Checking radXY unchecks radBLH, which runs radBLH_CheckedChanged and writes the
            // converted 0,0 latitude/longitude into the numeric boxes. The two assignments below
            // must follow it, or that handler would overwrite them.
            radXY.Checked = true;
            numQiejiao.Text = m_pos.dEast.ToString();
            numZonang.Text = m_pos.dNorth.ToString();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            double f = 0, c = 0;
            if (radXY.Checked)
            {
                // numZonang holds the northing and numQiejiao the easting, matching the order
                // OnLoad uses to fill them.
                m_pos = new Collector.PointXY((double)numZonang.Value, (double)numQiejiao.Value);
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(txtCrdB_1.Value, txtCrdL_1.Value, ref f, ref c);
                m_pos = new Collector.PointXY(f, c);
            }

            double b = 0, l = 0;
            // Round-trips the point to latitude/longitude as a range check; for example, b = 95
            // shows the warning.
            HiMaxSys.CurrentCoord.xytoBL(m_pos.dNorth, m_pos.dEast, ref b, ref l);
            if (b > 90 || b < -90 || l > 180 || l < -180)
            {
                MessageBox.Show(Survey.Properties.Resources.CoordOutOfRange, Survey.Properties.Resources.Tip);
                // Leaving DialogResult unset keeps the dialog open so the input can be corrected.
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs both when radBLH becomes checked and when it becomes unchecked, so each switch
        /// converts the old boxes' value into the newly shown pair.
        /// </summary>
        private void radBLH_CheckedChanged(object sender, EventArgs e)
        {
            txtCrdB_1.Visible = radBLH.Checked;
            txtCrdL_1.Visible = radBLH.Checked;
            btnLibrary.Visible = radBLH.Checked;
            numZonang.Visible = !radBLH.Checked;
            numQiejiao.Visible = !radBLH.Checked;
            label4.Text = radBLH.Checked ? Survey.Properties.Resources.Latitude : Survey.Properties.Resources.Northing;
            label3.Text = radBLH.Checked ? Survey.Properties.Resources.Longitude : Survey.Properties.Resources.Easting;

            double f = 0, c = 0;
            if (radBLH.Checked)
            {
                HiMaxSys.CurrentCoord.xytoBL((double)numZonang.Value, (double)numQiejiao.Value, ref f, ref c);
                // A plane point outside the geographic range, for example f = 120, becomes 0,0
                // rather than an invalid latitude.
                if (f > 90 || f < -90 || c > 180 || c < -180)
                {
                    f = 0;
                    c = 0;
                }
                txtCrdB_1.Value = f;
                txtCrdL_1.Value = c;
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(txtCrdB_1.Value, txtCrdL_1.Value, ref f, ref c);
                numZonang.Text = f.ToString();
                numQiejiao.Text = c.ToString();
            }
        }

        /// <summary>
        /// Bound to btnLibrary, which is visible only in latitude/longitude mode. Cycles Degree →
        /// DegreeMinSec → NumberOnly → Degree; any other mode is left as is, and longitude always
        /// copies latitude's mode.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            if (txtCrdB_1.InputMode == CoordUnits.Degree)
                txtCrdB_1.InputMode = CoordUnits.DegreeMinSec;
            else if (txtCrdB_1.InputMode == CoordUnits.DegreeMinSec)
                txtCrdB_1.InputMode = CoordUnits.NumberOnly;
            else if (txtCrdB_1.InputMode == CoordUnits.NumberOnly)
                txtCrdB_1.InputMode = CoordUnits.Degree;

            txtCrdL_1.InputMode = txtCrdB_1.InputMode;
        }

        private void btnCoord_Click(object sender, EventArgs e)
        {
            HCollector.Controls.CoordLibraryForm fm_lib = new HCollector.Controls.CoordLibraryForm(false);
            fm_lib.FormBorderStyle = FormBorderStyle.FixedDialog;
            fm_lib.StartPosition = FormStartPosition.CenterScreen;
            if (fm_lib.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                HCollector.FunctionClass.CoordLib[] crds = fm_lib.CoordData;
                // Only the first selected entry is used, and an empty selection leaves the boxes
                // unchanged. The value goes into whichever pair is visible, converted to
                // latitude/longitude when BLH is selected.
                if (crds.Length != 0)
                {
                    if (radXY.Checked)
                    {
                        numZonang.Text = crds[0].Coord.dNorth.ToString();
                        numQiejiao.Text = crds[0].Coord.dEast.ToString();
                    }
                    else
                    {
                        double f = 0, c = 0;
                        HiMaxSys.CurrentCoord.xytoBL(crds[0].Coord.dNorth, crds[0].Coord.dEast, ref f, ref c);
                        if (f > 90 || f < -90 || c > 180 || c < -180)
                        {
                            f = 0;
                            c = 0;
                        }
                        txtCrdB_1.Value = f;
                        txtCrdL_1.Value = c;
                    }
                }
            }
        }
    }
}
