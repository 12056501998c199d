/*
 * Draws a mark's point list as a polyline, a circle or a chain of cubic Bezier curves, hit-tests
 * it against a screen point or rectangle, edits it point by point and computes its bounding
 * rectangle. Draw clears _isShown and picks a private routine by m_shapeType. Each routine
 * projects points with coord.CoordToScreen, clips or tests them against the layer rectangle, and
 * sets _isShown only when something falls inside it. Select(Point) checks IsShown first, so its
 * answer depends on the most recent Draw. For the circle shape the first point is the centre and
 * the second point's dNorth is a distance that ptCenter2PtDis turns into a pixel radius.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collector;
using HCollector.FunctionClass;
using WindowsAPI;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SurveyLib
{
    //线
    public partial class MarkLine : Mark
    {
        /// <summary>
        /// 线的点集
        /// </summary>
        private List<PointXY> m_pointList;

        /// <summary>
        /// 线型
        /// </summary>
        DashStyle m_lineStyle;

        /// <summary>
        /// 线宽
        /// </summary>
        double m_lineWidth;

        /// <summary>
        /// 线颜色,RGB颜色值
        /// </summary>
        int m_lineColor;

        /// <summary>
        ///形状类型
        /// </summary>
        MarkLineShape m_shapeType;

        public MarkLine()
        {
            // The list is created empty here so every method can read Count without a null check;
            // the style fields keep their defaults, so DashStyle starts as Solid and width and
            // colour start at zero until set.
            m_pointList = new List<PointXY>();
        }

        /// <summary>
        /// 根据索引返回直线上的点
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public PointXY this[int index]
        {
            get
            {
                // Out-of-range reads return a default PointXY instead of throwing, so a caller
                // cannot tell a missing index from a stored default point.
                if (index < 0 || index >= m_pointList.Count)
                    return new PointXY();
                return m_pointList[index];
            }
            set
            {
                // Out-of-range writes are silently ignored; the indexer never grows the list,
                // which only AddNewPoint does.
                if (index < 0 || index >= m_pointList.Count)
                    return;
                m_pointList[index] = value;
            }
        }

        /// <summary>
        /// 返回直线上点的数目
        /// </summary>
        public int PointsCount
        {
            get { return m_pointList.Count; }
        }

        /// <summary>
        ///直线线型
        /// </summary>
        public DashStyle LineStyle
        {
            get { return m_lineStyle; }
            set { m_lineStyle = value; }
        }

        /// <summary>
        /// 线的形状
        /// </summary>
        public MarkLineShape ShapeType
        {
            get { return m_shapeType; }
            set { m_shapeType = value; }
        }

        /// <summary>
        /// 直线的线宽
        /// </summary>
        public double LineWidth
        {
            get { return m_lineWidth; }
            set { m_lineWidth = value; }
        }

        /// <summary>
        /// 直线的颜色,RGB模式
        /// </summary>
        public int LineColor
        {
            get { return m_lineColor; }
            set { m_lineColor = value; }
        }

        /// <summary>
        /// 将直线图标画到DC上
        /// </summary>
        /// <returns></returns>
        public override void Draw(IntPtr hdc, CoordinateLayer coord)
        {
            // A hidden mark returns before _isShown is reset, so that flag keeps its value from
            // the last drawing.
            if (!this._isDisplay) return;
            // The flag is cleared on each visible draw and set again only by a shape routine that
            // finds something inside the layer.
            this._isShown = false;
            // With fewer than two points the mark stays unshown; this guard is also what lets
            // CirclePoint read index 1 safely.
            if (this.m_pointList == null || m_pointList.Count < 2)
                return;
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                // The stored RGB integer becomes a Color through ConvertTools.RgbToColor, and the
                // double width is narrowed to float for the Pen; both the Pen and the Graphics are
                // disposed when their using blocks end.
                using (Pen p = new Pen(ConvertTools.RgbToColor(this.m_lineColor), (float)this.m_lineWidth))
                {
                    p.DashStyle = m_lineStyle;
                    MarkLineShape shapetmp = this.m_shapeType;
                    // Any shape value other than the three handled draws nothing and leaves the
                    // mark unshown.
                    switch (shapetmp)
                    {
                        case MarkLineShape.PolyLine:
                            PolyLinePoint(g, p, coord);
                            break;
                        case MarkLineShape.Circle:
                            CirclePoint(g, p, coord);
                            break;
                        case MarkLineShape.Curve:
                            BezierCurvePoint(g, p, coord);
                            break;
                        default:
                            break;
                    }
                }
            }
            // Handles are drawn after the Graphics object is disposed, directly on hdc, so they
            // appear on top of the line.
            if (_isSelected)
            {
                DrawSelected(hdc, coord);
            }
        }

        /// <summary>
        /// 折线形状绘点
        /// </summary>
        /// <param name="g"></param>
        /// <param name="p"></param>
        /// <param name="coord"></param>
        private void PolyLinePoint(Graphics g, Pen p, CoordinateLayer coord)
        {
            // The layer rectangle runs from the screen origin to coord.LayerSize and is the clip
            // region for the kept vertices.
            Rectangle rect = new Rectangle(new Point(0, 0), coord.LayerSize);
            Point pt1, pt2 = new Point(0, 0);
            if (this.m_pointList.Count >= 2)
            {
                List<Point> curve = new List<Point>();
                for (int i = 0; i < this.m_pointList.Count; ++i)
                {
                    pt1 = coord.CoordToScreen(this.m_pointList[i]);

                    if (curve.Count == 0)
                    {
                        curve.Add(pt1);
                        // The first projected vertex is always kept and, like every kept vertex,
                        // gets a 6-pixel square marker.
                        DrawRect(g, pt1, coord, p);
                    }
                    else
                    {
                        pt2 = curve[curve.Count - 1];
                        // A vertex is kept only when its X or Y differs by more than 10 pixels
                        // from the last kept vertex: after (100,100), (105,108) is dropped and
                        // (112,100) is kept. The comparison is with the last kept vertex, not the
                        // previous stored point, and any stored point after the first, including
                        // the last, can be dropped this way.
                        if (Math.Abs(pt2.Y - pt1.Y) > 10 || Math.Abs(pt2.X - pt1.X) > 10)
                        {
                            curve.Add(pt1);
                            DrawRect(g, pt1, coord, p);
                        }
                    }
                }

                // Clipping may split the thinned polyline into several pieces; any non-empty
                // result marks the line as shown, even if every piece has one point and nothing is
                // drawn.
                Point[][] points = AreaClip.ClipPolyline(curve.ToArray(), rect);
                if (points.Length > 0)
                    this._isShown = true;
                foreach (var item in points)
                {
                    // One-point pieces are skipped because DrawLines needs at least two points.
                    if (item.Length > 1)
                        g.DrawLines(p, item);
                }

            }
        }

        /// <summary>
        /// 曲线形状绘点
        /// </summary>
        /// <param name="g"></param>
        /// <param name="p"></param>
        /// <param name="coord"></param>
        private void BezierCurvePoint(Graphics g, Pen p, CoordinateLayer coord)
        {
            Rectangle rect = new Rectangle(new Point(0, 0), coord.LayerSize);
            Point pt1, pt2 = new Point(0, 0);
            if (this.m_pointList.Count >= 2)
            {
                List<Point> curve = new List<Point>();
                for (int i = 0; i < this.m_pointList.Count; ++i)
                {
                    pt1 = coord.CoordToScreen(this.m_pointList[i]);

                    // Thinning follows the same 10-pixel rule as PolyLinePoint, but no markers are
                    // drawn while the vertices are collected.
                    if (curve.Count == 0)
                        curve.Add(pt1);
                    else
                    {
                        pt2 = curve[curve.Count - 1];
                        if (Math.Abs(pt2.Y - pt1.Y) > 10 || Math.Abs(pt2.X - pt1.X) > 10)
                            curve.Add(pt1);
                    }
                }
                Point[][] points = AreaClip.ClipPolyline(curve.ToArray(), rect);
                if (points.Length > 0)
                    this._isShown = true;
                for (int i = 0; i < points.Length; i++)
                {
                    Point[] temppoints = points[i];
                    // Each cubic Bezier needs four points and consecutive segments share an end
                    // point, so a piece of length L yields (L-1)/3 segments: 7 points give 2
                    // segments over indexes 0-3 and 3-6, 5 points give 1 segment and leave index 4
                    // undrawn, and pieces under 4 points draw nothing.
                    int n = (temppoints.Length - 1) / 3;
                    for (int j = 0; j < n; j++)
                    {
                        List<Point> resultpoints = new List<Point>();
                        for (int m = 0; m < 4; m++)
                        {
                            resultpoints.Add(temppoints[3 * j + m]);
                        }
                        // Markers go only on the segment end points, not on the two inner control
                        // points.
                        DrawRect(g, resultpoints[0], coord, p);
                        DrawRect(g, resultpoints[3], coord, p);
                        // DrawBeziers with exactly four points draws one curve from the first to
                        // the fourth point, pulled toward the second and third.
                        g.DrawBeziers(p, resultpoints.ToArray());
                    }
                }
            }

        }

        /// <summary>
        /// 绘制圆形形状
        /// </summary>
        /// <param name="g"></param>
        /// <param name="p"></param>
        /// <param name="coord"></param>
        private void CirclePoint(Graphics g, Pen p, CoordinateLayer coord)
        {
            Rectangle rect = new Rectangle(new Point(0, 0), coord.LayerSize);
            // The first stored point is the centre; the second point is used only for its dNorth,
            // which ptCenter2PtDis turns into a radius in pixels.
            Point ptCenter = coord.CoordToScreen(this.m_pointList[0]);
            double radius = ptCenter2PtDis(this.m_pointList[0], this.m_pointList[1].dNorth, coord);
            // The circle is skipped when its bounding square misses the layer; the int casts
            // truncate, so a 10.7-pixel radius is tested as a 20-pixel square while the ellipse is
            // drawn with the unrounded radius.
            if (!rect.IntersectsWith(new Rectangle(ptCenter.X - (int)radius, ptCenter.Y - (int)radius, 2 * (int)radius, 2 * (int)radius)))
                return;
            g.DrawEllipse(p, (float)(ptCenter.X - radius), (float)(ptCenter.Y - radius), 2 * (float)radius, 2 * (float)radius);
            // The circle counts as shown whenever its bounding square meets the layer, without
            // checking that its outline itself is visible.
            this._isShown = true;
        }
        /// <summary>
        /// 绘制普通点
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pt"></param>
        /// <param name="coord"></param>
        /// <param name="mp"></param>
        private void DrawRect(Graphics g, Point pt, CoordinateLayer coord, Pen mp)
        {
            Rectangle rect = new Rectangle(new Point(0, 0), coord.LayerSize);
            // Markers whose centre lies outside the layer are skipped; the 6 by 6 square is
            // centred on pt in the pen's colour, and the brush is disposed after each fill.
            if (!rect.Contains(pt))
                return;
            using (Brush mb = new SolidBrush(mp.Color))
            {
                g.FillRectangle(mb, new Rectangle(pt.X - 3, pt.Y - 3, 6, 6));
            }
        }
        /// <summary>
        /// 将直线图标画到DC上，已完成
        /// </summary>
        /// <returns></returns>
        private void DrawSelected(IntPtr hdc, CoordinateLayer coord)
        {
            Rectangle rect = new Rectangle(new Point(0, 0), coord.LayerSize);
            // Circle handles sit at the corners of a square inscribed in the circle plus the
            // centre: dividing the pixel radius by the square root of 2 gives the offset, so a
            // radius of 100 becomes 70 and the corners land about 99 pixels from the centre.
            if (m_shapeType == MarkLineShape.Circle)
            {
                Point ptCenter = coord.CoordToScreen(m_pointList[0]);
                int radius = (int)(ptCenter2PtDis(m_pointList[0], m_pointList[1].dNorth, coord) / Math.Sqrt(2));
                Point[] pts = new Point[4];
                pts[0] = new Point(ptCenter.X - radius, ptCenter.Y - radius);
                pts[1] = new Point(ptCenter.X + radius, ptCenter.Y - radius);
                pts[2] = new Point(ptCenter.X - radius, ptCenter.Y + radius);
                pts[3] = new Point(ptCenter.X + radius, ptCenter.Y + radius);
                DrawBitmap(hdc, pts[0], 10);
                DrawBitmap(hdc, pts[1], 10);
                DrawBitmap(hdc, pts[2], 10);
                DrawBitmap(hdc, pts[3], 10);
                DrawBitmap(hdc, ptCenter, 10);
            }
            else
            {
                // Other shapes get a handle at every stored point inside the layer, including
                // points that thinning left out of the drawn line.
                foreach (PointXY item in m_pointList)
                {
                    Point pt = coord.CoordToScreen(item);
                    if (!rect.Contains(pt))
                        continue;
                    DrawBitmap(hdc, pt, 10);
                }
            }
        }
        /// <summary>
        /// 画单个点
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="len"></param>
        private void DrawBitmap(IntPtr hdc, Point pt, int len)
        {
            int hOldPen, hNewPen;
            // len is halved, so with the 10 passed by DrawSelected each bracket sits 10 pixels
            // from pt and each of its arms is 5 pixels long.
            len /= 2;
            // A solid 1-pixel blue GDI pen is selected into hdc; the previous object is selected
            // back before the new pen is deleted, because a GDI object must not be deleted while
            // it is still selected into a device context.
            hNewPen = GDI.CreatePen(0, 1, GDI.RGB(0, 0, 255));
            hOldPen = GDI.SelectObject(hdc, hNewPen);
            // Each MoveTo with two LineTo calls draws one L-shaped corner bracket; this first one
            // runs from (x-10, y-5) up to (x-10, y-10) and right to (x-5, y-10), and the other
            // three mirror it.
            GDI.MoveTo(hdc, pt.X - 2 * len, pt.Y - len);
            GDI.LineTo(hdc, pt.X - 2 * len, pt.Y - 2 * len);
            GDI.LineTo(hdc, pt.X - len, pt.Y - 2 * len);
            GDI.MoveTo(hdc, pt.X + 2 * len, pt.Y - len);
            GDI.LineTo(hdc, pt.X + 2 * len, pt.Y - 2 * len);
            GDI.LineTo(hdc, pt.X + len, pt.Y - 2 * len);
            GDI.MoveTo(hdc, pt.X - 2 * len, pt.Y + len);
            GDI.LineTo(hdc, pt.X - 2 * len, pt.Y + 2 * len);
            GDI.LineTo(hdc, pt.X - len, pt.Y + 2 * len);
            GDI.MoveTo(hdc, pt.X + 2 * len, pt.Y + len);
            GDI.LineTo(hdc, pt.X + 2 * len, pt.Y + 2 * len);
            GDI.LineTo(hdc, pt.X + len, pt.Y + 2 * len);
            GDI.MoveTo(hdc, pt.X, pt.Y);
            // A 6-pixel ellipse marks pt itself and is filled with whatever brush hdc currently
            // holds.
            GDI.Ellipse(hdc, pt.X - 3, pt.Y - 3, pt.X + 3, pt.Y + 3);
            GDI.SelectObject(hdc, hOldPen);
            GDI.DeleteObject(hNewPen);
        }

        /// <summary>
        /// 计算圆心与点之间的距离
        /// </summary>
        /// <param name="ptCenter"></param>
        /// <param name="dNorth"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        private double ptCenter2PtDis(PointXY ptCenter, double dNorth, CoordinateLayer coord)
        {
            // The distance is measured in screen pixels: the centre is converted with BLtoxy,
            // dNorth is added to the converted north value with east unchanged, the shifted point
            // is converted back with xyToBL, and both points are projected with CoordToScreen; the
            // converter is built from the centre's dEast.
            CoordConvert convert = new CoordConvert(ptCenter.dEast);
            PointXY ptxy = convert.BLtoxy(ptCenter.dNorth, ptCenter.dEast);
            PointXY ptNorth = new PointXY(ptxy.dNorth + dNorth, ptxy.dEast);
            PointXY ptBL = convert.xyToBL(ptNorth.dNorth, ptNorth.dEast);
            Point pt1 = coord.CoordToScreen(ptCenter);
            Point pt2 = coord.CoordToScreen(ptBL);
            double X = pt1.X - pt2.X;
            double Y = pt1.Y - pt2.Y;
            // For example, screen points (200,150) and (200,90) give X = 0 and Y = 60, so the
            // radius is 60 pixels.
            return Math.Sqrt(X * X + Y * Y);
        }

        /// <summary>
        /// 计算圆上的等分点，首尾闭合
        /// </summary>
        /// <param name="ptCenter">圆心，屏幕坐标</param>
        /// <param name="radius">半径</param>
        /// <param name="count">等分数</param>
        /// <returns></returns>
        private Point[] GetCirclePoints(Point ptCenter, int radius, int count)
        {
            double startAngle = 0;
            // With count 12 the step is 30 degrees; for centre (0,0) and radius 100 the first
            // points are (100,0) and (86,50), the int cast truncating 86.6. Screen Y grows
            // downward, so rising angles run clockwise on screen.
            double step = 2 * Math.PI / count;
            List<Point> points = new List<Point>();
            double x = 0, y = 0;
            for (double angle = 0; angle < count * step; angle += step)
            {
                x = ptCenter.X + radius * Math.Cos(startAngle + angle);
                y = ptCenter.Y + radius * Math.Sin(startAngle + angle);
                points.Add(new Point((int)x, (int)y));
            }
            // The first point is appended again so consecutive pairs form a closed outline, which
            // Select walks as pts[i-1] to pts[i].
            points.Add(points[0]);
            return points.ToArray();
        }

        /// <summary>
        /// 判断直线是否被选中，选中返回真，否则返回假，已完成
        /// </summary>
        /// <param name="pt">测试点，屏幕坐标系点</param>
        /// <param name="lp">图层指针</param>
        /// <returns>被选中返回真，否则返回假</returns>
        public override bool Select(Point pt, CoordinateLayer coord)
        {
            // Only a mark left shown by the last Draw can be hit, so this overload returns false
            // before the first draw or when nothing of the line fell inside the layer.
            if (!this.IsShown)
                return false;
            if (m_pointList.Count <= 1)
                return false;
            if (m_shapeType == MarkLineShape.Circle)
            {
                Point ptCenter = coord.CoordToScreen(m_pointList[0]);
                // The full pixel radius is used here, not the reduced handle offset from
                // DrawSelected.
                int radius = (int)(ptCenter2PtDis(m_pointList[0], m_pointList[1].dNorth, coord));
                Rectangle r = new Rectangle(ptCenter.X - radius, ptCenter.Y - radius, 2 * radius, 2 * radius);
                Rectangle rectPt = new Rectangle(pt.X - 10, pt.Y - 10, 20, 20);
                Rectangle rect = new Rectangle(ptCenter.X - 10, ptCenter.Y - 10, 20, 20);
                // A test point whose 20-pixel box misses the circle's bounding square is rejected
                // at once; a click within 10 pixels of the centre selects the circle; otherwise
                // the circle is approximated by 12 chords, each tested with
                // FunctionOfLine.SelectLine.
                if (!r.IntersectsWith(rectPt)) return false;
                if (rect.Contains(pt)) return true;
                Point[] pts = GetCirclePoints(ptCenter, radius, 12);
                for (int i = 1; i < pts.Length; i++)
                {
                    if (FunctionOfLine.SelectLine(pts[i - 1], pts[i], pt)) return true;
                }
                return false;
            }
            Rectangle layerRect = new Rectangle(new Point(0, 0), coord.LayerSize);
            // Segments join consecutive stored points without the 10-pixel thinning used for
            // drawing, and curve marks are tested along these straight segments too; segments
            // whose bounding box misses the layer are skipped.
            for (int i = 1; i < m_pointList.Count; ++i)
            {
                Point Pt1 = coord.CoordToScreen(m_pointList[i - 1]);
                Point Pt2 = coord.CoordToScreen(m_pointList[i]);
                Rectangle r = new Rectangle(Math.Min(Pt1.X, Pt2.X), Math.Min(Pt1.Y, Pt2.Y),
                    Math.Abs(Pt1.X - Pt2.X), Math.Abs(Pt1.Y - Pt2.Y));
                if (!layerRect.IntersectsWith(r)) continue;
                if (FunctionOfLine.SelectLine(Pt1, Pt2, pt)) return true;
            }
            return false;
        }
        /// <summary>
        /// 判断直线是否被选中，选中返回真，否则返回假
        /// </summary>
        /// <param name="rect">被选中的矩形框</param>
        /// <param name="lp">图层指针</param>
        /// <returns>被选中返回真，否则返回假</returns>
        public override bool Select(Rectangle rect, CoordinateLayer coord)
        {
            Point[] Points = new Point[5];
            Point Pt1, Pt2;
            int Len;
            Rectangle r = new Rectangle(new Point(0, 0), coord.LayerSize);
            // Unlike the point overload, this one does not check IsShown.
            if (m_pointList.Count <= 1)
                return false;
            // The selection rectangle becomes a closed five-point outline, its first corner
            // repeated last, for the polygon and crossing tests.
            Points[0] = new Point(rect.X, rect.Y);
            Points[1] = new Point(Points[0].X + rect.Width, rect.Y);
            Points[2] = new Point(Points[0].X + rect.Width, Points[0].Y + rect.Height);
            Points[3] = new Point(Points[0].X, Points[0].Y + rect.Height);
            Points[4] = Points[0];
            if (m_shapeType == MarkLineShape.Circle)
            {
                Pt1 = coord.CoordToScreen(m_pointList[0]);
                Len = (int)ptCenter2PtDis(m_pointList[0], m_pointList[1].dNorth, coord);
                // A circle is tested as its 12-sided outline from GetCirclePoints against the
                // rectangle outline through AreaClip.PolygonIntersect.
                return AreaClip.PolygonIntersect(GetCirclePoints(Pt1, Len, 12), Points);
            }
            else
            {
                for (int i = 1; i < m_pointList.Count; ++i)
                {
                    Pt1 = coord.CoordToScreen(m_pointList[i - 1]);

                    Pt2 = coord.CoordToScreen(m_pointList[i]);

                    Rectangle r2 = new Rectangle(Math.Min(Pt1.X, Pt2.X), Math.Min(Pt1.Y, Pt2.Y),
                        Math.Abs(Pt1.X - Pt2.X), Math.Abs(Pt1.Y - Pt2.Y));
                    if (!r.IntersectsWith(r2)) continue;
                    // Each segment touching the layer is passed with the outline to
                    // AreaClip.LineCross, and the first hit returns true.
                    if (AreaClip.LineCross(Pt1, Pt2, Points)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断是否是直线的控制点
        /// </summary>
        /// <param name="pos">直线上的控制点坐标，如果是则返回该点坐标</param>
        /// <param name="rect">矩形</param>
        ///<param name="lp">图层指针</param>
        /// <returns>是返回真，否则返回假</returns>
        public bool CatchEndPoint(ref PointXY pos, Rectangle rect, CoordinateLayer coord)
        {
            // Circles never catch an end point, whatever lies inside rect.
            if (m_shapeType == MarkLineShape.Circle)
                return false;
            int num;
            Predicate<PointXY> match = delegate(PointXY pt)
            {
                return rect.Contains(coord.CoordToScreen(pt));
            };
            // FindIndex returns the first match in list order, so when several stored points
            // project inside rect the earliest one wins.
            num = m_pointList.FindIndex(match);
            if (num != -1)
            {
                // pos is set only on a hit, to a new PointXY built from the stored north and east;
                // on a miss it is left unchanged.
                pos = new PointXY(m_pointList[num].dNorth, m_pointList[num].dEast);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 在直线尾添加一个新的点
        /// </summary>
        /// <param name="pos">要添加的点</param>
        public void AddNewPoint(PointXY pos)
        {
            PointXY pTemp;
            // Only a point equal to the current last point, by PointXY.Equals, is refused: adding
            // A, A, B stores A, B, while A, B, A stores all three.
            if (m_pointList.Count != 0)
                pTemp = m_pointList[m_pointList.Count - 1];
            else
            {
                m_pointList.Add(pos);
                return;
            }
            if (pTemp.Equals(pos)) return;
            m_pointList.Add(pos);
        }

        /// <summary>
        /// 移除直线上某一点
        /// </summary>
        /// <param name="index">要移除的点的索引</param>
        public void RemovePoint(int index)
        {
            // Indexes outside 0 to Count-1 are ignored, so any index on an empty list does
            // nothing.
            if (index < 0 || index > m_pointList.Count - 1)
                return;
            m_pointList.RemoveAt(index);
        }

        /// <summary>
        /// 查找矩形内是否有直线上的点，没有返回-1
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public int FindPointInRect(Rectangle rect, CoordinateLayer coord)
        {
            int num;
            Predicate<PointXY> match = delegate(PointXY pt)
            {
                // Uses the same screen test as CatchEndPoint but returns the index, or -1 when no
                // point projects inside rect, and it does not exclude circles.
                return rect.Contains(coord.CoordToScreen(pt));
            };
            num = m_pointList.FindIndex(match);
            return num;
        }

        /// <summary>
        /// 得到直线的外接矩形
        /// </summary>
        /// <param name="lp"></param>
        /// <returns></returns>
        public override AreaRect GetAreaRect(CoordinateLayer coord)
        {
            AreaRect areaRect = new AreaRect();
            PointXY pt1, pt2, pt22;
            // An empty line yields a default AreaRect.
            if (this.m_pointList.Count == 0)
                return new AreaRect();
            PointXY ptt = m_pointList[0];
            pt1 = coord.CoordToGrid(ptt.dNorth, ptt.dEast);
            // For a circle with a radius point, the centre goes to grid coordinates with
            // CoordToGrid and is offset by the second point's dNorth on both axes, down-left for
            // the south-west corner and up-right for the north-east corner; each corner is
            // converted back with GridToCoord.
            if (m_shapeType == MarkLineShape.Circle && this.m_pointList.Count > 1)
            {
                pt2 = coord.GridToCoord(
                    pt1.dNorth - this.m_pointList[1].dNorth,
                    pt1.dEast - this.m_pointList[1].dNorth);
                //最南边
                areaRect.ToSouth = pt2.dNorth;
                pt22 = coord.GridToCoord(
                   pt1.dNorth + this.m_pointList[1].dNorth,
                   pt1.dEast + this.m_pointList[1].dNorth);
                areaRect.ToNorth = pt22.dNorth;
                areaRect.ToWest = pt2.dEast;
                areaRect.ToEast = pt22.dEast;
            }
            else
            {
                // Otherwise the box is the minimum and maximum of the stored coordinates, seeded
                // from the first point: points (north 10, east 5) and (north 4, east 9) give north
                // 10, south 4, west 5 and east 9. A circle holding only its centre also takes this
                // branch.
                areaRect.ToEast = areaRect.ToWest = m_pointList[0].dEast;
                areaRect.ToNorth = areaRect.ToSouth = m_pointList[0].dNorth;
                foreach (PointXY aPt in m_pointList)
                {
                    if (areaRect.ToWest > aPt.dEast) areaRect.ToWest = aPt.dEast;
                    if (areaRect.ToEast < aPt.dEast) areaRect.ToEast = aPt.dEast;
                    if (areaRect.ToNorth < aPt.dNorth) areaRect.ToNorth = aPt.dNorth;
                    if (areaRect.ToSouth > aPt.dNorth) areaRect.ToSouth = aPt.dNorth;
                }
            }
            return areaRect;
        }

        #region ICloneable 成员

        /// <summary>
        /// 创建直线的对象副本
        /// </summary>
        /// <returns>返回直线的对象副本</returns>
        public override Mark Clone()
        {
            MarkLine lineclone = new MarkLine();
            // The copy takes shape, colour, dash style and width; its point list is a new empty
            // list, so the clone has no points until AddNewPoint is called.
            lineclone.m_shapeType = this.m_shapeType;
            lineclone.m_lineColor = this.m_lineColor;
            lineclone.m_lineStyle = this.m_lineStyle;
            lineclone.m_lineWidth = this.m_lineWidth;
            lineclone.m_pointList = new List<PointXY>();
            return lineclone;
        }

        #endregion

    }
}
