/*
 * Handles mouse editing of chart marks (points, lines, areas) on the active chart layer, turning
 * pointer positions into new coordinates for the mark being edited. On cursor redraw, the position
 * stored in the active layer's Tag goes to a preview painter chosen by the mark's type. On
 * mouse-up, the release point is compared in pixels with either the mark or the press point held
 * in clickPos. Small movements count as clicks and are ignored. Otherwise the release point moves
 * or resizes the mark, depending on its shape and on the lineDragMode, rectDragMode or
 * circleDragMode fields.
 */
using System;
using System.Linq;
using Collector;
using ControlLib;
using SurveyLib;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        #region 图表编辑界面事件
        protected void markEditLayer_CursorRedraw()
        {
            // Redraw needs both a mark under edit and a cursor position in the layer's Tag, which
            // is cast to PointXY.
            if (editMark == null) return;
            if (chartLayersViewer.ActiveLayer.Tag == null) return;
            chartLayersViewer.ActiveLayer.OriginMoved = false;
            PointXY pos = (PointXY)chartLayersViewer.ActiveLayer.Tag;
            // GetType equality matches exact types only, so any type other than MarkPoint or
            // MarkLine reaches the MarkArea cast.
            if (editMark.GetType() == typeof(MarkPoint))
            {
                markEditLayer_MouseMove_Point(pos, (MarkPoint)editMark);
            }
            else if (editMark.GetType() == typeof(MarkLine))
            {
                PaintMarkLine(pos, (MarkLine)editMark);
            }
            else
            {
                PaintMarkArea(pos, (MarkArea)editMark);
            }
        }

        protected void markEditLayer_MouseUp_Point(PointXY pos, MarkPoint editMarkPt)
        {
            Point p, p1;
            p = chartLayersViewer.ActiveLayer.GetPhysicalPos(pos);
            p1 = chartLayersViewer.ActiveLayer.GetPhysicalPos(editMarkPt.Coor);
            // The threshold scales with the symbol ratio: with ratio 1 the point moves only if
            // released more than 15 pixels away. The preview in markEditLayer_MouseMove_Point uses
            // the same limit.
            if (Math.Sqrt((p.X - p1.X) * (p.X - p1.X) + (p.Y - p1.Y) * (p.Y - p1.Y)) > 15d * editMarkPt.SymbolHwRatio)
            {//拖动点超过某个范围
                editMarkPt.Coor = pos;
            }
        }

        protected void markEditLayer_MouseUp_Line(PointXY pos, MarkLine editMarkLn)
        {
            Point p, p1;
            p1 = chartLayersViewer.ActiveLayer.GetPhysicalPos(pos);//当前点
            p = chartLayersViewer.ActiveLayer.GetPhysicalPos(clickPos);//按下点
            // Below 20 pixels the press and release are treated as a click, so the line is left
            // unchanged.
            if (Math.Sqrt((p1.X - p.X) * (p1.X - p.X) + (p1.Y - p.Y) * (p1.Y - p.Y)) < 20d) return;//考虑单击的情况
            // A circle line is moved or resized as a whole. Other line shapes move whichever
            // vertex lies under the press point p.
            if (editMarkLn.LineShape == MarkLineShape.Circle)
            {
                AdjustRExceptCornersLine(pos, editMarkLn);
            }
            else
            {
                AdjustRCornersLine(pos, p, editMarkLn);
            }
        }

        protected void markEditLayer_MouseUp_Area(PointXY pos, MarkArea editMarkAr)
        {
            Point p, p2;
            p = chartLayersViewer.ActiveLayer.GetPhysicalPos(pos);//当前点
            p2 = chartLayersViewer.ActiveLayer.GetPhysicalPos(clickPos);//按下点
            // Below 20 pixels the gesture counts as a click. Past this point p is the release
            // pixel and p2 the press pixel, passed on as beginPos and hPos.
            if (Math.Sqrt((p.X - p2.X) * (p.X - p2.X) + (p.Y - p2.Y) * (p.Y - p2.Y)) < 20d) return;//考虑单击的情况
            MarkAreaShape shape = editMarkAr.AreaShape;
            switch (shape)
            {
                case MarkAreaShape.Rectangle:
                    AdjustRCornersRecArea(pos, p, p2, editMarkAr); break;
                case MarkAreaShape.Polygon:
                    AdjustRExceptCornersRecArea(pos, p, p2, editMarkAr); break;
                case MarkAreaShape.Circle:
                    AdjustRExceptCornersSctArea(pos, p, p2, editMarkAr); break;
                default: return;
            }
        }

        private void AdjustRExceptCornersLine(PointXY pos, MarkLine editMarkLn)
        {
            switch (lineDragMode)
            {
                // Coordinate 0 holds the centre. Coordinate 1 holds the radius as its first
                // component, measured from the centre to the pointer.
                case DragMode.Move: editMarkLn.SetCoor(0, pos); break;
                case DragMode.Resize: editMarkLn.SetCoor(1, new PointXY(Distance(editMarkLn.GetPosToCalc(0).dNorth, editMarkLn.GetPosToCalc(0).dEast, pos.dNorth, pos.dEast), 0d)); break;
                default: return;
            }
        }

        private void AdjustRCornersLine(PointXY pos, Point hPos, MarkLine editMarkLn)
        {
            Rectangle rect;
            int index;
            // A 20x20 pixel box centred on the press point; GetCoorIndex returns -1 when no vertex
            // falls inside it, and then nothing changes.
            rect = new Rectangle(hPos.X - 10, hPos.Y - 10, 20, 20);
            index = editMarkLn.GetCoorIndex(rect, chartLayersViewer.CoordinateLayer);
            if (index != -1) editMarkLn.SetCoor(index, pos);
        }

        private void AdjustRExceptCornersRecArea(PointXY pos, Point beginPos, Point hPos, MarkArea editMarkAr)
        {
            Rectangle rect;
            int index;
            // Polygon vertices are picked the same way as line vertices: the vertex inside a 20x20
            // box around the press point moves to pos.
            rect = new Rectangle(hPos.X - 10, hPos.Y - 10, 20, 20);
            index = editMarkAr.GetCoorIndex(rect, chartLayersViewer.CoordinateLayer);
            if (index != -1) editMarkAr.SetCoor(index, pos);
        }

        private void AdjustRCornersRecArea(PointXY pos, Point beginPos, Point hPos, MarkArea editMarkAr)
        {
            Point startPos, endPos;
            switch (rectDragMode)
            {
                case DragMode.Move:
                    {//整体移动
                        startPos = chartLayersViewer.ActiveLayer.GetPhysicalPos(editMarkAr.GetPosToCalc(0));
                        endPos = chartLayersViewer.ActiveLayer.GetPhysicalPos(editMarkAr.GetPosToCalc(1));
                        int[] xyDiff = new int[2];
                        // The offset moves the rectangle's centre onto the release pixel. Example:
                        // corners (100,100) and (200,160) have centre (150,130). Releasing at
                        // (170,140) gives offsets (-20,-10), so the new corners are (120,110) and
                        // (220,170). Integer division truncates odd widths.
                        xyDiff[0] = startPos.X + (endPos.X - startPos.X) / 2 - beginPos.X;
                        xyDiff[1] = startPos.Y + (endPos.Y - startPos.Y) / 2 - beginPos.Y;
                        editMarkAr.SetCoor(0, chartLayersViewer.ActiveLayer.GetChartPos(new Point(startPos.X - xyDiff[0], startPos.Y - xyDiff[1])));
                        editMarkAr.SetCoor(1, chartLayersViewer.ActiveLayer.GetChartPos(new Point(endPos.X - xyDiff[0], endPos.Y - xyDiff[1])));
                        break;
                    }
                case DragMode.Resize:
                    {
                        startPos = chartLayersViewer.ActiveLayer.GetPhysicalPos(editMarkAr.GetPosToCalc(0));
                        endPos = chartLayersViewer.ActiveLayer.GetPhysicalPos(editMarkAr.GetPosToCalc(1));
                        // Corners are normalised so that ptsOrd runs from top-left clockwise in
                        // screen coordinates, whichever way the two stored corners were ordered.
                        int minX = Math.Min(startPos.X, endPos.X);
                        int minY = Math.Min(startPos.Y, endPos.Y);
                        int maxX = Math.Max(startPos.X, endPos.X);
                        int maxY = Math.Max(startPos.Y, endPos.Y);
                        Point[] ptsOrd = new Point[5];
                        ptsOrd[0] = new Point(minX, minY);
                        ptsOrd[1] = new Point(maxX, minY);
                        ptsOrd[2] = new Point(maxX, maxY);
                        ptsOrd[3] = new Point(minX, maxY);
                        ptsOrd[4] = new Point((maxX - minX) / 2 + minX, (maxY - minY) / 2 + minY);
                        Rectangle[] rectangles = new Rectangle[4];
                        // Rectangle.Contains treats the right and bottom edges as exclusive, so
                        // each hit box covers 10 pixels before and 9 after its corner.
                        rectangles[0] = new Rectangle(ptsOrd[0].X - 10, ptsOrd[0].Y - 10, 20, 20);
                        rectangles[1] = new Rectangle(ptsOrd[1].X - 10, ptsOrd[1].Y - 10, 20, 20);
                        rectangles[2] = new Rectangle(ptsOrd[2].X - 10, ptsOrd[2].Y - 10, 20, 20);
                        rectangles[3] = new Rectangle(ptsOrd[3].X - 10, ptsOrd[3].Y - 10, 20, 20);
                        // Corners are tested in order, so when the boxes overlap on a rectangle
                        // under 20 pixels wide, the earlier corner wins. The grabbed corner is
                        // replaced by the release pixel and the opposite corner stays fixed. If no
                        // corner was pressed, the rectangle is unchanged.
                        if (rectangles[0].Contains(hPos))
                        {//正在移动左上角点
                            editMarkAr.ClearCoors();
                            editMarkAr.AddCoors(getRegionOfInterest(beginPos, ptsOrd[2]));
                        }
                        else if (rectangles[1].Contains(hPos))
                        {//正在移动右上角点
                            editMarkAr.ClearCoors();
                            editMarkAr.AddCoors(getRegionOfInterest(beginPos, ptsOrd[3]));
                        }
                        else if (rectangles[2].Contains(hPos))
                        {//正在移动右下角点
                            editMarkAr.ClearCoors();
                            editMarkAr.AddCoors(getRegionOfInterest(beginPos, ptsOrd[0]));
                        }
                        else if (rectangles[3].Contains(hPos))
                        {//正在移动左下角点
                            editMarkAr.ClearCoors();
                            editMarkAr.AddCoors(getRegionOfInterest(beginPos, ptsOrd[1]));
                        }
                        break;
                    }
                default: return;
            }
        }

        private void AdjustRExceptCornersSctArea(PointXY pos, Point beginPos, Point hPos, MarkArea editMarkAr)
        {
            // Resize stores the centre-to-pointer distance as the radius in coordinate 1, and Move
            // sets the centre. Any other mode leaves the circle unchanged.
            switch (circleDragMode)
            {
                case DragMode.Resize:
                    editMarkAr.SetCoor(1,
                        new PointXY(
                        Distance(editMarkAr.GetPosToCalc(0).dNorth, editMarkAr.GetPosToCalc(0).dEast, pos.dNorth, pos.dEast),
                        0d));
                    break;
                case DragMode.Move:
                    editMarkAr.SetCoor(0, pos); break;
            }
        }
        #endregion

        #region 标记编辑界面事件
        private void markEditLayer_MouseMove_Point(PointXY pos, MarkPoint editMarkPt)
        {
            // The clip bounds are the layer's own client area, starting at (0,0).
            Rectangle rectangle = new Rectangle(new Point(), chartLayersViewer.ActiveLayer.Size);

            Point prepos = chartLayersViewer.ActiveLayer.GetPhysicalPos(editMarkPt.Coor);
            Point newpos = chartLayersViewer.ActiveLayer.GetPhysicalPos(pos);

            // This is the same 15-pixel-times-ratio limit as on mouse-up, so the preview shows
            // only for drags that will move the point.
            if (Math.Sqrt((prepos.X - newpos.X) * (prepos.X - newpos.X) + (prepos.Y - newpos.Y) * (prepos.Y - newpos.Y)) < 15d * editMarkPt.SymbolHwRatio)
            {//跳过范围 15 pixel
                return;
            }
            // Both endpoints are passed by ref and clipped to the layer bounds before drawing.
            AreaClip.Cohen_SuntherLand(ref prepos, ref newpos, rectangle);

            // The dashed guide is drawn straight onto a Graphics from CreateGraphics. It is not
            // stored, so the next repaint of the layer erases it.
            using (Graphics gphActiveLayer = chartLayersViewer.ActiveLayer.CreateGraphics())
            using (Pen pen = new Pen(Color.FromArgb(255, 10, 51, 5), 2f))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                gphActiveLayer.DrawLine(pen, prepos, newpos);
            }
        }
        #endregion
    }
}
