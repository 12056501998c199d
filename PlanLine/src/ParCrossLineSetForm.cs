/*
 * Edits a parallel-and-cross line. The form shows the line's base points in a grid and edits two
 * parameter sets: ParallPar for the parallel lines and CrossPar for the cross lines. Points are
 * held twice, as geodetic B/L in _BaseCoord and as projected N/E in _ProjCoord. The grid binds to
 * one of the two lists through the bl or Proj wrapper, chosen by the BL/XY radio buttons. Row
 * edits set CoordChenged. On save, ResetBaseCoord rebuilds the line's points from _BaseCoord, then
 * the box values are copied into the line and OnDataChanged is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Collector;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Survey.Controls;
using SurveyLib;
using PlanLine.FunctionClass;
using HCollector.Controls;


namespace PlanLine
{
    public partial class ParCrossLineSetForm : PlanDrawForm
    {
        /// <summary>
        /// Geodetic list (B, L) and projected list (N, E). Row i of each describes the same point,
        /// so every insert and delete touches both lists at the same index.
        /// </summary>
        List<CoordDataBL> _BaseCoord = new List<CoordDataBL>();
        List<CoordDataXY> _ProjCoord = new List<CoordDataXY>();
        /// <summary>
        /// BindingList wrappers over the two lists above. Changes made through bl or Proj land in
        /// _BaseCoord or _ProjCoord, which is how grid edits reach ResetBaseCoord.
        /// </summary>
        BindingList<CoordDataBL> bl;
        BindingList<CoordDataXY> Proj;

        public ParCrossLineSetForm(BaseLine line)
        {
            InitializeComponent();
            this.baseline = line;
            // The OK button is hidden, so saving goes through Save(), which calls the same click
            // handler.
            this.btnOK.Visible = false;
            this.UpdateUI(baseline);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only a new line gets checkbox defaults from its lineType: 2 enables both sets, 4
            // only the parallel set, 5 only the cross set. Any other type, and any existing line,
            // keeps the states UpdateUI read from the line.
            if (!CreateNewLine)
                return;
            if (baseline.lineType == 2)
            {
                this.chbIsPar.Checked = true;
                this.chbIsAdvance.Checked = true;
            }
            else if (baseline.lineType == 4)
            {
                this.chbIsAdvance.Checked = false;
                this.chbIsPar.Checked = true;
            }
            else if (baseline.lineType == 5)
            {
                this.chbIsAdvance.Checked = true;
                this.chbIsPar.Checked = false;
            }
        }

        public override void AddPoint(PointXY point)
        {
            baseline.AddBasePoint(point);
            AddCoord(point);
            // Cumulative length of the points so far. The parallel range and the cross range are
            // both reset to run from 0 to this value. For example, 1234.5 puts 1234.5 in tbxParEnd
            // and tbxNewStart.
            double m = CoordOperation.ComulateBLMileage((PointXY[])baseline.BaseLines);
            // Numbers go to the boxes through Value: under Mono a NumericUpDown that has shown keeps its
            // Value when its Text is set in code.
            this.tbxNewMileage.Value = 0;
            this.tbxParStart.Value = 0;
            this.tbxParEnd.Value = (decimal)m;
            this.tbxNewStart.Value = (decimal)m;
            // The drawing side is told the point list changed after both the line and the grid
            // lists are updated.
            OnLinePointsChanged(this, baseline.BaseLines);
        }

        private void AddCoord(PointXY e)
        {
            PointXY point = new PointXY();
            // The incoming point is geodetic (dNorth = B, dEast = L). It is projected, and both
            // forms are appended, which keeps the two lists aligned.
            HiMaxSys.CurrentCoord.BLtoxy(e.dNorth, e.dEast, ref point.dNorth, ref point.dEast);
            bl.Add(new CoordDataBL() { B = e.dNorth, L = e.dEast });
            Proj.Add(new CoordDataXY() { N = point.dNorth, E = point.dEast });
            this.CoordChenged = true;
        }
        
        private void LoadCoord()
        {
            _BaseCoord.Clear();
            _ProjCoord.Clear();

            // Both lists are rebuilt from the line's own points, with each point stored in B/L
            // form and in projected N/E form.
            PointXY[] pt = (PointXY[])baseline.BaseLines;
            for (int i = 0; i < pt.Length; i++)
            {
                PointXY item = pt[i];
                PointXY point = new PointXY();
                HiMaxSys.CurrentCoord.BLtoxy(item.dNorth, item.dEast, ref point.dNorth, ref point.dEast);
                _BaseCoord.Add(new CoordDataBL() { L = item.dEast, B = item.dNorth });
                _ProjCoord.Add(new CoordDataXY() { E = point.dEast, N = point.dNorth });
            }

            // New wrappers are needed because the lists were refilled. The grid shows whichever
            // one the radio buttons select.
            bl = new BindingList<CoordDataBL>(_BaseCoord);
            Proj = new BindingList<CoordDataXY>(_ProjCoord);
            if (rbxTypeBL.Checked)
                dgvDisplay.DataSource = bl;
            else
                dgvDisplay.DataSource = Proj;
        }

        void chbIsAdvance_CheckedChanged(object sender, EventArgs e)
        {
            if (!(baseline is ParrCrossBaseLine))
                return;
            ParrCrossBaseLine lc = baseline as ParrCrossBaseLine;
            if (this.chbIsAdvance.Checked)
            {
                lc.CrossPar.Enable = true;
            }
            else
            {
                lc.CrossPar.Enable = false;
            }
            // For a line that already exists, toggling the cross set is reported straight away. A
            // new line only reports when it is saved.
            if(!CreateNewLine)
                OnDataChanged(baseline, new BaseLineArgs()
                {
                    IsDelete = false
                });
        }

        void chbIsPar_CheckedChanged(object sender, EventArgs e)
        {
            ParrCrossBaseLine lc = baseline as ParrCrossBaseLine;
            if (this.chbIsPar.Checked)
            {
                lc.ParallPar.Enable = true;
            }
            else
            {
                lc.ParallPar.Enable = false;
            }
            // Same rule as the cross checkbox: only an existing line reports the change at once.
            if (!CreateNewLine)
                OnDataChanged(baseline, new BaseLineArgs()
                {
                    IsDelete = false
                });
        }

        public override void Save()
        {
            this.btnOK_Click(this.btnOK, EventArgs.Empty);
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // tbxNewMileage holds the cross start and tbxNewStart the cross end, as the
            // assignments below show. A start past its end, in either range, aborts the save with
            // a message.
            if (this.tbxNewMileage.Value > this.tbxNewStart.Value
                || this.tbxParStart.Value > this.tbxParEnd.Value)
            {
                MessageBox.Show(Properties.Resources.yxu6Z45CAI());
                return;
            }

            // The points are rebuilt before they are read, so any grid edits count towards the
            // mileage and go into the saved line. Fewer than two points ends the save quietly,
            // after that rebuild.
            this.ResetBaseCoord();
            PointXY[] points = (PointXY[])baseline.BaseLines;
            if (points.Length < 2)
                return;

            //里程超过10公里时，间隔取 里程/1000 与设定值中的较大者
            double mileage = CoordOperation.ComulateMileage((PointXY[])CoordOperation.BLtoXY(points));
            // Example: a line of 25000 with a setting of 10 gives max(25, 10) = 25. At 8000 the
            // setting is used unchanged.
            double angle = (double)this.tbxNotchs.Value;
            if (mileage > 10000)
                angle = Math.Max(mileage / 1000.0, angle);

            ParrCrossBaseLine lc = baseline as ParrCrossBaseLine;

            lc.lineName = (string)this.tbxLineName.Text;
            // 交叉线参数
            lc.CrossPar.end = (double)this.tbxNewStart.Value;
            lc.CrossPar.Interval = angle;
            lc.CrossPar.leftWidth = (double)this.tbxInnerlineWidth.Value;
            lc.CrossPar.rightWidth = (double)this.tbxOutBaseWidth.Value;
            lc.CrossPar.start = (double)this.tbxNewMileage.Value;
            lc.CrossPar.LineWidth = (double)this.tbxWidth.Value;
            // Colors are stored as Win32 values and turned back into Color by RgbToColor in
            // UpdateUI.
            lc.CrossPar.LineColor = System.Drawing.ColorTranslator.ToWin32(this.cpLineColor.Color);

            // 平行线参数
            lc.ParallPar.rightWidth = (double)this.tbxRightWidth.Value;
            lc.ParallPar.RightInterval = (double)tbxRightInterval.Value;
            lc.ParallPar.end = (double)this.tbxParEnd.Value;
            lc.ParallPar.start = (double)this.tbxParStart.Value;
            lc.ParallPar.leftWidth = (double)this.tbxLeftWidth.Value;
            lc.ParallPar.LeftInterval = (double)tbxLeftInterval.Value;
            lc.ParallPar.LineWidth = (double)this.tbxParWidth.Value;
            lc.ParallPar.LineColor = System.Drawing.ColorTranslator.ToWin32(this.cpParColor.Color);

            // IsNewLine tells the receiver whether this save creates the line or updates it.
            this.OnDataChanged(baseline, new BaseLineArgs() { IsDelete = false, IsNewLine = CreateNewLine });

        }

        public override void UpdateUI(BaseLine baseline)
        {
            base.UpdateUI(baseline);
            // The coordinates load before the parameters so the grid matches the line being shown.
            // The parameter boxes are filled only when the line is a ParrCrossBaseLine.
            this.LoadCoord();

            if (baseline is ParrCrossBaseLine)
            {
                ParrCrossBaseLine lc = baseline as ParrCrossBaseLine;
                this.chbIsPar.Checked = lc.ParallPar.Enable;
                this.chbIsAdvance.Checked = lc.CrossPar.Enable;
                this.tbxNewStart.Text = lc.CrossPar.end.ToString();
                this.tbxNotchs.Text = lc.CrossPar.Interval.ToString();
                this.tbxInnerlineWidth.Text = lc.CrossPar.leftWidth.ToString();
                this.tbxOutBaseWidth.Text = lc.CrossPar.rightWidth.ToString();
                this.tbxNewMileage.Text = lc.CrossPar.start.ToString();
                this.tbxWidth.Text = lc.CrossPar.LineWidth.ToString();
                this.cpLineColor.Color = ConvertTools.RgbToColor(lc.CrossPar.LineColor);
                this.tbxRightWidth.Text = lc.ParallPar.rightWidth.ToString();
                this.tbxRightInterval.Text = lc.ParallPar.RightInterval.ToString();
                this.tbxParEnd.Text = lc.ParallPar.end.ToString();
                this.tbxParStart.Text = lc.ParallPar.start.ToString();
                this.tbxLeftWidth.Text = lc.ParallPar.leftWidth.ToString();
                this.tbxLeftInterval.Text = lc.ParallPar.LeftInterval.ToString();
                this.tbxParWidth.Text = lc.ParallPar.LineWidth.ToString();
                this.cpParColor.Color = ConvertTools.RgbToColor(lc.ParallPar.LineColor);
            }
        }

        #region 坐标显示

        private void dgvDisplay_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {

            // The row header shows a 1-based row number, so the first row reads "1".
            e.Row.HeaderCell.Value = string.Format("{0}", (e.Row.Index + 1));  //设置第几行


        }

        private void dgvDisplay_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)//转换成用户设置的格式
        {
            // In the B/L view, column 0 (B) and column 1 (L) go through the display unit format
            // with different flags. In the XY view both columns use the general numeric format.
            double val = (double)e.Value;
            if (rbxTypeBL.Checked)
            {
                if (e.ColumnIndex == 0)
                {
                    e.Value = Units.ToFormatCoord(val, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                }
                else if (e.ColumnIndex == 1)
                {
                    e.Value = Units.ToFormatCoord(val, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                }
            }
            else
            {
                if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
                {
                    e.Value = val.ToString("");
                }
            }
        }


        #endregion

        #region 右键菜单click事件
        private void dgvDisplay_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                dgvMenu.Show(Control.MousePosition);
        }

        private void dgvDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && dgvDisplay.CurrentRow != null)
                dgvMenu.Show(Control.MousePosition);
        }

        private void tsmiModiy_DoubleClick(object sender, EventArgs e)
        {
            // A double click runs the same path as the Modify menu item.
            tsmiModiy.PerformClick();
        }

        protected override void tsmiModiy_Click(object sender, EventArgs e)//修改事件
        {
            if (dgvDisplay.CurrentRow == null)
                return;

            int index = dgvDisplay.CurrentRow.Index;
            // The edit dialog always starts from the projected point, whichever view is shown. The
            // result is converted back to B/L and both rows are replaced, so the lists stay
            // aligned.
            CoordInputExForm f = new CoordInputExForm(new Collector.PointXY(_ProjCoord[index].N, _ProjCoord[index].E));
            if (f.ShowDialog() == DialogResult.OK)
            {
                Collector.PointXY temp = f.Pos;
                double a = 0;
                double b = 0;
                HiMaxSys.CurrentCoord.xytoBL(temp.dNorth, temp.dEast, ref a, ref b);
                bl[index] = new CoordDataBL() { B = a, L = b };
                Proj[index] = new CoordDataXY() { N = temp.dNorth, E = temp.dEast };
                CoordChenged = true;
            }
        }
        protected override void tsmiInsert_Click(object sender, EventArgs e)//插入事件
        {
            if (dgvDisplay.CurrentRow == null)
                return;

            if (rbxTypeBL.Checked)
            {
                // The new row goes just below the current row and is added to both coordinate
                // lists, so they stay aligned row for row.
                Proj.Insert(dgvDisplay.CurrentRow.Index + 1, new CoordDataXY());
                bl.Insert(dgvDisplay.CurrentRow.Index + 1, new CoordDataBL());
            }
            else
            {
                bl.Insert(dgvDisplay.CurrentRow.Index + 1, new CoordDataBL());
                Proj.Insert(dgvDisplay.CurrentRow.Index + 1, new CoordDataXY());
            }
            CoordChenged = true;
        }

        protected override void tsmiDelete_Click(object sender, EventArgs e)//删除事件
        {
            if (null == dgvDisplay.CurrentRow)
                return;

            // At least two rows are always kept, since a line needs two base points. The row is
            // removed from both coordinate lists, so they stay aligned row for row.
            if (dgvDisplay.RowCount > 2)
            {
                int index = dgvDisplay.CurrentRow.Index;
                bl.RemoveAt(index);
                Proj.RemoveAt(index);
                CoordChenged = true;
            }
            else
            {
                MessageBox.Show(Properties.Resources.h27q0WIG5q());
            }
        }

        #endregion

        #region 坐标切换控制
        public override void ResetBaseCoord()
        {
            // The points are rebuilt only from _BaseCoord, the geodetic list. Grid edits
            // made while the projected view is shown reach only _ProjCoord and are not carried
            // into the line.
            if (CoordChenged)
            {
                // All base points are replaced in list order. Without CoordChenged the line's
                // points are left as they are.
                baseline.BasePointClear();
                _BaseCoord.ForEach(cd =>
                {
                    PointXY pt = new PointXY(cd.B, cd.L);
                    baseline.AddBasePoint(pt);
                });
            }
        }
        #endregion

        private void dgvDisplay_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Starting any cell edit marks the coordinates as changed, so the next save rebuilds
            // the points.
            CoordChenged = true;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // This handler fires when BL is checked and when it is unchecked. Each time, a new
            // wrapper is built over the existing list, so no rows are lost when switching views.
            if (rbxTypeBL.Checked)
            {
                bl = new BindingList<CoordDataBL>(_BaseCoord);
                dgvDisplay.DataSource = bl;
            }
            else
            {
                Proj = new BindingList<CoordDataXY>(_ProjCoord);
                dgvDisplay.DataSource = Proj;
            }
        }

        protected override void btnCoordLib_Click(object sender, EventArgs e)
        {
            CoordLibraryForm TempLibForm = new CoordLibraryForm(false);
            TempLibForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            if (TempLibForm.ShowDialog() == DialogResult.OK)
            {
                PointXY TempPoint = default(PointXY);
                CoordLib[] TempPointArray = (CoordLib[])TempLibForm.CoordData;
                for (int i = 0; i < TempPointArray.Length; i++)
                {
                    // Library points are projected coordinates. Each is converted to B/L and added
                    // through AddPoint, so the mileage defaults are recomputed after every point.
                    HiMaxSys.CurrentCoord.xytoBL(TempPointArray[i].Coord.dNorth, TempPointArray[i].Coord.dEast, ref TempPoint.dNorth, ref TempPoint.dEast);
                    this.AddPoint(TempPoint);
                }
            }
        }
    }
}
