/*
 * Edits a sector-shaped base line: the constructor loads its angles, radii, width, color and
 * center into the controls, and the apply handler (also reached through Save) checks the radii and
 * writes the values back onto the same line object. The center is kept in plane north/east on the
 * line. It is shown either as latitude/longitude or as plane values, depending on which radio
 * button is checked. AddPoint and the coordinate-library button replace the center, and changes
 * are reported through OnDataChanged and OnLinePointsChanged.
 */
using System;


using System.Drawing;



using System.Windows.Forms;

using Survey;

using Survey.Controls;

using Collector;

using HCollector.Controls;

using HCollector.FunctionClass;

using HCollector.DataSturct;

using SurveyLib;

namespace PlanLine

{
    public partial class SectorBaseLineForm : PlanDrawForm

    {

        public SectorBaseLineForm(BaseLine line)

        {

            // The field must be set before UpdateUI runs, because NewMethod reads the center from
            // the field, not from the parameter.
            baseline = line;

            InitializeComponent();

            // With the button hidden, edits are committed only when a caller invokes Save, which
            // runs the same handler.
            btnApply.Visible = false;

            // The line must be a SectorBaseLine; for any other BaseLine the cast in UpdateUI
            // yields null.
            UpdateUI(baseline);

            InitBindings();

        }

        /// <summary>
        /// Each binding ties a control's Enabled to a radio button's Checked, so only the input set
        /// for the selected coordinate mode can be edited.
        /// </summary>
        private void InitBindings()

