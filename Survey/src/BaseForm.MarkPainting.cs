/*
 * Draws dashed drag previews for measurement line marks and area marks straight onto the chart
 * viewer. Each method converts the pointer position e and the stored clickPos to screen points
 * through the current layer. The click point picks the handle being dragged (a vertex, a corner or
 * the centre), and the pointer point is where the preview reaches. Besides drawing, the methods
 * set lineDragMode, rectDragMode or circleDragMode to Resize, Move or None, so code reading those
 * fields afterwards knows what the drag means. Because the drawing goes through CreateGraphics, it
 * is not kept and disappears at the control's next repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Collector;
using ControlLib;
using SurveyLib;

namespace Survey
{
    /// <summary>
    /// 绘图时继承的BASE窗口
    /// </summary>
    public partial class BaseForm : DockContent
    {
        //画测量的线标记
        private void PaintMarkLine(PointXY e, MarkLine h)
        {
            // The Graphics and the pen are disposed when the using block ends, even on the early
            // returns below; FromArgb(255, …) forces the colour fully opaque.
            using (Graphics g = chartLayersViewer.CreateGraphics())
            using (Pen pen = new Pen(Color.FromArgb(255, Color.FromArgb(3701222)), 2))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                Point p = chartLayersViewer.CurrentLayer.CalcuScreenPoint(e);
                Point pc = chartLayersViewer.CurrentLayer.CalcuScreenPoint(clickPos);

                if (MarkLineShape.PolyLine == h.MarkLineShape)
                {
                    // 20×20 pixel hit box centred on the click point, so a vertex counts as
                    // grabbed within 10 px on each axis.
                    Rectangle rec = new Rectangle(pc.X - 10, pc.Y - 10, 20, 20);

                    // A result of -1 means no vertex lies in the hit box, so nothing is drawn;
                    // otherwise it is the grabbed vertex index.
                    int num = h.NearestLinePoint(rec, chartLayersViewer.CoordinateLayer);

                    if (-1 == num)
                        return;

                    //画虚线
                    if (0 == num)
                    {
                        // The first vertex has only a following neighbour, so a single dashed
                        // segment joins the pointer to h[1]; this needs at least two points.
                        g.DrawLine(pen, p, chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[num + 1]));
                    }
                    else if (num == h.PointCount - 1)
                    {
                        // The last vertex has only a preceding neighbour.
                        g.DrawLine(pen, p, chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[num - 1]));
                    }
                    else
                    {
                        // An interior vertex shows both segments that would meet at its new
                        // position, e.g. num = 2 of 4 points draws to h[3] and h[1].
                        g.DrawLine(pen, p, chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[num + 1]));
                        g.DrawLine(pen, p, chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[num - 1]));
                    }

                    // In the polyline case lineDragMode is left as it was.
                    return;
                }
                else
                {
                    // For the other shape h[0] is the centre, and the handles are laid out as for
                    // the circle area below.
                    Point p0 = chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[0]);

                    // Dividing the screen length by √2 gives the offset along each axis that puts
                    // the four handles on the diagonals at that distance; e.g. a length of 100 px
                    // gives 70 (70.71 truncated), so handles sit at (±70, ±70) from p0.
                    int dodis = (int)(GetScreenLength(h[0], h[1].dNorth, chartLayersViewer.CoordinateLayer) / Math.Sqrt(2d));

                    Point[] ps = new Point[4];

                    ps[0] = new Point(p0.X - dodis, p0.Y - dodis);
                    ps[1] = new Point(p0.X + dodis, p0.Y - dodis);
                    ps[2] = new Point(p0.X - dodis, p0.Y + dodis);
                    ps[3] = new Point(p0.X + dodis, p0.Y + dodis);

                    // Centre handle box, checked only after the corner boxes, so a corner wins
                    // where boxes overlap (offsets under 20 px).
                    Rectangle rec = new Rectangle(p0.X - 10, p0.Y - 10, 20, 20);

                    Rectangle[] recs = new Rectangle[4];

                    recs[0] = new Rectangle(ps[0].X - 10, ps[0].Y - 10, 20, 20);
                    recs[1] = new Rectangle(ps[1].X - 10, ps[1].Y - 10, 20, 20);
                    recs[2] = new Rectangle(ps[2].X - 10, ps[2].Y - 10, 20, 20);
                    recs[3] = new Rectangle(ps[3].X - 10, ps[3].Y - 10, 20, 20);

                    //拉伸角
                    if ((recs[0].Contains(pc)) || (recs[1].Contains(pc)) || (recs[2].Contains(pc)) || (recs[3].Contains(pc)))
                    {
                        // While the pointer is still inside a corner box, nothing is drawn and the
                        // drag mode keeps its previous value.
                        if ((recs[0].Contains(p)) || (recs[1].Contains(p)) || (recs[2].Contains(p)) || (recs[3].Contains(p)))
                            return;

                        lineDragMode = DragMode.Resize;

                        g.DrawLine(pen, p0, p);

                        // The new radius is the pixel distance from centre to pointer, e.g. p0 =
                        // (100,100) and p = (130,140) gives 50; the squares are summed as int
                        // before the square root.
                        float dis1 = (float)Math.Sqrt((p0.X - p.X) * (p0.X - p.X) + (p0.Y - p.Y) * (p0.Y - p.Y));

                        // The ellipse is drawn inside a square of side 2·dis1 centred on p0, which
                        // makes it a circle through the pointer.
                        g.DrawEllipse(pen, p0.X - dis1, p0.Y - dis1, 2 * dis1, 2 * dis1);
                    }
                    //移动中间
                    else if (rec.Contains(pc))
                    {
                        // Same rule for the centre: no preview and no mode change until the
                        // pointer leaves the box.
                        if (rec.Contains(p))
                            return;

                        lineDragMode = DragMode.Move;

                        g.DrawLine(pen, p0, p);
                    }
                    else
                    {
                        // A click on no handle clears the mode, so later code treats the drag as
                        // no edit.
                        lineDragMode = DragMode.None;
                    }

                    return;
                }
            }
        }

        //画范围标记
        private void PaintMarkArea(PointXY e, MarkArea h)
        {
            using (Graphics g = chartLayersViewer.CreateGraphics())
            using (Pen pen = new Pen(Color.FromArgb(255, Color.FromArgb(3701222)), 2))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                Point p = chartLayersViewer.CurrentLayer.CalcuScreenPoint(e);
                Point pc = chartLayersViewer.CurrentLayer.CalcuScreenPoint(clickPos);

                MarkAreaShape shape = h.MarkAreaShape;
                // The switch has no default, so an area shape not handled here draws nothing and
                // changes no mode.
                switch (shape)
                {
                    //多边形
                    case MarkAreaShape.Polygon:
                        {
                            Rectangle rec = new Rectangle(pc.X - 10, pc.Y - 10, 20, 20);

                            // -1 means no polygon vertex is within the hit box.
                            int temp = h.NearestRect(rec, chartLayersViewer.CoordinateLayer);

                            if (-1 == temp)
                                return;

                            //画虚线
                            if (0 == temp)
                            {
                                // The polygon is closed, so the first vertex also links to the
                                // last one, h[DataLength - 1].
                                g.DrawLine(pen, p, chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[temp + 1]));
                                g.DrawLine(pen, p, chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[h.DataLength - 1]));
                            }
                            else if (temp == h.DataLength - 1)
                            {
                                // The last vertex wraps round to h[0] as its second neighbour.
                                g.DrawLine(pen, p, chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[temp - 1]));
                                g.DrawLine(pen, p, chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[0]));
                            }
                            else
                            {
                                g.DrawLine(pen, p, chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[temp + 1]));
                                g.DrawLine(pen, p, chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[temp - 1]));
                            }

                            // The polygon case leaves rectDragMode and circleDragMode unchanged.
                            return;
                        }

                    //矩形
                    case MarkAreaShape.Rectangle:
                        {
                            Point p0 = chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[0]);
                            Point p1 = chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[1]);

                            // h[0] and h[1] may be any two opposite corners, so min and max make
                            // the order fixed: ps2[0] top-left, [1] top-right, [2] bottom-right,
                            // [3] bottom-left.
                            int minX = Math.Min(p0.X, p1.X);
                            int minY = Math.Min(p0.Y, p1.Y);
                            int maxX = Math.Max(p0.X, p1.X);
                            int maxY = Math.Max(p0.Y, p1.Y);

                            Point[] ps2 = new Point[5];

                            ps2[0] = new Point(minX, minY);
                            ps2[1] = new Point(maxX, minY);
                            ps2[2] = new Point(maxX, maxY);
                            ps2[3] = new Point(minX, maxY);
                            // Centre by integer division, e.g. minX = 10 and maxX = 51 gives 41 /
                            // 2 + 10 = 30.
                            ps2[4] = new Point((maxX - minX) / 2 + minX, (maxY - minY) / 2 + minY);

                            Rectangle rec5 = new Rectangle(ps2[4].X - 10, ps2[4].Y - 10, 20, 20);

                            Rectangle[] recs2 = new Rectangle[4];

                            recs2[0] = new Rectangle(ps2[0].X - 10, ps2[0].Y - 10, 20, 20);
                            recs2[1] = new Rectangle(ps2[1].X - 10, ps2[1].Y - 10, 20, 20);
                            recs2[2] = new Rectangle(ps2[2].X - 10, ps2[2].Y - 10, 20, 20);
                            recs2[3] = new Rectangle(ps2[3].X - 10, ps2[3].Y - 10, 20, 20);

                            //拉伸角
                            if (recs2[0].Contains(pc))
                            {
                                // A dragged corner keeps the diagonally opposite corner fixed
                                // (index + 2 mod 4), and the preview spans from it to the pointer.
                                g.DrawRectangle(pen, CreateRect(p, ps2[2]));
                                rectDragMode = DragMode.Resize;
                            }
                            else if (recs2[1].Contains(pc))
                            {
                                g.DrawRectangle(pen, CreateRect(p, ps2[3]));
                                rectDragMode = DragMode.Resize;
                            }
                            else if (recs2[2].Contains(pc))
                            {
                                g.DrawRectangle(pen, CreateRect(p, ps2[0]));
                                rectDragMode = DragMode.Resize;
                            }
                            else if (recs2[3].Contains(pc))
                            {
                                g.DrawRectangle(pen, CreateRect(p, ps2[1]));
                                rectDragMode = DragMode.Resize;
                            }
                            //移动中间
                            else if (rec5.Contains(pc))
                            {
                                // The centre handle previews a move only once the pointer has left
                                // its box.
                                if (rec5.Contains(p))
                                    return;

                                rectDragMode = DragMode.Move;

                                // The dashed line from the old centre to the pointer shows the
                                // move offset.
                                g.DrawLine(pen, ps2[4], p);
                            }
                            else
                            {
                                rectDragMode = DragMode.None;
                            }

                            return;
                        }

                    //圆形
                    case MarkAreaShape.Circle:
                        {
                            // The circle uses the same handle layout and tests as the non-polyline
                            // line mark, but records its result in circleDragMode.
                            Point center = chartLayersViewer.CurrentLayer.CalcuScreenPoint(h[0]);

                            int dodis = (int)(GetScreenLength(h[0], h[1].dNorth, chartLayersViewer.CoordinateLayer) / Math.Sqrt(2d));

                            Point[] ps = new Point[4];

                            ps[0] = new Point(center.X - dodis, center.Y - dodis);
                            ps[1] = new Point(center.X + dodis, center.Y - dodis);
                            ps[2] = new Point(center.X - dodis, center.Y + dodis);
                            ps[3] = new Point(center.X + dodis, center.Y + dodis);

                            Rectangle rec = new Rectangle(center.X - 10, center.Y - 10, 20, 20);

                            Rectangle[] recs = new Rectangle[4];

                            recs[0] = new Rectangle(ps[0].X - 10, ps[0].Y - 10, 20, 20);
                            recs[1] = new Rectangle(ps[1].X - 10, ps[1].Y - 10, 20, 20);
                            recs[2] = new Rectangle(ps[2].X - 10, ps[2].Y - 10, 20, 20);
                            recs[3] = new Rectangle(ps[3].X - 10, ps[3].Y - 10, 20, 20);

                            //拉伸角
                            if ((recs[0].Contains(pc)) || (recs[1].Contains(pc)) || (recs[2].Contains(pc)) || (recs[3].Contains(pc)))
                            {
                                if ((recs[0].Contains(p)) || (recs[1].Contains(p)) || (recs[2].Contains(p)) || (recs[3].Contains(p)))
                                    return;

                                circleDragMode = DragMode.Resize;

                                g.DrawLine(pen, center, p);

                                // Radius from centre to pointer in pixels, which the ellipse below
                                // is sized from.
                                float dis1 = (float)Math.Sqrt((center.X - p.X) * (center.X - p.X) + (center.Y - p.Y) * (center.Y - p.Y));

                                g.DrawEllipse(pen, center.X - dis1, center.Y - dis1, 2 * dis1, 2 * dis1);
                            }
                            //移动中间
                            else if (rec.Contains(pc))
                            {
                                if (rec.Contains(p))
                                    return;

                                circleDragMode = DragMode.Move;

                                g.DrawLine(pen, center, p);
                            }
                            else
                            {
                                circleDragMode = DragMode.None;
                            }

                            return;
                        }
                }
            }
        }

        /// <summary>
        /// Builds a Rectangle from any two opposite corners, e.g. e = (50,80) and h = (20,30) give
        /// Rectangle(20, 30, 30, 50); equal coordinates give zero width or height.
        /// </summary>
        private Rectangle CreateRect(Point e, Point h)
        {
            int x1, y1, x2, y2;

            x1 = Math.Min(e.X, h.X);
            y1 = Math.Min(e.Y, h.Y);
            x2 = Math.Max(e.X, h.X);
            y2 = Math.Max(e.Y, h.Y);

            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }
    }
}
