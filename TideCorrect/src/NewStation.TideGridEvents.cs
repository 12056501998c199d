/*
 * Handles the mouse, keyboard and edit events of the form's tide grid, and keeps the grid and the
 * tide chart in step. Each row of dataGrid shows a date, a time and a tide value, and its Tag
 * holds the TideData record for that row. RefreshTideGrid and GenerateTideSeries add rows.
 * CommitCellEdit writes edited cells back into the row's Tag. Edits and row removals then call
 * ComputeTideRange and DrawTideInfo to redraw. PlotTideSeries binds the current row's single point
 * to chart series 1, and the dtgvStation handlers commit and pattern-check edits on a second grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using TideCorrect.FunctionClass;
using TideCorrect.Controls;

namespace TideCorrect
{
    public partial class NewStation : Form
    {
        #region 以下控件鼠标事件
        /// <summary>
        /// 点击过程线上的点，选中表格中对应的行。
        /// </summary>
        private void ChartMouseDown(object sender, MouseEventArgs e)
        {
            // Any exception in the hit test or the row lookup is ignored, so a click that does not
            // map to a row does nothing.
            try
            {
                System.Windows.Forms.DataVisualization.Charting.HitTestResult result = tideChart.HitTest(e.X, e.Y);
                if (result.Object != null)
                {
                    // The point index is used directly as a row index, so chart points must be in
                    // the same order as the grid rows.
                    dataGrid.CurrentCell = dataGrid.Rows[result.PointIndex].Cells[0];
                    // The grid is passed as sender because PlotTideSeries casts its sender to a
                    // DataGridView.
                    PlotTideSeries(dataGrid, null);
                    actionButton.Enabled = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// 在选中行处插入一行相同时间的潮位记录。
        /// </summary>
        private void RefreshTideGrid(object sender, EventArgs e)
        {
            // This default record, at baseDate with tide 0, is used unchanged when the grid is
            // empty.
            TideData td = new TideData(baseDate, 0d);
            if (dataGrid.Rows.Count > 0)
            {
                if (dataGrid.SelectedRows.Count > 0)
                {
                    DataGridViewRow selectedRow = dataGrid.SelectedRows[0];
                    // The new record takes its time from the selected row's date and time text,
                    // written into td by ref.
                    DateTimeText.DateTimeHelper.TryParseDateTime(selectedRow.Cells[0].Value.ToString(), selectedRow.Cells[1].Value.ToString(), ref td.TideDataTime);
                    string[] cells = new string[3];
                    cells[0] = (string)ConvertDateTime(td.TideDataTime);
                    cells[1] = (string)FormatDateTime(td.TideDataTime);
                    cells[2] = td.Tide.ToString((string)GetResourceString(2080));
                    int index = selectedRow.Index;
                    // Every row is deselected first, so that only the inserted row is selected
                    // afterwards.
                    foreach (DataGridViewRow dr in dataGrid.Rows)
                    {
                        dr.Selected = false;
                    }
                    // Inserting at the selected row's index pushes that row down one place, so the
                    // copy appears above it.
                    dataGrid.Rows.Insert(index, cells);
                    dataGrid.Rows[index].Selected = true;
                    dataGrid.CurrentCell = dataGrid.Rows[index].Cells[0];
                    // Storing td in the Tag lets CommitCellEdit update this record later.
                    dataGrid.Rows[index].Tag = td;
                }
            }
            else
            {
                string[] cells = new string[3];
                cells[0] = (string)ConvertDateTime(td.TideDataTime);
                cells[1] = (string)FormatDateTime(td.TideDataTime);
                cells[2] = td.Tide.ToString((string)GetResourceString(2080));
                int index = dataGrid.Rows.Add(cells);
                dataGrid.Rows[index].Selected = true;
                dataGrid.Rows[index].Tag = td;
                dataGrid.CurrentCell = dataGrid.Rows[index].Cells[0];
            }
            // Both pickers are set from the added record's time, each parsed back from its
            // formatted text.
            datePicker.Value = ParseDateTime(ConvertDateTime(td.TideDataTime).ToString());
            endDatePicker.Value = ParseDateTime(FormatDateTime(td.TideDataTime).ToString());
        }

        /// <summary>
        /// 按选定的时间段和间隔生成潮位表格。
        /// </summary>
        private void GenerateTideSeries(object sender, EventArgs e)
        {
            TimeParams timeparam = new TimeParams();
            // The dialog's defaults are 08:00 on baseDate to 20:00, every 30 minutes; kept as is,
            // they give 25 rows, from 08:00 to 20:00 inclusive.
            timeparam.StartTime = new DateTime(baseDate.Year, baseDate.Month, baseDate.Day, 8, 0, 0);
            timeparam.EndTime = timeparam.StartTime.AddHours(12d);
            timeparam.Instervel = 30d;

            DateTimeFrm form = new DateTimeFrm(timeparam);
            form.Location = PointToScreen(new Point(dataGrid.Left, dataGrid.Top));
            if (form.ShowDialog() != DialogResult.OK) { return; }

            timeparam = form.GetDateTimes();
            string[] cells;
            TideData td = new TideData(timeparam.StartTime, 0d);
            // A do-while loop always adds at least one row, even when the end time is before the
            // start.
            do
            {
                cells = new string[3];
                cells[0] = (string)ConvertDateTime(td.TideDataTime);
                cells[1] = (string)FormatDateTime(td.TideDataTime);
                cells[2] = td.Tide.ToString((string)GetResourceString(2080));
                int index = dataGrid.Rows.Add(cells);
                dataGrid.Rows[index].Tag = td;
                // Each row gets its own new TideData, so no two Tags refer to the same record.
                td = new TideData(td.TideDataTime.AddMinutes(timeparam.Instervel), 0d);
            }
            while (td.TideDataTime <= timeparam.EndTime);

            // td is one step past the last row here, so with the defaults the pickers show 20:30.
            datePicker.Value = ParseDateTime(ConvertDateTime(td.TideDataTime).ToString());
            endDatePicker.Value = ParseDateTime(FormatDateTime(td.TideDataTime).ToString());
        }

        /// <summary>
        /// 单元格编辑结束后更新该行的潮位数据。
        /// </summary>
        private void CommitCellEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The Tag is assumed to hold the TideData set when the row was added.
            TideData td = (TideData)dataGrid.Rows[e.RowIndex].Tag;
            DataGridViewCellCollection cells = dataGrid.Rows[e.RowIndex].Cells;
            if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
            {
                // If the date and time text cannot be parsed, both cells are rewritten from the
                // record's time, which restores valid text.
                if (!DateTimeText.DateTimeHelper.TryParseDateTime((string)cells[0].Value, (string)cells[1].Value, ref td.TideDataTime))
                {
                    cells[0].Value = ConvertDateTime(td.TideDataTime);
                    cells[1].Value = FormatDateTime(td.TideDataTime);
                }
            }
            else if (e.ColumnIndex == 2)
            {
                try
                {
                    // If ParseDouble throws, the catch rewrites the cell from the stored tide, so
                    // the record keeps its old value.
                    td.Tide = ParseDouble((string)cells[2].Value);
                }
                catch
                {
                    cells[2].Value = td.Tide.ToString((string)GetResourceString(2080));
                }
            }
            // The range is recomputed before drawing, so the chart shows the edited value.
            ComputeTideRange();
            DrawTideInfo();
        }

        //添加鼠标右键菜单，可以添加或删除一行。
        private void ShowContextMenuOnRightClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the cursor's screen position, not at the clicked cell.
                gridContextMenu.Show(Cursor.Position.X, Cursor.Position.Y);
            }
        }
        #endregion 以上控件鼠标事件　

        #region 以下表格操作方法

        /// <summary>
        /// 表格控件序号。
        /// </summary>
        private void DrawRowHeaderNumbers(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Four pixels are taken off the header width so that the right-aligned number does not
            // touch the header's edge; the numbers start at 1.
            Rectangle rect = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGrid.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                dataGrid.RowHeadersDefaultCellStyle.Font, rect, dataGrid.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// 将表格当前行的数据绘制到潮位过程线绘图控件上。
        /// </summary>
        private void PlotTideSeries(object sender, EventArgs e)
        {
            // Both lists are cleared on every call, so series 1 shows at most the current row's
            // point.
            tideTimes.Clear();
            levels.Clear();
            DataGridView grid = sender as DataGridView;
            try
            {
                DataGridViewRow dr = grid.CurrentRow;
                if (dr != null)
                {
                    // The date and time text are joined with a separator from resource 2108; a
                    // parse failure or a null cell falls into the catch and leaves the lists
                    // empty.
                    DateTime time = ParseDateTime(string.Concat(dr.Cells[0].Value.ToString(), GetResourceString(2108), dr.Cells[1].Value.ToString()));
                    double d = ParseDouble(dr.Cells[2].Value.ToString());
                    tideTimes.Add(time);
                    levels.Add(d);
                }
            }
            catch { }
            // The binding runs outside the try, so a failed parse still clears series 1.
            tideChart.Series[1].Points.DataBindXY(tideTimes, levels);
        }
        #endregion 以上表格操作方法

        #region 以下绘图控件

        private void OnChartPaint(object sender, PaintEventArgs e)
        {
            // Tide info is redrawn on every paint of the chart.
            DrawTideInfo();
        }

        /// <summary>
        /// 验证数据格式是否正确。
        /// </summary>
        private void ValidateCellInput(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only columns 1 and 2 are checked here; column 0 is accepted as typed.
            if (e.ColumnIndex != 1 && e.ColumnIndex != 2) { return; }
            float f = 0;
            // Input is rejected if it does not parse as a float or if it is above 1e8.
            if ((!float.TryParse(e.FormattedValue.ToString(), out f))
                || (ParseFloat(e.FormattedValue.ToString()) > 1e+08f))
            {
                // Empty input passes without a message, so a cell can be left blank.
                if (e.FormattedValue.ToString() != "")
                {
                    ShowMessage(GetInvalidInputMessage());
                    e.Cancel = true;
                }
            }
        }
        #endregion 以上绘图控件

        /// <summary>
        /// 快捷键操作。
        /// </summary>
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key is routed to OnRowSelected.
            if (e.KeyData == Keys.Delete)
            {
                OnRowSelected(sender, e);
            }
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter while a dtgvStation cell is being edited ends the edit and is consumed, so the
            // grid does not move to the next row.
            if (keyData == (Keys.Return) && dtgvStation.IsCurrentCellInEditMode)
            { dtgvStation.EndEdit(); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 结束当前单元格的编辑并检查其内容。
        /// </summary>
        private void ApplySelectedCellValue(object sender, EventArgs e)
        {
            // Nothing happens unless a cell is being edited; the position is read before EndEdit
            // commits the value.
            if (!dtgvStation.IsCurrentCellInEditMode) { return; }
            int rowindex = dtgvStation.CurrentCell.RowIndex;
            int columnindex = dtgvStation.CurrentCell.ColumnIndex;
            dtgvStation.EndEdit();
            // Row 0 is committed but not checked against the pattern.
            if (rowindex == 0) { return; }
            try
            {
                // Indexer order here is [column, row] in DataGridView, so columnindex is passed as
                // the column argument.
                if (!System.Text.RegularExpressions.Regex.IsMatch(dtgvStation[columnindex, rowindex].Value.ToString().Trim(), (string)GetResourceString(2942)))
                {
                    // A null cell value throws before this point, and the empty catch suppresses
                    // it, so no message is shown.
                    ShowMessage(GetInvalidInputMessage());
                }
            }
            catch { }
        }

        /// <summary>
        /// 表格发生更改时刷新过程线
        /// </summary>
        private void OnRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Removing rows changes the data set, so the range and drawing are refreshed as they
            // are after a cell edit.
            ComputeTideRange();
            DrawTideInfo();
        }
    }
}
