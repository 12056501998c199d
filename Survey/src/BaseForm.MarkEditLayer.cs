/*
 * Manages a temporary chart layer for editing one mark (point, line or area) and a floating tool
 * window that chooses the edit operation. MarkEditLayer_Init builds the edit layer. When editMark
 * is set, it also opens the tool window that matches the mark's type and shape. Edits on the layer
 * flow back into the mark through EditLayer_ObjectChanged, and operation changes from the tool
 * window set the cursor and status hint, delete the mark, or start point or range editing.
 * MarkEditLayer_Dispose writes the mark back, saves the mark layer data and tears down the layer,
 * handlers and tool window. The state shared across these methods is markEditChartLayer, editMark
 * and markToolForm, and most handlers return early when these are null.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Collector;
using SurveyLib;
using Survey.Controls;
using WeifenLuo.WinFormsUI.Docking;

namespace Survey
{
    /// <summary>
    /// 窗口基类。
    /// </summary>
    public partial class BaseForm : DockContent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MarkEditLayer_Init()
        {
            // An existing edit layer is removed from the viewer and disposed first, so calling
            // Init again replaces the layer instead of adding a second one.
            if (markEditChartLayer != null)
            {
                chartLayersViewer.DeleteLayer(markEditChartLayer);
                markEditChartLayer.Dispose();
                markEditChartLayer = null;
            }

            markEditChartLayer = (ChartLayer)chartLayersViewer.NewLayer();
            // Every change made on the new layer is routed to EditLayer_ObjectChanged, which
            // copies the geometry into editMark.
            markEditChartLayer.ObjectChanged += new EventHandler(EditLayer_ObjectChanged);
            MarkLayer_Reset();
            chartLayersViewer.ActiveLayer = markEditChartLayer;
            ((ChartLayer)chartLayersViewer.ActiveLayer).Tag = null;
            markEditChartLayer.Refresh();
            chartLayersViewer.Invalidate();

            // Without a mark to edit, the layer stays empty and no tool window or cursor handler
            // is set up.
            if (editMark == null)
            {
                return;
            }

            ShowMarkToolForm();
            // This subscription is removed in MarkEditLayer_Dispose, but only on the path where
            // the edit layer still exists.
            this.ViewerCursorChanged += new EventHandler(ChartViewerCursorChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MarkEditLayer_Dispose()
        {
            if (markEditChartLayer != null)
            {
                // Modified is cleared before saving, so the flag set by EditLayer_ObjectChanged
                // does not outlive the save.
                if (editMark != null)
                {
                    // NoDraw is set while its points are trimmed and cleared before the layer
                    // refresh below, which draws the mark again.
                    editMark.NoDraw = true;
                    editMark.Modified = false;
                    // Only curve-shaped lines are trimmed by BreakLine; other lines and all areas
                    // keep every point.
                    if (editMark is MarkLine)
                    {
                        MarkLine line = (MarkLine)editMark;
                        if (line.Shape == MarkLineShape.Curve)
                        {
                            BreakLine(ref line);
                        }
                    }

                    editMark.NoDraw = false;
                    markLayer.Refresh();
                    markLayer.MarkLayerData.Save();
                }

                // The edit layer is removed after the mark is saved, so ClearSelection and the Tag
                // reset that follow act on whatever layer the viewer reports as active at that
                // point.
                chartLayersViewer.DeleteLayer(markEditChartLayer);
                markEditChartLayer.Dispose();
                markEditChartLayer = null;
                editMark = null;
                chartLayersViewer.ActiveLayer.ClearSelection();
                ((ChartLayer)chartLayersViewer.ActiveLayer).Tag = null;
                chartLayersViewer.Invalidate();
                this.ViewerCursorChanged -= new EventHandler(ChartViewerCursorChanged);
            }

            if (markToolForm != null)
            {
                // Closing the tool window raises markToolForm_FormClosed, which puts the viewer
                // back into SelectLayerObject and clears markToolForm.
                markToolForm.Close();
            }

            // The GetType comparison matches MarkForm exactly, not types derived from it.
            if (currentToolForm != null && currentToolForm.GetType() == typeof(MarkForm))
            {
                ((MarkForm)currentToolForm).PrepareDispose();
            }
        }

        /// <summary>
        /// 删除线标识末尾多余的点，使点数满足曲线分段要求。
        /// </summary>
        /// <param name="line">标识线。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BreakLine(ref MarkLine line)
        {
            // Trims the tail so the count becomes 3n+1. For example, 9 points give r = 8 % 3 = 2,
            // so two are removed, leaving 7 points, and (7 - 1) % 3 = 0. With 0 points the C#
            // remainder is -1 and the loop does not run; with 1 point r is 0.
            int r = (line.Count - 1) % 3;
            for (int count = 0; count < r; count++)
            {
                line.RemoveAt(line.Count - 1);
            }
        }

        /// <summary>
        /// 当前工具窗口光标类型改变的事件方法。
        /// 设置光标和状态栏上的提示。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChartViewerCursorChanged(object sender, EventArgs e)
        {
            // Reacts only while the viewer is in SelectLineIntersectPoint; in any other operation
            // the cursor is left as it is.
            if (chartLayersViewer.Operation != Operation.SelectLineIntersectPoint)
            {
                return;
            }

            if (markToolForm == null)
            {
                return;
            }

            // Uses the same mapping as markToolForm_OperationChanged: Select, DeletePoint and
            // SetPoint take cursor entries 11, 12 and 13 with the matching status hint, and any
            // other operation changes nothing.
            MarkToolForm.Operation operation = markToolForm.CurrentOperation;
            if (operation == MarkToolForm.Operation.Select)
            {
                chartLayersViewer.Cursor = chartViewerCursor[11];
                toolStripStatusLabelTip.Text = Properties.Resources.SelectLayerObjectHint;
            }
            else if (operation == MarkToolForm.Operation.DeletePoint)
            {
                chartLayersViewer.Cursor = chartViewerCursor[12];
                toolStripStatusLabelTip.Text = Properties.Resources.MarkLineDeletePointHint;
            }
            else if (operation == MarkToolForm.Operation.SetPoint)
            {
                chartLayersViewer.Cursor = chartViewerCursor[13];
                toolStripStatusLabelTip.Text = Properties.Resources.MarkLineSetPointHint;
            }
        }

        /// <summary>
        /// 编辑图层内容改变的事件处理方法。
        /// 将编辑结果更新到标识。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditLayer_ObjectChanged(object sender, EventArgs e)
        {
            if (editMark == null)
            {
                return;
            }

            // NoDraw is held around UpdateLocation so the mark is not drawn while its location is
            // rewritten from the edit layer's and the viewer's geographic locations.
            editMark.Modified = true;
            editMark.NoDraw = true;
            editMark.UpdateLocation(markEditChartLayer.GeoLocation, chartLayersViewer.GeographicLocation);
            editMark.NoDraw = false;
            // The edit layer is left writable after each change is copied into the mark.
            markEditChartLayer.ReadOnly = false;
        }

        /// <summary>
        /// 编辑工具窗口关闭事件处理方法。
        /// 启动标准选择操作。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void markToolForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field makes the cursor handler, the operation handler and
            // DisposeOperation return early until a new tool window is shown.
            this.chartLayersViewer.Operation = Operation.SelectLayerObject;
            markToolForm = null;
        }

        /// <summary>
        /// 结束编辑工具窗口的当前操作。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisposeOperation()
        {
            if (editMark == null || markToolForm == null)
            {
                return;
            }

            // Only a pending SetPoint or DeletePoint is completed, through EditMarkVertex or
            // DeleteMarkVertex; any other operation needs no completion.
            switch (markToolForm.CurrentOperation)
            {
                case MarkToolForm.Operation.SetPoint:
                    EditMarkVertex();
                    break;
                case MarkToolForm.Operation.DeletePoint:
                    DeleteMarkVertex();
                    break;
            }
        }

        /// <summary>
        /// 按编辑标识的类型创建并显示编辑工具窗口。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowMarkToolForm()
        {
            // Point marks get MarkPointToolForm, circle lines get CircleToolForm and other lines
            // get MarkLineToolForm. Anything else is treated as a MarkArea, where polygons share
            // MarkLineToolForm, rectangles use RectToolForm and circles use CircleToolForm.
            if (editMark is MarkPoint)
            {
                markToolForm = new MarkPointToolForm();
            }
            else if (editMark is MarkLine)
            {
                if (((MarkLine)editMark).Shape == MarkLineShape.Circle)
                {
                    markToolForm = new CircleToolForm();
                }
                else
                {
                    markToolForm = new MarkLineToolForm();
                }
            }
            else
            {
                switch (((MarkArea)editMark).Shape)
                {
                    case MarkAreaShape.Polygon:
                        markToolForm = new MarkLineToolForm();
                        break;
                    case MarkAreaShape.Rectangle:
                        markToolForm = new RectToolForm();
                        break;
                    case MarkAreaShape.Circle:
                        markToolForm = new CircleToolForm();
                        break;
                }
            }

            markToolForm.Owner = this;
            // Centres the window horizontally over workArea, 5 pixels below its top, and converts
            // from client to screen coordinates. For example, workArea Left 0 and Width 800 with a
            // form Width of 200 give client x = 0 + 400 - 100 = 300.
            markToolForm.Location = this.PointToScreen(new Point(workArea.Left + workArea.Width / 2 - markToolForm.Width / 2, workArea.Top + 5));
            markToolForm.FormClosed += new FormClosedEventHandler(markToolForm_FormClosed);
            markToolForm.OperationChanged += new EventHandler(markToolForm_OperationChanged);
            markToolForm.Show();
        }

        /// <summary>
        /// 编辑工具窗口操作改变的事件处理方法。
        /// 设置光标和状态栏提示，执行删除操作。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void markToolForm_OperationChanged(object sender, EventArgs e)
        {
            if (markToolForm == null)
            {
                return;
            }

            MarkToolForm.Operation operation = markToolForm.CurrentOperation;
            // Delete removes editMark from the mark layer data and redraws, but editMark itself is
            // not cleared here.
            if (operation == MarkToolForm.Operation.Delete)
            {
                if (editMark == null)
                {
                    return;
                }

                markLayer.MarkLayerData.DeleteMark(editMark);
                markLayer.Refresh();
                chartLayersViewer.Invalidate();
            }
            else if (operation == MarkToolForm.Operation.Select)
            {
                chartLayersViewer.Cursor = chartViewerCursor[11];
                toolStripStatusLabelTip.Text = Properties.Resources.SelectLayerObjectHint;
            }
            else if (operation == MarkToolForm.Operation.DeletePoint)
            {
                chartLayersViewer.Cursor = chartViewerCursor[12];
                toolStripStatusLabelTip.Text = Properties.Resources.MarkLineDeletePointHint;
            }
            else if (operation == MarkToolForm.Operation.SetPoint)
            {
                chartLayersViewer.Cursor = chartViewerCursor[13];
                toolStripStatusLabelTip.Text = Properties.Resources.MarkLineSetPointHint;

                // The two type checks are independent: circle tool windows start range editing,
                // point tool windows start point editing, and other tool windows only get the
                // cursor and hint.
                if (markToolForm is CircleToolForm)
                {
                    EditRangeMark();
                }

                if (markToolForm is MarkPointToolForm)
                {
                    EditPointMark();
                }
            }
        }
    }
}
