using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Collector;
using ControlLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using PlanLine.FunctionClass;
using QUADATIA.CoordLib;
using Survey.Controls;
using SurveyLib;

namespace PlanLine
{
    /// <summary>
    /// What the pieces of the plan-line window use and no piece holds: the line tools' start, the helpers they
    /// call by name, the handlers of the buttons no piece wires, and the one-line forwarders they call (each
    /// does what its callers need, by the member it forwards to).
    /// </summary>
    public partial class PlanLineMainForm
    {
        /// <summary>Whether the tool window keeps the work area's width when the window is resized.</summary>
        private bool workDataSimple;

        /// <summary>The viewer's operation before its last change (the line edit ends when it is left).</summary>
        private Operation lineViewerOperation;

        #region Line tools

        /// <summary>
        /// Starts the tool of a line kind: a new line of that kind (its type is the tool) and its set form, shown
        /// by the window. Points clicked on the chart go to the form, the form's points show on the layout layer,
        /// and the form saves the line when it closes (PlanDrawForm), which adds it to the plan lines. (Survey's
        /// DrawPLContainer, the form's host in the draw-line tool, can't be built: its hidden table.)
        /// </summary>
        protected void ShowLineLayouForm(DrawLineOperation operation)
        {
            // Stops here if the current tool form refuses to close.
            if (!CloseCurrentToolForm())
                return;
            editBaseLine = new BaseLineFactory().CreateBaseLine(operation);
            editBaseLine.lineType = (int)operation;
            // The new line's default name gets the current plan-line count as a suffix.
            editBaseLine.lineName = editBaseLine.lineName + planLineLayer.PlanManager.BaseLinesCount.ToString();
            planDrawform = (PlanDrawForm)editBaseLine.CreateLineForm();
            planDrawform.CreateNewLine = true;
            planDrawform.DataChangeEventHander += new EventHandler<BaseLineArgs>(lineSetForm_DataChangeEventHander);
            planDrawform.LinePointsChanged += new PlanDrawForm.LinePointsChangedHandler(LinePoints_Changed);
            planDrawform.FormClosed += new FormClosedEventHandler(ToolForm_Closed);
            planDrawform.FormClosed += new FormClosedEventHandler(LineToolForm_FormClosed);
            currentToolForm = planDrawform;
            LineLayoutLayer_Init();

            planDrawform.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            planDrawform.Owner = this;
            planDrawform.StartPosition = FormStartPosition.Manual;
            planDrawform.Location = WorkAreaToScreen(new Point(workArea.Right - planDrawform.Width - 10, workArea.Top + 10));
            planDrawform.Show();

            // Clicks on the chart now pick the line's points.
            chartLayersViewer.Operation = Operation.Line;
        }

        /// <summary>The line tool's form closed: its points leave the chart and the default tool comes back.</summary>
        private void LineToolForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            LineLayoutLayer_Dispose();
            RestoreDefaultTool();
        }

        /// <summary>The window's default tool: selecting lines (click) and the box (drag).</summary>
        private void RestoreDefaultTool()
        {
            chartLayersViewer.Operation = Operation.Pointer;
        }

        /// <summary>The cursor layer redraws: the line tool's rubber band and snap, or the selection box being dragged.</summary>
        private void RefChartLayer_Redraw(object sender, EventArgs e)
        {
            LineLayoutLayer_CursorRedraw();
            List<PointXY> box = chartLayersViewer.CoordinateLayer.Tag as List<PointXY>;
            if (chartLayersViewer.Operation != Operation.Pointer || box == null || box.Count < 2)
                return;
            Point first = chartLayersViewer.CoordinateLayer.CoordToScreen(box[0]);
            Point second = chartLayersViewer.CoordinateLayer.CoordToScreen(box[1]);
            using (Graphics g = Graphics.FromHdc(chartLayersViewer.RefChartLayer.GetHdc()))
            using (Pen pen = new Pen(Color.Blue))
            {
                pen.DashStyle = DashStyle.Dash;
                g.DrawRectangle(pen, Math.Min(first.X, second.X), Math.Min(first.Y, second.Y), Math.Abs(first.X - second.X), Math.Abs(first.Y - second.Y));
            }
        }

        /// <summary>The length of the rubber band, in metres, by the cursor.</summary>
        private void DrawDistanceLabel(IntPtr hdc, PointXY from, PointXY to)
        {
            double distance = HiMaxSys.CurrentCoord.Distance(from.dNorth, from.dEast, to.dNorth, to.dEast);
            Point pt = chartLayersViewer.CoordinateLayer.CoordToScreen(to);
            using (Graphics g = Graphics.FromHdc(hdc))
            using (Brush brush = new SolidBrush(Color.FromArgb(252, 127, 68)))
            {
                g.DrawString(distance.ToString("0.00") + " m", Font, brush, pt.X + 10, pt.Y + 10);
            }
        }

