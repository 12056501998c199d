/*
 * Edits one cross-section line. Its base points are kept twice: once as geodetic B/L values and
 * once as plane N/E values at the same indexes. The grid shows one of the two lists, picked by the
 * radio buttons. The constructor calls UpdateUI, which fills the controls and rebuilds both lists
 * from baseline.BaseLines in ReshapeBasePoint. Adding, inserting, deleting and editing points keep
 * the two lists the same length and set CoordChenged. Save goes through btnSave_Click: it rebuilds
 * the line's points from the B/L list, copies the numeric boxes into CrossPar and raises
 * OnDataChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Survey.Controls;
using Collector;
using HCollector;
using SurveyLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using PlanLine.FunctionClass;
using PlanLine.Properties;



namespace PlanLine
{
    public partial class CrossLineSetForm : PlanDrawForm
    {

        /// <summary>
        /// Backing list for the B/L grid view; ResetBaseCoord rebuilds the line's points from this
        /// list alone, so every edit must reach it.
        /// </summary>
        List<CoordDataBL> baseCoordList = new List<CoordDataBL>();

        /// <summary>
        /// Plane N/E list kept index-aligned with baseCoordList; row i in both lists is the same
        /// point.
        /// </summary>
        List<CoordDataXY> crossCoordList = new List<CoordDataXY>();

        //用于绑定DataGridView
        private BindingList<CoordDataBL> samplPointList;
        //用于绑定DataGridView
        private BindingList<CoordDataXY> crossPointList;

        public CrossLineSetForm(BaseLine line)
        {
            InitializeComponent();
            baseline = line;
            // The button stays hidden, so saving is reached through the Save override, which calls
            // btnSave_Click directly.
            btnSave.Visible = false;
            UpdateUI(baseline);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Only a new line gets a default for the cross-section checkbox; an existing line
            // keeps the value UpdateUI loaded from CrossPar.Enable.
            if (!CreateNewLine)
                return;
            // Setting Checked raises option_Mode_Click, which copies the value into
            // CrossPar.Enable, but only if the value actually changes.
            if (baseline.lineType == AppConfig.LocalLineType.ParallelLine)
                cbxCrossEnable.Checked = true;
            else if (baseline.lineType == AppConfig.LocalLineType.BLCrossParallelLine)
                cbxCrossEnable.Checked = false;
            else if (baseline.lineType == AppConfig.LocalLineType.ParallelLinePlus)
                cbxCrossEnable.Checked = true;

        }


        /// <summary>
        /// 添加一组采样点数据
        /// </summary>
        /// <param name="point"></param>
        public override void AddPoint(PointXY point) {
            // The point goes into the line at once, and also into samplPointList, which writes
            // through to baseCoordList. A later ResetBaseCoord therefore rebuilds the same points.
            baseline.AddBasePoint(point);
            PointXY pos = new PointXY();
            HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref pos.dNorth, ref pos.dEast);
            samplPointList.Add(new Survey.Controls.CoordDataBL()
            {
                B = point.dNorth,
                L = point.dEast
            });
            crossPointList.Add(new Survey.Controls.CoordDataXY()
            {
                N = pos.dNorth,
                E = pos.dEast
            });
            CoordChenged = true;

            // The end box is set to the cumulative mileage over all the line's points, so the
            // range from 0 to end covers the whole line after each added point.
            double mileage = CoordOperation.ComulateBLMileage(baseline.BaseLines);
            // Numbers go to the boxes through Value: under Mono a NumericUpDown that has shown keeps its
            // Value when its Text is set in code.
            nudStart.Value = 0;
            nudEnd.Value = (decimal)mileage;
            OnLinePointsChanged(this, baseline.BaseLines);
        }

        #region 界面事件
        /// <summary>
        /// 启用横断面选项改变后的响应事件
        /// </summary>
        private void option_Mode_Click(object e, EventArgs g)
        {

            // The checkbox is copied only for ParrCrossBaseLine. An existing line reports the
            // change right away, while a new line waits for save.
            if (baseline is ParrCrossBaseLine line)
            {
                line.CrossPar.Enable = cbxCrossEnable.Checked;
                if (!CreateNewLine)
                    base.OnDataChanged(baseline, new BaseLineArgs() { IsDelete = false });
            }

        }

        /// <summary>
        /// 用户点击了保存按钮的响应函数
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Rejects a start greater than end before any data is written back to the line.
            if (nudStart.Value > nudEnd.Value)
            {
                MessageBox.Show(Resources.CrossLine_StartEndTips);
                return;
            }

            ResetBaseCoord();

            // A line needs at least two points; with fewer, nothing is saved and no change event
            // is raised.
            if (baseline.BaseLines.Length < 2)
                return;

            double width = CoordOperation.ComulateMileage(CoordOperation.BLtoXY(baseline.BaseLines));

            double interval = 0;

            interval = (double)nudInterval.Value;
            // Only very long lines raise the interval, so there are at most about 1000 sections.
            // For example, a length of 25000 with interval 10 gives max(25, 10) = 25, while a
            // length of 8000 keeps the typed interval.
            if (width > 10000)
            {
                interval = Math.Max(width / 1000, interval);
            }

            var curLine = baseline as ParrCrossBaseLine;

            curLine.lineName = this.tbxLineName.Text;
            curLine.CrossPar.end = (double)nudEnd.Value;
            curLine.CrossPar.Interval = interval;
            curLine.CrossPar.leftWidth = (double)nudLeftWidth.Value;
            curLine.CrossPar.rightWidth = (double)nudRightWidth.Value;
            curLine.CrossPar.start = (double)nudStart.Value;
            curLine.CrossPar.LineWidth = (float)nudLineWidth.Value;
            // The color is stored as a Win32 color integer; UpdateUI reads it back through
            // ConvertTools.RgbToColor.
            curLine.CrossPar.LineColor = ColorTranslator.ToWin32(cpLineColor.Color);

            base.OnDataChanged(baseline, new BaseLineArgs() { IsDelete = false, IsNewLine = CreateNewLine });
        }


        /// <summary>
        /// 用户重置原始数据时响应
        /// </summary>
        public override void ResetBaseCoord()
        {

            // With no grid edit since loading, the line's points are left as they are.
            if (!CoordChenged)
                return;

            baseline.BasePointClear();
            // Only the B/L list is used to rebuild the points, which is why N/E edits also write a
            // converted B/L row.
            baseCoordList.ForEach(item =>
            {
                PointXY pt = new PointXY(item.B, item.L);
                baseline.AddBasePoint(pt);
            });
        }


        /// <summary>
        /// 用户点击了保存按钮的响应函数
        /// </summary>
        public override void Save()
        {
            btnSave_Click(btnSave, EventArgs.Empty);
        }
        #endregion


        #region 从baseline到UI控件
        /// <summary>
        /// 基线数据（baseline）  刷新到 界面控件 上。
        /// </summary>
        /// <param name="baseline"></param>
        public override void UpdateUI(BaseLine baseline)
        {
            base.UpdateUI(baseline);
            // Rebuilds both coordinate lists before the checkbox and boxes are filled.
            ReshapeBasePoint();

            if (baseline is ParrCrossBaseLine line)
            {
                cbxCrossEnable.Checked = line.CrossPar.Enable;

                // Values go in through Text here. The note in AddPoint explains why Value is used
                // once the boxes have shown.
                nudInterval.Text = line.CrossPar.Interval.ToString();
                nudStart.Text = line.CrossPar.start.ToString();
                nudEnd.Text = line.CrossPar.end.ToString();
                nudLeftWidth.Text = line.CrossPar.leftWidth.ToString();
                nudRightWidth.Text = line.CrossPar.rightWidth.ToString();
                nudLineWidth.Text = line.CrossPar.LineWidth.ToString();
                cpLineColor.Color = ConvertTools.RgbToColor(line.CrossPar.LineColor);
            }


        }


        /// <summary>
        /// 显示采样点数据到表格控件
        /// </summary>
        private void ReshapeBasePoint()
        {
            //从线路数据中拿出点坐标
            baseCoordList.Clear();
            crossCoordList.Clear();

            // Each stored point is B in dNorth and L in dEast; the current coordinate system
            // projects it to plane N/E for the second list.
            foreach (PointXY item in baseline.BaseLines)
            {
                //转换为平面坐标
                PointXY pos = new PointXY();
                HiMaxSys.CurrentCoord.BLtoxy(item.dNorth, item.dEast, ref pos.dNorth, ref pos.dEast);

                baseCoordList.Add(new Survey.Controls.CoordDataBL() { B = item.dNorth, L = item.dEast });
                crossCoordList.Add(new Survey.Controls.CoordDataXY() { N = pos.dNorth, E = pos.dEast });
            }

            //重新绑定DataGridView
            samplPointList = new BindingList<CoordDataBL>(baseCoordList);
            crossPointList = new BindingList<CoordDataXY>(crossCoordList);


            if (rbtnBL.Checked)
                dgv.DataSource = samplPointList;
            else dgv.DataSource = crossPointList;

        }
        #endregion



        /// <summary>
        /// Only rbtnBL has a handler; it fires on both check and uncheck, so switching to N/E
        /// arrives here through the else branch. A new wrapper shows the same data without copying
        /// it.
        /// </summary>
        private void rbtnBL_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnBL.Checked)
            {
                samplPointList = new BindingList<CoordDataBL>(baseCoordList);
                dgv.DataSource = samplPointList;
            }
            else
            {
                crossPointList = new BindingList<CoordDataXY>(crossCoordList);
                dgv.DataSource = crossPointList;
            }
        }



        /// <summary>
        /// 用户正在修改列数据时响应
        /// </summary>
        private void dgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //修改后样本点发生了变化
            CoordChenged = true;
        }



        #region 基线点数据：控件右键菜单的响应
        /// <summary>
        /// 用户正在修改行状态时响应
        /// </summary>
        private void dgv_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Row headers show 1-based numbers, for example index 0 shows "1".
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        /// <summary>
        /// 用鼠标点击了 样本点 列表项的响应
        /// </summary>
        private void dgv_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //若是右键，显示右键菜单
            if (e.Button == MouseButtons.Right)
            {
                // A header click shows the menu without the CurrentRow check that dgv_MouseDown
                // makes.
                dgvMenu.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// 在表格中按下鼠标的响应
        /// </summary>
        private void dgv_MouseDown(object sender, MouseEventArgs e)
        {
            //若是右键且有选中行，显示右键菜单
            if (e.Button != MouseButtons.Right)
                return;
            if (dgv.CurrentRow == null)
                return;
            dgvMenu.Show(Control.MousePosition);
        }

        /// <summary>
        /// 双击表格时修改当前行
        /// </summary>
        private void dgv_DoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through the modify menu item, so it opens the same edit dialog
            // for the current row.
            tsmiModiy.PerformClick();
        }



        #region 控件右键菜单的响应处理
        /// <summary>
        /// 用户点击了右键菜单中的 插入
        /// </summary>
        protected override void tsmiInsert_Click(object sender, EventArgs e) {
            if (dgv.CurrentRow == null)
                return;

            // The new point goes into the list that is shown and a matching row goes into the
            // other list, so both lists keep the same length.
            int at = dgv.CurrentRow.Index + 1;
            // The empty row goes after the current row. Inserting through the shown BindingList
            // updates the grid, and the hidden list is changed directly.
            if (rbtnBL.Checked)
            {
                samplPointList.Insert(at, new Survey.Controls.CoordDataBL());
                crossCoordList.Insert(at, new Survey.Controls.CoordDataXY());
            }
            else
            {
                crossPointList.Insert(at, new Survey.Controls.CoordDataXY());
                baseCoordList.Insert(at, new Survey.Controls.CoordDataBL());
            }
            CoordChenged = true;
        }


        /// <summary>
        /// 用户点击了右键菜单中的 删除
        /// </summary>
        protected override void tsmiDelete_Click(object sender, EventArgs e) {
            // Removing the grid row also removes the item from the bound list and its backing
            // list; the same index is then removed from the list that is not shown.
            if (dgv.CurrentRow == null)
                return;
            //每条线保证2个坐标点
            if (dgv.RowCount <= 2)
            {
                MessageBox.Show(Resources.CrossLine_Tips);
                return;
            }
            // Removing the grid row also removes the item from the bound list and its underlying
            // list. The same index is then removed from the list that is not shown.
            int index = dgv.CurrentRow.Index;
            dgv.Rows.Remove(dgv.CurrentRow);
            if (rbtnBL.Checked)
                crossCoordList.RemoveAt(index);
            else
                baseCoordList.RemoveAt(index);
            CoordChenged = true;
        }


        /// <summary>
        /// 用户点击了坐标库按钮 选择坐标后响应
        /// </summary>
        protected override void btnCoordLib_Click(object sender, EventArgs e)
        {
            // Each chosen plane coordinate is converted to B/L and passed to AddPoint, which
            // converts it back to N/E for the second list. Each point also resets the start and
            // end boxes.
            var frm = new HCollector.Controls.CoordLibraryForm(false);
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                HCollector.FunctionClass.CoordLib[] coords = frm.CoordData;
                for (int i = 0; i < coords.Length; i++)
                {
                    PointXY point = new PointXY();
                    HiMaxSys.CurrentCoord.xytoBL(coords[i].Coord.dNorth, coords[i].Coord.dEast, ref point.dNorth, ref point.dEast);
                    AddPoint(point);
                }
            }
        }



        //菜单：表格数据值修改
        protected override void tsmiModiy_Click(object sender, System.EventArgs e)
        {
            if (dgv.CurrentRow == null)
                return;
            int index = dgv.CurrentRow.Index;

            // The dialog starts from the plane values whichever view is shown. The result replaces
            // the row in both lists through their BindingLists, so the grid refreshes in either
            // view.
            PointXY pos = new PointXY(crossCoordList[index].N, crossCoordList[index].E);
            CoordInputExForm inputFrm = new CoordInputExForm(pos);
            if (inputFrm.ShowDialog() != DialogResult.OK)
                return;
            pos = inputFrm.Pos;
            crossPointList[index] = new Survey.Controls.CoordDataXY()
            {
                N = pos.dNorth,
                E = pos.dEast
            };
            double b = 0;
            double l = 0;
            HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref b, ref l);
            samplPointList[index] = new Survey.Controls.CoordDataBL()
            {
                B = b,
                L = l
            };
            CoordChenged = true;


        }
        #endregion
        #endregion


        #region dataGridView单元格的单位转换后，才显示
        /// <summary>
        /// Formatting only changes the text shown in the cell; the cell value stays a double.
        /// </summary>
        private void dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //取单元格的值
            double dValue = (double)e.Value;
            // B/L columns go through Units.ToFormatCoord with the configured coordinate unit.
            // Column 0 passes true and column 1 passes false.
            if (rbtnBL.Checked)
            {
                //转换单位
                if (e.ColumnIndex == 1)
                    e.Value = Units.ToFormatCoord(dValue, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                else if (e.ColumnIndex == 0)
                    e.Value = Units.ToFormatCoord(dValue, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
            }
            else if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
            {
                // Plane coordinates are shown with no decimals, for example 3456.78 shows as
                // "3457".
                e.Value = dValue.ToString("0");
            }
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// 释放使用过程中，占有的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components first, then lets the base form release the rest.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

    }
}
