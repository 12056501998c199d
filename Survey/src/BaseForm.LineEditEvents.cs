/*
 * Lets the user edit the vertices of a line or polygon on the chart viewer, and builds and frees
 * the viewer's custom cursors. A mouse-down within 10 pixels of a visible vertex does one of three
 * things, chosen by EditLineOperation: it starts a drag by storing the vertex index in the edit
 * layer's Tag, deletes the vertex, or opens a dialog to set its coordinates. While the Tag holds
 * an index, the cursor redraw draws segments from the neighbouring vertices to the cursor position
 * kept in the cursor layer's Tag. Mouse-up stores the position as the vertex and clears the Tag.
 * Cursors are created once into chartViewerCursor, guarded by cursorsCreated, and DisposeCursors
 * releases them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using Collector;
using WeifenLuo.WinFormsUI.Docking;
using Survey.Controls;
using ControlLib;
using HCollector.DataSturct;

namespace Survey
{
    /// <summary>
    /// 窗体基类，包含了一些公共的属性和方法
    /// </summary>
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// 海图光标改变时触发的事件
        /// </summary>
        public event EventHandler ViewerCursorChanged
        {
            // Adds a handler without a lock. It reads the delegate, builds the combined delegate
            // and publishes it with CompareExchange, and retries if another thread changed the
            // field in between.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler current = this.viewerCursorChangedHandler;

                EventHandler original;

                do
                {
                    original = current;

                    current = Interlocked.CompareExchange<EventHandler>(ref this.viewerCursorChangedHandler, (EventHandler)Delegate.Combine(original, value), original);
                }
                while (current != original);
            }
            // Removes a handler with the same compare-and-retry loop as add, so concurrent
            // subscribe and unsubscribe calls don't lose each other's changes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler current = this.viewerCursorChangedHandler;

                EventHandler original;

                do
                {
                    original = current;

                    current = Interlocked.CompareExchange<EventHandler>(ref this.viewerCursorChangedHandler, (EventHandler)Delegate.Remove(original, value), original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// 画线或者多边形时的图层鼠标重绘事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LineEditLayer_CursorRedraw()
        {
            // 鼠标当前位置
            PointXY pxy;

            IntPtr hdc;

            // 正在编辑的点索引
            int editIndex;

            int selectedIndex;

            List<Point> points;

            int pen, oldPen, oldBkMode;

            Point[][] ps;

            Point[] p;

            // With no cursor position recorded, this returns before the cursor layer is cleared.
            if (this.chartLayersViewer.CursorLayer.Tag == null)
            {
                return;
            }

            // The layer is cleared before the edit layer's Tag is checked, so old segments are
            // erased even when no vertex is being dragged.
            this.chartLayersViewer.CursorLayer.ClearContent(false);

            pxy = (PointXY)this.chartLayersViewer.CursorLayer.Tag;

            hdc = this.chartLayersViewer.CursorLayer.Hdc;

            if (this.lineEditChartLayer.Tag == null)
            {
                return;
            }

            // 捕捉点
            if (this.CanCatchPort && CatchPoint(chartLayersViewer.CalWndPoint(pxy), ref pxy))
            {
                DrawCatchPoint(hdc, chartLayersViewer.CalWndPoint(pxy));
            }

            // The Tag holds the vertex index that LineEditLayer_MouseDown stored in MovePoint
            // mode.
            editIndex = (int)this.lineEditChartLayer.Tag;

            // Guards against a stale index, for example one left after a DeletePoint shrank the
            // list.
            if (editIndex < 0 || editIndex >= this.editLinePoints.Count)
            {
                return;
            }

            // Collects up to three window points: the previous vertex, the cursor and the next
            // vertex. Dragging index 0 of four vertices gives [cursor, vertex 1]; a one-vertex
            // list gives only the cursor, which is rejected below.
            points = new List<Point>();

            // 前一个点
            if (editIndex - 1 >= 0)
            {
                points.Add(chartLayersViewer.CalWndPoint(this.editLinePoints[editIndex - 1]));
            }

            points.Add(chartLayersViewer.CalWndPoint(pxy));

            // 后一个点
            if (editIndex + 1 < this.editLinePoints.Count)
            {
                points.Add(chartLayersViewer.CalWndPoint(this.editLinePoints[editIndex + 1]));
            }

            if (points.Count <= 1)
            {
                return;
            }

            // Per the Win32 constants, style 1 makes a dashed pen one pixel wide, and background
            // mode 1 is transparent, so the gaps between dashes stay unfilled.
            pen = WindowsAPI.GDI.CreatePen(1, 1, WindowsAPI.GDI.RGB(252, 127, 68));

            oldPen = WindowsAPI.GDI.SelectObject(hdc, pen);

            oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);

            // Each point run returned for the view rectangle is drawn as its own polyline.
            ps = ChartLayer.PixPartPointsTranslate(points.ToArray(), chartLayersViewer.ViewRect());

            for (selectedIndex = 0; selectedIndex < ps.Length; selectedIndex++)
            {
                p = ps[selectedIndex];

                WindowsAPI.GDI.Polyline(hdc, p, p.Length);
            }

            // The old background mode and pen are restored before the pen is deleted, because a
            // pen can't be deleted while it is still selected into the DC.
            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);

            WindowsAPI.GDI.SelectObject(hdc, oldPen);

            WindowsAPI.GDI.DeleteObject(pen);
        }

        /// <summary>
        /// 线或多边形编辑时的鼠标按下事件
        /// </summary>
        /// <param name="pos"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LineEditLayer_MouseDown(PointXY pos)
        {
            // 索引
            int i;

            // 鼠标按下的屏幕位置
            Point dpos;

            Rectangle viewerRectangle;

            PointXY po;

            Point dp;

            CoordInputForm coord;

            PointXY temp;

            PointXY result;

            // Vertices are compared in window pixels, so the 10-pixel hit tolerance stays the same
            // at every zoom level.
            dpos = chartLayersViewer.CalWndPoint(pos);

            if (this.editLinePoints == null)
            {
                return;
            }

            // 遍历所有点，比较屏幕上的点位置
            for (i = 0; i < this.editLinePoints.Count; i++)
            {
                // The first vertex in list order that passes both tests wins, so among overlapping
                // vertices the lowest index is chosen.
                po = this.editLinePoints[i];

                dp = chartLayersViewer.CalWndPoint(po);

                viewerRectangle = chartLayersViewer.ViewRect();

                // Vertices outside the visible view are skipped so they can't be hit.
                if (!viewerRectangle.Contains(dp))
                {
                    continue;
                }

                // 附近有点则进入编辑状态
                if (Math.Abs(dp.X - dpos.X) < 10 && Math.Abs(dp.Y - dpos.Y) < 10)
                {
                    // MovePoint only records the index; the vertex itself is updated in
                    // LineEditLayer_MouseUp.
                    if (this.EditLineOperation == LineToolForm.Operation.MovePoint)
                    {
                        this.lineEditChartLayer.Tag = i;

                        this.lineEditChartLayer.UpdateLayerContent();

                        this.chartLayersViewer.Refresh();

                        return;
                    }

                    // The vertex is removed at once, with no lower limit on how many vertices
                    // remain.
                    if (this.EditLineOperation == LineToolForm.Operation.DeletePoint)
                    {
                        this.editLinePoints.RemoveAt(i);

                        this.lineEditChartLayer.UpdateLayerContent();

                        this.chartLayersViewer.Refresh();

                        return;
                    }

                    // Any other operation ignores the hit and ends the search.
                    if (this.EditLineOperation != LineToolForm.Operation.SetPoint)
                    {
                        return;
                    }

                    // 获取对应的平面坐标
                    temp = new PointXY();

                    // The stored vertex is converted with BLtoxy for the dialog, and the value the
                    // user enters is converted back with xytoBL, so the list keeps the form it
                    // already had.
                    HiMaxSys.CurrentCoord.BLtoxy(po.dNorth, po.dEast, ref temp.dNorth, ref temp.dEast);

                    coord = new CoordInputForm(temp);

                    // The dialog opens at the click position, converted to screen coordinates.
                    coord.Location = chartLayersViewer.PointToScreen(dpos);

                    // If the dialog is cancelled, the vertex is left unchanged.
                    if (coord.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    result = new PointXY();

                    HiMaxSys.CurrentCoord.xytoBL(coord.InputCoord.dNorth, coord.InputCoord.dEast, ref result.dNorth, ref result.dEast);

                    this.editLinePoints[i] = result;

                    this.lineEditChartLayer.UpdateLayerContent();

                    this.chartLayersViewer.Refresh();

                    return;
                }
            }
        }

        /// <summary>
        /// 线或者多边形拖动点结束事件
        /// </summary>
        /// <param name="pos"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void LineEditLayer_MouseUp(PointXY pos)
        {
            // 拖动的点索引
            int index;

            // Snapping works in window pixels, and CatchPoint may replace pos by ref before it is
            // stored.
            Point temp = chartLayersViewer.CalWndPoint(pos);

            // 捕捉点
            if (CanCatchPort)
            {
                CatchPoint(temp, ref pos);
            }

            // Without a drag in progress (Tag null), mouse-up does nothing beyond snapping.
            if (this.editLinePoints == null || this.lineEditChartLayer.Tag == null)
            {
                return;
            }

            index = (int)this.lineEditChartLayer.Tag;

            if (index < 0 || index >= this.editLinePoints.Count)
            {
                return;
            }

            // 更新点位置
            this.editLinePoints[index] = pos;

            // Clearing the Tag ends the drag, so LineEditLayer_CursorRedraw stops drawing
            // segments.
            this.lineEditChartLayer.Tag = null;

            this.lineEditChartLayer.UpdateLayerContent();

            this.chartLayersViewer.Refresh();
        }

        /// <summary>
        /// 生成以指定点为焦点的光标
        /// </summary>
        /// <param name="lineCatch"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Cursor GetCatchCursor(Bitmap lineCatch, Point p)
        {
            // Puts image point p at the center of a canvas twice the image size, where the cursor
            // built from the icon takes its hotspot. For a 32×32 image and p (16,16), the canvas
            // is 64×64 and the image is drawn at (16,16), so p lands at (32,32).
            int i, j;

            i = p.X;

            j = p.Y;

            Bitmap hotbmp = new Bitmap(lineCatch.Width * 2, lineCatch.Height * 2);

            Graphics gp;

            gp = Graphics.FromImage(hotbmp);

            // A fully transparent fill keeps the extra canvas area invisible around the cursor
            // image.
            gp.Clear(Color.FromArgb(0, 255, 255, 255));

            gp.DrawImage(lineCatch, hotbmp.Width / 2 - i, hotbmp.Height / 2 - j, lineCatch.Width, lineCatch.Height);

            // The icon handle stays with the cursor; DisposeCursors later frees it with
            // DestroyIcon.
            Cursor cursor = new Cursor(hotbmp.GetHicon());

            gp.Dispose();

            hotbmp.Dispose();

            return cursor;
        }

        /// <summary>
        /// 初始化海图图形光标
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InitViewerCursor()
        {
            // The fourteen cursors (indices 0–13) are built only once, but UpdateViewerCursor runs
            // on every call.
            if (!this.cursorsCreated)
            {
                // The Point is the hotspot position within each resource image.
                chartViewerCursor[0] = GetCatchCursor(Survey.Properties.Resources.line3_start_end, new Point(16, 16));

                chartViewerCursor[1] = GetCatchCursor(Survey.Properties.Resources.Cross, new Point(2, 4));

                chartViewerCursor[2] = GetCatchCursor(Survey.Properties.Resources.Polygon3_plug, new Point(13, 13));

                chartViewerCursor[3] = GetCatchCursor(Survey.Properties.Resources.line3_plug, new Point(13, 13));

                chartViewerCursor[4] = GetCatchCursor(Survey.Properties.Resources.line3_catch_point, new Point(5, 5));

                chartViewerCursor[5] = GetCatchCursor(Survey.Properties.Resources.line3_catch_middle, new Point(4, 10));

                chartViewerCursor[6] = GetCatchCursor(Survey.Properties.Resources.line3_move, new Point(4, 30));

                chartViewerCursor[7] = GetCatchCursor(Survey.Properties.Resources.polygon2_catch_middle, new Point(16, 16));

                chartViewerCursor[8] = GetCatchCursor(Survey.Properties.Resources.line3_insert, new Point(0, 32));

                chartViewerCursor[9] = GetCatchCursor(Survey.Properties.Resources.Delete, new Point(0, 32));

                chartViewerCursor[10] = GetCatchCursor(Survey.Properties.Resources.Hollow, new Point(0, 32));

                chartViewerCursor[11] = GetCatchCursor(Survey.Properties.Resources.NO, new Point(1, 1));

                chartViewerCursor[12] = GetCatchCursor(Survey.Properties.Resources.reload, new Point(1, 1));

                chartViewerCursor[13] = GetCatchCursor(Survey.Properties.Resources.DecodeTarget, new Point(1, 1));

                this.cursorsCreated = true;
            }

            this.UpdateViewerCursor();
        }

        /// <summary>
        /// 释放海图页面鼠标图形资源
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DisposeCursors()
        {
            // 索引
            int i;

            if (this.cursorsCreated)
            {
                // The flag is reset first so a later InitViewerCursor rebuilds the cursors.
                this.cursorsCreated = false;

                // The viewer is switched to the default cursor before the custom cursors are
                // destroyed, so it no longer points at them.
                this.chartLayersViewer.Cursor = Cursors.Default;

                for (i = 0; i < chartViewerCursor.Length; i++)
                {
                    // The icon handle is destroyed explicitly before the Cursor object is
                    // disposed.
                    WindowsAPI.GDI.DestroyIcon(chartViewerCursor[i].Handle);

                    chartViewerCursor[i].Dispose();
                }
            }
        }
    }
}
