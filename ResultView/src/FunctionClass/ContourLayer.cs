/*
 * Draws contour results for a triangulated surface onto a chart layer that shares the view of a
 * coordinate layer. A TraceContourLine call builds a ContourTrace, runs the trace, and precomputes
 * filled color regions by splitting each triangle into value bands. Invalidate then paints, in
 * order, the contour lines, the filled regions with a color legend, the value labels and the
 * triangle mesh, each one gated by its own flag. Every grid coordinate is mapped to screen pixels
 * through the stored coordinate layer, and nothing is painted until a trace exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using HCollector.FunctionClass;

namespace ResultView.FunctionClass
{
    public class ContourLayer : Collector.ChartLayer
    {
        /// <summary>
        /// Created by the first TraceContourLine overload; while it is null, Invalidate draws
        /// nothing and the second overload returns at once.
        /// </summary>
        private ContourTrace contourTrace;
        /// <summary>
        /// Used only to draw the mesh, and assigned only after a trace has been set up from it.
        /// </summary>
        private Triangulation triangulation;
        /// <summary>
        /// Value range of the whole triangulation; both the band colors and the legend negate it,
        /// so Max becomes the low end of the color scale.
        /// </summary>
        private Range zRange;
        /// <summary>
        /// Filled triangles in grid coordinates with their band colors, rebuilt on every trace so
        /// that drawing does not have to split triangles again.
        /// </summary>
        private List<ColorRegion> colorRegions;
        /// <summary>
        /// Gates the mesh overlay in Invalidate.
        /// </summary>
        private bool isTriangleShown;
        private Collector.CoordinateLayer coordinateLayer;

        /// <summary>
        /// A layer of the viewer window handle that draws in the view of coordinateLayer.
        /// </summary>
        public ContourLayer(IntPtr handle, Collector.CoordinateLayer coordinateLayer)
            : base(handle, coordinateLayer, 0)
        {
            // Kept so that every drawing method can map grid coordinates to screen points with
            // GridToScreen.
            this.coordinateLayer = coordinateLayer;
        }

        /// <summary>
        /// 是否显示等值线。
        /// </summary>
        public bool IsContourLineShown { get; set; }

        /// <summary>
        /// 是否显表示区域的颜色。
        /// </summary>
        public bool IsFillRegionShown { get; set; }

        /// <summary>
        /// 是否显示等值线的值。
        /// </summary>
        public bool IsMarkMessageShown { get; set; }


        /// <summary>
        /// 追踪等值线。
        /// </summary>
        /// <param name="triangulation">三角网。</param>
        /// <param name="stepValue">步长。</param>
        public void TraceContourLine(Triangulation triangulation, double stepValue)
        {
            // An untriangulated input leaves all earlier trace state, regions and mesh unchanged.
            if (triangulation.IsTriangled == false) return;

            this.contourTrace = new ContourTrace(triangulation);
            // zRange has to be set before GetColorRegion, because the band colors are scaled by
            // it.
            this.zRange = triangulation.ZRange;
            this.contourTrace.TraceContourLine(stepValue);
            this.colorRegions = new List<ColorRegion>();
            // GetColorRegion reads contourTrace.Values and the edges' ContourPoints, so the trace
            // is run before it.
            this.colorRegions.AddRange(this.GetColorRegion());

            this.triangulation = triangulation;
            return;
        }


        /// <summary>
        /// 追踪等值线。
        /// </summary>
        /// <param name="stepValue">步长。</param>
        public void TraceContourLine(double stepValue)
        {
            // Reuses the triangulation and zRange of the last full trace, so only the step changes
            // and the color scale stays the same.
            if (this.contourTrace == null) return;

            this.contourTrace.TraceContourLine(stepValue);
            this.colorRegions = new List<ColorRegion>();
            this.colorRegions.AddRange(this.GetColorRegion());
            return;
        }

        /// <summary>
        /// 更新追踪结果。
        /// </summary>
        public override void Invalidate()
        {
            // The base is invalidated first and the drawing then goes onto LayerDC, so each
            // enabled element is painted again on every call.
            base.Invalidate();
            if (this.contourTrace == null)
                return;

            Graphics g = null;
            try
            {
                g = Graphics.FromHdc(this.LayerDC);//g----显示图像

                // Later passes paint over earlier ones, so filled regions cover the contour lines
                // wherever both are shown, while labels and the mesh stay on top.
                if (this.IsContourLineShown)
                    this.DrawContourLine(g);

                if (this.IsFillRegionShown)
                    this.FillRegion(g);

                if (this.IsMarkMessageShown)
                    this.DrawLabelMessage(g);

                if (this.isTriangleShown)
                    this.DrawTriangles(g);
            }
            finally
            {
                // The Graphics is disposed even if a drawing step throws, so the device context
                // wrapper is not left open.
                if (g != null)
                    g.Dispose();
            }
            return;
        }

        //绘制三角网
        private void DrawTriangles(System.Drawing.Graphics g)
        {
            // Drawn only after a full trace has stored the triangulation, and each triangle is
            // outlined in red in screen space.
            if (this.triangulation == null) return;

            Triangle[] triangles = this.triangulation.Triangles;
            for (int index = 0; index < triangles.Length; index++)
            {
                Triangle triangle = triangles[index];
                Vertex vertex1 = (Vertex)triangle.Vertex1;
                Vertex vertex2 = (Vertex)triangle.Vertex2;
                Vertex vertex3 = (Vertex)triangle.Vertex3;

                Point pt1 = this.coordinateLayer.GridToScreen(new Collector.PointXY(vertex1.X, vertex1.Y));
                Point pt2 = this.coordinateLayer.GridToScreen(new Collector.PointXY(vertex2.X, vertex2.Y));
                Point pt3 = this.coordinateLayer.GridToScreen(new Collector.PointXY(vertex3.X, vertex3.Y));

                List<Point> points = new List<Point>();
                points.Add(pt1);
                points.Add(pt2);
                points.Add(pt3);
                g.DrawPolygon(System.Drawing.Pens.Red, points.ToArray());
            }
            return;
        }

        //绘制等值线
        private void DrawContourLine(System.Drawing.Graphics g)
        {
            // Each contour is converted to screen points, thinned, closed if needed, clipped to
            // the layer and drawn in black.
            if (this.contourTrace.ContourLines == null) return;

            Rectangle contourBounds = new Rectangle(new Point(0, 0), this.coordinateLayer.LayerSize);
            ContourObj[] contours = this.contourTrace.ContourLines;
            for (int index = 0; index < contours.Length; index++)
            {
                ContourObj trace = contours[index];
                // A curve with fewer than two vertices cannot form a line segment.
                if (trace.InnerCurve.VertexCount == 0 || trace.InnerCurve.VertexCount == 1)
                    continue;

                List<Point> points = new List<Point>();
                for (int i = 0; i < trace.InnerCurve.VertexCount; i++)
                {
                    Point pt = this.coordinateLayer.GridToScreen(new Collector.PointXY(
                        trace.InnerCurve[i].X, trace.InnerCurve[i].Y));

                    if (points.Count <= 0)
                        points.Add(pt);

                    else
                    {
                        Point prev = points[points.Count - 1];
                        // A point is kept only when it is more than 3 px from the last kept point
                        // on either axis; e.g. after (10,10), (12,13) is dropped and (14,10) is
                        // kept, since dx = 4.
                        if (Math.Abs(pt.X - prev.X) > 3 || Math.Abs(pt.Y - prev.Y) > 3)
                            points.Add(pt);
                    }
                }

                // Every type other than Opened is treated as closed, so the first point is
                // repeated to close the ring.
                if (trace.Type != ContourType.Opened && points.Count > 0)
                {
                    //闭合等值线首尾相连。
                    points.Add(points[0]);
                }

                // The clipped result is a set of separate point runs, so a contour that leaves and
                // re-enters the view is drawn as several polylines.
                Point[][] _points = Collector.AreaClip.ClipPolyline(points.ToArray(), contourBounds);
                for (int j = 0; j < _points.Length; j++)
                {
                    Point[] pts = _points[j];
                    // A run with a single point cannot be drawn by DrawLines.
                    if (pts.Length <= 1) continue;
                    //绘制等值线
                    g.DrawLines(System.Drawing.Pens.Black, pts);
                }
            }
            return;
        }


        //文字
        private void DrawLabelMessage(System.Drawing.Graphics g)
        {
            if (this.contourTrace.ContourLines == null) return;

            // Screen positions of labels placed so far in this call, used to keep labels from
            // crowding each other.
            List<Point> labelPoints = new List<Point>();
            ContourObj[] contours = this.contourTrace.ContourLines;
            for (int index = 0; index < contours.Length; index++)
            {
                ContourObj trace = contours[index];

                // Only the middle vertex, index VertexCount / 2, is used (index 3 for 7 vertices);
                // a curve with no vertices gets no label.
                for (int i = 0; i < trace.InnerCurve.VertexCount; i++)
                {
                    //取中点
                    if (i != trace.InnerCurve.VertexCount / 2)
                        continue;

                    Point pt = this.coordinateLayer.GridToScreen(new Collector.PointXY(
                        trace.InnerCurve[i].X, trace.InnerCurve[i].Y));

                    //附近已有标注则不再添加
                    if (labelPoints.Count != 0 &&
                        labelPoints.FindIndex(p => Math.Abs(p.X - pt.X) < 10 && Math.Abs(p.Y - pt.Y) < 10) != -1)
                        continue;

                    // A label is skipped when an earlier one lies within 10 px on both axes, so
                    // the first contour drawn at a spot keeps its label.
                    labelPoints.Add(pt);

                    //添加等值线的值
                    using (Font font = new Font("宋体", 10))
                    {
                        // The value is shown with three decimals and shifted left 5 px and up 7 px
                        // so that the text sits near the vertex.
                        g.DrawString(trace.ContourValue.ToString("0.000"), font,
                            System.Drawing.Brushes.Black, new PointF(pt.X - 5, pt.Y - 7));
                    }
                }
            }
        }


        /// <summary>
        /// 填充颜色Color集合。
        /// </summary>
        /// <returns></returns>
        private ColorRegion[] GetColorRegion()
        {
            // Each triangle is cut into value bands along the contour points on its edges, and
            // each band becomes one or more colored triangles.
            double[] values = this.contourTrace.Values;
            if (values.Length == 0)
                return new ColorRegion[0];

            List<ColorRegion> colorRegions = new List<ColorRegion>();
            List<Vertex> vertexs = new List<Vertex>();
            List<int> removeIndexes = new List<int>();

            //每个等值对应的颜色
            List<Color> colors = new List<Color>();
            for (int index = 0; index < values.Length; index++)
            {
                float value = (float)values[index];
                // Each contour value is negated and placed within the negated z range, matching
                // the scale that the legend uses.
                colors.Add(ConvertTools.GetDepthColor(value * -1d, this.zRange.Max * -1d, this.zRange.Min * -1d));
            }

            Triangle[] triangles = this.contourTrace.Triangles;
            for (int index = 0; index < triangles.Length; index++)
            {
                Triangle triangle = triangles[index];
                vertexs.Clear();

                //三角形各边上的等值点
                Edge[] edges = triangle.Edges;
                for (int n = 0; n < edges.Length; n++)
                {
                    Edge edge = edges[n];
                    if (edge.ContourPoints == null) continue;
                    vertexs.AddRange(edge.ContourPoints);
                }

                Vertex vertex1 = (Vertex)triangle.Vertex1;
                Vertex vertex2 = (Vertex)triangle.Vertex2;
                Vertex vertex3 = (Vertex)triangle.Vertex3;

                // With no contour crossing its edges, the whole triangle lies in one band, taken
                // from the first vertex.
                if (vertexs.Count == 0)
                {
                    //三角形内没有等值线，整体填色
                    Collector.PointXY[] p = new Collector.PointXY[3];
                    p[0] = new Collector.PointXY(vertex1.X, vertex1.Y);
                    p[1] = new Collector.PointXY(vertex2.X, vertex2.Y);
                    p[2] = new Collector.PointXY(vertex3.X, vertex3.Y);

                    int colorIndex = this.GetValueIndex(vertex1.V);
                    colorRegions.Add(new ColorRegion(p, colors[colorIndex]));
                    continue;
                }

                vertexs.Add(vertex1);
                vertexs.Add(vertex2);
                vertexs.Add(vertex3);
                // The corners and contour points are sorted by V so that the points of each band
                // sit next to each other, starting from the lowest band.
                vertexs.Sort(new Comparison<Vertex>(CompareV));

                //按值分带，逐条带生成填充区域
                while (vertexs.Count > 0)
                {
                    removeIndexes.Clear();

                    Curve curve = new Curve();
                    // The lowest remaining vertex picks the band, and its bounds are that contour
                    // value and the next one.
                    int valueIndex = this.GetValueIndex(vertexs[0].V);
                    curve.AddVertex(vertexs[0]);

                    double minValue = values[valueIndex];
                    double maxValue;
                    if (valueIndex >= values.Length - 1)
                        maxValue = values[values.Length - 1] * 2;
                    else
                        maxValue = values[valueIndex + 1];

                    // Index 0 is always removed, so each pass shrinks the list and the loop ends.
                    removeIndexes.Add(0);
                    // Trace with values [0,1,2,3] and corners 0.5, 1.5, 2.5: the sorted list is
                    // 0.5,1,1,1.5,2,2,2.5. The first pass takes 0.5,1,1 and removes only 0.5. The
                    // second, for band 1, takes 1,1,1.5,2,2 and removes 1,1,1.5. The last takes
                    // 2,2,2.5.
                    for (int i = 1; i < vertexs.Count; i++)
                    {
                        // The list is sorted, so the first vertex outside the band ends the pass.
                        if (!(vertexs[i].V <= maxValue && vertexs[i].V >= minValue))
                            break;

                        curve.AddVertex(vertexs[i]);

                        //位于上边界的点留给下一条带
                        if (vertexs[i].V < maxValue)
                            removeIndexes.Add(i);
                    }

                    // Indexes are removed from the highest down so that earlier removals do not
                    // shift the ones still to be removed.
                    removeIndexes.Sort();
                    for (int i = removeIndexes.Count - 1; i >= 0; i--)
                        vertexs.RemoveAt(removeIndexes[i]);

                    // Three points are already a triangle and are used as they are.
                    if (curve.VertexCount == 3)
                    {
                        Collector.PointXY[] p = new Collector.PointXY[3];
                        for (int i = 0; i < 3; i++)
                            p[i] = new Collector.PointXY(curve[i].X, curve[i].Y);

                        colorRegions.Add(new ColorRegion(p, colors[valueIndex]));
                    }
                    else
                    {
                        //点数不为三时重新三角剖分
                        Triangulation subTriangulation = new Triangulation();
                        Vertex[] items = curve.Items;
                        for (int i = 0; i < items.Length; i++)
                            subTriangulation.AddARecord(items[i]);

                        subTriangulation.Triangulate();

                        Triangle[] subTriangles = subTriangulation.Triangles;
                        for (int i = 0; i < subTriangles.Length; i++)
                        {
                            Vertex subVertex1 = (Vertex)subTriangles[i].Vertex1;
                            Vertex subVertex2 = (Vertex)subTriangles[i].Vertex2;
                            Vertex subVertex3 = (Vertex)subTriangles[i].Vertex3;

                            Collector.PointXY[] p = new Collector.PointXY[3];
                            p[0] = new Collector.PointXY(subVertex1.X, subVertex1.Y);
                            p[1] = new Collector.PointXY(subVertex2.X, subVertex2.Y);
                            p[2] = new Collector.PointXY(subVertex3.X, subVertex3.Y);

                            colorRegions.Add(new ColorRegion(p, colors[valueIndex]));
                        }
                    }
                }
            }
            return colorRegions.ToArray();
        }

        //查找值所在的等值区间序号。
        private int GetValueIndex(double value)
        {
            // Values within 1e-05 of a contour value map to that value's index; otherwise the
            // index of the last contour value below is returned. With [0,1,2], 1.5 gives 1 and
            // 1.000001 gives 1, and an empty list gives -1.
            int result = -1;
            double tolerance = 1e-05;
            double[] values = this.contourTrace.Values;
            for (int i = 0; i < values.Length; i++)
            {
                double current = values[i];
                if (Math.Abs(value - current) < tolerance)
                    return i;

                // Returns the band that starts below the value. A value above every contour value
                // falls through and gets the top band.
                if (value < current)
                    return i - 1;
            }
            if (values.Length > 0)
                result = values.Length - 1;
            return result;
        }

        //按值比较顶点。
        private int CompareV(Vertex v1, Vertex v2)
        {
            // Sorts vertices by ascending V.
            return v1.V.CompareTo(v2.V);
        }

        //绘制颜色区域。
        private void FillRegion(System.Drawing.Graphics g)
        {
            // Regions with fewer than three points are skipped, and each one that is filled is
            // mapped to screen space and painted with its own brush.
            ColorRegion[] colorRegion = this.colorRegions.ToArray();
            for (int index = 0; index < colorRegion.Length; index++)
            {
                if (colorRegion[index].Points.Length >= 3)
                {
                    //转换坐标
                    Point[] pts = new Point[colorRegion[index].Points.Length];
                    for (int i = 0; i < pts.Length; i++)
                    {
                        pts[i] = this.coordinateLayer.GridToScreen(colorRegion[index].Points[i]);
                    }

                    //填充区域
                    using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(colorRegion[index].FillColor))
                    {
                        g.FillPolygon(brush, pts);
                    }
                }
            }
            // The legend is drawn only together with the filled regions, so it appears exactly
            // when IsFillRegionShown is set.
            this.DrawColorBar(g);
            return;
        }


        //画图例
        private void DrawColorBar(System.Drawing.Graphics g)
        {
            // The range is negated so that the legend uses the same color scale as GetColorRegion.
            // With Min = 0 and Max = 100, cv is -100, -75, -50, -25, 0 and the labels read 100,
            // 75, 50, 25 and 0 from top to bottom.
            double min = this.zRange.Max * -1d;
            double max = this.zRange.Min * -1d;
            double range = max - min;

            double[] cv = new double[]{
                min,
                min + range / 4d,
                min + range / 2d,
                min + range * 3d / 4d,
                min + range
            };

            //指定获取原来 矩形 渐变矩形
            Rectangle colorBarBounds = new Rectangle(10, 100, 10, this.LayerSize.Height - 350);
            // Five equally spaced y positions mark the top, the quarters and the bottom of the
            // bar, and they pair with the five values in cv.
            PointF[] pts = new PointF[]{
                 new PointF(colorBarBounds.X, colorBarBounds.Y),//上端
                 new PointF( colorBarBounds.X, colorBarBounds.Y + colorBarBounds.Height/4f),//y1
                 new PointF(colorBarBounds.X, colorBarBounds.Y + colorBarBounds.Height/2f),//y2
                 new PointF( colorBarBounds.X, colorBarBounds.Y + colorBarBounds.Height*3/4f),//y3
                 new PointF(colorBarBounds.X, colorBarBounds.Y + colorBarBounds.Height),//下端
                };

            Color[] colorArray =
                new Color[]{
                ConvertTools.GetDepthColor(cv[0], min, max),
                ConvertTools.GetDepthColor(cv[1], min, max),
                ConvertTools.GetDepthColor(cv[2], min, max),
                ConvertTools.GetDepthColor(cv[3], min, max),
                ConvertTools.GetDepthColor(cv[4], min, max)
                };

            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2))
            using (System.Drawing.Font font = new System.Drawing.Font("Arial", 10))
            {
                //创建stringformat类的新实例
                System.Drawing.StringFormat concol = new System.Drawing.StringFormat();
                concol.LineAlignment = System.Drawing.StringAlignment.Center;

                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(Color.Black))
                {
                    // Four segments are drawn, and each one blends from the color at its top
                    // boundary to the color at the next boundary.
                    for (int i = 0; i < 4; i++)
                    {
                        //渐变色矩形
                        RectangleF r = new RectangleF(pts[i].X, pts[i].Y, colorBarBounds.Width, pts[i + 1].Y - pts[i].Y);

                        // LinearGradientBrush类表示以两种指定的颜色为渐变区域的线性渐变
                        using (System.Drawing.Drawing2D.LinearGradientBrush lb = new System.Drawing.Drawing2D.LinearGradientBrush(new PointF(pts[i].X, pts[i].Y - 1), pts[i + 1],
                           colorArray[i], colorArray[i + 1]))
                        {
                            g.FillRectangle(lb, r);
                        }

                        // A 5 px tick and its label sit right of the bar at each segment's top
                        // edge, and the label shows the value negated back to the original sign.
                        g.DrawLine(pen, pts[i].X + colorBarBounds.Width, pts[i].Y + 1, pts[i].X + colorBarBounds.Width + 5, pts[i].Y + 1);
                        //获得坐标轴的文本
                        string xV = (-cv[i]).ToString("0");
                        if (i == 0)
                            xV = "0" + xV;
                        g.DrawString(xV, font, brush, pts[i].X + colorBarBounds.Width + 5, pts[i].Y + 1, concol);// 坐标轴
                    }
                    // The bottom boundary has no segment of its own, so its tick and label are
                    // drawn after the loop.
                    g.DrawLine(pen, pts[4].X + colorBarBounds.Width, pts[4].Y - 1, pts[4].X + colorBarBounds.Width + 5, pts[4].Y - 1);

                    g.DrawString("-" + (-cv[4]).ToString("0"), font, brush, pts[4].X + colorBarBounds.Width + 5, pts[4].Y + 1, concol);// 坐标轴
                }
            }
        }

    }
}
