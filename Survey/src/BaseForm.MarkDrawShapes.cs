/*
 * Handles mouse input for drawing line and area marks on the chart: mouse-down adds nodes to the
 * mark being drawn, mouse-move paints a dashed preview straight onto the viewer, and double-click
 * ends open-ended shapes. The mark object is handed in by the caller. Each prepare method appends
 * the clicked point to its Nodes. Once the node count reaches the shape's minimum, it appends the
 * mark to the list kept in markChartLayer.Tag. The circle, pole and rectangle paths also put a
 * clone in addMark once their second node is placed.
 */
using System;

using System.Collections.Generic;

using System.Drawing;

using System.Windows.Forms;

using SurveyLib;

using Collector;

using WeifenLuo.WinFormsUI.Docking;




namespace Survey
{

    public partial class BaseForm : DockContent   
    {

        /// <summary>
        /// Dispatches on shape: Circle goes to the radius path, PolyLine to the two-node path, and
        /// every other line shape to the four-node curve path.
        /// </summary>
        protected void markDrawLayer_MouseDown_Line(PointXY pos, MarkLine markLn) { // 画线
            switch (markLn.Shape) {
                case MarkLineShape.Circle:
                    PoleMovePrepare(pos, markLn);
                    break;
                case MarkLineShape.PolyLine:
                    MarkLineNodeMovePrepare(pos, markLn);
                    break;
                default:
                    CurveNodeMovePrepare(pos, markLn);
                    break;
            }


        }

        protected void markDrawLayer_MouseDown_Area(PointXY pos, MarkArea markAr) { //画面

            switch (markAr.Shape)
            {
                case MarkAreaShape.Rectangle:
                    MarkAreaMovePrepare(pos, markAr);
                    break;
                case MarkAreaShape.Circle:
                    CircleMovePrepare(pos, markAr);
                    break;
                case MarkAreaShape.Polygon:
                    PolygonMovePrepare(pos, markAr);
                    break;
                
            }

            
        }

        /// <summary>
        /// A circle line completes on its second click, so a double-click only resets the layer for
        /// polylines and curves.
        /// </summary>
        protected void markDrawLayer_MouseDoubleClick_Line(PointXY pos, MarkLine markLn) { //画线
            if (markLn.Shape == MarkLineShape.Circle)
                return;
            MarkLayer_Reset();
        }

        /// <summary>
        /// Only polygons have an open-ended node count; rectangles and circles complete on their
        /// second click.
        /// </summary>
        protected void markDrawLayer_MouseDoubleClick_Area(PointXY pos, MarkArea markAr) { //画面
            if (markAr.Shape != MarkAreaShape.Polygon)
                return;
            MarkLayer_Reset();
        }

        /// <summary>
        /// The mark enters the list exactly when the second node is added; later nodes go into the
        /// same object already in the list. Snapping, when enabled, may move e before it is stored.
        /// </summary>
        void MarkLineNodeMovePrepare(PointXY e, MarkLine h) {
            List<Mark> marks = (List<Mark>)markChartLayer.Tag;
            if (useMarkPointCatch) CatchCtrl(ref e);
            h.Nodes.Add(e);
            if (h.Nodes.Count == 2)
                marks.Add(h);
        }


        /// <summary>
        /// A curve is listed only when its fourth node is added, so one to three nodes remain a
        /// preview.
        /// </summary>
        void CurveNodeMovePrepare(PointXY e, MarkLine h) {
            List<Mark> marks = (List<Mark>)markChartLayer.Tag;
            if (useMarkPointCatch) {//自动对齐
                CatchCtrl(ref e);
            }
            h.Nodes.Add(e);
            if (h.Nodes.Count == 4)
                marks.Add(h);
        }


        /// <summary>
        /// The first click stores the centre. The second click stores the centre-to-cursor distance
        /// as the first coordinate of a second node, not as a position. No snapping is applied
        /// here.
        /// </summary>
        void PoleMovePrepare(PointXY e, MarkLine h)
        {
            if (h.Nodes.Count == 0) {
                h.Nodes.Add(e);
                return;
            }

            List<Mark> marks = (List<Mark>)markChartLayer.Tag;
            PointXY p = h.Nodes[0];
            double hp = Distance(p.dNorth, p.dEast, e.dNorth, e.dEast);
            h.Nodes.Add(new PointXY(hp, 0));
            marks.Add(h);
            addMark = (MarkLine)h.Clone();
           
        }
        /// <summary>
        /// The two nodes are opposite corners; the preview normalises them when drawing.
        /// </summary>
        void MarkAreaMovePrepare(PointXY e, MarkArea h) {
            if (h.Nodes.Count == 0) {
                h.Nodes.Add(e);
                return;
            }
            List<Mark> marks = (List<Mark>)markChartLayer.Tag;
            h.Nodes.Add(e);
            marks.Add(h);
            addMark = (MarkArea)h.Clone();
        }

