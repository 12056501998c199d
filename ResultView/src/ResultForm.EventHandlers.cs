/*
 * Reacts to the result window's events. File data from the result manager becomes grid vertices
 * and a data extent. Contours are traced on a worker thread behind a modal loading dialog. The
 * mouse drives panning, section line drawing, section picking and a rubber band screen capture.
 * Layer redraw handlers paint into each layer's device context and clear its IsNull flag. Most
 * handlers branch on chartLayersViewer.CurrentOperation, which the section tool windows set and a
 * right click or an operation end returns to Pan, while ResultFileManagerForm.isHandSelect
 * overrides the other mouse handling whenever it is set.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ResultView.FunctionClass;
using Collector;
using Survey;
using ControlLib;
using SCollector.FunctionClass;
using ResultView.Controls;
using System.Collections.Generic;

namespace ResultView
{
    public partial class ResultForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResultForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CloseCurrentToolForm returning false means the open tool window refused to close, so
            // the main window is kept open as well.
            if (!base.CloseCurrentToolForm())
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void PointLayer_Redraw(object sender, EventArgs e)
        {
            // With no vertices nothing is drawn and the IsNull flags of both layers are left as
            // they are.
            if (vertices == null || vertices.Count == 0)
            {
                return;
            }

            Graphics gfx = Graphics.FromHdc(pointLayer.LayerDC);
            try
            {
                // Dots are drawn only when every contour display is off, so turning on lines, fill
                // or marks hides the dots and leaves the contour layer to show the data.
                if (!contourLayer.IsContourLineShown && !contourLayer.IsFillRegionShown && !contourLayer.IsMarkMessageShown)
                {
                    DrawVertices(gfx);
                }
            }
            finally
            {
                if (gfx != null)
                    gfx.Dispose();
            }

            // IsNull is cleared on both layers whenever vertices exist, whether or not the dots
            // were drawn.
            pointLayer.IsNull = false;
            contourLayer.IsNull = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FlyToGrid(double gridX, double gridY)
        {
            // FlyTo takes coordinate values, so the grid position is converted first and the view
            // keeps its current scale.
            PointXY k;
            k = this.chartLayersViewer.CoordinateLayer.GridToCoord(gridX, gridY);
            this.chartLayersViewer.CoordinateLayer.FlyTo(k.dNorth, k.dEast, this.chartLayersViewer.CoordinateLayer.CurrentScale);
            this.chartLayersViewer.Invalidate();
        }

        #region MarkPoint
        /// <summary>
        /// 在图层上绘制标记点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawVertices(Graphics g)
        {
            // Only vertices that land inside the viewer's visible client area are drawn.
            Rectangle bounds = new Rectangle(new Point(0, 0), this.chartLayersViewer.Size);
            Point lastPoint = new Point();
            Point screenPoint;
            foreach (Vertex vertex in this.vertices)
            {
                screenPoint = this.chartLayersViewer.CoordinateLayer.GridToScreen(new PointXY(vertex.X, vertex.Y));
                if (bounds.Contains(screenPoint) == false)
                {
                    continue;
                }

                // Thins dense data: a vertex within 5 pixels of the last drawn dot in both
                // directions is skipped, so after a dot at (100, 100) a vertex at (103, 98) is
                // skipped and one at (106, 100) is drawn. Only the last drawn dot is compared, and
                // because lastPoint starts at (0, 0), a first vertex within 5 pixels of the top
                // left corner is skipped too.
                if (Math.Abs(lastPoint.X - screenPoint.X) < 5 && Math.Abs(lastPoint.Y - screenPoint.Y) < 5)
                {
                    continue;
                }

                // Draws a one pixel circle centred on the screen point.
                g.DrawEllipse(Pens.Black, screenPoint.X - 0.5f, screenPoint.Y - 0.5f, 1f, 1f);
                lastPoint = screenPoint;
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResultFileManagerForm_ResetTrigulation(double step)
        {
            // The dialog is shown modally on this thread further down, so this method returns only
            // after the worker closes it.
            Survey.Controls.LoadingForm loadingDlg = new Survey.Controls.LoadingForm();
            loadingDlg.LabelText = Properties.Resources.q1vQyW5cvQ();

            // Triangulation and contour tracing run off the UI thread; only the redraw, the zoom
            // and the dialog close are marshalled back through Invoke.
            Thread thread = new Thread(new ThreadStart(delegate
            {
                Thread.Sleep(100);
                this.TraceContour(step);
                // Invoke needs the window handle, so the UI step runs only once the handle exists.
                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler(delegate
                    {
                        contourLayer.Invalidate();
                        // After tracing, the view zooms to the data extent unless that extent has
                        // zero height or width.
                        if (this.dataArea.Height != 0d && this.dataArea.Width != 0d)
                        {
                            this.chartLayersViewer.ZoomView(this.dataArea);
                        }
                        loadingDlg.Close();
                        this.chartLayersViewer.Focus();
                    }));
                }
            }));

            // The worker takes the UI thread's culture so that formatting and resource lookups on
            // it match the UI.
            thread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            thread.Start();
            loadingDlg.ShowDialog();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TraceContour(double step)
        {
            Triangulation triangulation;
            // A null collection leaves the contour layer untouched.
            if (vertices != null)
            {
                // A new triangulation is built from every vertex on each call, so a changed step
                // retraces from scratch.
                triangulation = new Triangulation();
                foreach (Vertex vertex in vertices)
                {
                    triangulation.AddARecord(vertex);
                }
                triangulation.Triangulate();
                contourLayer.TraceContourLine(triangulation, step);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResultFileManagerForm_ResultDataChanged(ResFileInfo[] files)
        {
            // The previous load is replaced, not added to.
            this.vertices.Clear();
            // The section heights are taken from the same checked files.
            this.sectionManager.ResData = files;
            foreach (ResFileInfo file in files)
            {
                for (int i = 0; i < file.Points.Length; i++)
                {
                    // Each sample's SampleB and SampleL values are converted to grid units. The
                    // vertex takes the grid north as its X and the grid east as its Y, and its
                    // value comes from GetReslut with true.
                    PointXY gridPoint = this.chartLayersViewer.CoordinateLayer.CoordToGrid(file.Points[i].OrgData.SampleB, file.Points[i].OrgData.SampleL);
                    this.vertices.AddItem(new FunctionClass.Vertex(gridPoint.dNorth, gridPoint.dEast, file.GetReslut(file.Points[i], true)));
                }
            }
            // The extent is rebuilt from the vertex ranges: the maxima give the north and east
            // edges and the minima give the south and west edges, each converted back from grid to
            // coordinate values.
            this.dataArea = new AreaRect();
            PointXY maxPoint = this.chartLayersViewer.CoordinateLayer.GridToCoord(this.vertices.XRange.Max, this.vertices.YRange.Max);
            PointXY minPoint = this.chartLayersViewer.CoordinateLayer.GridToCoord(this.vertices.XRange.Min, this.vertices.YRange.Min);
            this.dataArea.ToNorth = maxPoint.dNorth;
            this.dataArea.ToEast = maxPoint.dEast;
            this.dataArea.ToSouth = minPoint.dNorth;
            this.dataArea.ToWest = minPoint.dEast;
            // The view zooms to the data only on the first load; later loads keep the user's
            // current view.
            if (this.hasFileData == false)
            {
                this.hasFileData = true;
                ZoomAllButton_Click(new object(), new EventArgs());
            }

            this.chartLayersViewer.Invalidate();
            this.chartLayersViewer.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResultFileManagerForm_CountourParameterChanged(CountourParameter parameter)
        {
            // These flags also control PointLayer_Redraw, which shows the dots only while all
            // three are off.
            contourLayer.IsContourLineShown = parameter.EnableDrawContour;
            contourLayer.IsFillRegionShown = parameter.EnableFillRegion;
            contourLayer.IsMarkMessageShown = parameter.EnableDrawMark;
            contourLayer.Invalidate();
            this.chartLayersViewer.Invalidate();
            this.chartLayersViewer.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChartLayersViewer_OperationStart(object sender, EventArgs e)
        {
            UpdateViewerCursor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChartLayersViewer_OperationEnd(object sender, EventArgs e)
        {
            // Every finished viewer operation falls back to panning.
            chartLayersViewer.CurrentOperation = Operation.Pan;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChartLayersViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // While hand selection is on, a press starts the rubber band rectangle and no other
            // button handling runs.
            if (ResultFileManagerForm.isHandSelect)
            {
                isSubSelecting = true;
                BeginSelectRect(e.Location);
                selectStartPoint = e.Location;
                chartLayersViewer.IsHandSelect = true;
                return;
            }

            if (e.Button == MouseButtons.Middle)
            {
                // The middle button switches to the second viewer cursor while it is held; MouseUp
                // restores the cursor through UpdateViewerCursor.
                chartLayersViewer.Cursor = chartViewerCursor[1];
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right click ends a section line in progress and hands its points to
                // sectionManager as a new section. Any right click then returns the viewer to Pan.
                if (chartLayersViewer.CurrentOperation == Operation.DrawSectionLine)
                {
                    sectionManager.Add(sectionLayer.CurrLine.ToArray());
                    sectionLayer.Invalidate();
                    chartLayersViewer.Invalidate();
                    chartLayersViewer.Focus();
                }
                chartLayersViewer.CurrentOperation = Operation.Pan;
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (chartLayersViewer.CurrentOperation == Operation.DrawSectionLine)
                {
                    // Each left click adds a vertex in coordinate values; CursorLayer_Redraw draws
                    // the rubber line from the last vertex added.
                    PointXY point = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);
                    sectionLayer.CurrLine.Add(point);
                }
                else if (chartLayersViewer.CurrentOperation == Operation.SelectSection && sectionManager.Select(e.Location))
                {
                    // The picked section becomes current; the cross section window, hidden while it
                    // waits for its centre line, gets it.
                    if (sectionSettingHorizon != null && !sectionSettingHorizon.IsDisposed && !sectionSettingHorizon.Visible)
                    {
                        sectionSettingHorizon.CenterSection = sectionManager.CurrSection as SectionBaseStruct;
                    }
                    sectionLayer.Invalidate();
                }
                chartLayersViewer.Invalidate();
                chartLayersViewer.Focus();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChartLayersViewer_MouseMove(object sender, MouseEventArgs e)
        {
            if (ResultFileManagerForm.isHandSelect)
            {
                if (isSubSelecting)
                {
                    UpdateSelectRect(e.Location);
                }
                return;
            }

            // Moves are throttled: an event is dropped when it is under 3 pixels from the last
            // handled point in both directions, or when it comes within 50 ms of the last handled
            // event. lastMoveTick and lastMousePoint are updated only when an event is handled.
            if (Math.Abs(lastMousePoint.X - e.X) < 3 && Math.Abs(lastMousePoint.Y - e.Y) < 3)
            {
                return;
            }
            if (Math.Abs(Environment.TickCount - lastMoveTick) < 50)
            {
                return;
            }

            PointXY coord = chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);
            UpdateCursorCoord(coord);
            lastMoveTick = Environment.TickCount;
            lastMousePoint = e.Location;
            // The coordinate is stored on the cursor layer for CursorLayer_Redraw to read.
            chartLayersViewer.CursorLayer.Tag = coord;
            chartLayersViewer.UpdateCursorLayerToScreen();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChartLayersViewer_MouseUp(object sender, MouseEventArgs e)
        {
            // Outside hand selection only a middle button release matters; it restores the cursor
            // that MouseDown changed.
            if (!ResultFileManagerForm.isHandSelect)
            {
                if (e.Button == MouseButtons.Middle)
                {
                    UpdateViewerCursor();
                }
                return;
            }

            // Releases the cursor confinement set in BeginSelectRect.
            Cursor.Clip = Rectangle.Empty;
            isSubSelecting = false;
            // The frame is drawn reversibly, so drawing it again at the same place erases it
            // before the capture.
            DrawSelectRect();

            // The capture origin is the top left corner of the selection in screen pixels. The
            // frame is held in form client coordinates and is mapped to the screen here.
            Point screenPoint = selectRect.Location;
            // Dragging up or left leaves a negative width or height, so the corner is shifted by
            // it: an X of 300 with a width of -120 gives a left edge of 180.
            if (selectRect.Width < 0)
            {
                screenPoint.X = selectRect.X + selectRect.Width;
            }
            if (selectRect.Height < 0)
            {
                screenPoint.Y = selectRect.Y + selectRect.Height;
            }
            screenPoint = this.PointToScreen(screenPoint);

            string fileName = "";
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "FILTER_PLACEHOLDER|*.*";
                // Cancelling ends hand selection and shows the result manager again without
                // capturing anything.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    selectRect = Rectangle.Empty;
                    resultFileManagerForm.Visible = true;
                    ResultFileManagerForm.isHandSelect = false;
                    chartLayersViewer.IsHandSelect = false;
                    return;
                }
                fileName = dialog.FileName;
            }

            Thread.Sleep(200);
            if (fileName == string.Empty)
            {
                return;
            }

            Rectangle rect = selectRect;
            int width = Math.Abs(rect.Width);
            int height = Math.Abs(rect.Height);
            // A zero sized selection saves nothing, but the state below is still reset.
            if (width > 0 && height > 0)
            {
                Bitmap bitmap = new Bitmap(width, height);
                // Copies the screen pixels as they are at this moment, so whatever is currently
                // shown over the area is what gets captured.
                Graphics.FromImage(bitmap).CopyFromScreen(screenPoint, new Point(0, 0), new Size(width, height));
                bitmap.Save(fileName);
            }

            // Ends hand selection and brings the result manager window back.
            selectRect = Rectangle.Empty;
            resultFileManagerForm.Visible = true;
            ResultFileManagerForm.isHandSelect = false;
            chartLayersViewer.IsHandSelect = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CursorLayer_Redraw(object sender, EventArgs e)
        {
            // The rubber line is drawn only while a section line is being drawn, that line has at
            // least one vertex, and MouseMove has stored a cursor coordinate.
            if (chartLayersViewer.CurrentOperation != Operation.DrawSectionLine)
            {
                return;
            }
            if (sectionLayer.CurrLine.Count <= 0 || chartLayersViewer.CursorLayer.Tag == null)
            {
                return;
            }

            chartLayersViewer.CursorLayer.IsNull = false;
            // Both ends are converted from coordinate values to screen pixels for the current
            // view.
            Point lastPoint = chartLayersViewer.CoordinateLayer.CoordToScreen(sectionLayer.CurrLine[sectionLayer.CurrLine.Count - 1]);
            Point cursorPoint = chartLayersViewer.CoordinateLayer.CoordToScreen((PointXY)chartLayersViewer.CursorLayer.Tag);
            Graphics gfx = Graphics.FromHdc(chartLayersViewer.CursorLayer.LayerDC);
            try
            {
                gfx.DrawLine(Pens.Red, lastPoint, cursorPoint);
            }
            finally
            {
                if (gfx != null)
                    gfx.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ZoomAllButton_Click(object sender, EventArgs e)
        {
            // A zero width or zero height extent is skipped.
            if (dataArea.Height != 0d && dataArea.Width != 0d)
            {
                chartLayersViewer.ZoomView(dataArea);
            }
            chartLayersViewer.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginSelectRect(Point location)
        {
            // Confines the mouse to the form's client area while the rectangle is dragged.
            Cursor.Clip = this.RectangleToScreen(new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height));
            // The start corner is offset from the mouse location by 6 and 22 pixels. The size
            // starts at zero and grows in UpdateSelectRect.
            selectRect = new Rectangle(location.X + 6, location.Y + 22, 0, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSelectRect(Point location)
        {
            // The old frame is erased by drawing it again, then the resized frame is drawn. Width
            // and height can turn negative here.
            DrawSelectRect();
            selectRect.Width = location.X - selectRect.Left;
            selectRect.Height = location.Y - selectRect.Top;
            DrawSelectRect();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSelectRect()
        {
            // The rectangle is converted from form client coordinates to screen coordinates for
            // drawing.
            ControlPaint.DrawReversibleFrame(this.RectangleToScreen(selectRect), Color.White, FrameStyle.Dashed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SectionInfoButton_Click(object sender, EventArgs e)
        {
            // The operation switches to section picking even when the click only closes the open
            // tool window.
            chartLayersViewer.CurrentOperation = Operation.SelectSection;
            // Tool buttons toggle: when a tool window is open, a click closes it and opens
            // nothing, so switching tools takes two clicks.
            if (currentToolForm != null)
            {
                currentToolForm.Close();
                currentToolForm = null;
                return;
            }

            SectionInfo sectionInfo = new SectionInfo(sectionManager);
            sectionInfo.Owner = this;
            currentToolForm = sectionInfo;
            sectionInfo.StartPosition = FormStartPosition.CenterScreen;
            sectionInfo.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SectionSettingButton_Click(object sender, EventArgs e)
        {
            SectionSetting sectionSetting;

            if (currentToolForm != null)
            {
                currentToolForm.Close();
                currentToolForm = null;
                return;
            }
            // The vertical section window asks for a line to be drawn by raising
            // DrawVerticalSection.
            sectionSetting = new SectionSetting(chartLayersViewer.CoordinateLayer);
            sectionSetting.Owner = this;
            currentToolForm = sectionSetting;
            sectionSetting.StartPosition = FormStartPosition.CenterScreen;
            sectionSetting.DrawVerticalSection += new SectionSetting.DrawVerticalSectionEventHandler(SectionSetting_DrawVerticalSection);
            sectionSetting.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SectionHorizonButton_Click(object sender, EventArgs e)
        {
            if (currentToolForm != null)
            {
                currentToolForm.Close();
                currentToolForm = null;
                return;
            }
            // Kept in sectionSettingHorizon so that MouseDown can pass it a picked centre section.
            sectionSettingHorizon = new SectionSettingHorizon(chartLayersViewer.CoordinateLayer);
            sectionSettingHorizon.Owner = this;
            currentToolForm = sectionSettingHorizon;
            sectionSettingHorizon.StartPosition = FormStartPosition.CenterScreen;
            sectionSettingHorizon.SelectCenterSection += new SectionSettingHorizon.SelectCenterSectionEventHandler(SectionSettingHorizon_SelectCenterSection);
            sectionSettingHorizon.AddHorizonSection += new SectionSettingHorizon.AddHorizonSectionEventHandler(SectionSettingHorizon_AddHorizonSection);
            sectionSettingHorizon.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SectionSetting_DrawVerticalSection()
        {
            // Starts a fresh empty polyline; left clicks fill it and a right click commits it.
            sectionLayer.CurrLine = new List<PointXY>();
            chartLayersViewer.CurrentOperation = Operation.DrawSectionLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SectionSettingHorizon_SelectCenterSection()
        {
            // The next left click on a section, handled in MouseDown, picks the centre for the
            // cross section window.
            chartLayersViewer.CurrentOperation = Operation.SelectSection;
        }

        #region HorizonSection
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SectionSettingHorizon_AddHorizonSection(SectionHorizonStruct section)
        {
            // Adds the new section, then removes whatever sectionManager reports as current after
            // that add.
            sectionManager.Add(section);
            sectionManager.Remove(sectionManager.CurrSection);
            sectionLayer.Invalidate();
            chartLayersViewer.Invalidate();
            chartLayersViewer.Focus();
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SectionLayer_Redraw(object sender, EventArgs e)
        {
            // The section layer draws itself; this handler only clears IsNull.
            sectionLayer.IsNull = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSection(Section section)
        {
            SectionBaseStruct baseSection;

            // Only base sections have an area to fly to; other sections are only redrawn.
            baseSection = section as SectionBaseStruct;
            if (baseSection != null)
            {
                AreaRect area = baseSection.GetAreaRect();
                // Recentres the view on the centre of the section's area at the current scale.
                this.chartLayersViewer.FlyTo(area.CenterPoint.dNorth, area.CenterPoint.dEast, this.chartLayersViewer.CoordinateLayer.CurrentScale);
            }
            sectionLayer.IsNull = false;
            sectionLayer.Invalidate();
            chartLayersViewer.Invalidate();
            chartLayersViewer.Focus();
        }

    }
}
