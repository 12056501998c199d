/*
 * Loads a tide file's readings into the data grid and draws them as a hand-painted preview and as
 * a chart. FillTideGrid and PopulateGrid write each reading as date, time and one-decimal tide
 * text, tag the row with its TideData, then call ComputeTideRange and DrawTideInfo.
 * ComputeTideRange stores the highest tide in chartZoom and the lowest in chartOffset.
 * DrawTideInfo1 reads those two fields through ToPixelY, so the range must be computed before it
 * paints. DrawTideInfo rebuilds stationTable and the chart series from the grid text, and
 * OnRowSelected removes the current station and clears the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;

using TideCorrect.FunctionClass;

namespace TideCorrect
{
    public partial class NewStation : Form
    {
        /// <summary>
        /// Runs when the background worker finishes: it hides the progress strip and re-enables the
        /// content panel.
        /// </summary>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            statusStrip.Visible = false;
            contentPanel.Enabled = true;
        }

        #region 添加测站
        /// <summary>
        /// 加载潮位数据
        /// </summary>
        /// <param name="tideFile"></param>
        void FillTideGrid(FunctionClass.TideFile tideFile)
        {
            chartPanel.Enabled = false;
            statusStrip.Visible = true;
            dataGrid.Rows.Clear();
            // The same array is reused on every pass, because Rows.Add reads its values into the
            // new row's cells.
            string[] newRow = new string[3];
            TideData[] tideData = tideFile.TideData;
            for (int index = 0; index < tideData.Length; index++)
            {
                newRow[0] = DateTimeText.DateTimeHelper.FormatDate(tideData[index].TideDataTime);
                newRow[1] = DateTimeText.DateTimeHelper.FormatTime(tideData[index].TideDataTime);
                // The value is rounded to one decimal here, for example 1.234 becomes "1.2".
                // ComputeTideRange and DrawTideInfo later parse this text, so they work with the
                // rounded value.
                newRow[2] = tideData[index].Tide.ToString("0.0");
                int curRow = dataGrid.Rows.Add(newRow);
                // The row's Tag keeps the unrounded TideData object.
                dataGrid.Rows[curRow].Tag = tideData[index];

                //进度通知
                progressBar.Value = (index + 1) * 100 / tideData.Length;
            }
            statusStrip.Visible = false;
            chartPanel.Enabled = true;

            // The range is computed first so that chartZoom and chartOffset are up to date for any
            // drawing that follows.
            ComputeTideRange();
            DrawTideInfo();
        }
        /// <summary>
        /// Works like FillTideGrid, but it reports the percentage through the optional callback
        /// instead of setting progressBar, and it repaints the grid after each row.
        /// </summary>
        private void PopulateGrid(FunctionClass.TideFile tideFile, Action<int> progress)
        {
            chartPanel.Enabled = false;
            statusStrip.Visible = true;
            dataGrid.Rows.Clear();
            string[] newRow = new string[3];
            TideData[] tideData = tideFile.TideData;
            for (int index = 0; index < tideData.Length; index++)
            {
                newRow[0] = DateTimeText.DateTimeHelper.FormatDate(tideData[index].TideDataTime);
                newRow[1] = DateTimeText.DateTimeHelper.FormatTime(tideData[index].TideDataTime);
                newRow[2] = tideData[index].Tide.ToString("0.0");
                int curRow = dataGrid.Rows.Add(newRow);
                dataGrid.Rows[curRow].Tag = tideData[index];

                //进度通知
                if (progress != null)
                {
                    // Integer division gives whole percents, so three rows report 33, 66 and 100.
                    progress(((index + 1) * 100 / tideData.Length));
                }
                dataGrid.Update();
            }
            statusStrip.Visible = false;
            chartPanel.Enabled = true;

            ComputeTideRange();
            DrawTideInfo();
        }

        /// <summary>
        /// 获取潮位统计数据
        /// </summary>
        void ComputeTideRange()
        {
            // Row 0 seeds both fields, then each row raises chartZoom or lowers chartOffset. For
            // 1.2, 3.4 and 0.5 the result is chartZoom 3.4 and chartOffset 0.5. On an empty grid
            // the fields keep their previous values.
            for (int row = 0; row < dataGrid.Rows.Count; row++)
            {
                if (row == 0)
                {
                    chartZoom = float.Parse(dataGrid.Rows[0].Cells[2].Value.ToString());
                    chartOffset = float.Parse(dataGrid.Rows[0].Cells[2].Value.ToString());
                }
                chartZoom = float.Parse(dataGrid.Rows[row].Cells[2].Value.ToString()) > chartZoom ? float.Parse(dataGrid.Rows[row].Cells[2].Value.ToString()) : chartZoom;
                chartOffset = float.Parse(dataGrid.Rows[row].Cells[2].Value.ToString()) < chartOffset ? float.Parse(dataGrid.Rows[row].Cells[2].Value.ToString()) : chartOffset;
            }
        }
        
        /// <summary>
        /// 绘制潮位示意图
        /// </summary>
        public void DrawTideInfo1()
        {
            // Refresh repaints the box first, so the previous figure is erased before this one is
            // drawn straight onto its handle.
            previewBox.Refresh();
            PointF[] pointsLine = new PointF[dataGrid.Rows.Count];

            // The axes meet at (35, Height-25). The x axis stops 15 px from the right edge and the
            // y axis rises to y=15.
            Point ss = new Point(35, previewBox.Height - 25);
            Point ee = new Point(previewBox.Width - 15, previewBox.Height - 25);
            Point top = new Point(35, 15);
            using (Graphics g = Graphics.FromHwnd(previewBox.Handle))
            using (System.Drawing.Pen p1 = new Pen(Color.Black, 2f))
            {
                p1.CustomEndCap = new AdjustableArrowCap(5f, 5f, true);
                SolidBrush d4 = new SolidBrush(Color.Red);
                SolidBrush d3 = new SolidBrush(Color.Black);
                SolidBrush d2 = new SolidBrush(Color.Blue);
                using (System.Drawing.Font fon1 = new Font("微软雅黑", 9f))
                {
                    //画X轴
                    g.DrawLine(p1, ss.X, ss.Y, ee.X, ee.Y);
                    Point xLabel = new Point(ee.X - 50, ee.Y + 5);
                    g.DrawString((string)GetResourceImage(), fon1, d3, xLabel);

                    //画Y轴
                    g.DrawLine(p1, ss.X, ss.Y, top.X, top.Y);
                    Point yLabel = new Point(0, top.Y - 15);
                    g.DrawString((string)GetResourceBitmap(), fon1, d3, yLabel);

                    //画山峰
                    for (int i = 0; i < dataGrid.Rows.Count; i++)
                    {
                        // The spacing is integer division. With an axis span of 250 px and 4 rows,
                        // 250/5 gives 50, so points fall at x = 85, 135, 185 and 235.
                        float xline = ss.X + (ee.X - ss.X) / (dataGrid.Rows.Count + 1) * (i + 1);
                        float yline = ToPixelY(float.Parse(dataGrid.Rows[i].Cells[2].Value.ToString()));
                        pointsLine[i].X = xline;
                        pointsLine[i].Y = yline;
                        // With fewer than 13 points the dots are larger. Selected rows are drawn
                        // blue and one size up, and other rows are drawn red.
                        if (dataGrid.Rows.Count < 13)
                        {
                            if (dataGrid.Rows[i].Selected)
                            {
                                g.FillEllipse(d2, xline - 5, yline - 5, 10, 10);
                            }
                            else
                            {
                                g.FillEllipse(d4, xline - 4, yline - 4, 8, 8);
                            }
                        }
                        else
                        {
                            if (dataGrid.Rows[i].Selected)
                            {
                                g.FillEllipse(d2, xline - 4, yline - 4, 8, 8);
                            }
                            else
                            {
                                g.FillEllipse(d4, xline - 3, yline - 3, 6, 6);
                            }
                        }
                        // The 1-based point number is printed just under the x axis.
                        PointF p4 = new PointF(xline - 3, ss.Y);
                        g.DrawString((i + 1).ToString(), fon1, d3, p4);
                        //显示峰值
                        g.DrawString(dataGrid.Rows[i].Cells[2].Value.ToString(), fon1, d3, new PointF(0f, yline - 6));
                    }
                }
                // DrawLines needs at least two points. The end cap is set to zero so the joining
                // line has no arrowhead.
                if (pointsLine.Length > 1)
                {
                    p1.CustomEndCap = new AdjustableArrowCap(0f, 0f, true);
                    g.DrawLines(p1, pointsLine);
                }
                d4.Dispose();
            }
        }
        /// <summary>
        /// 绘制潮位示意图
        /// </summary>
        public void DrawTideInfo()
        {
            double maxTide = 0, minTide = 0;

            // The table and series are cleared first, so each call rebuilds them from the current
            // grid.
            stationTable.Rows.Clear();

            //获取最大潮位值与最小潮位值，强制转换成双精度
            if (dataGrid.Rows.Count > 0)
            {
                maxTide = double.Parse(dataGrid.Rows[0].Cells[2].Value.ToString());
                minTide = double.Parse(dataGrid.Rows[0].Cells[2].Value.ToString());
            }

            tideChart.Series[0].Points.Clear();

            //获取区间
            foreach (DataGridViewRow dr in dataGrid.Rows)
            {
                // If a row's tide text does not parse, the exception is swallowed, so that row is
                // left out of the table, the chart and the range.
                try
                {
                    DateTime aaa;
                    // The parse result is ignored. When the date and time text does not parse, aaa
                    // is DateTime.MinValue.
                    DateTime.TryParse(dr.Cells[0].Value.ToString() + " " + dr.Cells[1].Value.ToString(), out aaa);
                    double tide = double.Parse(dr.Cells[2].Value.ToString());
                    if (double.Parse(dr.Cells[2].Value.ToString()) > maxTide)
                    {
                        maxTide = double.Parse(dr.Cells[2].Value.ToString());
                    }
                    if (double.Parse(dr.Cells[2].Value.ToString()) < minTide)
                    {
                        minTide = double.Parse(dr.Cells[2].Value.ToString());
                    }

                    stationTable.Rows.Add(aaa, tide);
                    tideChart.Series[0].Points.AddXY(aaa, tide);
                }
                catch (Exception)
                {

                }
            }

            //设置Y轴数值范围
            double min_y = Math.Ceiling(minTide);
            double max_y = Math.Ceiling(maxTide);
            tideChart.ChartAreas[0].AxisY.Minimum = min_y - 1;
            // The minimum is the ceiling of the lowest tide minus 1, and the height is padded to
            // whole steps of 5. For tides from 0.5 to 3.4, min_y is 1 and max_y is 4, so the axis
            // runs from 0 to 0 + (ceil(3/5)+1)*5 = 10.
            tideChart.ChartAreas[0].AxisY.Maximum = min_y - 1 + (Math.Ceiling((max_y - min_y) / 5.0) + 1.0) * 5;

            //绘制序列
            tideChart.Series[0].Points.DataBind(stationTable.AsEnumerable(), "图纸数量", "潮位值(m)", "");
            return;
        }
        private float ToPixelY(float a)
        {
            // Maps a tide to a pixel row so that chartOffset-1 sits on the x axis and chartZoom+1
            // reaches y=15. With a height of 200 and a range of 0.5 to 3.4, the scale is 160/4.9 ≈
            // 32.65, so 0.5 lands at about 142.3 and 3.4 at about 47.7.
            return previewBox.Height - 25 - (previewBox.Height - 40) / (chartZoom - chartOffset + 2) * (a - chartOffset + 1);
        }
        #endregion 测站统计信息

        /// <summary>
        /// When a station row is selected, the TideFile in its Tag is removed from tideManager, the
        /// current file and the grid are cleared, and the row itself is removed.
        /// </summary>
        private void OnRowSelected(object sender, EventArgs e)
        {
            if (dtgvStation.SelectedRows.Count > 0)
            {
                FunctionClass.TideFile tideFile = (FunctionClass.TideFile)dtgvStation.CurrentRow.Tag;
                RemoveTideFromManager(tideManager, tideFile);
                currentFile = null;
                dataGrid.Rows.Clear();
                try
                {
                    // An exception while removing the row is ignored.
                    dtgvStation.Rows.Remove(dtgvStation.CurrentRow);
                }
                catch { }
            }
        }
    }
}
