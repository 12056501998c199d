/*
 * Handles the chart's annotation marks: box or click deletion, end-point snapping, copying style
 * settings onto marks and switching the mark tool mode. Deletion is a mouse sequence.
 * MarkLayer_MouseDown_Delete stores clickPos. MarkLayer_MouseMove_Delete puts the current point
 * into the Tag of the deletion interaction layer and redraws, and MarkLayer_CursorRedraw_Delete
 * then draws a dashed rectangle between the two points. MarkLayer_MouseUp_Delete deletes the marks
 * found and clears that Tag, so drawing stops. The property setters write onto whichever of
 * addMark and editMark has a matching type, then reset and refresh the layers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ControlLib;
using Collector;
using SurveyLib;
using Survey.Controls;

namespace Survey
{
    public partial class BaseForm : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Sorts the two screen points into a top-left and a bottom-right corner, then converts
        /// each to chart coordinates. For example, p1 (50,10) and p2 (20,40) become (20,10) and
        /// (50,40) before conversion, so the result always has two entries in that order.
        /// </summary>
        private PointXY[] getRegionOfInterest(Point p1, Point p2)
        {
            List<PointXY> points = new List<PointXY>();
            int minX = Math.Min(p1.X, p2.X);
            int minY = Math.Min(p1.Y, p2.Y);
            int maxX = Math.Max(p1.X, p2.X);
            int maxY = Math.Max(p1.Y, p2.Y);
            points.Add(chartLayersViewer.getLayerByType<CoordinateLayer>().Cvt2PointXY(new Point(minX, minY)));
            points.Add(chartLayersViewer.getLayerByType<CoordinateLayer>().Cvt2PointXY(new Point(maxX, maxY)));
            return points.ToArray();
        }

        protected void MarkLayer_MouseDown_Delete(PointXY pos)
        {
            // Must run before the move and up handlers, because both read clickPos as the fixed
            // corner of the delete box.
            clickPos = pos;
        }

        protected void MarkLayer_MouseMove_Delete(PointXY pos)
        {
            ((ChartLayer)chartLayersViewer["删除图形交互层"]).Tag = pos;
            // The redraw is what leads to the cursor redraw handler, which draws the box from the
            // Tag stored just above.
            chartLayersViewer.RedrawLayers();
        }

        protected void MarkLayer_CursorRedraw_Delete()
        {
            // Tag is null before the first move and again after mouse up, so no box is drawn
            // outside a drag.
            if (((ChartLayer)chartLayersViewer["删除图形交互层"]).Tag == null)
                return;
            PointXY p = (PointXY)((ChartLayer)chartLayersViewer["删除图形交互层"]).Tag;
            drawAdsorbtionPoint(p);
        }

        /// <summary>
        /// Draws on the cursor layer in screen pixels, using the smaller coordinate as the corner
        /// and absolute differences as the size. For example, start (100,80) and end (60,120) give
        /// x 60, y 80, width 40, height 40.
        /// </summary>
        private void drawAdsorbtionPoint(PointXY p)
        {
            using (Graphics g = chartLayersViewer.CursorLayer.GetGraphics())
            using (Pen pen = new Pen(Color.YellowGreen, 2f))
            {
                pen.DashStyle = DashStyle.Dash;

                Point start, end;
                PointXY startXY, endXY;
                startXY = clickPos;
                endXY = (PointXY)((ChartLayer)chartLayersViewer["删除图形交互层"]).Tag;
                start = chartLayersViewer.getLayerByType<CoordinateLayer>().Cvt2PointF(startXY);
                end = chartLayersViewer.getLayerByType<CoordinateLayer>().Cvt2PointF(endXY);
                g.DrawRectangle(pen, start.X < end.X ? start.X : end.X,
                    start.Y < end.Y ? start.Y : end.Y,
                    Math.Abs(end.X - start.X),
                    Math.Abs(end.Y - start.Y));
                return;
            }
        }

        protected void MarkLayer_MouseUp_Delete(PointXY pos)
        {
            Point ptRelease = chartLayersViewer.getLayerByType<CoordinateLayer>().Cvt2PointF(pos);
            Point ptClick = chartLayersViewer.getLayerByType<CoordinateLayer>().Cvt2PointF(clickPos);
            Mark el = null;
            Mark[] temp;
            // Distance in screen pixels between press and release. Press (100,100) and release
            // (106,108) give sqrt(36+64) = 10, which is not under 10, so that case takes the box
            // path.
            double Dis = Math.Sqrt((double)((ptRelease.X - ptClick.X) * (ptRelease.X - ptClick.X) + (ptRelease.Y - ptClick.Y) * (ptRelease.Y - ptClick.Y)));
            if (Dis < 10)
            {
                // A short drag counts as a click, so only the single mark caught at the release
                // point is removed.
                el = markLayer.CatchMark(pos);
                if (el != null)
                {
                    // DeleteSelected acts on the highlighted set, so highlighting the marks is
                    // what selects them for deletion.
                    markLayer.SetHighLight(new Mark[] { el });
                    markLayer.DeleteSelected();
                }
            }
            else
            {
                // A longer drag deletes every mark caught between the press point and the release
                // point.
                temp = markLayer.CatchMarks(clickPos, pos);
                if (temp.Length > 0)
                {
                    markLayer.SetHighLight(temp);
                    markLayer.DeleteSelected();
                }
            }
            ((ChartLayer)chartLayersViewer["删除图形交互层"]).Tag = null;
            chartLayersViewer.RedrawLayers();
            markLayer.Rectangle_Reset();
            chartLayersViewer.RefreshLayers();
        }

        #region 方法

        /// <summary>
        /// 控制对象捕捉
        /// </summary>
        /// <param name="e"></param>
        private bool CatchCtrl(ref PointXY e)
        {
            // The search box is 20 by 20 pixels centred on the point, so a point at (200,150)
            // searches (190,140)-(210,160). When an end point is caught, e is overwritten through
            // ref with the snapped position.
            Point pGraph = chartLayersViewer.getLayerByType<CoordinateLayer>().Cvt2PointF(e);
            Rectangle ef = new Rectangle(pGraph.X - 10, pGraph.Y - 10, 20, 20);
            if (markChartLayer != null)
            {
                // Line marks in markChartLayer's Tag list are tried first, and the first end point
                // found wins. The markLayer search runs only when none of them matches. This
                // assumes Tag holds a List<Mark> whenever markChartLayer is not null.
                foreach (Mark element in (List<Mark>)markChartLayer.Tag)
                {
                    if (element is MarkLine)
                    {
                        if (((MarkLine)element).CatchEndPoint(ref e, ef, chartLayersViewer.getLayerByType<CoordinateLayer>()))
                        {
                            return true;
                        }
                    }
                }
            }
            // The markLayer result decides the outcome, and it may also move e.
            return markLayer.CatchEndPoint(ref e);
        }

        /// <summary>
        /// 设置标注类型
        /// </summary>
        /// <param name="tp"></param>
        private void SetMarkType(MarkType tp)
        {
            // Dropping addMark discards any mark still being drawn with the old type before the
            // layer is reset.
            this.markTp = tp; addMark = null; this.MarkLayer_Reset();
        }

        /// <summary>
        /// 设置新添加对象属性
        /// </summary>
        /// <param name="e"></param>
        private void setPointMarkPropers(MarkPoint e)
        {
            // For a new point mark the passed object itself replaces addMark, while an edited
            // point only has its fields copied. The layers are refreshed only in the edit case.
            if (addMark is MarkPoint)
            {
                addMark = e;
            }
            if (editMark is MarkPoint)
            {
                MarkPoint m_el = (MarkPoint)editMark;
                m_el.MarkType = e.MarkType;
                m_el.MarkColor = e.MarkColor;
                m_el.Scale = e.Scale;
                m_el.Message = e.Message;
                if (markChartLayer != null)
                {
                    markChartLayer.Rectangle_Reset();
                }
                if (markEditChartLayer != null)
                {
                    markEditChartLayer.Rectangle_Reset();
                }
                chartLayersViewer.RefreshLayers();
            }
        }

        /// <summary>
        /// 设置新添加对象属性
        /// </summary>
        /// <param name="e"></param>
        private void setLineMarkPropers(MarkLine e)
        {
            if (addMark is MarkLine)//如果目前标注类型没变，则修改标绘信息
            {
                MarkLine m_el = (MarkLine)addMark;
                // The shape type is updated only on the mark being added.
                if (m_el.ShapeType != e.ShapeType)
                {
                    m_el.ShapeType = e.ShapeType;
                }
                m_el.LineStyle = e.LineStyle;
                m_el.LineWidth = e.LineWidth;
                m_el.LineColor = e.LineColor;
            }
            // The edited mark gets the style fields but not the shape.
            if (editMark is MarkLine)//如果修改地址不为空，并且修改地址是线对象，就保持通路修改标绘信息
            {
                MarkLine m_el = (MarkLine)editMark;
                m_el.LineStyle = e.LineStyle;
                m_el.LineWidth = e.LineWidth;
                m_el.LineColor = e.LineColor;
            }
            // These resets and the refresh run even when neither mark is a line.
            if (markChartLayer != null)
            {
                markChartLayer.Rectangle_Reset();
            }
            if (markEditChartLayer != null)
            {
                markEditChartLayer.Rectangle_Reset();
            }
            chartLayersViewer.RefreshLayers();
        }

        /// <summary>
        /// 设置新添加对象属性
        /// </summary>
        /// <param name="e"></param>
        private void setAreaMarkPropers(MarkArea e)
        {
            if (addMark is MarkArea)//如果目前标注类型没变，则修改标绘信息
            {
                MarkArea ea = (MarkArea)addMark;
                // As with lines, only the mark being added takes the new shape type; both marks
                // take the fill, line and colour settings.
                if (ea.ShapeType != e.ShapeType)
                {
                    ea.ShapeType = e.ShapeType;
                }
                ea.LineStyle = e.LineStyle;
                ea.ColorArea = e.ColorArea;
                ea.AreaStyle = e.AreaStyle;
                ea.ColorLine = e.ColorLine;
                ea.LineWidth = e.LineWidth;
            }
            if (editMark is MarkArea)
            {
                MarkArea ea = (MarkArea)editMark;
                ea.LineStyle = e.LineStyle;
                ea.ColorArea = e.ColorArea;
                ea.AreaStyle = e.AreaStyle;
                ea.ColorLine = e.ColorLine;
                ea.LineWidth = e.LineWidth;
            }
            if (markChartLayer != null)
            {
                markChartLayer.Rectangle_Reset();
            }
            if (markEditChartLayer != null)
            {
                markEditChartLayer.Rectangle_Reset();
            }
            chartLayersViewer.RefreshLayers();
        }

        /// <summary>
        /// 控制标绘事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="pos"></param>
        private void markLayerOperation(MarkOperation e, PointXY pos)
        {
            // Each operation switches the viewer's cursor mode. After the switch, the mark layer
            // is always reset and refreshed.
            switch (e)
            {
                case MarkOperation.Add:
                    chartLayersViewer.startCursorOperation(Operation.MarkPoint);
                    break;
                case MarkOperation.Edit:
                    chartLayersViewer.startCursorOperation(Operation.Edit);
                    break;
                case MarkOperation.Delete:
                    chartLayersViewer.startCursorOperation(Operation.Delete);
                    break;
                case MarkOperation.DeleteAll:
                    chartLayersViewer.startCursorOperation(Operation.Delete);
                    // The cursor switches to delete mode before the prompt, so a cancel leaves the
                    // marks but keeps delete mode.
                    if (MessageBox.Show(this, "确定删除图形吗？", this.Text, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                    {
                        // Selecting everything first makes DeleteSelected remove every mark on the
                        // layer.
                        markLayer.SelectAll();
                        markLayer.DeleteSelected();
                    }
                    break;
                case MarkOperation.InputAdd:
                    chartLayersViewer.startCursorOperation(Operation.MarkPoint);
                    // Feeds the given position to the draw handler as if it were a click, so a
                    // typed-in point starts a point mark at once.
                    markDrawLayer_MouseDown(pos);
                    break;
                case MarkOperation.End:
                    chartLayersViewer.startCursorOperation(Operation.None);
                    break;
            }
            markLayer.Rectangle_Reset();
            chartLayersViewer.RefreshLayers();
        }

        private void setReformFlag(bool value)
        {
            // Only stores the flag in useMarkPointCatch.
            useMarkPointCatch = value;
        }
        #endregion
    }
}
