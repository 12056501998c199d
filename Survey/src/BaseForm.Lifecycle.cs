/*
 * Hosts the chart viewer's life cycle and input handling for a dockable form: the constructor and
 * OnLoad size the viewer's work area, OnShown triggers its first update, and closing saves the
 * display settings and notifies the viewer. Tool-strip buttons and arrow keys change the viewer's
 * Operation or move its view. UpdateViewerCursor then maps that Operation to a cursor and a
 * status-bar hint, and UpdateCursorCoord writes a pointer position to the status labels in both
 * geographic and plane coordinates. Tool windows and MDI children follow this form's visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Collector;
using SurveyLib;
using HCollector.DataSturct;
using HCollector.QUADATIATools;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        protected void UpdateViewerCursor()
        {
            // Returns until the cursor table has been filled, so early calls leave the cursor and
            // hint unchanged instead of reading empty array slots.
            if (!cursorsCreated)
                return;
            // Each case picks a slot from chartViewerCursor (indices 0 to 11 are used) and a
            // status-bar hint. Unlisted operations fall back to slot 0 and a bare dash, the same
            // as Select.
            switch (chartLayersViewer.Operation)
            {
                case Operation.Distance:
                    chartLayersViewer.Cursor = chartViewerCursor[4];
                    toolStripStatusLabelTip.Text = "-测距：单击左键选择起点； 双击左键选择终点；ESC(退出)";
                    break;

                case Operation.Coord:
                    chartLayersViewer.Cursor = chartViewerCursor[5];
                    toolStripStatusLabelTip.Text = "-坐标：单击左键选择位置；ESC(退出)";
                    break;

                case Operation.ZoomIn:
                    chartLayersViewer.Cursor = chartViewerCursor[2];
                    toolStripStatusLabelTip.Text = "-添加岸线线段：单击左键选择起点；双击左键选择终点；BckSpce(删除最后一个结点)；F(结束)；ESC(退出)";
                    break;

                case Operation.Pan:
                    chartLayersViewer.Cursor = chartViewerCursor[1];
                    toolStripStatusLabelTip.Text = "-添加岸线多边形：单击左键选择起点；双击左键选择终点；BckSpce(删除最后一个结点)；F(结束)；ESC(退出)";
                    break;

                case Operation.SystemIslandWater:
                    chartLayersViewer.Cursor = chartViewerCursor[7];
                    toolStripStatusLabelTip.Text = "-选择岸线多边形裁剪对象";
                    break;

                case Operation.ZoomOut:
                    chartLayersViewer.Cursor = chartViewerCursor[3];
                    toolStripStatusLabelTip.Text = "-添加水线多边形：单击左键选择起点；双击左键选择终点；BckSpce(删除最后一个结点)；F(结束)；ESC(退出)";
                    break;

                case Operation.SystemInterPolyGon:
                    chartLayersViewer.Cursor = chartViewerCursor[7];
                    toolStripStatusLabelTip.Text = "-选择多边形补边对象";
                    break;

                case Operation.PropertyWaterLogNode:
                    chartLayersViewer.Cursor = chartViewerCursor[9];
                    toolStripStatusLabelTip.Text = "-矢量查询：请双击要查询的物标";
                    break;

                case Operation.Select:
                    chartLayersViewer.Cursor = chartViewerCursor[0];
                    toolStripStatusLabelTip.Text = "-";
                    break;

                case Operation.ChangeRouteLine:
                    chartLayersViewer.Cursor = chartViewerCursor[10];
                    toolStripStatusLabelTip.Text = "-航线设计";
                    break;

                case Operation.CaptureImage:
                    chartLayersViewer.Cursor = chartViewerCursor[11];
                    toolStripStatusLabelTip.Text = "-截图";
                    break;

                case Operation.RouteAddTimeControlPoint:
                    chartLayersViewer.Cursor = chartViewerCursor[8];
                    toolStripStatusLabelTip.Text = "-时控点修改";
                    break;

                default:
                    chartLayersViewer.Cursor = chartViewerCursor[0];
                    toolStripStatusLabelTip.Text = "-";
                    break;
            }
            // Subscribers hear about every cursor change, including the default case.
            if (viewerCursorChangedHandler != null)
                viewerCursorChangedHandler(this, new EventArgs());
        }

        protected void UpdateCursorCoord(PointXY pos)
        {
            // Latitude and longitude are formatted through the display unit settings; the bool
            // selects the north or east form of the value.
            toolStripStatusLabel1.Text = Resources.GetString(114) + HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit.ChangeLatlonCo(pos.dNorth, true);
            toolStripStatusLabel2.Text = Resources.GetString(122) + HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit.ChangeLatlonCo(pos.dEast, false);
            double x = 0, y = 0;
            // Converts the same position into plane x and y with the current coordinate system,
            // and both are printed with the format string from resource 138.
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref x, ref y);
            toolStripStatusLabel3.Text = Resources.GetString(130) + x.ToString(Resources.GetString(138));
            toolStripStatusLabel4.Text = Resources.GetString(152) + y.ToString(Resources.GetString(138));
        }

        public BaseForm()
            : base()
        {
            // These fields are set before the DesignMode check, so they exist even when the rest
            // of construction is skipped.
            SurveyInfo = new BaseSurveyInfo();
            mapInfos = new MapInfo[0];
            CanCatchPort = true;
            // Fourteen cursor slots are allocated, and UpdateViewerCursor indexes into them.
            chartViewerCursor = new Cursor[14];
            if (DesignMode)
                return;
            InitializeComponent();
            InitViewerTools();
            currentToolFormWidth = this.ClientRectangle.Width;
            // The azimuth offset comes from the current coordinate system once, at construction
            // time.
            azimuthOffset = HCollector.DataSturct.HiMaxSys.CurrentCoord.ChangeUnEvenCoord();
            surveyLineManager = new SurveyLineManager();
        }

        protected override void OnLoad(EventArgs e)
        {
            if (DesignMode)
                return;
            base.OnLoad(e);
            // The work area is the client area minus the tool strip at the top and the status
            // panel below. For example, a height of 600 with a strip of 25 and a panel of 22 gives
            // a 553-pixel area that starts 25 pixels down.
            workArea = new System.Drawing.Rectangle(this.ClientRectangle.Left, this.ClientRectangle.Top + this.toolStrip1.Height, this.ClientRectangle.Width, this.ClientRectangle.Height - this.toolStrip1.Height - this.panelStatus.Height);
            // Only OnLoad passes the work area to the viewer; OnSizeChanged recomputes workArea
            // but does not set ViewSize.
            chartLayersViewer.ViewSize = workArea.Size;
            this.Refresh();
        }

        protected override void OnShown(EventArgs e)
        {
            chartLayersViewer.FirstUpdate();
            base.OnShown(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                // Any exception here is swallowed, so base.OnSizeChanged still runs even if a
                // child control cannot be read yet.
                workArea = new System.Drawing.Rectangle(this.ClientRectangle.Left, this.ClientRectangle.Top + this.toolStrip1.Height, this.ClientRectangle.Width, this.ClientRectangle.Height - this.toolStrip1.Height - this.panelStatus.Height);
            }
            catch { }
            base.OnSizeChanged(e);
        }

        protected bool CloseCurrentToolForm()
        {
            if (currentToolForm != null)
            {
                // If currentToolForm_FormClosed runs during Close, it clears the field and the
                // method returns true.
                currentToolForm.Close();
                if (currentToolForm != null)
                {
                    // The form is still referenced, so a close that the tool form cancelled
                    // returns false, because it is not disposed.
                    return currentToolForm.IsDisposed;
                }
            }
            return true;
        }

        protected virtual void currentToolForm_FormClosed(object sender, EventArgs e)
        {
            currentToolForm = null;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Display settings are saved before the base handler runs, so they are written even if
            // closing is later cancelled.
            HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.Save();
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            chartLayersViewer.OnViewerClose();
            base.OnClosed(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Visibility is pushed to the tool form and to each non-null MDI child, so they hide
            // and show together with this form.
            if (this.currentToolForm != null)
                this.currentToolForm.Visible = this.Visible;
            Form[] mdiForm = this.MdiChildren;
            for (int i = 0; i < mdiForm.Length; i++)
            {
                Form form = mdiForm[i];
                if (form != null)
                    form.Visible = this.Visible;
            }
        }

        void toolStripButton_Click(object e, EventArgs d)
        {
            if (e == toolStripButtonPan)
                chartLayersViewer.Operation = Operation.Pan;
            else if (e == toolStripButtonSelect)
            {
                chartLayersViewer.Operation = Operation.Select;
            }
            else if (e == toolStripButtonZoomOut)
            {
                chartLayersViewer.Operation = Operation.ZoomOut;
                // ZoomOut doubles the CalcZoom value and ZoomIn halves it, both around the current
                // center. For example, 4 becomes 8 or 2.
                chartLayersViewer.ZoomTo(chartLayersViewer.ViewPort.CalcZoom() * 2, chartLayersViewer.CenterPosition);
            }
            else if (e == toolStripButtonZoomIn)
            {
                chartLayersViewer.Operation = Operation.ZoomIn;
                chartLayersViewer.ZoomTo(chartLayersViewer.ViewPort.CalcZoom() / 2, chartLayersViewer.CenterPosition);
            }
        }

        void chartLayersViewer_ScaleChanged(object o, EventArgs h)
        {
            // Scale changes from the viewer only refresh the scale display.
            chartViewerShowScale();
        }

        protected void DrawCursorSelectRect()
        {
            // Tag must hold a List of PointXY. It returns early when the tag is empty or when
            // there is no second corner yet.
            if (chartLayersViewer.ToolLayer.Tag == null)
                return;
            List<PointXY> points = (List<PointXY>)chartLayersViewer.ToolLayer.Tag;
            if (points.Count <= 1)
                return;
            Point p1 = chartLayersViewer.ViewPort.Position(points[0]);
            Point p2 = chartLayersViewer.ViewPort.Position(points[1]);
            IntPtr hdc = chartLayersViewer.ToolLayer.GetHdc();
            // The size can be negative. For example, p1 at (100,50) and p2 at (60,80) give a width
            // of -40, so Right is 60 and the GDI call still gets both corners.
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(p1, new System.Drawing.Size(p2.X - p1.X, p2.Y - p1.Y));
            // Draws a one-pixel blue outline straight onto the tool layer's device context, using
            // stock brush 5 and background mode 1.
            int curpen = WindowsAPI.GDI.CreatePen(1, 1, WindowsAPI.GDI.RGB(0, 0, 255));
            int oldpen = WindowsAPI.GDI.SelectObject(hdc, curpen);
            int oldbrush = WindowsAPI.GDI.SelectObject(hdc, WindowsAPI.GDI.GetStockObject(5));
            int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
            WindowsAPI.GDI.Rectangle(hdc, rect.Left, rect.Top, rect.Right, rect.Bottom);
            // The previous mode, brush and pen are restored before the created pen is deleted,
            // because GDI objects should not be deleted while they are still selected into a
            // context.
            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
            WindowsAPI.GDI.SelectObject(hdc, oldbrush);
            WindowsAPI.GDI.SelectObject(hdc, oldpen);
            WindowsAPI.GDI.DeleteObject(curpen);
            // The handle taken by GetHdc is released after drawing.
            chartLayersViewer.ToolLayer.ReleaseHdc(false);
        }

        /// <summary>
        /// 航线
        /// </summary>
        void routeDoubleClick(object o, EventArgs h)
        {
        }

        /// <summary>
        /// 测量船航迹事件触发
        /// </summary>
        void surveyVesselTrackDoubleClick(object o, EventArgs h)
        {
        }

        /// <summary>
        /// 绘制光标规则中心
        /// </summary>
        void ruleCenterDoubleClick(object o, EventArgs h)
        { 
            // Draws the ruler center on the tool layer and then calls ChangeViewRegion on the
            // viewer.
            chartLayersViewer.ToolLayer.DrawRuleCenter();
            chartLayersViewer.ChangeViewRegion();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Each arrow key moves the view by a quarter of the viewer's width or height and
            // returns true, so the key is consumed and not used for focus navigation.
            switch (keyData)
            {
                case Keys.Right://   右移↑  
                    // With a width of 800, Right passes a target 200 pixels left of the center,
                    // and Left passes one 200 pixels right of it.
                    chartLayersViewer.MoveViewerTo(chartLayersViewer.CenterPosition,
                        new Point(chartLayersViewer.CenterPosition.X - chartLayersViewer.ClientRectangle.Width / 4, chartLayersViewer.CenterPosition.Y));
                    return true;
                case Keys.Up://   上移↑   
                    chartLayersViewer.MoveViewerTo(chartLayersViewer.CenterPosition,
                        new Point(chartLayersViewer.CenterPosition.X, chartLayersViewer.CenterPosition.Y + chartLayersViewer.ClientRectangle.Height / 4));
                    return true;
                case Keys.Down://   下移↑   
                    chartLayersViewer.MoveViewerTo(chartLayersViewer.CenterPosition,
                        new Point(chartLayersViewer.CenterPosition.X, chartLayersViewer.CenterPosition.Y - chartLayersViewer.ClientRectangle.Height / 4));
                    return true;
                case Keys.Left://     左移↑   
                    chartLayersViewer.MoveViewerTo(chartLayersViewer.CenterPosition,
                        new Point(chartLayersViewer.CenterPosition.X + chartLayersViewer.ClientRectangle.Width / 4, chartLayersViewer.CenterPosition.Y));
                    return true;
            }
            // Keys that are not arrows go to the default dialog handling.
            return base.ProcessDialogKey(keyData);
        }
    }//end_class
}//end_namespace
