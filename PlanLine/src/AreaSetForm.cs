/*
 * Shows and edits the points of an area boundary in a grid, in either B/L or grid N/E form, and
 * writes the table and the line's drawing settings back to the baseline. Two parallel lists hold
 * each point in both forms at the same index. Every edit path (add, insert, delete, dialog edit,
 * library import) changes both lists at one row. The baseline itself is changed only by AddPoint
 * and ResetBaseCoord, and ResetBaseCoord rebuilds it from the B/L list alone when a flag shows the
 * table changed. Settings are written through btnModifyCoor_Click, which is reached from Save, and
 * Save also runs when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Survey.Controls;
using System.Runtime.CompilerServices;

namespace PlanLine
{
    /// <summary>
    /// Edits the boundary of an area line. The point table can be shown in B/L or in grid N/E, and
    /// the two views are kept row for row.
    /// </summary>
    public class AreaSetForm : PlanDrawForm
    {
        /// <summary>
        /// Holds B/L pairs. The bound list b wraps this list without copying it, so grid edits made
        /// through b land here, and ResetBaseCoord rebuilds the baseline from it.
        /// </summary>
        private List<CoordDataBL> xyData;
        /// <summary>
        /// Holds grid N/E pairs at the same index as xyData.
        /// </summary>
        private List<CoordDataXY> BLData;
        /// <summary>
        /// Wraps xyData. A new wrapper replaces it whenever the table is refilled or the B/L view
        /// is chosen.
        /// </summary>
        private BindingList<CoordDataBL> b;
        /// <summary>
        /// Wraps BLData, the grid list. It is replaced the same way when the table is refilled or
        /// the grid view is chosen.
        /// </summary>
        private BindingList<CoordDataXY> bindingList1;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Label label4;
        private Button btnModifyCoor;
        private DataGridView dataGridViewPoint;
        private Label labelXY;
        private Label labelBL;
        private Label lblParline;
        /// <summary>
        /// Holds the interval that is stored as ParlineInternal. It has two decimals, ranges from 0
        /// to 1000000 and starts at 0.1.
        /// </summary>
        private NumericUpDown numupdInternal;
        private RadioButton radBL;
        private RadioButton radXY;
        private HCollector.Controls.ColorPicker clrPickerLineColor;
        private Label lblFmtU;
        private Label label6;
        /// <summary>
        /// Line width from 1 to 10, cast to float when saved.
        /// </summary>
        private NumericUpDown numupLineWidth;
        /// <summary>
        /// Line angle from 0 to 360 with two decimals, stored as Angle.
        /// </summary>
        private NumericUpDown numupLineAngel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AreaSetForm(SurveyLib.BaseLine line)
        {
            xyData = new List<CoordDataBL>();
            BLData = new List<CoordDataXY>();
            // The lists must exist before InitializeComponent. UpdateUI runs last because it needs
            // both baseline and the grid.
            InitializeComponent();
            // The button stays hidden, and its handler is reached through Save instead.
            this.btnModifyCoor.Visible = false;
            baseline = line;
            // Row numbering and the change flag are attached here, after the grid is built and
            // before UpdateUI binds the table.
            this.dataGridViewPoint.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.dataGridViewPoint_RowStateChanged);
            this.dataGridViewPoint.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridViewPoint_CellBeginEdit);
            UpdateUI(line);
        }

        /// <summary>
        /// Takes a point whose dNorth and dEast are B and L. It is appended to the baseline first,
        /// then to both table lists together with its grid conversion, so the last row of the table
        /// matches the new baseline point. The change flag makes a later ResetBaseCoord rebuild the
        /// baseline from the table, and listeners receive the updated point array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddPoint(Collector.PointXY point)
        {
            baseline.AddBasePoint(point);
            Collector.PointXY pointXY = new Collector.PointXY();
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref pointXY.dNorth, ref pointXY.dEast);
            this.b.Add(new CoordDataBL { B = point.dNorth, L = point.dEast });
            this.bindingList1.Add(new CoordDataXY { N = pointXY.dNorth, E = pointXY.dEast });
            CoordChenged = true;
            base.OnLinePointsChanged(this, baseline.BaseLines);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Save()
        {
            // Saving reuses the hidden button's handler so both paths commit the same way.
            this.btnModifyCoor_Click(this.btnModifyCoor, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the table and settings back. ResetBaseCoord runs first, so the point count
        /// checked below is the table's. With fewer than 3 points the method returns before any
        /// setting is written or OnDataChanged is raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnModifyCoor_Click(object sender, EventArgs e)
        {
            this.ResetBaseCoord();
            if (baseline.BaseLines.Length < 3)
            {
                return;
            }

            double mileage = SurveyLib.CoordOperation.ComulateMileage(SurveyLib.CoordOperation.BLtoXY(baseline.BaseLines));
            // Here angle holds the interval entered in numupdInternal, not the line angle, and it
            // becomes ParlineInternal.
            double angle = (double)this.numupdInternal.Value;
            // On long boundaries the interval is raised to at least one thousandth of the total
            // length. For example, 25000 gives at least 25. At 10000 or less the entered value is
            // used as is.
            if (mileage > 10000)
            {
                angle = Math.Max(mileage / 1000, angle);
            }

            FunctionClass.AreaBaseLine line = baseline as FunctionClass.AreaBaseLine;
            line.lineName = this.tbxLineName.Text;
            // A failure while setting any of these is ignored, and the properties after it stay
            // unchanged.
            try
            {
                line.Angle = (double)this.numupLineAngel.Value;
                line.ParlineInternal = angle;
                line.LineWidth = (float)this.numupLineWidth.Value;
                line.LineColor = ColorTranslator.ToWin32(this.clrPickerLineColor.Color);
            }
            catch
            {
            }

            // Only a new line gets a centre point. An existing line keeps the one it has.
            if (CreateNewLine)
            {
                Collector.PointXY[] baseLines = line.BaseLines;
                // Turns each point's B/L into grid values in place, so the centre below is in grid
                // units.
                for (int i = 0; i < baseLines.Length; i++)
                {
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(baseLines[i].dNorth, baseLines[i].dEast, ref baseLines[i].dNorth, ref baseLines[i].dEast);
                }

                Collector.PointXY dot1 = baseLines[0];
                Collector.PointXY xpoint = baseLines[0];
                // Finds the bounding box of the points. The centre is its midpoint, not the
                // average of the points. For example, N from 100 to 300 and E from 50 to 150 give
                // the centre (200, 100).
                for (int i = 0; i < baseLines.Length; i++)
                {
                    dot1.dNorth = Math.Min(dot1.dNorth, baseLines[i].dNorth);
                    dot1.dEast = Math.Min(dot1.dEast, baseLines[i].dEast);
                    xpoint.dNorth = Math.Max(xpoint.dNorth, baseLines[i].dNorth);
                    xpoint.dEast = Math.Max(xpoint.dEast, baseLines[i].dEast);
                }

                Collector.PointXY point = new Collector.PointXY((dot1.dNorth + xpoint.dNorth) / 2, (dot1.dEast + xpoint.dEast) / 2);
                line.CenterPointCoord = point;
            }

            // Listeners are told whether the saved line is new.
            OnDataChanged(baseline, new BaseLineArgs() { IsDelete = false, IsNewLine = CreateNewLine });
        }

        /// <summary>
        /// Rebuilds both lists from the baseline, one row per point in baseline order. Each point's
        /// dNorth and dEast go in as B and L, and their grid conversion goes into the parallel
        /// list, so row i in each view is the same point. An empty baseline leaves both lists
        /// empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdatepropsTable()
        {
            this.xyData.Clear();
            this.BLData.Clear();
            Collector.PointXY[] baseLines = baseline.BaseLines;
            for (int i = 0; i < baseLines.Length; i++)
            {
                Collector.PointXY point = baseLines[i];
                Collector.PointXY pointXY = new Collector.PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref pointXY.dNorth, ref pointXY.dEast);
                this.xyData.Add(new CoordDataBL { 
                    B = point.dNorth, 
                    L = point.dEast 
                });
                this.BLData.Add(new CoordDataXY { 
                    N = pointXY.dNorth, 
                    E = pointXY.dEast 
                });
            }
            // New wrappers are needed after refilling, so the grid sees the current contents.
            this.b = new BindingList<CoordDataBL>(this.xyData);
            this.bindingList1 = new BindingList<CoordDataXY>(this.BLData);

            // The grid binds to whichever view the radio buttons select.
            if (this.radBL.Checked)
            {
                this.dataGridViewPoint.DataSource = this.b;
            }
            else
            {
                this.dataGridViewPoint.DataSource = this.bindingList1;
            }
        }

        /// <summary>
        /// Runs the base update and refills the table. It then loads angle, interval, width and
        /// colour only when the line is an area line. For any other line, the spinners and colour
        /// keep the values already shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateUI(SurveyLib.BaseLine baseline)
        {
            base.UpdateUI(baseline);
            this.UpdatepropsTable();
            if (baseline is FunctionClass.AreaBaseLine)
            {
                FunctionClass.AreaBaseLine line = baseline as FunctionClass.AreaBaseLine;

                // Angle and interval are shown with the decimal places of their spinners.
                this.numupLineAngel.Text = line.Angle.ToString();
                this.numupdInternal.Text = line.ParlineInternal.ToString();
                this.numupLineWidth.Text = line.LineWidth.ToString();
                this.clrPickerLineColor.Color = HCollector.FunctionClass.ConvertTools.RgbToColor(line.LineColor);
            }
        }

        /// <summary>
        /// For example, row index 0 shows 1 and index 4 shows 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridViewPoint_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Row headers show 1-based point numbers.
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridViewPoint_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Marks the table as changed, so ResetBaseCoord rebuilds the baseline instead of
            // keeping it.
            this.CoordChenged = true;
        }

        /// <summary>
        /// When nothing has changed, the baseline is left as it is. Otherwise it is cleared and
        /// refilled from the B/L list only, one point per row in table order. The grid list is
        /// never read here, so every edit must update both lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ResetBaseCoord()
        {
            if (this.CoordChenged)
            {
                baseline.BasePointClear();
                this.xyData.ForEach(new Action<CoordDataBL>(this.ChageBLToXY));
            }
        }

        /// <summary>
        /// Handles clicks on row headers. A right click opens the row menu at the cursor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridViewPoint_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.dgvMenu.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// Removes the selected index from both lists, so the two views stay aligned. For example,
        /// with 4 rows one can be deleted, leaving 3. With 3 rows a message is shown instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void tsmiDelete_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewPoint.CurrentRow != null)
            {
                // A boundary keeps at least 3 points, so deletion stops at 3 rows.
                if (this.dataGridViewPoint.RowCount > 3)
                {
                    int index = this.dataGridViewPoint.CurrentRow.Index;
                    this.b.RemoveAt(index);
                    this.bindingList1.RemoveAt(index);
                    this.CoordChenged = true;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.h27q0WIG5q());
                }
            }
        }

        /// <summary>
        /// The index is one past the selected row, so with row 2 selected the new point becomes row
        /// 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void tsmiInsert_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewPoint.CurrentRow != null)
            {
                int index = this.dataGridViewPoint.CurrentRow.Index + 1;
                Collector.PointXY pos = new Collector.PointXY();
                if (this.radBL.Checked)
                {
                    // The new empty point goes after the selected row.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(0, 0, ref pos.dNorth, ref pos.dEast);
                    this.b.Insert(index, new CoordDataBL());
                    this.bindingList1.Insert(index, new CoordDataXY { N = pos.dNorth, E = pos.dEast });
                }
                else
                {
                    // In grid view the zero point goes into the grid list, and the B/L list gets
                    // the B/L conversion of grid (0, 0). The B/L branch does the reverse. Either
                    // way, the view on screen gets a zero row.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(0, 0, ref pos.dNorth, ref pos.dEast);
                    this.bindingList1.Insert(index, new CoordDataXY());
                    this.b.Insert(index, new CoordDataBL { B = pos.dNorth, L = pos.dEast });
                }
                this.CoordChenged = true;
            }
        }

        /// <summary>
        /// Edits the selected row through a coordinate dialog. A cancelled dialog changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void tsmiModiy_Click(object sender, EventArgs e)
        {
            int currentRow;
            CoordInputExForm dlg;
            Collector.PointXY xy;
            double dNorth, dEast;
            
            if (this.dataGridViewPoint.CurrentRow != null)
            {
                currentRow = this.dataGridViewPoint.CurrentRow.Index;
                // The dialog opens with the row's grid coordinates. The result is converted back
                // to B/L.
                dlg = new CoordInputExForm(new Collector.PointXY(BLData[currentRow].N, BLData[currentRow].E));
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Pos is in grid units. dNorth and dEast receive its B/L conversion.
                    xy = dlg.Pos;
                    dNorth = 0;
                    dEast = 0;
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(xy.dNorth, xy.dEast, ref dNorth, ref dEast);

                    // Both lists are updated at the same row, so the two views stay in step.
                    this.b[currentRow] = new CoordDataBL { B = dNorth, L = dEast };
                    this.bindingList1[currentRow] = new CoordDataXY { N = xy.dNorth, E = xy.dEast };
                    this.CoordChenged = true;
                }
            }
        }

        /// <summary>
        /// Imports the points chosen in the coordinate library. Each one goes through AddPoint in
        /// library order, so each is appended to the baseline and both lists and raises its own
        /// points-changed notification.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void btnCoordLib_Click(object sender, EventArgs e)
        {
            HCollector.Controls.CoordLibraryForm g;
            Collector.PointXY pos;
            HCollector.FunctionClass.CoordLib[] coordData;
            int p;
            
            g = new HCollector.Controls.CoordLibraryForm(false);
            g.FormBorderStyle = FormBorderStyle.FixedDialog;
            if (g.ShowDialog() == DialogResult.OK)
            {
                pos = new Collector.PointXY();
                coordData = g.CoordData;
                for (p = 0; p < coordData.Length; p++)
                {
                    // Library coordinates are grid values. They are turned into B/L because
                    // AddPoint expects B/L input.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(coordData[p].Coord.dNorth, coordData[p].Coord.dEast, ref pos.dNorth, ref pos.dEast);
                    this.AddPoint(pos);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridViewPoint_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Cells in the first two columns hold doubles.
            double num = (double)e.Value;
            // Only columns 0 and 1 are reformatted. Any other column keeps its value.
            if (this.radBL.Checked)
            {
                // In B/L view, column 0 is formatted with the flag true and column 1 with false.
                // In grid view, values are rounded to whole units.
                if (e.ColumnIndex == 1)
                {
                    e.Value = HCollector.DataSturct.Units.ToFormatCoord(num, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                }
                else if (e.ColumnIndex == 0)
                {
                    e.Value = HCollector.DataSturct.Units.ToFormatCoord(num, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                }
            }
            else if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
            {
                e.Value = (num).ToString("0");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridViewPoint_DoubleClick(object sender, EventArgs e)
        {
            // Double-click opens the same edit dialog as the menu item.
            this.tsmiModiy.PerformClick();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridViewPoint_MouseDown(object sender, MouseEventArgs e)
        {
            // The menu opens only when a row is selected, because the menu actions work on
            // CurrentRow.
            if ((e.Button == MouseButtons.Right) && (this.dataGridViewPoint.CurrentRow != null))
            {
                this.dgvMenu.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// radXY has no handler of its own. Choosing it unchecks radBL, which runs this handler and
        /// takes the else branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void radBL_CheckedChanged(object sender, EventArgs e)
        {
            // The lists are wrapped again on each switch, so the grid binds to their current
            // contents.
            if (this.radBL.Checked)
            {
                this.b = new BindingList<CoordDataBL>(this.xyData);
                this.dataGridViewPoint.DataSource = this.b;
            }
            else
            {
                this.bindingList1 = new BindingList<CoordDataXY>(this.BLData);
                this.dataGridViewPoint.DataSource = this.bindingList1;
            }
        }

        /// <summary>
        /// Save returns early when the table has fewer than 3 points. In that case closing writes
        /// no settings and raises no change event, though the baseline points are still rebuilt
        /// from the table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing always commits the table and settings before the form goes away.
            this.Save();
            base.OnFormClosing(e);
        }
        
        /// <summary>
        /// The components container is disposed only on an explicit dispose, and the base class
        /// disposes the rest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies the localized resources. The grid is read-only, cannot
        /// add rows by itself and selects whole rows, so points change only through the menu, the
        /// dialog and the library. The interval starts at 0.1, the width at 1 and the colour at
        /// red.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AreaSetForm));
            this.groupBox1 = new GroupBox();
            this.numupLineWidth = new NumericUpDown();
            this.clrPickerLineColor = new HCollector.Controls.ColorPicker();
            this.numupdInternal = new NumericUpDown();
            this.numupLineAngel = new NumericUpDown();
            this.lblFmtU = new Label();
            this.label4 = new Label();
            this.labelXY = new Label();
            this.labelBL = new Label();
            this.label6 = new Label();
            this.lblParline = new Label();
            this.btnModifyCoor = new Button();
            this.dataGridViewPoint = new DataGridView();
            this.radBL = new RadioButton();
            this.radXY = new RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numupLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdInternal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupLineAngel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPoint)).BeginInit();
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
            this.groupBox1.Controls.Add(this.numupLineWidth);
            this.groupBox1.Controls.Add(this.clrPickerLineColor);
            this.groupBox1.Controls.Add(this.numupdInternal);
            this.groupBox1.Controls.Add(this.numupLineAngel);
            this.groupBox1.Controls.Add(this.lblFmtU);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.labelXY);
            this.groupBox1.Controls.Add(this.labelBL);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lblParline);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // numupLineWidth
            // 
            resources.ApplyResources(this.numupLineWidth, "numupLineWidth");
            this.numupLineWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numupLineWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numupLineWidth.Name = "numupLineWidth";
            this.numupLineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // clrPickerLineColor
            // 
            resources.ApplyResources(this.clrPickerLineColor, "clrPickerLineColor");
            this.clrPickerLineColor.Color = Color.Red;
            this.clrPickerLineColor.EnableText = false;
            this.clrPickerLineColor.FormattingEnabled = true;
            this.clrPickerLineColor.Name = "clrPickerLineColor";
            // 
            // numupdInternal
            // 
            resources.ApplyResources(this.numupdInternal, "numupdInternal");
            this.numupdInternal.DecimalPlaces = 2;
            this.numupdInternal.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numupdInternal.Name = "numupdInternal";
            this.numupdInternal.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // numupLineAngel
            // 
            resources.ApplyResources(this.numupLineAngel, "numupLineAngel");
            this.numupLineAngel.DecimalPlaces = 2;
            this.numupLineAngel.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.numupLineAngel.Name = "numupLineAngel";
            // 
            // lblFmtU
            // 
            resources.ApplyResources(this.lblFmtU, "lblFmtU");
            this.lblFmtU.Name = "lblFmtU";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // labelXY
            // 
            resources.ApplyResources(this.labelXY, "labelXY");
            this.labelXY.Name = "labelXY";
            // 
            // labelBL
            // 
            resources.ApplyResources(this.labelBL, "labelBL");
            this.labelBL.Name = "labelBL";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lblParline
            // 
            resources.ApplyResources(this.lblParline, "lblParline");
            this.lblParline.Name = "lblParline";
            // 
            // btnModifyCoor
            // 
            resources.ApplyResources(this.btnModifyCoor, "btnModifyCoor");
            this.btnModifyCoor.Name = "btnModifyCoor";
            this.btnModifyCoor.UseVisualStyleBackColor = true;
            this.btnModifyCoor.Click += new EventHandler(this.btnModifyCoor_Click);
            // 
            // dataGridViewPoint
            // 
            resources.ApplyResources(this.dataGridViewPoint, "dataGridViewPoint");
            this.dataGridViewPoint.AllowUserToAddRows = false;
            this.dataGridViewPoint.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPoint.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPoint.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewPoint.Name = "dataGridViewPoint";
            this.dataGridViewPoint.ReadOnly = true;
            this.dataGridViewPoint.RowTemplate.Height = 23;
            this.dataGridViewPoint.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPoint.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridViewPoint_CellFormatting);
            this.dataGridViewPoint.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridViewPoint_CellMouseClick);
            this.dataGridViewPoint.DoubleClick += new EventHandler(this.dataGridViewPoint_DoubleClick);
            this.dataGridViewPoint.MouseDown += new MouseEventHandler(this.dataGridViewPoint_MouseDown);
            // 
            // radBL
            // 
            resources.ApplyResources(this.radBL, "radBL");
            this.radBL.Checked = true;
            this.radBL.Name = "radBL";
            this.radBL.TabStop = true;
            this.radBL.UseVisualStyleBackColor = true;
            this.radBL.CheckedChanged += new EventHandler(this.radBL_CheckedChanged);
            // 
            // radXY
            // 
            resources.ApplyResources(this.radXY, "radXY");
            this.radXY.Name = "radXY";
            this.radXY.UseVisualStyleBackColor = true;
            // 
            // AreaSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.radXY);
            this.Controls.Add(this.radBL);
            this.Controls.Add(this.dataGridViewPoint);
            this.Controls.Add(this.btnModifyCoor);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaSetForm";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.btnCoordLib, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.btnModifyCoor, 0);
            this.Controls.SetChildIndex(this.dataGridViewPoint, 0);
            this.Controls.SetChildIndex(this.tbxLineName, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblNunberTxt, 0);
            this.Controls.SetChildIndex(this.lblLineNum, 0);
            this.Controls.SetChildIndex(this.cbxDrawMode, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.radBL, 0);
            this.Controls.SetChildIndex(this.radXY, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numupLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupdInternal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numupLineAngel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Adds one table row's B and L to the baseline as dNorth and dEast, with no conversion.
        /// ResetBaseCoord calls it once for each row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChageBLToXY(CoordDataBL coord)
        {
            Collector.PointXY point = new Collector.PointXY(coord.B, coord.L);
            baseline.AddBasePoint(point);
        }
    }
}
