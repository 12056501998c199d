/*
 * Implements the map's interactive distance measurement and the entry point for drawing a new
 * planned line. measureLayer.Tag holds a list of point lists whose last entry is the polyline
 * being measured; mouse-down appends points and draws fixed segments, mouse-move stores the cursor
 * position on the cursor layer's Tag, and cursor redraw draws a rubber-band segment from the last
 * point to that position. DrawMeasureLine is shared by both layers and draws the segment, end
 * markers, azimuth/distance/area labels, and a radius circle on the cursor layer only. The
 * planned-line part creates the plan layer and opens a container window whose point events feed
 * the line-setting form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyLib;
using Survey.Controls;
using Collector;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.DataSturct;
using System.Drawing;
using ControlLib;

namespace Survey
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class BaseForm : DockContent
    {
        #region 测量图层事件处理

        /// <summary>
        /// 全站仪测量图层鼠标移动事件处理
        /// </summary>
        /// <param name="pos">当前位置</param>
        protected void MeasureLayer_MouseMove(PointXY pos)
        {
            List<List<PointXY>> measurePoints = (List<List<PointXY>>)measureLayer.Tag;
            // Only tracks the cursor once the current polyline has a first point, so no rubber
            // band appears before the first click.
            if (measurePoints[measurePoints.Count - 1].Count > 0)
            {
                chartLayersViewer.CursorLayer.Tag = pos;
                chartLayersViewer.Refresh();
            }
        }

        /// <summary>
        /// 测量图层绘制光标和测量线
        /// </summary>
        protected void MeasureLayer_CursorRedraw()
        {
            List<List<PointXY>> measurePoints = (List<List<PointXY>>)measureLayer.Tag;
            // The last inner list is always the polyline in progress; earlier lists are finished
            // lines.
            List<PointXY> linePoints = measurePoints[measurePoints.Count - 1];
            if (linePoints.Count > 0)
            {
                // Tag stays null until the first mouse move after a point exists, so there is no
                // cursor position to draw to yet.
                if (chartLayersViewer.CursorLayer.Tag != null)
                {
                    // Clears the cursor layer's previous rubber band before drawing the new one
                    // from the last fixed point to the cursor.
                    chartLayersViewer.CursorLayer.Redraw(false);
                    DrawMeasureLine(chartLayersViewer.CursorLayer.MemoryGraph, linePoints[linePoints.Count - 1], (PointXY)chartLayersViewer.CursorLayer.Tag);
                }
            }
        }

        /// <summary>
        /// 测量图层画测量线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="preGeoPoint"></param>
        /// <param name="postGeoPoint"></param>
        private void DrawMeasureLine(IntPtr g, PointXY preGeoPoint, PointXY postGeoPoint)
        {
            const int DT_SINGLELINE = 0x20;
            const int DT_NOCLIP = 0x100;
            const int DT_CALCRECT = 0x400;

            Point centerPt = chartLayersViewer.CenterPoint;
            Point prePt = chartLayersViewer.CoordinateLayer.GetScreenPoint(preGeoPoint);
            Point postPt = chartLayersViewer.CoordinateLayer.GetScreenPoint(postGeoPoint);
            // Pixel distance between the two screen points, used as the radius of the circle
            // around the start point; e.g. a 30,40 offset gives 50.
            int radius = (int)Math.Sqrt((prePt.X - postPt.X) * (prePt.X - postPt.X) + (prePt.Y - postPt.Y) * (prePt.Y - postPt.Y));
            // Mode 1 is TRANSPARENT, so later text is drawn without filling its background.
            int lastBkMode = WindowsAPI.GDI.SetBkMode(g, 1);

            #region 画测量线
            int hPen = WindowsAPI.GDI.CreatePen(0, 2, WindowsAPI.GDI.RGB(252, 127, 68));
            int hLastPen = WindowsAPI.GDI.SelectObject(g, hPen);
            WindowsAPI.GDI.MoveTo(g, prePt.X, prePt.Y);
            WindowsAPI.GDI.LineTo(g, postPt.X, postPt.Y);
            // Each created pen is deselected before DeleteObject, because a GDI object still
            // selected into the DC must not be deleted.
            WindowsAPI.GDI.SelectObject(g, hLastPen);
            WindowsAPI.GDI.DeleteObject(hPen);

            // Stock object 5 is the hollow brush, so the ellipses below draw as outlines only.
            int hLastBrush = WindowsAPI.GDI.SelectObject(g, WindowsAPI.GDI.GetStockObject(5));
            hPen = WindowsAPI.GDI.CreatePen(0, 2, WindowsAPI.GDI.RGB(255, 0, 0));
            hLastPen = WindowsAPI.GDI.SelectObject(g, hPen);
            // Draws 10-pixel circles as markers at both ends of the segment.
            WindowsAPI.GDI.Ellipse(g, prePt.X - 5, prePt.Y - 5, prePt.X + 5, prePt.Y + 5);
            WindowsAPI.GDI.Ellipse(g, postPt.X - 5, postPt.Y - 5, postPt.X + 5, postPt.Y + 5);
            WindowsAPI.GDI.SelectObject(g, hLastPen);
            WindowsAPI.GDI.DeleteObject(hPen);

            //在光标图层上画测量半径圆
            if (g == chartLayersViewer.CursorLayer.MemoryGraph)
            {
                hPen = WindowsAPI.GDI.CreatePen(2, 1, WindowsAPI.GDI.RGB(255, 0, 0));
                hLastPen = WindowsAPI.GDI.SelectObject(g, hPen);
                WindowsAPI.GDI.Ellipse(g, prePt.X - radius, prePt.Y - radius, prePt.X + radius, prePt.Y + radius);
                WindowsAPI.GDI.SelectObject(g, hLastPen);
                WindowsAPI.GDI.DeleteObject(hPen);
                WindowsAPI.GDI.SelectObject(g, hLastBrush);
            }
            #endregion

            #region 画距离和方位角
            double azimuth = Azimuth(preGeoPoint.dNorth, preGeoPoint.dEast, postGeoPoint.dNorth, postGeoPoint.dEast);
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == NorthType.TrueNorth)
            {
                // For true north the stored offset is subtracted and the result wrapped back into
                // range, e.g. 2 - 5 = -3 becomes 357; exactly 360 is left as is.
                azimuth -= azimuthOffset;
                if (azimuth > 360)
                    azimuth -= 360;
                if (azimuth < 0)
                    azimuth += 360;
            }
            double distance = Distance(preGeoPoint.dNorth, preGeoPoint.dEast, postGeoPoint.dNorth, postGeoPoint.dEast);
            // Area takes no arguments, so its value does not depend on the segment being drawn.
            double area = Area();

            string azimuthMsg = Properties.Resources.Azimuth + ":" + azimuth.ToString("f4") + " ";
            string distanceMsg = Properties.Resources.Distance + ":" + HCollector.DataSturct.Units.ToFormatDistance(distance, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);
            string areaMsg = Properties.Resources.Area + ":" + HCollector.DataSturct.Units.ToFormatArea(area, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.AreaUnit);

            // Horizontal gap in pixels between the point and the label box when the box is placed
            // to the left of the point.
            int w = 70;
            int hFont = WindowsAPI.GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 134, 0, 0, 0, 32, "宋体");
            int hBrush = WindowsAPI.GDI.CreateSolidBrush(WindowsAPI.GDI.RGB(255, 255, 225));
            hLastPen = WindowsAPI.GDI.SelectObject(g, WindowsAPI.GDI.GetStockObject(7));
            hLastBrush = WindowsAPI.GDI.SelectObject(g, hBrush);
            int hLastFont = WindowsAPI.GDI.SelectObject(g, hFont);
            int lastTextColor = WindowsAPI.GDI.SetTextColor(g, WindowsAPI.GDI.RGB(122, 122, 122));

            WindowsAPI.RECT azimuthRect = new WindowsAPI.RECT();
            WindowsAPI.RECT distanceRect = new WindowsAPI.RECT();
            WindowsAPI.RECT areaRect = new WindowsAPI.RECT();
            // With DT_CALCRECT DrawText only measures; the rects start at zero, so afterwards
            // Right and Bottom hold each label's width and height.
            WindowsAPI.GDI.DrawText(g, azimuthMsg, azimuthMsg.Length, ref azimuthRect, DT_CALCRECT);
            WindowsAPI.GDI.DrawText(g, distanceMsg, distanceMsg.Length, ref distanceRect, DT_CALCRECT);
            WindowsAPI.GDI.DrawText(g, areaMsg, areaMsg.Length, ref areaRect, DT_CALCRECT);

            // Places the label on the side toward the view centre; e.g. width 100, point X 500,
            // centre X 400 gives Left 330 and Right 430, and otherwise the label starts 20 pixels
            // right of the point.
            if (postPt.X > centerPt.X)
            {
                azimuthRect.Left = postPt.X - w - (azimuthRect.Right - azimuthRect.Left);
                azimuthRect.Right = postPt.X - w;
            }
            else
            {
                azimuthRect.Left += postPt.X + 20;
                azimuthRect.Right += postPt.X + 20;
            }

            // Same rule vertically: below the centre the box ends 20 pixels above the point,
            // otherwise it starts 20 pixels below it.
            if (postPt.Y > centerPt.Y)
            {
                azimuthRect.Top = postPt.Y - 20 - (azimuthRect.Bottom - azimuthRect.Top);
                azimuthRect.Bottom = postPt.Y - 20;
            }
            else
            {
                azimuthRect.Top += postPt.Y + 20;
                azimuthRect.Bottom += postPt.Y + 20;
            }

            // Stacks the distance label directly under the azimuth label; adding the offset to
            // Right and Bottom keeps the measured width and height.
            distanceRect.Left = azimuthRect.Left;
            distanceRect.Right += azimuthRect.Left;
            distanceRect.Top = azimuthRect.Bottom;
            distanceRect.Bottom += azimuthRect.Bottom;

            areaRect.Left = distanceRect.Left;
            areaRect.Right += distanceRect.Left;
            areaRect.Top = distanceRect.Bottom;
            areaRect.Bottom += distanceRect.Bottom;

            int right = Math.Max(azimuthRect.Right, distanceRect.Right);
            // One background box with 3 pixels of padding around all three labels, as wide as the
            // widest label.
            WindowsAPI.GDI.Rectangle(g, azimuthRect.Left - 3, azimuthRect.Top - 3, Math.Max(right, areaRect.Right) + 3, areaRect.Bottom + 3);

            // These labels are drawn inside the box, so DT_NOCLIP skips clipping to the measured
            // rect.
            WindowsAPI.GDI.DrawText(g, azimuthMsg, azimuthMsg.Length, ref azimuthRect, DT_SINGLELINE | DT_NOCLIP);
            WindowsAPI.GDI.DrawText(g, distanceMsg, distanceMsg.Length, ref distanceRect, DT_SINGLELINE | DT_NOCLIP);
            WindowsAPI.GDI.DrawText(g, areaMsg, areaMsg.Length, ref areaRect, DT_SINGLELINE | DT_NOCLIP);

            // Restores the DC's previous text color, background mode, font, brush and pen before
            // deleting the created font and brush, since they must be deselected first.
            WindowsAPI.GDI.SetTextColor(g, lastTextColor);
            WindowsAPI.GDI.SetBkMode(g, lastBkMode);
            WindowsAPI.GDI.SelectObject(g, hLastFont);
            WindowsAPI.GDI.SelectObject(g, hLastBrush);
            WindowsAPI.GDI.SelectObject(g, hLastPen);
            WindowsAPI.GDI.DeleteObject(hFont);
            WindowsAPI.GDI.DeleteObject(hBrush);
            #endregion
        }

        /// <summary>
        /// 测量图层鼠标按下事件处理
        /// </summary>
        /// <param name="pos"></param>
        protected void MeasureLayer_MouseDown(PointXY pos)
        {
            List<List<PointXY>> measurePoints = (List<List<PointXY>>)measureLayer.Tag;

            // A count above one means the previous line was finished by a double-click; it is
            // dropped so that only the line now being measured is kept.
            if (measurePoints.Count > 1)
            {
                measurePoints.RemoveAt(0);
                measureLayer.Refresh();
            }

            List<PointXY> linePoints = measurePoints[measurePoints.Count - 1];
            if (linePoints.Count > 0)
            {
                Point p1 = chartLayersViewer.CoordinateLayer.GetScreenPoint(linePoints[linePoints.Count - 1]);
                Point p2 = chartLayersViewer.CoordinateLayer.GetScreenPoint(pos);
                // A click that lands on the same pixel as the last point is ignored, so no
                // zero-length segment or duplicate point is added.
                if (p1 == p2)
                    return;
                // Fixed segments are drawn on the measure layer's own buffer, so they get no
                // radius circle.
                DrawMeasureLine(measureLayer.MemoryGraph, linePoints[linePoints.Count - 1], pos);
            }
            else
            {
                // The first point of a line gets only a point label, since there is no earlier
                // point to measure from.
                DrawPointLabel(measureLayer.MemoryGraph, pos);
            }
            linePoints.Add(pos);
            // The point is added after drawing, so the segment above runs from the previous last
            // point to this one.
            measureLayer.Redraw(false);
            chartLayersViewer.Invalidate();
        }

        /// <summary>
        /// 测量图层双击事件处理
        /// </summary>
        protected void MeasureLayer_MouseDoubleClick()
        {
            List<List<PointXY>> measurePoints = (List<List<PointXY>>)measureLayer.Tag;
            // A line with at least two points is kept and a new empty list starts the next line; a
            // single point is discarded by replacing its list.
            if (measurePoints[measurePoints.Count - 1].Count >= 2)
            {
                measurePoints.Add(new List<PointXY>());
            }
            else
            {
                measurePoints[measurePoints.Count - 1] = new List<PointXY>();
            }
            measureLayer.Refresh();
            // Refreshing the cursor layer clears the rubber band left from the finished line.
            chartLayersViewer.CursorLayer.Refresh();
            chartLayersViewer.Invalidate();
        }


        #endregion

        #region 拉线设计

        /// <summary>
        /// 拉线设计初始化
        /// </summary>
        protected void PlanLineInit()
        {
            // The data manager must exist before the layer is built, because PlanLineLayerInit
            // passes it to the layer.
            planLineLayerData = new PLManager();
            PlanLineLayerInit();
        }

        /// <summary>
        /// 初始化拉线设计图层
        /// </summary>
        protected void PlanLineLayerInit()
        {
            // The last argument is the layer's order index, set 5 past the current number of
            // layers.
            planLineLayer = new PLineLayer(chartLayersViewer.MemoryGraph, chartLayersViewer.CoordinateLayer, planLineLayerData,
                chartLayersViewer.Layers.Length + 5);
            chartLayersViewer.AddLayer(planLineLayer);
        }

        /// <summary>
        /// 触发拉线设计事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void toolStripButtonDrawLine_Click(object sender, EventArgs e)
        {
            // Clicking the button while the plan drawing form is open closes it and does nothing
            // more.
            if (currentToolForm != null && currentToolForm is PlanDrawForm)
            {
                CloseCurrentToolForm();
                return;
            }

            // A false result means the open tool form was not closed, so no new form is opened.
            if (!CloseCurrentToolForm())
                return;

            // Leaves polyline measuring so clicks on the map are not taken as measure points while
            // drawing a line.
            if (chartLayersViewer.CurrentOperation == Operation.PolyLineMeasure)
                chartLayersViewer.CurrentOperation = Operation.Pan;

            editBaseLine = new CommonBaseLine();
            editBaseLine.lineType = 1;
            // The default name gets the current count of base lines appended so new lines get
            // different names.
            editBaseLine.lineName = editBaseLine.lineName + planLineLayer.PlanManager.BaseLinesCount.ToString();

            planDrawform = new CommonLineSetForm(editBaseLine);
            planDrawform.CreateNewLine = true;
            planDrawform.DataChangeEventHander += new EventHandler<BaseLineArgs>(lineSetForm_DataChangeEventHander);
            currentToolForm = planDrawform;
            planDrawform.FormClosed += new FormClosedEventHandler(currentToolForm_FormClosed);
            planDrawform.LinePointsChanged += new PlanDrawForm.LinePointsChangedHandler(lineSetForm_LinePointsChanged);//d点改变 显示

            drawPLContainer = new DrawPLContainer();
            drawPLContainer.ChildForm = currentToolForm;
            // The container forwards each added point to the form's AddPoint and completion to its
            // Save, so the container collects the input while the form keeps the line data.
            drawPLContainer.LinePointAdd += new DrawPLContainer.LinePointAddHandler(planDrawform.AddPoint);
            drawPLContainer.LinePointsAddComplete += new DrawPLContainer.LinePointsAddCompleteHandler(planDrawform.Save);
            drawPLContainer.FormClosing += new FormClosingEventHandler(formContainer_FormClosing);
            drawPLContainer.Owner = this;
            drawPLContainer.StartPosition = FormStartPosition.CenterScreen;
            drawPLContainer.Show();

            // Set after the container is shown, to switch the map to drag mode while the line is
            // being drawn.
            chartLayersViewer.CurrentOperation = Operation.Drag;
        }

        #endregion
    }
}