        /// <summary>Puts the mouse on a point of the window whose handle is given (client pixels).</summary>
        private static void MoveCursorTo(IntPtr handle, Point point)
        {
            Cursor.Position = Control.FromHandle(handle).PointToScreen(point);
        }

        /// <summary>The display mode the settings give (icons with their texts).</summary>
        private void ReplyOldDisplayMode()
        {
            ReSetFormDisplayItem(true);
        }

        #endregion

        #region Selecting, editing, saving

        private void BoxSelect_Click(object sender, EventArgs e)
        {
            SelectedMode = AreaSelectedMode.SelecteMode;
            chartLayersViewer.Operation = Operation.Pointer;
        }

        private void BoxDelete_Click(object sender, EventArgs e)
        {
            SelectedMode = AreaSelectedMode.Delete;
            chartLayersViewer.Operation = Operation.Pointer;
        }

        /// <summary>Leaving the line edit ends it: the edited line is let go and the plan lines are saved.</summary>
        private void chartLayersViewer_LineEditEnded(object sender, EventArgs e)
        {
            Operation previous = lineViewerOperation;
            lineViewerOperation = chartLayersViewer.Operation;
            if (previous != Operation.Edit || lineViewerOperation == Operation.Edit || editBaseLine == null)
                return;
            editBaseLine.Selected = false;
            editBaseLine = null;
            planLineLayer.PlanManager.Save();
            planLineLayer.Refresh();
            chartLayersViewer.Refresh();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            planLineLayer.PlanManager.Save();
        }

        private void UndoButton_Click(object sender, EventArgs e)
        {
            if (planLineLayer.PlanManager.Undo())
                RefreshPlanLines();
        }

        private void RedoButton_Click(object sender, EventArgs e)
        {
            if (planLineLayer.PlanManager.Redo())
                RefreshPlanLines();
        }

        private void RefreshPlanLines()
        {
            planLineLayer.Refresh();
            chartLayersViewer.Refresh();
        }

        #endregion

        #region Start and close

        /// <summary>The project's background map (its DXF and depth files), which the map layer draws.</summary>
        private void InitMapLayer()
        {
            proMapLayerData.LoadData();
        }

        /// <summary>The window closes unless its tool window refuses to.</summary>
        private bool CanCloseForm()
        {
            return CloseCurrentToolForm();
        }

        /// <summary>What the window set up: the background map's drawing thread, the watch on the plan lines (SingleSurvey's window keeps them).</summary>
        private void ReleaseResources()
        {
            if (planLineLayerData != null)
                planLineLayerData.SaveEvent -= new EventHandler(PlanManager_SaveEvent);
            if (PlanLineLayer != null)
                PlanLineLayer.Dispose();
        }

        /// <summary>The plan-line layer on this window's chart: over the lines of the layer SingleSurvey's window passes in (its manager), else over a manager of the window's own.</summary>
        private static void SetUpPlanLineLayer(PlanLineMainForm form)
        {
            form.planLineLayerData = form.planLineLayer != null ? form.planLineLayer.PlanManager : new PLManager();
            form.PlanLineLayerInit();
        }

        /// <summary>The plan lines kept with the project.</summary>
        private static void LoadPlanLines(PLManager manager)
        {
            manager.Load();
        }

        private static void ApplyThemeOnChange(PlanLineMainForm form) { form.ThemeSet(); }
        private static void ApplyThemeOnRefresh(PlanLineMainForm form) { form.ThemeSet(); }
        private static void InitToolStripOf(PlanLineMainForm form) { form.InitToolStrip(); }
        private static void AddClickHandler(ToolStripItem item, EventHandler handler) { item.Click += handler; }
        private static void AddSaveHandler(PLManager manager, EventHandler handler) { manager.SaveEvent += handler; }
        private static void SetEnableRedo(PLManager manager, bool enable) { manager.EnableRedo = enable; }
        private static IntPtr GetMemoryGraph(LayerViewer viewer) { return viewer.MemoryGraph; }
        private static Point GetClientCenter(LayerViewer viewer) { return viewer.ClientCenter; }
        private static double GetLayerScale(CoordinateLayer layer) { return layer.Scale; }
        private static QUADATIADatumPar GetDatumPar(CoordConvert coord) { return coord.DatumPar; }
        private static void FlyViewerTo(LayerViewer viewer, double B, double L, double scale, double angle) { viewer.FlyTo(B, L, scale, angle); }

        #endregion

        #region Messages

        private static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        private static string GetImportSucceededMessage()
        {
            return Properties.Resources.ImportSucceeded;
        }

        private static string GetImportFailedMessage()
        {
            return Properties.Resources.ImportFailed;
        }

        #endregion

