/*
 * Handles interactive drawing of a plan line on the chart. On each cursor redraw,
 * LineDrawLayer_CursorRedraw draws a dashed segment from the last chosen point to the cursor,
 * snapped by CatchPoint when capture is on. DrawAsisitElement then adds a dotted range circle and
 * a box with the azimuth and distance. LineDrawLayer_MouseDown passes clicked points to the open
 * PlanDrawForm, and LineDrawLayer_MouseDoubleClick turns the points held in lineChartLayer.Tag
 * into a saved CommonBaseLine before resetting that list. Every GDI object created is selected,
 * used, swapped back out and only then deleted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WindowsAPI;
using ControlLib;
using Collector;
using WeifenLuo.WinFormsUI.Docking;
using SurveyLib;
using Survey.Controls;

namespace Survey
{
    public partial class BaseForm:DockContent
    {
        /// <summary>
        /// Win32 GDI values: the transparent background mode for SetBkMode and stock-object indices
        /// for GetStockObject.
        /// </summary>
        private const int TRANSPARENT = 1;
        private const int NULL_BRUSH = 5;
        private const int BLACK_PEN = 7;
        /// <summary>
        /// DrawText format flags; DT_CALCRECT only measures the text into the RECT and draws
        /// nothing.
        /// </summary>
        private const int DT_SINGLELINE = 0x20;
        private const int DT_NOCLIP = 0x100;
        private const int DT_CALCRECT = 0x400;

        /// <summary>
        /// 每次屏幕重绘时回调绘制
        /// 从最后一个选定点到光标位置绘制虚线，并绘制方位角等辅助元素
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void LineDrawLayer_CursorRedraw()
        {
            // The cursor Tag holds the cursor position in data coordinates; without it nothing is
            // drawn.
            if (null != chartLayersViewer.CurrentCursor.Tag)
            {
                chartLayersViewer.CurrentCursor.Visible = false;
                PointXY hintEndPoint = ((PointXY)chartLayersViewer.CurrentCursor.Tag);
                IntPtr hdc = chartLayersViewer.CurrentCursor.Device;

                // With capture on, a hit replaces hintEndPoint with the captured point, and
                // everything below then uses that snapped point.
                if (true == CanCatchPort)
                {
                    if (CatchPoint(chartLayersViewer.CoordinateTransform.DataXYToLogic(hintEndPoint), ref hintEndPoint))
                    {
                        DrawCatchPoint(hdc, chartLayersViewer.CoordinateTransform.DataXYToLogic(hintEndPoint));
                    }
                }

                // The Tag of lineChartLayer holds the points already chosen for the line being drawn;
                // with none chosen, only the snap marker is drawn.
                List<PointXY> mouseMovePointArray = (List<PointXY>)lineChartLayer.Tag;
                // The check is needed because the last chosen point is read at index Count - 1.
                if (mouseMovePointArray.Count > 0)
                {
                    #region 绘制连续线下一个节点
                    //绘制最后一个选定点到鼠标位置
                    Point point_down = chartLayersViewer.CoordinateTransform.DataXYToLogic(mouseMovePointArray[mouseMovePointArray.Count - 1]);
                    Point point_cursor = chartLayersViewer.CoordinateTransform.DataXYToLogic(hintEndPoint);

                    // Selecting the new pen returns the previous one, which is restored before the
                    // new pen is deleted.
                    int hPen = WindowsAPI.GDI.CreatePen(WindowsAPI.PenStyles.PS_DASH, 1, WindowsAPI.GDI.RGB((byte)(252), (byte)(127), (byte)(68)));
                    int hPenLine = WindowsAPI.GDI.SelectObject(hdc, hPen);
                    int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, TRANSPARENT);

                    // The two-point segment and the client rectangle go to PixPartPointsTranslate,
                    // and each returned point run is drawn as a separate polyline.
                    Point[][] segments = ChartLayer.PixPartPointsTranslate(new Point[] { point_down, point_cursor }, chartLayersViewer.ClientRectangle);
                    for (int j = 0; j < segments.Length; j++)
                    {
                        Point[] segment = segments[j];
                        WindowsAPI.GDI.Polyline(hdc, segment, segment.Length);
                    }

                    // The DC state is restored in reverse order, and the pen is deleted only after
                    // it has been deselected from the DC.
                    WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
                    WindowsAPI.GDI.SelectObject(hdc, hPenLine);
                    WindowsAPI.GDI.DeleteObject(hPen);
                    #endregion

                    #region 绘制方位角
                    // The helper elements use the snapped hintEndPoint as the end point, not the raw
                    // cursor Tag.
                    DrawAsisitElement(chartLayersViewer.CurrentCursor.Device, mouseMovePointArray[mouseMovePointArray.Count - 1], hintEndPoint);
                    #endregion
                }
            }
        }

        /// <summary>
        /// 左键响应
        /// 如果当前是计划线绘制窗口，则选取点（捕获功能开启时使用捕获到的点）
        /// </summary>
        /// <param name="pos">选取点（原始数据）</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void LineDrawLayer_MouseDown(Collector.PointXY pos)
        {
            // Clicks are handled only while the active tool form is a PlanDrawForm; otherwise they
            // are ignored here.
            if (currentToolForm != null && currentToolForm is Controls.PlanDrawForm)
            {
                Point logicPos = chartLayersViewer.CoordinateTransform.DataXYToLogic(pos);
                if (CanCatchPort)
                {
                    // The return value is not checked, so PointSelect receives pos as CatchPoint
                    // leaves it; the two local searches only overwrite it on a hit.
                    CatchPoint(logicPos, ref pos);
                }
                (currentToolForm as Controls.PlanDrawForm).PointSelect(pos);
            }
        }

        /// <summary>
        /// 双击时回调，完成绘制操作
        /// 以当前已选点新建一条计划线，并清空当前绘制的点
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void LineDrawLayer_MouseDoubleClick()
        {
            // The tool form is stopped first, whether or not enough points exist to make a line.
            if (currentToolForm != null && currentToolForm is Controls.PlanDrawForm)
            {
                (currentToolForm as Controls.PlanDrawForm).Stop();
            }

            List<PointXY> array = (List<PointXY>)lineChartLayer.Tag;
            // A line needs at least two points; with zero or one, the points are simply discarded
            // by the reset below.
            if (array.Count > 1)
            {
                CommonBaseLine line = new CommonBaseLine();//记录计划线
                // The suffix is the count of base lines before this one is added, so with 3
                // existing lines the name ends in "3".
                line.lineName = line.lineName + this.planLineLayer.PlanManager.BaseLinesCount.ToString();
                line.AddBasePoints(array.ToArray());

                //点位置已经转换到数据坐标系
                Line lineMain = new Line();
                // The same points also form line number 1 of the plan line, in addition to its
                // base points.
                lineMain.LineNumber = 1;
                lineMain.AddRange(array.ToArray());
                line.AddLine(lineMain);

                // The line is added and saved before the plan layer is refreshed, so the redraw
                // includes it.
                this.planLineLayer.PlanManager.Add(line);
                this.planLineLayer.PlanManager.Save();
                this.planLineLayer.Refresh();
            }

            // A fresh empty list starts the next line; the saved line received copies of the
            // points through ToArray.
            lineChartLayer.Tag = new System.Collections.Generic.List<PointXY>();
            lineChartLayer.Refresh();
            // The cursor layer and the viewer are repainted so the dashed segment and hint box
            // disappear.
            chartLayersViewer.CurrentCursor.Refresh();
            chartLayersViewer.Invalidate();
        }

        /// <summary>
        /// 捕获的点
        /// </summary>
        /// <param name="tempPoint">屏幕位置点坐标</param>
        /// <param name="targetPoint_Restored">捕获到的点（原始数据）</param>
        /// <returns>找到返回True</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool CatchPoint(Point tempPoint, ref PointXY targetPoint_Restored)
        {
            Point logicPos;
            Rectangle visableRectangle;

            //判断当前绘制线上的点
            if (null != this.lineChartLayer)
            {
                List<PointXY> array = (List<PointXY>)lineChartLayer.Tag;
                // The last chosen point is skipped (j < Count - 1), so it is never a snap target;
                // with one point or none, nothing here is checked.
                for (int j = 0; j < array.Count - 1; j++)
                {
                    PointXY point = array[j];
                    logicPos = chartLayersViewer.CoordinateTransform.DataXYToLogic(point);
                    visableRectangle = chartLayersViewer.ClientRectangle;
                    // Only points inside the visible client area can be caught.
                    if (visableRectangle.Contains(logicPos))
                    {
                        // A hit must be strictly under 10 pixels on each axis: for a point at
                        // (100,100), a cursor at (109,95) hits and one at (110,100) misses.
                        if (Math.Abs(logicPos.X - tempPoint.X) < 10 && Math.Abs(logicPos.Y - tempPoint.Y) < 10)
                        {
                            targetPoint_Restored = point;
                            // The first match wins, in this order: points of the line being drawn,
                            // then editLinePoints, then the plan line layer.
                            return true;
                        }
                    }
                }
            }

            //判断辅助点
            if (null != this.editLinePoints)
            {
                for (int j = 0; j < this.editLinePoints.Count; j++)
                {
                    PointXY point = this.editLinePoints[j];
                    logicPos = chartLayersViewer.CoordinateTransform.DataXYToLogic(point);
                    visableRectangle = chartLayersViewer.ClientRectangle;
                    if (visableRectangle.Contains(logicPos))
                    {
                        if (Math.Abs(logicPos.X - tempPoint.X) < 10 && Math.Abs(logicPos.Y - tempPoint.Y) < 10)
                        {
                            targetPoint_Restored = point;
                            return true;
                        }
                    }
                }
            }

            // If neither local search hits, the plan line layer's CatchPort decides the result and
            // may set the point.
            return this.planLineLayer.CatchPort(tempPoint, ref targetPoint_Restored);
        }

        /// <summary>
        /// 绘制方位角范围圆及方位角、距离提示
        /// </summary>
        /// <param name="hdc">绘图设备句柄</param>
        /// <param name="start">起点（原始数据）</param>
        /// <param name="end">终点（原始数据）</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void DrawAsisitElement(IntPtr hdc, PointXY start, PointXY end)
        {
            Point centerPoint = chartLayersViewer.CenterPoint;
            Point center = chartLayersViewer.CoordinateTransform.DataXYToLogic(start);
            Point endpoint = chartLayersViewer.CoordinateTransform.DataXYToLogic(end);
            // The radius is the pixel distance truncated to int; for example, (0,0) to (30,40)
            // gives 50.
            int radius = (int)Math.Sqrt((center.X - endpoint.X) * (center.X - endpoint.X) + (center.Y - endpoint.Y) * (center.Y - endpoint.Y));
            int oldBkMode = GDI.SetBkMode(hdc, TRANSPARENT);

            int hPen, hPenOld;
            hPen = GDI.CreatePen(PenStyles.PS_SOLID, 2, GDI.RGB((byte)252, (byte)127, (byte)68));
            hPenOld = GDI.SelectObject(hdc, hPen);
            // The null stock brush keeps the Ellipse hollow so the map stays visible inside the
            // circle.
            int hBrushOld = GDI.SelectObject(hdc, GDI.GetStockObject(NULL_BRUSH));

            #region 绘制方位角范围圆
            // The range circle is drawn only when painting on the cursor device.
            if (hdc == chartLayersViewer.CurrentCursor.Device)
            {
                int hDotPen = GDI.CreatePen(PenStyles.PS_DOT, 1, GDI.RGB((byte)255, (byte)0, (byte)0));
                int hPenPrev = GDI.SelectObject(hdc, hDotPen);
                GDI.Ellipse(hdc, center.X - radius, center.Y - radius, center.X + radius, center.Y + radius);
                GDI.SelectObject(hdc, hPenPrev);
                GDI.DeleteObject(hDotPen);
            }
            // The original brush is put back here because the hint box selects its own brush
            // below.
            GDI.SelectObject(hdc, hBrushOld);
            #endregion

            //绘制斜线方位角的尺度
            double azimuth = Azimuth(start.dNorth, start.dEast, end.dNorth, end.dEast);
            // For magnetic north the offset is subtracted and the result wrapped once; for
            // example, azimuth 5 with offset 10 gives -5, which becomes 355.
            if (HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.NorthType == HCollector.DataSturct.NorthType.MagneticNorthType)
            {
                azimuth -= this.azimuthOffset;

                if (azimuth > 360)
                {
                    azimuth -= 360;
                }
                if (azimuth < 0)
                {
                    azimuth += 360;
                }
            }
            double distance = Distance(start.dNorth, start.dEast, end.dNorth, end.dEast);

            string hintLine = string.Empty, hintLine1 = string.Empty;
            // The first hint line shows the azimuth to three decimals, and the second shows the
            // distance formatted in the current display unit.
            hintLine1 = LangMgr.GetStr(79) + LangMgr.GetStr(78) + azimuth.ToString("f3") + LangMgr.GetStr(108);
            hintLine = Properties.Resources.Distance + LangMgr.GetStr(78) + HCollector.DataSturct.Units.ToFormatDistance(distance, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.DistanceUnit);

            #region 绘制提示框
            int charSet = 134;
            int hFont = GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, charSet, 0, 0, 0, 32, LangMgr.GetStr(84));
            int hBrush = GDI.CreateSolidBrush(GDI.RGB((byte)255, (byte)255, (byte)225));
            int hPenBoxOld = GDI.SelectObject(hdc, GDI.GetStockObject(BLACK_PEN));
            hBrushOld = GDI.SelectObject(hdc, hBrush);
            int hFontOld = GDI.SelectObject(hdc, hFont);
            int oldTextColor = GDI.SetTextColor(hdc, GDI.RGB((byte)(122), (byte)(122), (byte)(122)));

            WindowsAPI.RECT rect = new RECT();
            WindowsAPI.RECT ro_hintRect2 = new RECT();
            // Measuring into zero-initialised RECTs leaves Left and Top at 0, so Right and Bottom
            // hold the text width and height.
            GDI.DrawText(hdc, hintLine1, hintLine1.Length, ref rect, DT_CALCRECT);
            GDI.DrawText(hdc, hintLine, hintLine.Length, ref ro_hintRect2, DT_CALCRECT);

            // If the cursor is right of the viewer centre, the box sits 70 px to its left;
            // otherwise it sits 20 px to its right. For example, width 120 at X 500 with centre
            // 400 gives Left 310 and Right 430.
            if ((endpoint.X) > centerPoint.X)
            {
                rect.Left = (endpoint.X) - 70 - (rect.Right - rect.Left);
                rect.Right = (endpoint.X) - 70;
            }
            else
            {
                rect.Left += (endpoint.X) + 20;
                rect.Right += (endpoint.X) + 20;
            }

            // The same rule applies vertically: the box goes 20 px above the cursor in the lower
            // half and 20 px below it otherwise.
            if ((endpoint.Y) > centerPoint.Y)
            {
                rect.Top = (endpoint.Y) - 20 - (rect.Bottom - rect.Top);
                rect.Bottom = (endpoint.Y) - 20;
            }
            else
            {
                rect.Top += (endpoint.Y) + 20;
                rect.Bottom += (endpoint.Y) + 20;
            }

            // The second line is left-aligned directly under the first; adding offsets works
            // because Right and Bottom still hold its measured size.
            ro_hintRect2.Left = rect.Left;
            ro_hintRect2.Right += rect.Left;
            ro_hintRect2.Top = rect.Bottom;
            ro_hintRect2.Bottom += rect.Bottom;

            // A single border box surrounds both lines with 3 px padding and the width of the
            // wider line, drawn with the black pen and the light fill brush.
            GDI.Rectangle(hdc, rect.Left - 3, rect.Top - 3, Math.Max(rect.Right, ro_hintRect2.Right) + 3, ro_hintRect2.Bottom + 3);
            GDI.DrawText(hdc, hintLine1, hintLine1.Length, ref rect, DT_SINGLELINE | DT_NOCLIP);
            GDI.DrawText(hdc, hintLine, hintLine.Length, ref ro_hintRect2, DT_SINGLELINE | DT_NOCLIP);

            // The text colour, background mode, font, brush and box pen are restored before the
            // font and brush are deleted.
            GDI.SetTextColor(hdc, oldTextColor);
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.SelectObject(hdc, hFontOld);
            GDI.SelectObject(hdc, hBrushOld);
            GDI.SelectObject(hdc, hPenBoxOld);
            GDI.DeleteObject(hFont);
            GDI.DeleteObject(hBrush);
            #endregion

            // The main pen stayed selected under the box pen, so it is restored and deleted last.
            GDI.SelectObject(hdc, hPenOld);
            GDI.DeleteObject(hPen);
        }

        #region 方位角折线线绘制处理的函数
        /// <summary>
        /// 线型选择窗口关闭后恢复图表操作方式
        /// </summary>
        private void LineToolForm_FormClosed(object sender, EventArgs e)
        {
            // Closing the line tool form returns the chart to panning and drops the form
            // reference.
            chartLayersViewer.CurrentOperation = Collector.Operation.Pan;

            lineToolForm = null;
        }
        #endregion
    }
}
