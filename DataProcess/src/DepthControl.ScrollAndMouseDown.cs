/*
 * Handles horizontal scrolling and left-click editing for the depth profile control. A scroll-bar
 * or mouse-wheel change sets recordOffset and rebuilds the sampled records. While a depth-move
 * edit mode is active, it also refits the ruler range to the tail of the filtered data. It then
 * redraws and reports the record bounds through setValueDelegate. Mouse-down maps a click to the
 * nearest filtered record by time, then toggles a sample mark, starts a selection rectangle or
 * selects a depth point, depending on editMode and software type. scrollBase keeps the previous
 * scroll value so each redraw receives only the change since the last event.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector;
using System.Linq;
using HCollector.DataSturct;
using System.Drawing.Drawing2D;

namespace DataProcess
{
    /// <summary>
    /// 剖面图控件
    /// </summary>
    public partial class DepthControl : System.Windows.Forms.UserControl
    {
        #region 方法
        /// <summary>
        /// 滚动位置改变后重新计算标尺范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollRangeChanged(object sender, EventArgs e)
        {
            int lastRecord = 0;
            int firstRecord = 0;
            Range range;
            this.recordOffset = this.hScrollBar1.Value;
            this.RebuildSampledRecords();

            // The ruler is refit only when there is wave data and filtered data, the context menu
            // item is checked, and the edit mode is set and is not multi-line delete.
            if (this.waveData.Count > 0 && this.contextMenuItem.Checked
                && this.editMode != default(SamplingEditModel)
                && this.editMode != SamplingEditModel.DeletMultiSampleline
                && this.filteredData.Count > 0)
            {
                List<ProcessData> SelectedPdata = new List<ProcessData>();
                // Fewer than 10 points are all used; otherwise only the last third is used. For
                // example, 30 points give GetRange(20, 10), which is indices 20–29. With 31
                // points, integer division gives the same range, so index 30 is not included.
                if (this.filteredData.Count < 10)
                {
                    SelectedPdata.AddRange(this.filteredData);
                }
                else
                    SelectedPdata.AddRange(this.filteredData.GetRange(this.filteredData.Count * 2 / 3, this.filteredData.Count / 3));

                double dMax = 0;
                double d = 0;
                // Index 0 of Depth_Edit is used for MoveHightDepth and index 1 for MoveLowDepth.
                // Any other mode leaves dMax and d at 0, which the steps below turn into the range
                // 0..5.
                int edge = -1;
                if (this.editMode == SamplingEditModel.MoveHightDepth)
                    edge = 0;
                else if (this.editMode == SamplingEditModel.MoveLowDepth)
                    edge = 1;
                if (edge >= 0)
                {
                    dMax = SelectedPdata[0].DepthData.Depth_Edit[edge];
                    d = SelectedPdata[0].DepthData.Depth_Edit[edge];
                    foreach (ProcessData item in SelectedPdata)
                    {
                        if (item.DepthData.Depth_Edit[edge] > dMax)
                            dMax = item.DepthData.Depth_Edit[edge];
                        if (item.DepthData.Depth_Edit[edge] < d)
                            d = item.DepthData.Depth_Edit[edge];
                    }
                }
                // A 10% margin is added on each side. For example, d=10 and dMax=30 give a radius
                // of 20, so the range is 8..32.
                double depthRadius = dMax - d;
                range = new Range();
                range.Max = (float)(dMax + depthRadius * .1);
                range.Min = (float)(d - depthRadius * .1);
                // The span is widened to at least 5, split evenly. For example, 9.8..12.2 (span
                // 2.4) gets pad 2.6, giving 8.5..13.5.
                if (range.Max - range.Min < 5f)
                {
                    double pad = 5f - (range.Max - range.Min);
                    range.Min -= (float)(pad / 2d);
                    range.Max += (float)(pad / 2d);
                }
                // A negative minimum shifts the whole range up and keeps its span. For example,
                // -2.5..2.5 becomes 0..5.
                if (range.Min < 0f)
                {
                    range.Max -= range.Min;
                    range.Min = 0f;
                }
                // At scroll position zero, the computed range is discarded in favor of baseRange.
                if (this.recordOffset == 0)
                    range = this.baseRange;
                this.RulerRange = range;
            }

            // The redraw is given the difference from the previous scroll value. This only works
            // because scrollBase is updated at the end of this method.
            DrawWaveAtOffset(this.depthDrawer, this.hScrollBar1.Value - this.scrollBase);
            // On H1 the wave is always refreshed and the map invalidated. Other types refresh the
            // wave only while editing, then invalidate the list.
            if (HiMaxSys.SoftwareType == HiMaxType.H1)
            {
                InvokeRefreshWave(this.depthDrawer);
                this.InvalidateMap();
            }
            else
            {
                if (this.contextMenuItem.Checked && this.editMode != default(SamplingEditModel))
                    InvokeRefreshWave(this.depthDrawer);
                this.InvalitListE();
            }

            if (this.waveData.Count > 0)
            {
                // firstRecord and lastRecord come from the first and last wave entries. With no
                // wave data both stay 0.
                firstRecord = GetWaveRecordNumber(this.waveData[0]);
                lastRecord = GetWaveRecordNumber(this.waveData[this.waveData.Count - 1]);
            }
            if (this.setValueDelegate != null)
            {
                // The arguments are passed in the order offset, anchor, last, first; the last
                // record comes before the first.
                this.setValueDelegate(this.recordOffset, this.anchorIndex, lastRecord, firstRecord);
            }
            this.scrollBase = this.hScrollBar1.Value;
        }

        /// <summary>
        /// 鼠标滚轮滚动测深图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseWheelScroll(object sender, MouseEventArgs e)
        {
            // A positive delta moves 100 units toward Maximum, a negative or zero delta moves 100
            // toward Minimum. Both are clamped so Value stays within bounds.
            if (e.Delta > 0)
            {
                if (hScrollBar1.Value + 100 > hScrollBar1.Maximum)
                    hScrollBar1.Value = hScrollBar1.Maximum;
                else
                    hScrollBar1.Value += 100;
            }
            else
            {
                if (hScrollBar1.Value - 100 < hScrollBar1.Minimum)
                    hScrollBar1.Value = hScrollBar1.Minimum;
                else
                    hScrollBar1.Value -= 100;
            }
        }

        /// <summary>
        /// 判断点是否在显示范围内，并取得最近的测深点
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool TryHitSample(Point pt, ref int o)
        {
            int count = filteredData.Count;
            // Clicks on the ruler strip at the right edge (plus 2 pixels) or below the control
            // height are rejected.
            if (pt.X >= GetControlWidth(depthDrawer) - GetRulerWidth(depthDrawer) - 2)
                return false;
            if (pt.Y >= ReadControlHeight(depthDrawer))
                return false;
            if (count <= 0)
                return false;
            int index = 0;
            // The click's X is turned into milliseconds with T_Scale and Offset, then added to the
            // first record's time. For example, X=200, T_Scale=0.5 and Offset=100 give 300 ms
            // after the first record.
            TimeSpan span = TimeSpan.FromMilliseconds(pt.X / T_Scale - Offset);
            DateTime o_value = filteredData[0].OriginalData.Time + span;
            // Every adjacent pair is scanned, and a later match overwrites an earlier one. An
            // exact tie goes to the later record. If the time falls before the first record, no
            // pair matches and index stays 0.
            for (int i = 0; i < count - 1; i++)
            {
                if (o_value >= filteredData[i].OriginalData.Time && o_value <= filteredData[i + 1].OriginalData.Time)
                {
                    TimeSpan before = (o_value - filteredData[i].OriginalData.Time).Duration();
                    TimeSpan after = (o_value - filteredData[i + 1].OriginalData.Time).Duration();
                    if (before < after)
                        index = i;
                    else
                        index = i + 1;
                }
            }
            if (index >= count)
                return false;
            if (index < 0)
                return false;
            // Times after the last record are rejected. With a single record the loop does not
            // run, so index is 0 whenever the time is not past it.
            if (o_value > filteredData[count - 1].OriginalData.Time)
                return false;
            // o is relative to filteredData; callers add anchorIndex to reach the full list.
            o = index;
            return true;
        }

        /// <summary>
        /// 鼠标按钮按下事件
        /// </summary>
        /// <param name="o"></param>
        /// <param name="ed"></param>
        void pictureBox1_MouseDown(object o, MouseEventArgs ed)
        {
            int _index;
            ProcessData dp = null;
            switch (ed.Button)
            {
                case MouseButtons.Left:
                    {
                        // The drag start X is stored on every left click, whatever the edit mode.
                        this.dragStartX = ed.X;
                        _index = 0;
                        // In add-sample mode the clicked record is toggled. A sampled record
                        // becomes unsampled and is marked "*", otherwise it is sampled and marked
                        // "+". Non-H1 uses HitTestSample, H1 uses TryHitSample.
                        if (this.editMode == SamplingEditModel.AddSamplline)
                        {
                            if (HiMaxSys.SoftwareType != HiMaxType.H1)
                            {
                                if (!this.HitTestSample(ed.Location, ref _index))
                                    return;
                                this.selectedIndex = this.anchorIndex + _index;
                                // Any exception from the toggle, such as an index past the end of
                                // processDataList, is swallowed. The list is still invalidated
                                // afterwards.
                                try
                                {
                                    if (this.processDataList[selectedIndex].IsSampled)
                                    {
                                        this.processDataList[selectedIndex].IsSampled = false;
                                        this.processDataList[selectedIndex].MarkStr = "*";
                                    }
                                    else
                                    {
                                        this.processDataList[selectedIndex].IsSampled = true;
                                        this.processDataList[selectedIndex].MarkStr = "+";
                                    }
                                }
                                catch
                                {
                                }
                                this.InvalitListE();
                            }
                            else
                            {
                                // The H1 path has no exception guard around the toggle, and it
                                // invalidates the map instead of the list.
                                if (!this.TryHitSample(ed.Location, ref _index))
                                    return;
                                this.selectedIndex = this.anchorIndex + _index;
                                if (this.processDataList[selectedIndex].IsSampled)
                                {
                                    this.processDataList[selectedIndex].IsSampled = false;
                                    this.processDataList[selectedIndex].MarkStr = "*";
                                }
                                else
                                {
                                    this.processDataList[selectedIndex].IsSampled = true;
                                    this.processDataList[selectedIndex].MarkStr = "+";
                                }
                                MarkMapInvalid(this.depthDrawer);
                            }
                        }
                        else if (editMode == SamplingEditModel.DeletMultiSampleline)
                        {
                            // Starts the multi-delete rectangle at the click point. Its origin X
                            // is made relative to the plot's left edge, and Y is pinned to the
                            // plot top.
                            this.depthBounds = new Rectangle();
                            this.depthBounds.X = ed.X;
                            this.depthBounds.Y = ed.Y;
                            this.dragBoxOrigin = new Point(ed.X - this.plotBounds.Left, this.plotBounds.Top);
                        }
                        else if (this.HitTestDepthEdit(ed.Location, ref _index))
                        {
                            this.selectedIndex = this.anchorIndex + _index;
                            // The bound is checked against the list the clicked record is read
                            // from: filteredData on the H1 path, processDataList otherwise.
                            if (this.selectedIndex < (HiMaxSys.SoftwareType == HiMaxType.H1 ? this.filteredData.Count : this.processDataList.Count) && this.mouseDownDelegate != null)
                            {
                                if (HiMaxSys.SoftwareType == HiMaxType.H1)
                                {
                                    dp = this.filteredData[selectedIndex];
                                }
                                else
                                    dp = this.processDataList[selectedIndex];
                                // The delegate is told about the selected record before the
                                // control is repainted.
                                this.mouseDownDelegate(this, dp);
                                RepaintControl(this.depthDrawer);

                                // A red 10x10 square is drawn directly onto the drawer's graphics.
                                // It is centered at the record's first original position, shifted
                                // down by the chart top.
                                DrawDepth.DepthPoint p = new DrawDepth.DepthPoint();
                                depthDrawer.DeptToPos(dp, ref p);
                                Point p2 = p.OrgionalPos[0];
                                Rectangle cdi = GetChartRect(this.depthDrawer);
                                int top = cdi.Top;
                                using (Graphics graphics = (Graphics)OpenGraphics(this.depthDrawer))
                                {
                                    using (Pen pen1 = new Pen(Color.Red, 2f))
                                    {
                                        graphics.DrawRectangle(pen1, p2.X - 5, p2.Y - 5 + top, 10, 10);
                                    }
                                }
                            }
                            // dragActive is set for any depth-edit hit, even when the index is out
                            // of bounds or no delegate is attached.
                            this.dragActive = true;
                        }

                        break;
                    }
                // Buttons other than left are ignored.
                default:
                    break;
            }
        }
        #endregion
    }
}