        #region The chart's mouse (.BoxSelection, .MouseDown)

        private static PointXY ConvertClickToChart(LayerViewer viewer, MouseEventArgs e) { return viewer.CoordinateLayer.ScreenToCoord(e.Location); }
        private static int GetMouseX(MouseEventArgs e) { return e.X; }
        private static int GetMouseY(MouseEventArgs e) { return e.Y; }
        private static Point GetMouseLocation(MouseEventArgs e) { return e.Location; }
        private static MouseButtons GetMouseButton(MouseEventArgs e) { return e.Button; }
        private static int CurrentTickCount() { return Environment.TickCount; }
        private static CoordinateLayer ViewerCoordinateLayer(LayerViewer viewer) { return viewer.CoordinateLayer; }
        /// <summary>The layer whose Tag holds the selection box's corners: the coordinate layer.</summary>
        private static CoordinateLayer GetSelectionBoxLayer(LayerViewer viewer) { return viewer.CoordinateLayer; }
        private static PointXY ChartScreenToCoord(CoordinateLayer layer, Point pt) { return layer.ScreenToCoord(pt); }
        private static Point ChartCoordToScreen(CoordinateLayer layer, PointXY pos) { return layer.CoordToScreen(pos); }
        private static Operation GetOperation(LayerViewer viewer) { return viewer.Operation; }
        private static void SetViewerOperation(LayerViewer viewer, Operation operation) { viewer.SetOperation(operation); }
        /// <summary>The chart is drawn again (a line just selected shows its handles), the selection box on it.</summary>
        private static void RefreshWithSelectionBox(LayerViewer viewer) { viewer.Refresh(); viewer.ChartMouseMove(); }
        private static void RefreshViewer(LayerViewer viewer) { viewer.Refresh(); }
        private static void InvalidateViewer(LayerViewer viewer) { viewer.Invalidate(); }
        private static bool IsViewerDisposed(LayerViewer viewer) { return viewer.IsDisposed; }
        private static Point ViewerPointToScreen(LayerViewer viewer, Point pt) { return viewer.PointToScreen(pt); }
        private static int MinInt(int a, int b) { return Math.Min(a, b); }
        private static PLManager GetPlanManager(PLineLayer layer) { return layer.PlanManager; }
        private static BaseLine[] GetBaseLines(PLManager manager) { return manager.BaseLines; }
        private static void ReComputeManagerLines(PLManager manager, BaseLine line) { manager.ReComputeLines(line); }
        private static void RemoveBaseLine(PLManager manager, BaseLine line) { manager.Remove(line); }
        private static void SavePlanManager(PLManager manager) { manager.Save(); }
        private static int GetLineCount(BaseLine line) { return line.LineCount; }
        private static Line GetLineAt(BaseLine line, int index) { return line[index]; }
        private static PointXY[] GetLinePoints(Line line) { return line.LinePoints; }
        private static bool AnyPointInside(PointXY[] points, PointXY[] ring) { return PLChecker.AnyPointInside(points, ring); }
        private static BaseLine[] ToBaseLineArray(List<BaseLine> lines) { return lines.ToArray(); }
        private static Line[] CatchLinesInRectangle(PLineLayer layer, Rectangle rect, BaseLine[] lines) { return layer.CatchLinesInRectangle(rect, lines); }
        private static Line[] CatchLinesCrossWithRectangle(PLineLayer layer, PointXY[] ring, BaseLine[] lines) { return layer.CatchLinesCrossWithRectangle(ring, lines); }
        private static BaseLine[] CatchBaseLinesIn(PLineLayer layer, Rectangle rect) { return layer.CatchBaseLines(rect); }
        private static void RefreshPlanLineLayer(PLineLayer layer) { layer.Refresh(); }
        private static bool BaseLineMouseMove(BaseLine line, PointXY pos) { return line.MouseMoveS(pos); }
        private static bool BaseLineMouseUp(BaseLine line, PointXY pos) { return line.MouseUpS(pos); }
        /// <summary>A move in the delete and add operations (the mark tools'): the cursor layer follows.</summary>
        private static void DeleteOperationMouseMove(PlanLineMainForm form, PointXY pos) { form.chartLayersViewer.ChartMouseMove(); }
        private static void AddOperationMouseMove(PlanLineMainForm form, PointXY pos) { form.chartLayersViewer.ChartMouseMove(); }
        /// <summary>Every move: the status bar shows the position.</summary>
        private static void ShowCursorPosition(PlanLineMainForm form, PointXY pos) { form.UpdateCursorCoord(pos); }
        /// <summary>The middle button is let go: the operation's cursor comes back (a press shows the pan cursor).</summary>
        private static void RestoreViewerCursor(PlanLineMainForm form) { form.UpdateViewerCursor(); }

        #endregion
    }
}
