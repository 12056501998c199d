/*
 * Edits a set of planned lines on a form with two coordinate modes: latitude/longitude boxes, or
 * plane X/Y numeric boxes. UpdateUI and ReBriefData copy the baseline's four stored coordinates
 * (first start/end, last start/end) into whichever set of controls is visible. ResetBaseCoord
 * reads the controls back into the baseline, and converts plane input to latitude/longitude
 * through HiMaxSys.CurrentCoord on the way. Points coming from the map or the coordinate library
 * go through AddPoint, which keeps only the two most recent. Save runs btnSave_Click, which
 * derives two offset points and raises OnDataChanged. CreateNewLine limits editing and rebuilding
 * to the first two points.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using HCollector.Controls;
using SurveyLib;
using Survey.Controls;
using PlanLine.FunctionClass;

namespace PlanLine
{
    public class SemiSetForm : PlanDrawForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Number of centre lines, copied into numsCenterlLine on save; the designer sets its
        /// maximum to 10000 and leaves the minimum at the default.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudCenterLineCount;
        /// <summary>
        /// Checked by default, so the latitude/longitude boxes are the ones shown first; its
        /// Checked state drives the Visible binding of every latitude/longitude control.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnGeodetic;
        private System.Windows.Forms.GroupBox grpFirstLine;
        /// <summary>
        /// Its Checked state drives the Visible binding of every X/Y control; its CheckedChanged
        /// event reloads the values.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnPlane;
        private System.Windows.Forms.GroupBox grpFirstEnd;
        private System.Windows.Forms.GroupBox grpFirstStart;
        private HCollector.Controls.CoordTextBoxEx txtFirstStartLon;
        private HCollector.Controls.CoordTextBoxEx txtFirstEndLat;
        private HCollector.Controls.CoordTextBoxEx txtFirstEndLon;
        private System.Windows.Forms.Label lblFirstEndBL1;
        private HCollector.Controls.CoordTextBoxEx txtFirstStartLat;
        private System.Windows.Forms.GroupBox grpLastLine;
        private System.Windows.Forms.GroupBox grpLastEnd;
        private System.Windows.Forms.Label lblLastEndBL1;
        private HCollector.Controls.CoordTextBoxEx txtLastEndLat;
        private HCollector.Controls.CoordTextBoxEx txtLastEndLon;
        private System.Windows.Forms.Label lblLastEndBL2;
        private System.Windows.Forms.GroupBox grpLastStart;
        private HCollector.Controls.CoordTextBoxEx txtLastStartLat;
        private HCollector.Controls.CoordTextBoxEx txtLastStartLon;
        private System.Windows.Forms.NumericUpDown nudLastEndX;
        private System.Windows.Forms.NumericUpDown nudLastEndY;
        private System.Windows.Forms.Label lblLastEndXY1;
        private System.Windows.Forms.Label lblLastEndXY2;
        private System.Windows.Forms.NumericUpDown nudLastStartY;
        private System.Windows.Forms.NumericUpDown nudLastStartX;
        private System.Windows.Forms.Label lblLastStartXY1;
        private System.Windows.Forms.Label lblLastStartXY2;
        private System.Windows.Forms.NumericUpDown nudFirstEndX;
        private System.Windows.Forms.NumericUpDown nudFirstEndY;
        private System.Windows.Forms.NumericUpDown nudFirstStartY;
        private System.Windows.Forms.NumericUpDown nudFirstStartX;
        private System.Windows.Forms.Label lblFirstStartXY1;
        private System.Windows.Forms.Label lblFirstStartXY2;
        private System.Windows.Forms.Label lblFirstEndXY1;
        /// <summary>
        /// Cycles the unit of all eight latitude/longitude boxes together; it is only visible in
        /// geodetic mode.
        /// </summary>
        private System.Windows.Forms.Button btnCoordUnit;
        private System.Windows.Forms.TabControl tabFirstLine;
        private System.Windows.Forms.TabPage tpFirstStart;
        private System.Windows.Forms.TabPage tpFirstEnd;
        private System.Windows.Forms.TabControl tabLastLine;
        private System.Windows.Forms.TabPage tpLastStart;
        private System.Windows.Forms.TabPage tpLastEnd;
        private HCollector.Controls.ColorPicker colorPicker;
        private System.Windows.Forms.NumericUpDown nudLineWidth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblLastStartBL1;
        private System.Windows.Forms.Label lblLastStartBL2;
        private System.Windows.Forms.Label lblFirstStartBL1;
        private System.Windows.Forms.Label lblFirstStartBL2;
        private System.Windows.Forms.Label lblFirstEndBL2;
        private System.Windows.Forms.Label lblFirstEndXY2;

        /// <summary>
        /// The baseline must already be assigned before UpdateUI, because UpdateUI and ReBriefData
        /// read from it. The save button is hidden, so saving happens only through Save.
        /// </summary>
        public SemiSetForm(BaseLine line)
        {
            InitializeComponent();

            btnSave.Visible = false;

            baseline = line;

            UpdateUI(line);

            // Bindings are added after the first data load, so the rbtnPlane handler is not yet
            // attached while UpdateUI runs.
            BinPaseLineControl();
        }

        /// <summary>
        /// 单线类型数据绑定设置
        /// </summary>
        private void BinPaseLineControl()
        {
            // With formattingEnabled false and OnPropertyChanged, each control's Visible follows
            // its radio button as soon as the mode changes. The two groups below are bound to
            // opposite buttons, so only one set of inputs is shown at a time.
            lblFirstStartBL2.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblFirstEndBL1.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblLastEndBL1.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblLastStartBL1.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblFirstStartBL1.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblFirstEndBL2.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblLastEndBL2.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblLastStartBL2.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            btnCoordUnit.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            txtFirstStartLat.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            txtFirstStartLon.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            txtFirstEndLat.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            txtFirstEndLon.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            txtLastEndLat.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            txtLastEndLon.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            txtLastStartLat.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            txtLastStartLon.DataBindings.Add("Visible", rbtnGeodetic, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblFirstStartXY1.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblLastEndXY1.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblLastStartXY1.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblFirstEndXY1.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblLastEndXY2.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblLastStartXY2.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblFirstEndXY2.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            lblFirstStartXY2.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            nudFirstStartY.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            nudFirstStartX.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            nudFirstEndY.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            nudFirstEndX.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            nudLastStartY.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            nudLastStartX.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            nudLastEndY.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            nudLastEndX.DataBindings.Add("Visible", rbtnPlane, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

            // Attached only to rbtnPlane, which is enough: checking either radio button unchecks
            // this one and raises the event, so the newly visible controls are refilled on every
            // mode switch.
            rbtnPlane.CheckedChanged += new EventHandler(rbtnPlane_CheckedChanged);
        }

        protected override void OnLoad(EventArgs e)
        {
            // A new line is built from the first two points only (ResetBaseCoord stops after
            // them), so the last-line inputs are disabled in both modes.
            if (CreateNewLine)
            {
                nudLastStartY.Enabled = false;
                nudLastStartX.Enabled = false;
                nudLastEndY.Enabled = false;
                nudLastEndX.Enabled = false;
                txtLastEndLat.Enabled = false;
                txtLastEndLon.Enabled = false;
                txtLastStartLat.Enabled = false;
                txtLastStartLon.Enabled = false;
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Keeps a sliding window of at most two points. For example, with A and B stored, adding C
        /// leaves B and C; with only A stored, adding B gives A and B. The controls are then
        /// refreshed and listeners are told the points changed.
        /// </summary>
        public override void AddPoint(PointXY point)
        {
            if (baseline.BaseLines.Length >= 2)
            {
                PointXY tp = baseline.BaseLines[1];

                baseline.BasePointClear();

                baseline.AddBasePoints(new PointXY[] { tp, point });
            }
            else
            {
                baseline.AddBasePoint(point);
            }

            ReBriefData();

            OnLinePointsChanged(this, baseline.BaseLines);
        }

        public override void Save()
        {
            // Saving is skipped unless exactly two base points are stored, which is the state
            // AddPoint leaves after two or more clicks.
            if (baseline.BaseLines.Length == 2)
            {
                btnSave_Click(btnSave, EventArgs.Empty);
            }
        }

        #region 控件操作

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // This cast assumes the form edits a SemiParBaseLine; the same cast is repeated in
            // ReBriefData and UpdateUI.
            FunctionClass.SemiParBaseLine line = baseline as FunctionClass.SemiParBaseLine;

            //设置线名称
            try
            {
                // The base points are rebuilt from the visible controls before the line attributes
                // are copied. Any exception in this block is ignored, and the geometry below still
                // runs on whatever BaseLines then holds.
                this.ResetBaseCoord();

                line.lineName = tbxLineName.Text;
                line.numsCenterlLine = (int)nudCenterLineCount.Value;
                line.LineWidth = (float)nudLineWidth.Value;

                // The colour is stored in Win32 COLORREF form; UpdateUI reads it back with
                // ConvertTools.RgbToColor.
                line.LineColor = ColorTranslator.ToWin32(colorPicker.Color);

            }
            catch 
            {
                
            }

            // Distance and azimuth are taken between the first two stored points. The Azimuth
            // result is treated as degrees, since it is converted to radians below.
            double R = HiMaxSys.CurrentCoord.Distance(line.BaseLines[0].dNorth, line.BaseLines[0].dEast, line.BaseLines[1].dNorth, line.BaseLines[1].dEast);
            double Angle = HiMaxSys.CurrentCoord.Azimuth(line.BaseLines[0].dNorth, line.BaseLines[0].dEast, line.BaseLines[1].dNorth, line.BaseLines[1].dEast);

            PointXY firstStartPoint = new PointXY();
            PointXY lastStartPoint = new PointXY();

            // The two stored points are converted to plane coordinates so that the offsets below
            // are applied in linear units.
            HiMaxSys.CurrentCoord.BLtoxy(line.BaseLines[0].dNorth, line.BaseLines[0].dEast, ref firstStartPoint.dNorth, ref firstStartPoint.dEast);
            HiMaxSys.CurrentCoord.BLtoxy(line.BaseLines[1].dNorth, line.BaseLines[1].dEast, ref lastStartPoint.dNorth, ref lastStartPoint.dEast);

            // Shifts the first point by 0.1·R along (−sin A, cos A) in north/east, which is
            // perpendicular to (cos A, sin A). For example, R = 100 and A = 0 give north +0 and
            // east +10; A = 90 gives north −10 and east +0.
            PointXY lastFirstEnd = new PointXY(
                firstStartPoint.dNorth - 0.1 * R * Math.Sin(Angle / 180 * Math.PI),
                firstStartPoint.dEast + 0.1 * R * Math.Cos(Angle / 180 * Math.PI)
                );

            // The same perpendicular shift is applied from the second point, but at twice the
            // distance (0.2·R). With R = 100 and A = 0 that is east +20.
            PointXY firstLastEnd = new PointXY(
                lastStartPoint.dNorth - 0.2 * R * Math.Sin(Angle / 180 * Math.PI),
                lastStartPoint.dEast + 0.2 * R * Math.Cos(Angle / 180 * Math.PI)
                );

            // The two shifted plane points are converted back to latitude/longitude. The results
            // are written into the reused firstStartPoint and lastStartPoint variables, so these
            // no longer hold plane values.
            HiMaxSys.CurrentCoord.xytoBL(lastFirstEnd.dNorth, lastFirstEnd.dEast, ref firstStartPoint.dNorth, ref firstStartPoint.dEast);
            HiMaxSys.CurrentCoord.xytoBL(firstLastEnd.dNorth, firstLastEnd.dEast, ref lastStartPoint.dNorth, ref lastStartPoint.dEast);

            // Order passed in: the two original points, then the offset from point 0, then the
            // offset from point 1.
            PointXY[] points = new PointXY[] { line.BaseLines[0], line.BaseLines[1], firstStartPoint, lastStartPoint };
            line.AddBasePoints(points);

            // The IsNewLine flag tells listeners whether this save completes a newly drawn line.
            OnDataChanged(baseline, new BaseLineArgs() { IsDelete = false, IsNewLine = CreateNewLine });//数据改变
        }

        /// <summary>
        /// 重新加载数据到控件
        /// </summary>
        private void ReBriefData()
        {
            FunctionClass.SemiParBaseLine line = baseline as FunctionClass.SemiParBaseLine;

            // In geodetic mode the stored values go straight into the text boxes: dEast fills
            // longitude and dNorth fills latitude.
            if (rbtnGeodetic.Checked)
            {
                txtFirstEndLon.Value = line.FirstLineEndCoord.dEast;
                txtFirstEndLat.Value = line.FirstLineEndCoord.dNorth;

                txtFirstStartLon.Value = line.FirstLineStartCoord.dEast;
                txtFirstStartLat.Value = line.FirstLineStartCoord.dNorth;

                txtLastEndLon.Value = line.LastLineEndCoord.dEast;
                txtLastEndLat.Value = line.LastLineEndCoord.dNorth;

                txtLastStartLon.Value = line.LastLineStartCoord.dEast;
                txtLastStartLat.Value = line.LastLineStartCoord.dNorth;
            }
            else
            {
                // In plane mode each point goes through BLtoxy, with X taken from dNorth and Y
                // from dEast. A NumericUpDown throws if the value is outside its ±999999999 range,
                // and the decimal cast throws on NaN. The first failure is written to the console
                // and the remaining boxes keep their previous values.
                try
                {
                    // One scratch point is reused for all four conversions, and each conversion
                    // overwrites both of its fields.
                    PointXY point = new PointXY();

                    HiMaxSys.CurrentCoord.BLtoxy(line.FirstLineEndCoord.dNorth, line.FirstLineEndCoord.dEast, ref point.dNorth, ref point.dEast);
                    nudFirstEndX.Value = (decimal)point.dNorth;
                    nudFirstEndY.Value = (decimal)point.dEast;

                    HiMaxSys.CurrentCoord.BLtoxy(line.FirstLineStartCoord.dNorth, line.FirstLineStartCoord.dEast, ref point.dNorth, ref point.dEast);
                    nudFirstStartX.Value = (decimal)point.dNorth;
                    nudFirstStartY.Value = (decimal)point.dEast;

                    HiMaxSys.CurrentCoord.BLtoxy(line.LastLineStartCoord.dNorth, line.LastLineStartCoord.dEast, ref point.dNorth, ref point.dEast);
                    nudLastStartX.Value = (decimal)point.dNorth;
                    nudLastStartY.Value = (decimal)point.dEast;

                    HiMaxSys.CurrentCoord.BLtoxy(line.LastLineEndCoord.dNorth, line.LastLineEndCoord.dEast, ref point.dNorth, ref point.dEast);
                    nudLastEndX.Value = (decimal)point.dNorth;
                    nudLastEndY.Value = (decimal)point.dEast;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message.ToString());
                }
            }
        }
        #endregion
        /// <summary>
        /// The count and width are set through Text rather than Value, and the coordinate controls
        /// are refreshed last for whichever mode is currently checked.
        /// </summary>
        public override void UpdateUI(BaseLine baseline)
        {
            base.UpdateUI(baseline);
            nudCenterLineCount.Text = ((SemiParBaseLine)baseline).numsCenterlLine.ToString();
            nudLineWidth.Text = ((SemiParBaseLine)baseline).LineWidth.ToString();
            colorPicker.Color = ConvertTools.RgbToColor(((SemiParBaseLine)baseline).LineColor);
            ReBriefData();
        }

        /// <summary>
        /// Rebuilds the base points from scratch in this order: first start, first end, last start,
        /// last end. In both modes, CreateNewLine stops after the first two.
        /// </summary>
        public override void ResetBaseCoord()
        {
            baseline.BasePointClear();

            if (rbtnGeodetic.Checked)
            {
                PointXY p1 = new PointXY();

                p1.dEast = txtFirstStartLon.Value;

                p1.dNorth = txtFirstStartLat.Value;

                baseline.AddBasePoint(p1);

                p1.dEast = txtFirstEndLon.Value;

                p1.dNorth = txtFirstEndLat.Value;

                baseline.AddBasePoint(p1);

                if (CreateNewLine)
                {
                    return;
                }

                p1.dEast = txtLastStartLon.Value;

                p1.dNorth = txtLastStartLat.Value;

                baseline.AddBasePoint(p1);

                p1.dEast = txtLastEndLon.Value;

                p1.dNorth = txtLastEndLat.Value;

                baseline.AddBasePoint(p1);
            }
            else
            {
                // Plane input reads X as north and Y as east. xytoBL is then called with the same
                // fields as input and output, converting the point in place before it is added.
                PointXY p2 = new PointXY();

                p2.dEast = (double)nudFirstStartY.Value;

                p2.dNorth = (double)nudFirstStartX.Value;

                HiMaxSys.CurrentCoord.xytoBL(p2.dNorth, p2.dEast, ref p2.dNorth, ref p2.dEast);

                baseline.AddBasePoint(p2);

                p2.dEast = (double)nudFirstEndY.Value;

                p2.dNorth = (double)nudFirstEndX.Value;

                HiMaxSys.CurrentCoord.xytoBL(p2.dNorth, p2.dEast, ref p2.dNorth, ref p2.dEast);

                baseline.AddBasePoint(p2);

                if (CreateNewLine)
                {
                    return;
                }

                p2.dEast = (double)nudLastStartY.Value;

                p2.dNorth = (double)nudLastStartX.Value;

                HiMaxSys.CurrentCoord.xytoBL(p2.dNorth, p2.dEast, ref p2.dNorth, ref p2.dEast);

                baseline.AddBasePoint(p2);

                p2.dEast = (double)nudLastEndY.Value;

                p2.dNorth = (double)nudLastEndX.Value;

                HiMaxSys.CurrentCoord.xytoBL(p2.dNorth, p2.dEast, ref p2.dNorth, ref p2.dEast);

                baseline.AddBasePoint(p2);
            }
        }
        /// <summary>
        /// The next mode is derived from txtFirstStartLat alone and applied to all eight boxes, so
        /// they stay in step. Values cycle 0→1→2→0, because (2 + 1) % 3 = 0.
        /// </summary>
        private void btnCoordUnit_Click(object sender, EventArgs e)
        {
            int m = (int)txtFirstStartLat.InputMode + 1;
            txtFirstStartLat.InputMode = (CoordUnits)(m % 3);
            txtFirstStartLon.InputMode = (CoordUnits)(m % 3);
            txtFirstEndLat.InputMode = (CoordUnits)(m % 3);
            txtFirstEndLon.InputMode = (CoordUnits)(m % 3);
            txtLastEndLat.InputMode = (CoordUnits)(m % 3);
            txtLastEndLon.InputMode = (CoordUnits)(m % 3);
            txtLastStartLat.InputMode = (CoordUnits)(m % 3);
            txtLastStartLon.InputMode = (CoordUnits)(m % 3);
        }

        /// <summary>
        /// Uses only the first selected library entry, returning early on an empty selection.
        /// Library coordinates are plane values, so they are converted to latitude/longitude before
        /// going through the same AddPoint path as map input.
        /// </summary>
        protected override void btnCoordLib_Click(object sender, EventArgs e)
        {
            CoordLibraryForm Cld;
            PointXY p;

            Cld = new CoordLibraryForm(false);
            Cld.FormBorderStyle = FormBorderStyle.FixedDialog;

            if (Cld.ShowDialog() == DialogResult.OK)
            {
                p = new PointXY();
                HCollector.FunctionClass.CoordLib[] CoordLibData = Cld.CoordData;
                if (CoordLibData.Length == 0) return;
                HiMaxSys.CurrentCoord.xytoBL(CoordLibData[0].Coord.dNorth, CoordLibData[0].Coord.dEast, ref p.dNorth, ref p.dEast);
                AddPoint(p);//调用右NE录入
            }
        }
        #region 界面外观贴图颜色等


        /// <summary>
        /// Raised both when plane mode is turned on and when it is turned off, so ReBriefData fills
        /// whichever control set has just become visible.
        /// </summary>
        private void rbtnPlane_CheckedChanged(object sender, EventArgs e)
        {
            ReBriefData();
        }

        /// <summary>
        /// Releases the designer's component container before the base form cleans up its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Builds the controls and sets their limits. Line width is limited to 1–10 with a default
        /// of 1. Each X/Y box has 4 decimals and a range of ±999999999; the sign bit in the last
        /// element of the Minimum array makes it negative. The eight latitude/longitude boxes start
        /// in PerDegree mode with value 0. Inherited base-form controls only receive localized
        /// resources here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SemiSetForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.colorPicker = new HCollector.Controls.ColorPicker();
            this.btnCoordUnit = new System.Windows.Forms.Button();
            this.rbtnPlane = new System.Windows.Forms.RadioButton();
            this.rbtnGeodetic = new System.Windows.Forms.RadioButton();
            this.nudLineWidth = new System.Windows.Forms.NumericUpDown();
            this.nudCenterLineCount = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpLastLine = new System.Windows.Forms.GroupBox();
            this.tabLastLine = new System.Windows.Forms.TabControl();
            this.tpLastStart = new System.Windows.Forms.TabPage();
            this.grpLastStart = new System.Windows.Forms.GroupBox();
            this.nudLastStartY = new System.Windows.Forms.NumericUpDown();
            this.nudLastStartX = new System.Windows.Forms.NumericUpDown();
            this.lblLastStartBL1 = new System.Windows.Forms.Label();
            this.txtLastStartLat = new HCollector.Controls.CoordTextBoxEx();
            this.lblLastStartXY1 = new System.Windows.Forms.Label();
            this.lblLastStartBL2 = new System.Windows.Forms.Label();
            this.lblLastStartXY2 = new System.Windows.Forms.Label();
            this.txtLastStartLon = new HCollector.Controls.CoordTextBoxEx();
            this.tpLastEnd = new System.Windows.Forms.TabPage();
            this.grpLastEnd = new System.Windows.Forms.GroupBox();
            this.nudLastEndX = new System.Windows.Forms.NumericUpDown();
            this.nudLastEndY = new System.Windows.Forms.NumericUpDown();
            this.lblLastEndBL1 = new System.Windows.Forms.Label();
            this.txtLastEndLat = new HCollector.Controls.CoordTextBoxEx();
            this.lblLastEndXY1 = new System.Windows.Forms.Label();
            this.txtLastEndLon = new HCollector.Controls.CoordTextBoxEx();
            this.lblLastEndXY2 = new System.Windows.Forms.Label();
            this.lblLastEndBL2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grpFirstLine = new System.Windows.Forms.GroupBox();
            this.tabFirstLine = new System.Windows.Forms.TabControl();
            this.tpFirstStart = new System.Windows.Forms.TabPage();
            this.grpFirstStart = new System.Windows.Forms.GroupBox();
            this.nudFirstStartY = new System.Windows.Forms.NumericUpDown();
            this.nudFirstStartX = new System.Windows.Forms.NumericUpDown();
            this.lblFirstStartBL1 = new System.Windows.Forms.Label();
            this.txtFirstStartLat = new HCollector.Controls.CoordTextBoxEx();
            this.lblFirstStartXY1 = new System.Windows.Forms.Label();
            this.lblFirstStartXY2 = new System.Windows.Forms.Label();
            this.lblFirstStartBL2 = new System.Windows.Forms.Label();
            this.txtFirstStartLon = new HCollector.Controls.CoordTextBoxEx();
            this.tpFirstEnd = new System.Windows.Forms.TabPage();
            this.grpFirstEnd = new System.Windows.Forms.GroupBox();
            this.nudFirstEndX = new System.Windows.Forms.NumericUpDown();
            this.nudFirstEndY = new System.Windows.Forms.NumericUpDown();
            this.lblFirstEndBL2 = new System.Windows.Forms.Label();
            this.txtFirstEndLat = new HCollector.Controls.CoordTextBoxEx();
            this.lblFirstEndXY1 = new System.Windows.Forms.Label();
            this.txtFirstEndLon = new HCollector.Controls.CoordTextBoxEx();
            this.lblFirstEndXY2 = new System.Windows.Forms.Label();
            this.lblFirstEndBL1 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCenterLineCount)).BeginInit();
            this.grpLastLine.SuspendLayout();
            this.tabLastLine.SuspendLayout();
            this.tpLastStart.SuspendLayout();
            this.grpLastStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastStartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastStartX)).BeginInit();
            this.tpLastEnd.SuspendLayout();
            this.grpLastEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastEndX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastEndY)).BeginInit();
            this.grpFirstLine.SuspendLayout();
            this.tabFirstLine.SuspendLayout();
            this.tpFirstStart.SuspendLayout();
            this.grpFirstStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstStartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstStartX)).BeginInit();
            this.tpFirstEnd.SuspendLayout();
            this.grpFirstEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstEndX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstEndY)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            // 
            // tbxLineName
            // 
            resources.ApplyResources(this.tbxLineName, "tbxLineName");
            // 
            // cbxDrawMode
            // 
            resources.ApplyResources(this.cbxDrawMode, "cbxDrawMode");
            // 
            // lblNunberTxt
            // 
            resources.ApplyResources(this.lblNunberTxt, "lblNunberTxt");
            // 
            // lblLineNum
            // 
            resources.ApplyResources(this.lblLineNum, "lblLineNum");
            // 
            // btnCoordLib
            // 
            resources.ApplyResources(this.btnCoordLib, "btnCoordLib");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.colorPicker);
            this.groupBox1.Controls.Add(this.btnCoordUnit);
            this.groupBox1.Controls.Add(this.rbtnPlane);
            this.groupBox1.Controls.Add(this.rbtnGeodetic);
            this.groupBox1.Controls.Add(this.nudLineWidth);
            this.groupBox1.Controls.Add(this.nudCenterLineCount);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.grpLastLine);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.grpFirstLine);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // colorPicker
            // 
            resources.ApplyResources(this.colorPicker, "colorPicker");
            this.colorPicker.Color = System.Drawing.Color.Red;
            this.colorPicker.EnableText = false;
            this.colorPicker.FormattingEnabled = true;
            this.colorPicker.Name = "colorPicker";
            // 
            // btnCoordUnit
            // 
            resources.ApplyResources(this.btnCoordUnit, "btnCoordUnit");
            this.btnCoordUnit.Image = global::PlanLine.Properties.Resources.SwitchUnit;
            this.btnCoordUnit.Name = "btnCoordUnit";
            this.btnCoordUnit.UseVisualStyleBackColor = true;
            this.btnCoordUnit.Click += new System.EventHandler(this.btnCoordUnit_Click);
            // 
            // rbtnPlane
            // 
            resources.ApplyResources(this.rbtnPlane, "rbtnPlane");
            this.rbtnPlane.Name = "rbtnPlane";
            this.rbtnPlane.UseVisualStyleBackColor = true;
            // 
            // rbtnGeodetic
            // 
            resources.ApplyResources(this.rbtnGeodetic, "rbtnGeodetic");
            this.rbtnGeodetic.Checked = true;
            this.rbtnGeodetic.Name = "rbtnGeodetic";
            this.rbtnGeodetic.TabStop = true;
            this.rbtnGeodetic.UseVisualStyleBackColor = true;
            // 
            // nudLineWidth
            // 
            resources.ApplyResources(this.nudLineWidth, "nudLineWidth");
            this.nudLineWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudLineWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLineWidth.Name = "nudLineWidth";
            this.nudLineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // nudCenterLineCount
            // 
            resources.ApplyResources(this.nudCenterLineCount, "nudCenterLineCount");
            this.nudCenterLineCount.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudCenterLineCount.Name = "nudCenterLineCount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // grpLastLine
            // 
            resources.ApplyResources(this.grpLastLine, "grpLastLine");
            this.grpLastLine.Controls.Add(this.tabLastLine);
            this.grpLastLine.Name = "grpLastLine";
            this.grpLastLine.TabStop = false;
            // 
            // tabLastLine
            // 
            resources.ApplyResources(this.tabLastLine, "tabLastLine");
            this.tabLastLine.Controls.Add(this.tpLastStart);
            this.tabLastLine.Controls.Add(this.tpLastEnd);
            this.tabLastLine.Name = "tabLastLine";
            this.tabLastLine.SelectedIndex = 0;
            // 
            // tpLastStart
            // 
            resources.ApplyResources(this.tpLastStart, "tpLastStart");
            this.tpLastStart.BackColor = System.Drawing.Color.Transparent;
            this.tpLastStart.Controls.Add(this.grpLastStart);
            this.tpLastStart.Name = "tpLastStart";
            // 
            // grpLastStart
            // 
            resources.ApplyResources(this.grpLastStart, "grpLastStart");
            this.grpLastStart.Controls.Add(this.nudLastStartY);
            this.grpLastStart.Controls.Add(this.nudLastStartX);
            this.grpLastStart.Controls.Add(this.lblLastStartBL1);
            this.grpLastStart.Controls.Add(this.txtLastStartLat);
            this.grpLastStart.Controls.Add(this.lblLastStartXY1);
            this.grpLastStart.Controls.Add(this.lblLastStartBL2);
            this.grpLastStart.Controls.Add(this.lblLastStartXY2);
            this.grpLastStart.Controls.Add(this.txtLastStartLon);
            this.grpLastStart.Name = "grpLastStart";
            this.grpLastStart.TabStop = false;
            // 
            // nudLastStartY
            // 
            resources.ApplyResources(this.nudLastStartY, "nudLastStartY");
            this.nudLastStartY.DecimalPlaces = 4;
            this.nudLastStartY.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudLastStartY.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            this.nudLastStartY.Name = "nudLastStartY";
            // 
            // nudLastStartX
            // 
            resources.ApplyResources(this.nudLastStartX, "nudLastStartX");
            this.nudLastStartX.DecimalPlaces = 4;
            this.nudLastStartX.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudLastStartX.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            this.nudLastStartX.Name = "nudLastStartX";
            // 
            // lblLastStartBL1
            // 
            resources.ApplyResources(this.lblLastStartBL1, "lblLastStartBL1");
            this.lblLastStartBL1.Name = "lblLastStartBL1";
            // 
            // txtLastStartLat
            // 
            resources.ApplyResources(this.txtLastStartLat, "txtLastStartLat");
            this.txtLastStartLat.InputMode = CoordUnits.PerDegree;
            this.txtLastStartLat.IsLatitude = true;
            this.txtLastStartLat.Name = "txtLastStartLat";
            this.txtLastStartLat.Value = 0D;
            // 
            // lblLastStartXY1
            // 
            resources.ApplyResources(this.lblLastStartXY1, "lblLastStartXY1");
            this.lblLastStartXY1.Name = "lblLastStartXY1";
            // 
            // lblLastStartBL2
            // 
            resources.ApplyResources(this.lblLastStartBL2, "lblLastStartBL2");
            this.lblLastStartBL2.Name = "lblLastStartBL2";
            // 
            // lblLastStartXY2
            // 
            resources.ApplyResources(this.lblLastStartXY2, "lblLastStartXY2");
            this.lblLastStartXY2.Name = "lblLastStartXY2";
            // 
            // txtLastStartLon
            // 
            resources.ApplyResources(this.txtLastStartLon, "txtLastStartLon");
            this.txtLastStartLon.InputMode = CoordUnits.PerDegree;
            this.txtLastStartLon.IsLatitude = false;
            this.txtLastStartLon.Name = "txtLastStartLon";
            this.txtLastStartLon.Value = 0D;
            // 
            // tpLastEnd
            // 
            resources.ApplyResources(this.tpLastEnd, "tpLastEnd");
            this.tpLastEnd.BackColor = System.Drawing.Color.Transparent;
            this.tpLastEnd.Controls.Add(this.grpLastEnd);
            this.tpLastEnd.Name = "tpLastEnd";
            // 
            // grpLastEnd
            // 
            resources.ApplyResources(this.grpLastEnd, "grpLastEnd");
            this.grpLastEnd.Controls.Add(this.nudLastEndX);
            this.grpLastEnd.Controls.Add(this.nudLastEndY);
            this.grpLastEnd.Controls.Add(this.lblLastEndBL1);
            this.grpLastEnd.Controls.Add(this.txtLastEndLat);
            this.grpLastEnd.Controls.Add(this.lblLastEndXY1);
            this.grpLastEnd.Controls.Add(this.txtLastEndLon);
            this.grpLastEnd.Controls.Add(this.lblLastEndXY2);
            this.grpLastEnd.Controls.Add(this.lblLastEndBL2);
            this.grpLastEnd.Name = "grpLastEnd";
            this.grpLastEnd.TabStop = false;
            // 
            // nudLastEndX
            // 
            resources.ApplyResources(this.nudLastEndX, "nudLastEndX");
            this.nudLastEndX.DecimalPlaces = 4;
            this.nudLastEndX.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudLastEndX.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            this.nudLastEndX.Name = "nudLastEndX";
            // 
            // nudLastEndY
            // 
            resources.ApplyResources(this.nudLastEndY, "nudLastEndY");
            this.nudLastEndY.DecimalPlaces = 4;
            this.nudLastEndY.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudLastEndY.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            this.nudLastEndY.Name = "nudLastEndY";
            // 
            // lblLastEndBL1
            // 
            resources.ApplyResources(this.lblLastEndBL1, "lblLastEndBL1");
            this.lblLastEndBL1.Name = "lblLastEndBL1";
            // 
            // txtLastEndLat
            // 
            resources.ApplyResources(this.txtLastEndLat, "txtLastEndLat");
            this.txtLastEndLat.InputMode = CoordUnits.PerDegree;
            this.txtLastEndLat.IsLatitude = true;
            this.txtLastEndLat.Name = "txtLastEndLat";
            this.txtLastEndLat.Value = 0D;
            // 
            // lblLastEndXY1
            // 
            resources.ApplyResources(this.lblLastEndXY1, "lblLastEndXY1");
            this.lblLastEndXY1.Name = "lblLastEndXY1";
            // 
            // txtLastEndLon
            // 
            resources.ApplyResources(this.txtLastEndLon, "txtLastEndLon");
            this.txtLastEndLon.InputMode = CoordUnits.PerDegree;
            this.txtLastEndLon.IsLatitude = false;
            this.txtLastEndLon.Name = "txtLastEndLon";
            this.txtLastEndLon.Value = 0D;
            // 
            // lblLastEndXY2
            // 
            resources.ApplyResources(this.lblLastEndXY2, "lblLastEndXY2");
            this.lblLastEndXY2.Name = "lblLastEndXY2";
            // 
            // lblLastEndBL2
            // 
            resources.ApplyResources(this.lblLastEndBL2, "lblLastEndBL2");
            this.lblLastEndBL2.Name = "lblLastEndBL2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // grpFirstLine
            // 
            resources.ApplyResources(this.grpFirstLine, "grpFirstLine");
            this.grpFirstLine.Controls.Add(this.tabFirstLine);
            this.grpFirstLine.Name = "grpFirstLine";
            this.grpFirstLine.TabStop = false;
            // 
            // tabFirstLine
            // 
            resources.ApplyResources(this.tabFirstLine, "tabFirstLine");
            this.tabFirstLine.Controls.Add(this.tpFirstStart);
            this.tabFirstLine.Controls.Add(this.tpFirstEnd);
            this.tabFirstLine.Name = "tabFirstLine";
            this.tabFirstLine.SelectedIndex = 0;
            // 
            // tpFirstStart
            // 
            resources.ApplyResources(this.tpFirstStart, "tpFirstStart");
            this.tpFirstStart.BackColor = System.Drawing.Color.Transparent;
            this.tpFirstStart.Controls.Add(this.grpFirstStart);
            this.tpFirstStart.Name = "tpFirstStart";
            // 
            // grpFirstStart
            // 
            resources.ApplyResources(this.grpFirstStart, "grpFirstStart");
            this.grpFirstStart.BackColor = System.Drawing.SystemColors.Control;
            this.grpFirstStart.Controls.Add(this.nudFirstStartY);
            this.grpFirstStart.Controls.Add(this.nudFirstStartX);
            this.grpFirstStart.Controls.Add(this.lblFirstStartBL1);
            this.grpFirstStart.Controls.Add(this.txtFirstStartLat);
            this.grpFirstStart.Controls.Add(this.lblFirstStartXY1);
            this.grpFirstStart.Controls.Add(this.lblFirstStartXY2);
            this.grpFirstStart.Controls.Add(this.lblFirstStartBL2);
            this.grpFirstStart.Controls.Add(this.txtFirstStartLon);
            this.grpFirstStart.Name = "grpFirstStart";
            this.grpFirstStart.TabStop = false;
            // 
            // nudFirstStartY
            // 
            resources.ApplyResources(this.nudFirstStartY, "nudFirstStartY");
            this.nudFirstStartY.DecimalPlaces = 4;
            this.nudFirstStartY.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudFirstStartY.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            this.nudFirstStartY.Name = "nudFirstStartY";
            // 
            // nudFirstStartX
            // 
            resources.ApplyResources(this.nudFirstStartX, "nudFirstStartX");
            this.nudFirstStartX.DecimalPlaces = 4;
            this.nudFirstStartX.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudFirstStartX.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            this.nudFirstStartX.Name = "nudFirstStartX";
            // 
            // lblFirstStartBL1
            // 
            resources.ApplyResources(this.lblFirstStartBL1, "lblFirstStartBL1");
            this.lblFirstStartBL1.Name = "lblFirstStartBL1";
            // 
            // txtFirstStartLat
            // 
            resources.ApplyResources(this.txtFirstStartLat, "txtFirstStartLat");
            this.txtFirstStartLat.InputMode = CoordUnits.PerDegree;
            this.txtFirstStartLat.IsLatitude = true;
            this.txtFirstStartLat.Name = "txtFirstStartLat";
            this.txtFirstStartLat.Value = 0D;
            // 
            // lblFirstStartXY1
            // 
            resources.ApplyResources(this.lblFirstStartXY1, "lblFirstStartXY1");
            this.lblFirstStartXY1.Name = "lblFirstStartXY1";
            // 
            // lblFirstStartXY2
            // 
            resources.ApplyResources(this.lblFirstStartXY2, "lblFirstStartXY2");
            this.lblFirstStartXY2.Name = "lblFirstStartXY2";
            // 
            // lblFirstStartBL2
            // 
            resources.ApplyResources(this.lblFirstStartBL2, "lblFirstStartBL2");
            this.lblFirstStartBL2.Name = "lblFirstStartBL2";
            // 
            // txtFirstStartLon
            // 
            resources.ApplyResources(this.txtFirstStartLon, "txtFirstStartLon");
            this.txtFirstStartLon.InputMode = CoordUnits.PerDegree;
            this.txtFirstStartLon.IsLatitude = false;
            this.txtFirstStartLon.Name = "txtFirstStartLon";
            this.txtFirstStartLon.Value = 0D;
            // 
            // tpFirstEnd
            // 
            resources.ApplyResources(this.tpFirstEnd, "tpFirstEnd");
            this.tpFirstEnd.BackColor = System.Drawing.Color.Transparent;
            this.tpFirstEnd.Controls.Add(this.grpFirstEnd);
            this.tpFirstEnd.Name = "tpFirstEnd";
            // 
            // grpFirstEnd
            // 
            resources.ApplyResources(this.grpFirstEnd, "grpFirstEnd");
            this.grpFirstEnd.Controls.Add(this.nudFirstEndX);
            this.grpFirstEnd.Controls.Add(this.nudFirstEndY);
            this.grpFirstEnd.Controls.Add(this.lblFirstEndBL2);
            this.grpFirstEnd.Controls.Add(this.txtFirstEndLat);
            this.grpFirstEnd.Controls.Add(this.lblFirstEndXY1);
            this.grpFirstEnd.Controls.Add(this.txtFirstEndLon);
            this.grpFirstEnd.Controls.Add(this.lblFirstEndXY2);
            this.grpFirstEnd.Controls.Add(this.lblFirstEndBL1);
            this.grpFirstEnd.Name = "grpFirstEnd";
            this.grpFirstEnd.TabStop = false;
            // 
            // nudFirstEndX
            // 
            resources.ApplyResources(this.nudFirstEndX, "nudFirstEndX");
            this.nudFirstEndX.DecimalPlaces = 4;
            this.nudFirstEndX.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudFirstEndX.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            this.nudFirstEndX.Name = "nudFirstEndX";
            // 
            // nudFirstEndY
            // 
            resources.ApplyResources(this.nudFirstEndY, "nudFirstEndY");
            this.nudFirstEndY.DecimalPlaces = 4;
            this.nudFirstEndY.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudFirstEndY.Minimum = new decimal(new int[] { 999999999, 0, 0, int.MinValue });
            this.nudFirstEndY.Name = "nudFirstEndY";
            // 
            // lblFirstEndBL2
            // 
            resources.ApplyResources(this.lblFirstEndBL2, "lblFirstEndBL2");
            this.lblFirstEndBL2.Name = "lblFirstEndBL2";
            // 
            // txtFirstEndLat
            // 
            resources.ApplyResources(this.txtFirstEndLat, "txtFirstEndLat");
            this.txtFirstEndLat.InputMode = CoordUnits.PerDegree;
            this.txtFirstEndLat.IsLatitude = true;
            this.txtFirstEndLat.Name = "txtFirstEndLat";
            this.txtFirstEndLat.Value = 0D;
            // 
            // lblFirstEndXY1
            // 
            resources.ApplyResources(this.lblFirstEndXY1, "lblFirstEndXY1");
            this.lblFirstEndXY1.Name = "lblFirstEndXY1";
            // 
            // txtFirstEndLon
            // 
            resources.ApplyResources(this.txtFirstEndLon, "txtFirstEndLon");
            this.txtFirstEndLon.InputMode = CoordUnits.PerDegree;
            this.txtFirstEndLon.IsLatitude = false;
            this.txtFirstEndLon.Name = "txtFirstEndLon";
            this.txtFirstEndLon.Value = 0D;
            // 
            // lblFirstEndXY2
            // 
            resources.ApplyResources(this.lblFirstEndXY2, "lblFirstEndXY2");
            this.lblFirstEndXY2.Name = "lblFirstEndXY2";
            // 
            // lblFirstEndBL1
            // 
            resources.ApplyResources(this.lblFirstEndBL1, "lblFirstEndBL1");
            this.lblFirstEndBL1.Name = "lblFirstEndBL1";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // SemiSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SemiSetForm";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.tbxLineName, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblNunberTxt, 0);
            this.Controls.SetChildIndex(this.lblLineNum, 0);
            this.Controls.SetChildIndex(this.cbxDrawMode, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.btnCoordLib, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCenterLineCount)).EndInit();
            this.grpLastLine.ResumeLayout(false);
            this.tabLastLine.ResumeLayout(false);
            this.tpLastStart.ResumeLayout(false);
            this.grpLastStart.ResumeLayout(false);
            this.grpLastStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastStartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastStartX)).EndInit();
            this.tpLastEnd.ResumeLayout(false);
            this.grpLastEnd.ResumeLayout(false);
            this.grpLastEnd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastEndX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLastEndY)).EndInit();
            this.grpFirstLine.ResumeLayout(false);
            this.tabFirstLine.ResumeLayout(false);
            this.tpFirstStart.ResumeLayout(false);
            this.grpFirstStart.ResumeLayout(false);
            this.grpFirstStart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstStartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstStartX)).EndInit();
            this.tpFirstEnd.ResumeLayout(false);
            this.grpFirstEnd.ResumeLayout(false);
            this.grpFirstEnd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstEndX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstEndY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