        {

            label14.DataBindings.Add("Enabled", rdbGeographic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

            label13.DataBindings.Add("Enabled", rdbGeographic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

            btnCoordUnit.DataBindings.Add("Enabled", rdbGeographic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

            ctbxLongitude.DataBindings.Add("Enabled", rdbGeographic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

            ctbyLatitude.DataBindings.Add("Enabled", rdbGeographic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

            label12.DataBindings.Add("Enabled", rdbCartesian, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

            label11.DataBindings.Add("Enabled", rdbCartesian, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

            nudCenterNorth.DataBindings.Add("Enabled", rdbCartesian, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

            nudCenterEast.DataBindings.Add("Enabled", rdbCartesian, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

        }

        public override void Save()

        {

            btnApply_Click(btnApply, EventArgs.Empty);

        }

        public override void UpdateUI(BaseLine baseline)

        {

            base.UpdateUI(baseline);

            PlanLine.FunctionClass.SectorBaseLine line = baseline as PlanLine.FunctionClass.SectorBaseLine;

            nudStartAngle.Text = line.StartAngle.ToString();

            nudEndAngle.Text = line.EndAngle.ToString();

            nudIntervalAngle.Text = line.IntervalAngle.ToString();

            nudOuterRadius.Text = line.OutterRadius.ToString();

            nudInnerRadius.Text = line.InnerRadius.ToString();

            nudLineWidth.Text = line.LineWidth.ToString();

            colorPicker1.Color = ConvertTools.RgbToColor(line.LineColor);

            NewMethod();

        }

        private void btnApply_Click(object sender, EventArgs e)

        {

            // Equal radii pass; for example, inner 5 and outer 3 shows the message and nothing on
            // the line changes.
            if (nudInnerRadius.Value > nudOuterRadius.Value)

            {

                MessageBox.Show(PlanLine.Properties.Resources.InnerRadiusError);

                return;

            }

            PlanLine.FunctionClass.SectorBaseLine line = baseline as PlanLine.FunctionClass.SectorBaseLine;

            line.lineName = tbxLineName.Text;

            line.StartAngle = (double)nudStartAngle.Value;

            line.EndAngle = (double)nudEndAngle.Value;

            line.InnerRadius = (double)nudInnerRadius.Value;

            line.IntervalAngle = (double)nudIntervalAngle.Value;

            line.OutterRadius = (double)nudOuterRadius.Value;

            line.LineWidth = (float)nudLineWidth.Value;

            line.LineColor = ColorTranslator.ToWin32(colorPicker1.Color);

            if (rdbGeographic.Checked)

            {

                // BLtoxy writes the converted center straight into the line's fields through the
                // ref arguments.
                HiMaxSys.CurrentCoord.BLtoxy(ctbyLatitude.Value, ctbxLongitude.Value, ref line.CenterCoord.dNorth, ref line.CenterCoord.dEast);

            }

            else

            {

                line.CenterCoord.dNorth = (double)nudCenterNorth.Value;

                line.CenterCoord.dEast = (double)nudCenterEast.Value;

            }

            this.OnDataChanged(line, new BaseLineArgs() { IsDelete = false, IsNewLine = CreateNewLine });

        }

        private void btnCoordUnit_Click(object sender, EventArgs e)

        {

            // Units cycle through three modes: mode 2 becomes 3, and 3 % 3 gives 0. Longitude
            // takes latitude's mode, so the two boxes stay in step.
            int mode = (int)ctbyLatitude.InputMode + 1;

            ctbyLatitude.InputMode = (CoordUnits)(mode % 3);

            ctbxLongitude.InputMode = (CoordUnits)(mode % 3);

        }

        protected override void btnCoordLib_Click(object sender, EventArgs e)

        {

            // Only the first selected library point is used. It is converted from plane to
            // latitude/longitude because AddPoint converts it back.
            CoordLibraryForm form = new CoordLibraryForm(false);

            form.FormBorderStyle = FormBorderStyle.FixedDialog;

            if (form.ShowDialog() == DialogResult.OK)

            {

                PointXY pt = new PointXY();

                HCollector.FunctionClass.CoordLib[] libs = form.CoordData;

                if (libs.Length>0)

                {

                    HiMaxSys.CurrentCoord.xytoBL(libs[0].Coord.dNorth, libs[0].Coord.dEast, ref pt.dNorth, ref pt.dEast);

                    this.AddPoint(pt);

                }

            }

        }

        /// <summary>
        /// This is wired to rdbGeographic.CheckedChanged, which fires on both checking and
        /// unchecking, so the display refreshes on every mode switch.
        /// </summary>
        private void ShowCenterPoint(object sender,EventArgs e)

        {

            NewMethod();
        }

        /// <summary>
        /// Shows the line's current center in the selected mode, converting plane values to
        /// latitude/longitude for the geographic boxes.
        /// </summary>
        private void NewMethod()

        {
            PlanLine.FunctionClass.SectorBaseLine line = baseline as PlanLine.FunctionClass.SectorBaseLine;

            //显示坐标

            if (rdbGeographic.Checked)

            {
                //BL坐标

                double dN = 0d;

                double dE = 0d;

                HiMaxSys.CurrentCoord.xytoBL(line.CenterCoord.dNorth, line.CenterCoord.dEast, ref dN, ref dE);

                ctbyLatitude.Value = dN;

                ctbxLongitude.Value = dE;

            }
            else if (rdbCartesian.Checked)//XY坐标下

            {
                // Numbers go to the boxes through Value: under Mono a NumericUpDown that has shown keeps its
                // Value when its Text is set in code.
                nudCenterNorth.Value = (decimal)line.CenterCoord.dNorth;

                // The designer limits both boxes to ±999999999, and a Value outside that range
                // throws.
                nudCenterEast.Value = (decimal)line.CenterCoord.dEast;

            }
        }

        /// <summary>
        /// The point is read as latitude in dNorth and longitude in dEast. Clearing first leaves
        /// the point as the line's only base point before it becomes the converted center.
        /// </summary>
        public override void AddPoint(PointXY point)

        {

            PlanLine.FunctionClass.SectorBaseLine line = baseline as PlanLine.FunctionClass.SectorBaseLine;

            baseline.BasePointClear();

            baseline.AddBasePoint(point);

            HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref line.CenterCoord.dNorth, ref line.CenterCoord.dEast);

            NewMethod();

            this.OnLinePointsChanged(this, baseline.BaseLines );

        }
    }

}