        /// <summary>
        /// Same centre-then-radius scheme as the pole line: for a click at distance 5 from the
        /// centre, the second node holds 5 and 0.
        /// </summary>
        void CircleMovePrepare(PointXY e, MarkArea h) {  // 园
            if (h.Nodes.Count == 0) {
                h.Nodes.Add(e);
                return;
            }
            List<Mark> marks = (List<Mark>)markChartLayer.Tag;
            PointXY p_2 = h.Nodes[0];
            double hp_2 = Distance(p_2.dNorth, p_2.dEast, e.dNorth, e.dEast);
            h.Nodes.Add(new PointXY(hp_2, 0));
            marks.Add(h);
            addMark = (MarkArea)h.Clone();
        }

        /// <summary>
        /// Listed once a third node exists, the fewest that close a polygon.
        /// </summary>
        void PolygonMovePrepare(PointXY e, MarkArea h) //多边形
        {
            List<Mark> marks = (List<Mark>)markChartLayer.Tag;
            h.Nodes.Add(e);
            if (h.Nodes.Count == 3)
                marks.Add(h);
        }

        /// <summary>
        /// Draws on a temporary Graphics from CreateGraphics, disposed in finally, so the preview
        /// is not kept by the control's own painting.
        /// </summary>
        void markDrawLayer_MouseMove_Line(PointXY e, MarkLine h) {
            Graphics g = chartLayersViewer.CreateGraphics();
            try {
                using (Pen p = new Pen(Color.FromArgb(255, Color.FromArgb(3701222)), 2) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }) {
                    // The cursor's device point is taken before snapping, so the dashed segment
                    // follows the raw cursor while the red ring marks the snap target.
                    Point p1_pt = chartLayersViewer.CoordinateLayer.CoordinateToDevice(e);
                    // The 20-pixel red ring appears only when CatchCtrl reports a target and that
                    // target differs from the last placed node.
                    if (useMarkPointCatch && CatchCtrl(ref e)
                        && (h.Nodes.Count == 0 || !e.Equals(h.Nodes[h.Nodes.Count - 1]))) {
                        Point pt = chartLayersViewer.CoordinateLayer.CoordinateToDevice(e);
                        Rectangle rec = new Rectangle(pt.X - 10, pt.Y - 10, 20, 20);
                        g.DrawEllipse(Pens.Red, rec);
                    }
                    if (h.Nodes.Count == 0)
                        return;

                    Rectangle r = new Rectangle(new Point(0, 0), chartLayersViewer.CoordinateLayer.Size);
                    PointXY p0 = h.Nodes[h.Nodes.Count - 1];
                    Point p0_pt = chartLayersViewer.CoordinateLayer.CoordinateToDevice(p0);
                    // Clips the segment to the layer's rectangle before drawing; both endpoints
                    // may be moved to the border.
                    AreaClip.Cohen_SuntherLand(ref p0_pt, ref p1_pt, r);
                    g.DrawLine(p, p0_pt, p1_pt);
                    DrawNodeSignal(g, p0_pt, (CoordinateLayer)chartLayersViewer.CoordinateLayer, p);

                    if (h.Shape == MarkLineShape.Circle) {
                        // The radius is in pixels, taken from the clipped endpoints.
                        float radius = (float)Math.Sqrt((p0_pt.X - p1_pt.X) * (p0_pt.X - p1_pt.X) + (p0_pt.Y - p1_pt.Y) * (p0_pt.Y - p1_pt.Y));
                        g.DrawEllipse(p, p0_pt.X - radius, p0_pt.Y - radius, 2f * radius, 2f * radius);
                    }
                    else if (h.Shape == MarkLineShape.Curve) {
                        // Marks the nodes of the current curve group of three: with 5 nodes,
                        // (5-1)/3*3 = 3, so nodes 3 and 4 are marked; with 4 nodes only node 3.
                        for (int index = (h.Nodes.Count - 1) / 3 * 3; index < h.Nodes.Count; index++) {
                            PointXY p_2 = h.Nodes[index];
                            Point p2 = chartLayersViewer.CoordinateLayer.CoordinateToDevice(p_2);
                            DrawNodeSignal(g, p2, (CoordinateLayer)chartLayersViewer.CoordinateLayer, p);
                        }
                    }
                }
            }
            finally {
                g.Dispose();
            }

        }

