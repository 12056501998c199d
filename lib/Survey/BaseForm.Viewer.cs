using System;
using System.Windows.Forms;
using Collector;
using Survey.Controls;

namespace Survey
{
    /// <summary>
    /// The map window's own tools on the chart viewer: the ruler (MeasureDistance), the chart search
    /// (PropertyWaterLogNode) and, while the mark window is open, adding, editing and deleting marks. The viewer's
    /// operation picks the tool; its layers are set up when the operation starts and let go when it ends, and
    /// the mouse reaches the tool's handlers. The status bar follows the mouse's position.
    /// </summary>
    public partial class BaseForm
    {
        /// <summary>The operation whose layers are set up.</summary>
        private Operation toolOperation = Operation.None;

        private void InitViewerTools()
        {
            chartLayersViewer.OperationChanged += new EventHandler(chartLayersViewer_OperationChanged);
            chartLayersViewer.MouseDown += new MouseEventHandler(chartLayersViewer_ToolMouseDown);
            chartLayersViewer.MouseMove += new MouseEventHandler(chartLayersViewer_ToolMouseMove);
            chartLayersViewer.MouseUp += new MouseEventHandler(chartLayersViewer_ToolMouseUp);
            chartLayersViewer.MouseDoubleClick += new MouseEventHandler(chartLayersViewer_ToolMouseDoubleClick);
            chartLayersViewer.CursorLayer.RedrawEvent += new EventHandler(chartLayersViewer_ToolCursorRedraw);
        }

        /// <summary>Whether the mark window is open (the mark operations are its).</summary>
        private bool IsMarking
        {
            get { return currentToolForm is MarkForm && markLayer != null; }
        }

        private void chartLayersViewer_OperationChanged(object sender, EventArgs e)
        {
            switch (toolOperation)
            {
                case Operation.MeasureDistance:
                    if (measureLayer != null)
                        MeasureLayer_Dispose();
                    break;
                case Operation.MarkPoint:
                    MarkDrawLayer_Dispose();
                    break;
                case Operation.Edit:
                    if (markEditChartLayer != null)
                        MarkEditLayer_Dispose();
                    break;
            }
            toolOperation = chartLayersViewer.Operation;
            switch (toolOperation)
            {
                case Operation.MeasureDistance:
                    MeasureLayer_Init();
                    break;
                case Operation.MarkPoint:
                    if (IsMarking)
                        MarkDrawLayer_Init();
                    break;
                case Operation.Edit:
                    if (IsMarking)
                        MarkEditLayer_Init();
                    break;
            }
            UpdateViewerCursor();
        }

        private PointXY ViewerPosition(MouseEventArgs e)
        {
            return chartLayersViewer.CoordinateLayer.ScreenToCoord(e.Location);
        }

        private void chartLayersViewer_ToolMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointXY pos = ViewerPosition(e);
            switch (chartLayersViewer.Operation)
            {
                case Operation.MeasureDistance:
                    MeasureLayer_MouseDown(pos);
                    break;
                case Operation.MarkPoint:
                    if (markChartLayer != null)
                        markDrawLayer_MouseDown(pos);
                    break;
                case Operation.Edit:
                    if (markEditChartLayer != null)
                        markEditLayer_MouseDown(pos);
                    break;
                case Operation.Delete:
                    if (IsMarking)
                        MarkLayer_MouseDown_Delete(pos);
                    break;
            }
        }

        private void chartLayersViewer_ToolMouseMove(object sender, MouseEventArgs e)
        {
            PointXY pos = ViewerPosition(e);
            UpdateCursorCoord(pos);
            switch (chartLayersViewer.Operation)
            {
                case Operation.MeasureDistance:
                    if (measureLayer != null)
                        MeasureLayer_MouseMove(pos);
                    break;
                case Operation.MarkPoint:
                    if (markChartLayer != null)
                        markDrawLayer_MouseMove(pos);
                    break;
                case Operation.Edit:
                    if (markEditChartLayer != null)
                        markEditLayer_MouseMove(pos);
                    break;
                case Operation.Delete:
                    if (IsMarking)
                        MarkLayer_MouseMove_Delete(pos);
                    break;
            }
        }

        private void chartLayersViewer_ToolMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PointXY pos = ViewerPosition(e);
            switch (chartLayersViewer.Operation)
            {
                case Operation.Edit:
                    if (markEditChartLayer != null)
                        markEditLayer_MouseUp(pos);
                    break;
                case Operation.Delete:
                    if (IsMarking)
                        MarkLayer_MouseUp_Delete(pos);
                    break;
            }
        }

        private void chartLayersViewer_ToolMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            switch (chartLayersViewer.Operation)
            {
                case Operation.MeasureDistance:
                    if (measureLayer != null)
                        MeasureLayer_MouseDoubleClick();
                    break;
                case Operation.MarkPoint:
                    if (markChartLayer != null)
                        markDrawLayer_MouseDoubleClick(ViewerPosition(e));
                    break;
                case Operation.PropertyWaterLogNode:
                    if (chartViewerLayer != null)
                        SearchChartMap(e.Location);
                    break;
            }
        }

        private void chartLayersViewer_ToolCursorRedraw(object sender, EventArgs e)
        {
            switch (chartLayersViewer.Operation)
            {
                case Operation.MeasureDistance:
                    if (measureLayer != null)
                        MeasureLayer_CursorRedraw();
                    break;
                case Operation.MarkPoint:
                    if (markChartLayer != null)
                        markDrawLayer_CursorRedraw();
                    break;
                case Operation.Edit:
                    if (markEditChartLayer != null && editMark != null)
                        markEditLayer_CursorRedraw();
                    break;
                case Operation.Delete:
                    if (IsMarking)
                        MarkLayer_CursorRedraw_Delete();
                    break;
            }
        }
    }
}