        /// <summary>
        /// Fills a 6×6 square centred on pt in the pen's colour. Points outside the layer bounds
        /// are skipped.
        /// </summary>
        void DrawNodeSignal(Graphics g, Point pt, CoordinateLayer layer, Pen p) {
            Rectangle r = new Rectangle(new Point(0, 0), layer.Size);
            if (!r.Contains(pt))
                return;
            using (Brush b = new SolidBrush(p.Color)) {
                g.FillRectangle(b, new Rectangle(pt.X - 3, pt.Y - 3, 6, 6));
            }
        }


        void markDrawLayer_MouseMove_Area(PointXY pos, MarkArea markAr) {
            if (markAr.Nodes.Count == 0)
                return;
            Graphics g = chartLayersViewer.CreateGraphics();
            try {
                using (Pen p = new Pen(Color.FromArgb(255, Color.FromArgb(3701222)), 2) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }) {
                    Rectangle r = new Rectangle(new Point(0, 0), chartLayersViewer.CoordinateLayer.Size);
                    PointXY last = markAr.Nodes[markAr.Nodes.Count - 1];
                    Point p0_pt = chartLayersViewer.CoordinateLayer.CoordinateToDevice(last);
                    Point p1_pt = chartLayersViewer.CoordinateLayer.CoordinateToDevice(pos);
                    AreaClip.Cohen_SuntherLand(ref p0_pt, ref p1_pt, r);

                    // With one node, the preview depends on the shape: a line for polygons, a
                    // rectangle for rectangles, and a line plus circle for any other shape.
                    if (markAr.Nodes.Count == 1) {
                        DrawNodeSignal(g, p0_pt, (CoordinateLayer)chartLayersViewer.CoordinateLayer, p);
                        switch (markAr.Shape) {
                            case MarkAreaShape.Polygon:
                                g.DrawLine(p, p0_pt, p1_pt);
                                break;
                            case MarkAreaShape.Rectangle:
                                // Uses the smaller coordinates as the origin and the absolute
                                // differences as the size: corners (50,80) and (20,100) give x 20,
                                // y 80, width 30, height 20.
                                g.DrawRectangle(p, p0_pt.X < p1_pt.X ? p0_pt.X : p1_pt.X, p0_pt.Y < p1_pt.Y ? p0_pt.Y : p1_pt.Y, Math.Abs(p1_pt.X - p0_pt.X), Math.Abs(p1_pt.Y - p0_pt.Y));
                                break;
                            default:
                                g.DrawLine(p, p0_pt, p1_pt);
                                float radius = (float)Math.Sqrt((p0_pt.X - p1_pt.X) * (p0_pt.X - p1_pt.X) + (p0_pt.Y - p1_pt.Y) * (p0_pt.Y - p1_pt.Y));
                                g.DrawEllipse(p, p0_pt.X - radius, p0_pt.Y - radius, 2f * radius, 2f * radius);
                                break;
                        }
                        return;
                    }

                    // From two nodes on, the preview closes the outline back to the first node
                    // through the cursor.
                    PointXY first = markAr.Nodes[0];
                    Point first_pt = chartLayersViewer.CoordinateLayer.CoordinateToDevice(first);
                    // The cursor point, already clipped against the last node, is clipped again
                    // against the first node's segment.
                    AreaClip.Cohen_SuntherLand(ref first_pt, ref p1_pt, r);
                    g.DrawLine(p, p0_pt, p1_pt);
                    g.DrawLine(p, first_pt, p1_pt);
                    // With three or more nodes, only the two edges meeting at the cursor are drawn
                    // here.
                    if (markAr.Nodes.Count != 2)
                        return;
                    g.DrawLine(p, p0_pt, first_pt);
                    DrawNodeSignal(g, p0_pt, (CoordinateLayer)chartLayersViewer.CoordinateLayer, p);
                    DrawNodeSignal(g, first_pt, (CoordinateLayer)chartLayersViewer.CoordinateLayer, p);
                }
            }
            finally {
                g.Dispose();
            }
        }
    }
}
