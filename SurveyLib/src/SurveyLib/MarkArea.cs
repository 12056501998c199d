/*
 * Keeps an area mark as a list of map points and draws, hit-tests and measures it as a polygon, a
 * rectangle or a circle, depending on ShapeType. For a polygon the list holds the vertices. For a
 * rectangle the first two points are opposite corners. For a circle the first point is the center
 * and the second point's dNorth is the radius, which GetScreenRadius turns into pixels. Draw maps
 * the points to the screen through CoordinateLayer, clips to the layer size, fills and outlines
 * the shape with GDI+, and sets _isShown when something lands in view; it then draws selection
 * handles with raw GDI calls on the same device context.
 */
namespace SurveyLib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using HCollector;
    using Collector;

    /// <summary>
    /// <para>面标记类，凡是在图形上画区域的都可以使用该类来进行标记</para>
    /// <para>Mark type for drawing area on graphics </para>
    /// </summary>
    public partial class MarkArea : Mark
    {
        /// <summary> 标记所有的点
        /// <para>the points' array of this mark</para>
        /// </summary>
        private List<PointXY> arrPoint;

        /// <summary>
        /// <para>面的显示类型，即是充填面还是空心面</para>
        /// <para>area style , which means be filled or not fill</para>
        /// </summary>
        private MarkAreaStyle areaStyle;

        /// <summary>
        /// <para>线形，对于面状的标记则只有多边形才有线形，即边界的线的形状，其他形状不存在该属性</para>
        /// <para>line's shape, only the polygon has line shape which means the line shape of boundary, the other area shape has not this attribute</para>
        /// </summary>
        private DashStyle lineStyle;

        /// <summary>
        /// <para>线宽，对于面状的标记则只有多边形才有线宽，即边界的线宽，其他形状不存在该属性</para>
        /// <para>line width which means the line's width of boundary. The line width only exists in polygon other shape has not the attribute.</para>
        /// </summary>
        private double lineWidth;

        /// <summary>
        /// <para>颜色，即边界的颜色，其他形状不存在该属性</para>
        /// <para>Color which means the color of boundary, the other area shape has not this attribute</para>
        /// </summary>
        private int colorLine;

        /// <summary>
        /// <para>颜色，即区域的颜色的颜色，其他形状不存在该属性</para>
        /// <para>Color which means the color of the area</para>
        /// </summary>
        private int colorArea;

        /// <summary>
        /// <para>面标记所覆盖的区域的形状类型</para>
        /// <para>the area's shape type which is attached by this mark</para>
        /// </summary>
        private MarkAreaShape shapeType;

        public MarkArea()
        {
            // Starts empty; the Draw, Select and GetAreaRect methods check the count before
            // reading points, and the indexer bounds-checks its index.
            arrPoint = new List<PointXY>();
        }

        /// <summary>
        /// <para>points 索引器</para>
        /// <para>the indexer of  Points</para>
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>Point</returns>
        public PointXY this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Out-of-range reads do not throw; they return a default PointXY, so callers
                // cannot tell a missing point from a real one at the origin.
                if (index >= 0 && index < this.arrPoint.Count)
                {
                    return this.arrPoint[index];
                }
                return default(PointXY);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Out-of-range writes are silently ignored rather than appending, so the list only
                // grows through AddNewPoint or AddNewPoints.
                if (index >= 0 && index < this.arrPoint.Count)
                {
                    this.arrPoint[index] = value;
                }
            }
        }

        /// <summary>
        /// <para>得到points的个数</para>
        /// <para>the object's count</para>
        /// </summary>
        public int PointsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.arrPoint.Count;
            }
        }

        /// <summary>
        /// <para>标记的区域的属性</para>
        /// <para>标记的区域的形状类型 MarkAreaShape 是一个枚举类型，表示的形状有多边形，矩形，圆形</para>
        /// <para>shape type of the area which the mark attaches</para>
        /// </summary>
        public MarkAreaShape ShapeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.shapeType; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.shapeType = value; }
        }

        /// <summary>
        /// <para>面的显示类型，即是充填面还是空心面</para>
        /// <para>area style , which means be filled or not fill</para>
        /// </summary>
        public MarkAreaStyle AreaStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.areaStyle; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.areaStyle = value; }
        }

        /// <summary> 线形，对于面状的标记则只有多边形才有线形，即边界的线形
        /// <para>Line's style, only the polygon has the line's style which means the line's style of boundary.</para>
        /// </summary>
        public DashStyle LineStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.lineStyle; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.lineStyle = value; }
        }

        /// <summary> 线宽，对于面状的标记则只有多边形才有线宽，即边界的线宽，其他形状不存在该属性
        /// <para>line width which means the line's width of boundary. The line width only exists in polygon other shape has not the attribute.</para>
        /// </summary>
        public double LineWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.lineWidth; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.lineWidth = value; }
        }

        /// <summary> 颜色，即边界的线是的颜色，其他形状不存在该属性
        /// <para>Color which means the color of boundary, the other area shape has not this attribute</para>
        /// </summary>
        public int ColorLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.colorLine; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.colorLine = value; }
        }

        /// <summary>
        /// 颜色，即区域的颜色的颜色，其他形状不存在该属性
        /// </summary>
        public int ColorArea
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.colorArea; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.colorArea = value; }
        }

        /// <summary>
        /// <para>添加一个标记点</para>
        /// <para>Add a new point</para>
        /// </summary>
        /// <param name="pos">position</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddNewPoint(PointXY pos)
        {
            // Only consecutive duplicates are dropped, judged by PointXY.Equals against the last
            // stored point. Example: adding A, A, B stores A, B, while adding A, B, A stores all
            // three.
            if (this.arrPoint.Count != 0)
            {
                PointXY newP = this.arrPoint[this.arrPoint.Count - 1];
                if (!newP.Equals(pos))
                {
                    this.arrPoint.Add(pos);
                }
            }
            else
            {
                this.arrPoint.Add(pos);
            }
        }

        /// <summary>
        /// <para> add new points </para>
        /// </summary>
        /// <param name="pts">points' array</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddNewPoints(PointXY[] pts)
        {
            // Each point goes through AddNewPoint, so repeated neighbours inside the array, or a
            // first element equal to the current last point, are skipped.
            foreach (PointXY p in pts)
            {
                AddNewPoint(p);
            }
        }

        /// <summary> 删除所有的standpoints
        /// <para>remove all the standpoints</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAllPoints()
        {
            this.arrPoint.Clear();
        }

        /// <summary>
        /// <para> remove index value object</para>
        /// </summary>
        /// <param name="index">index of the point which will be removed</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemovePoint(int index)
        {
            // Accepts only indexes from 0 to Count - 1; anything else, including any index on an
            // empty list, is a no-op instead of an exception.
            if (index > -1 && index <= this.arrPoint.Count - 1)
            {
                this.arrPoint.RemoveAt(index);
            }
        }

        /// <summary>
        /// <para>绘制面标记</para>
        /// <para>Draw the area mark</para>
        /// </summary>
        /// <param name="hdc">handle </param>
        /// <param name="coord">coordinatetransform</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Draw(IntPtr hdc, CoordinateLayer coord)
        {
            // A hidden mark returns before _isShown is reset, so the flag keeps whatever value the
            // previous Draw left.
            if (!this._isDisplay)
            {
                return;
            }
            // Reset on every visible draw; the shape-specific Draw methods set it back to true
            // only when part of the shape ends up on screen.
            this._isShown = false;
            // Every shape needs at least two points: two corners for a rectangle, and a center
            // plus a radius point for a circle.
            if (this.arrPoint == null || this.arrPoint.Count < 2)
            {
                return;
            }
            using (Graphics graphics = Graphics.FromHdc(hdc))
            {
                // colorLine is a packed RGB int converted by RgbToColor; lineWidth is narrowed to
                // float for the GDI+ pen.
                using (Pen pen = new Pen(HCollector.FunctionClass.ConvertTools.RgbToColor(this.colorLine), (float)this.lineWidth))
                {
                    pen.DashStyle = this.lineStyle;
                    // A brush is created for every style, including UnFill, so that a non-null
                    // brush always reaches the using block; the Draw methods skip filling when the
                    // style is UnFill.
                    Brush fillBrush = null;
                    switch (this.areaStyle)
                    {
                        case MarkAreaStyle.UnFill:
                            fillBrush = new SolidBrush(Color.Red);
                            break;
                        case MarkAreaStyle.Solid:
                            fillBrush = new SolidBrush(HCollector.FunctionClass.ConvertTools.RgbToColor(this.colorArea));
                            break;
                        case MarkAreaStyle.Patten:
                            // Crossed diagonal hatch lines in the area color over a transparent
                            // background, so content underneath stays visible between the lines.
                            fillBrush = new HatchBrush(HatchStyle.DiagonalCross, HCollector.FunctionClass.ConvertTools.RgbToColor(this.colorArea), Color.Transparent);
                            break;
                        default:
                            fillBrush = new SolidBrush(Color.Red);
                            break;
                    }
                    // The brush is disposed once the shape is drawn, even when the polygon case
                    // returns early.
                    using (fillBrush)
                    {
                        switch (this.shapeType)
                        {
                            case MarkAreaShape.Polygon:
                                // A polygon needs three vertices to enclose an area. Returning
                                // here also skips the selection handles further down.
                                if (this.arrPoint.Count < 3)
                                {
                                    return;
                                }
                                this.DrawPolygon(graphics, pen, fillBrush, coord);
                                break;
                            case MarkAreaShape.Rectangle:
                                this.DrawRectangle(graphics, pen, fillBrush, coord);
                                break;
                            case MarkAreaShape.Circle:
                                this.DrawCircle(graphics, pen, fillBrush, coord);
                                break;
                        }
                    }
                }
            }
            // Runs after the GDI+ Graphics and pen are disposed, so the handles are drawn over the
            // finished shape with GDI calls on the same hdc. It does not depend on whether the
            // shape was shown.
            if (this._isSelected)
            {
                this.DrawSelection(hdc, coord);
            }
        }

        /// <summary>
        /// <para> select object</para>
        /// </summary>
        /// <param name="pt">point</param>
        /// <param name="coord">coordinatetransform</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Select(Point pt, CoordinateLayer coord)
        {
            // Point selection also requires IsShown, so a mark that the last Draw left off screen
            // cannot be picked by a click.
            if (this.IsShown && this.arrPoint.Count > 1)
            {
                MarkAreaShape curType = this.shapeType;
                switch (curType)
                {
                    case MarkAreaShape.Polygon:
                        return SelectPolygon(pt, coord);
                    case MarkAreaShape.Rectangle:
                        return SelectRectangle(pt, coord);
                    case MarkAreaShape.Circle:
                        return SelectCircle(pt, coord);
                }
            }
            return false;
        }

        /// <summary> 
        /// 判断矩形范围是否选中该标记
        /// whether the rectangle selects this mark
        /// </summary>
        /// <param name="rect">rectangle</param>
        /// <param name="coord">coordinatetransform</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Select(Rectangle rect, CoordinateLayer coord)
        {
            if (this.arrPoint.Count > 1)
            {
                // The selection rectangle becomes a closed ring of five screen points, with the
                // first corner repeated at the end, which is the ring form passed to the polygon
                // and circle intersection tests.
                Point[] arrPos = new Point[5];
                arrPos[0] = new Point(rect.X, rect.Y);
                arrPos[1] = new Point(arrPos[0].X + rect.Width, rect.Y);
                arrPos[2] = new Point(arrPos[0].X + rect.Width, arrPos[0].Y + rect.Height);
                arrPos[3] = new Point(arrPos[0].X, arrPos[0].Y + rect.Height);
                arrPos[4] = arrPos[0];
                MarkAreaShape s = this.shapeType;
                switch (s)
                {
                    case MarkAreaShape.Polygon:
                        return SelectPolygon(arrPos, coord);
                    case MarkAreaShape.Rectangle:
                        // For the rectangle shape the plain Rectangle is used directly, because
                        // both sides are axis-aligned in screen space.
                        return SelectRectangle(rect, coord);
                    case MarkAreaShape.Circle:
                        return SelectCircle(arrPos, coord);
                }
            }
            return false;
        }

        /// <summary>
        /// <para>判断是否选中了矩形区域内的点</para>
        /// </summary>
        /// <param name="rect">rectangle</param>
        /// <param name="coord">coordinatetransform</param>
        /// <returns>the index of the first point in the rectangle, or -1</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int FindPointInRect(Rectangle rect, CoordinateLayer coord)
        {
            // Each vertex is projected to the screen and tested in turn. The result is the index
            // of the first vertex inside rect, or -1 when none is, as with List.FindIndex.
            return this.arrPoint.FindIndex(delegate (PointXY m)
                {
                    return rect.Contains(coord.CoordToScreen(m));
                });
        }

        /// <summary>
        /// <para>取得面的最小外接矩形</para>
        /// <para>get the smallest rectangle</para>
        /// </summary>
        /// <param name="coord">coordinatetransform</param>
        /// <returns>the smallest rectangle</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override AreaRect GetAreaRect(CoordinateLayer coord)
        {
            AreaRect areaRect = new AreaRect();
            // With no points the AreaRect is returned as freshly constructed, without extents.
            if (this.arrPoint.Count == 0)
            {
                return areaRect;
            }

            // For a circle, the center is moved into grid space and offset by the radius (the
            // second point's dNorth) on both axes, then both corners are converted back, giving a
            // square around the circle. Example: a grid center of (100, 200) with radius 5 gives
            // corners (105, 205) and (95, 195) before GridToCoord.
            if (this.shapeType == MarkAreaShape.Circle && this.arrPoint.Count > 1)
            {
                PointXY p = coord.CoordToGrid(this.arrPoint[0].dNorth, this.arrPoint[0].dEast);
                PointXY rightTopInMM = coord.GridToCoord(p.dNorth + this.arrPoint[1].dNorth, p.dEast + this.arrPoint[1].dNorth);
                PointXY leftBottomInMM = coord.GridToCoord(p.dNorth - this.arrPoint[1].dNorth, p.dEast - this.arrPoint[1].dNorth);

                areaRect.ToWest = leftBottomInMM.dEast;
                areaRect.ToEast = rightTopInMM.dEast;
                areaRect.ToNorth = rightTopInMM.dNorth;
                areaRect.ToSouth = leftBottomInMM.dNorth;
            }
            else if (this.shapeType == MarkAreaShape.Rectangle && this.arrPoint.Count > 1)
            {
                // The two stored corners may be given in any order, so min and max sort them.
                // Example: corners (N 10, E 50) and (N 30, E 20) give West 20, East 50, North 30,
                // South 10.
                double northMin = Math.Min(this.arrPoint[0].dNorth, this.arrPoint[1].dNorth);
                double eastMin = Math.Min(this.arrPoint[0].dEast, this.arrPoint[1].dEast);
                double northMax = Math.Max(this.arrPoint[0].dNorth, this.arrPoint[1].dNorth);
                double eastMax = Math.Max(this.arrPoint[0].dEast, this.arrPoint[1].dEast);

                areaRect.ToWest = eastMin;
                areaRect.ToEast = eastMax;
                areaRect.ToNorth = northMax;
                areaRect.ToSouth = northMin;
            }
            else
            {
                // Polygons, and circles or rectangles with a single point, fall through to a plain
                // min/max scan over all points, seeded from the first point.
                areaRect.ToEast = this.arrPoint[0].dEast;
                areaRect.ToWest = this.arrPoint[0].dEast;
                areaRect.ToSouth = this.arrPoint[0].dNorth;
                areaRect.ToNorth = this.arrPoint[0].dNorth;
                foreach (PointXY p in this.arrPoint)
                {
                    if (areaRect.ToNorth < p.dNorth)
                    {
                        areaRect.ToNorth = p.dNorth;
                    }

                    if (areaRect.ToSouth > p.dNorth)
                    {
                        areaRect.ToSouth = p.dNorth;
                    }

                    if (areaRect.ToEast < p.dEast)
                    {
                        areaRect.ToEast = p.dEast;
                    }

                    if (areaRect.ToWest > p.dEast)
                    {
                        areaRect.ToWest = p.dEast;
                    }
                }
            }
            return areaRect;
        }

        /// <summary>
        /// <para>克隆面标记</para>
        /// <para>clone the area mark</para>
        /// </summary>
        /// <returns>clone object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Mark Clone()
        {
            // Copies the style, color, line and shape settings into a new MarkArea.
            MarkArea clone = new MarkArea()
            {
                areaStyle = this.areaStyle,
                colorArea = this.colorArea,
                colorLine = this.colorLine,
                lineWidth = this.lineWidth,
                lineStyle = this.lineStyle,
                shapeType = this.shapeType,
                arrPoint = new List<PointXY>()
            };
            return clone;
        }

        /// <summary>
        /// <para>判断是否选中了Polygon面标记</para>
        /// </summary>
        /// <param name="point">point</param>
        /// <param name="coord">coordinatetransform</param>
        /// <returns>bool values</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SelectPolygon(Point point, CoordinateLayer coord)
        {
            // The click is converted to map coordinates and tested against the map-space vertices,
            // so no vertex projection is needed here.
            PointXY target = coord.ScreenToCoord(point);
            List<PointXY> tempPointList = new List<PointXY>();
            tempPointList.AddRange(this.arrPoint);
            // Repeating the first vertex closes the ring for PtInPolygon.
            tempPointList.Add(this.arrPoint[0]);
            return AreaClip.PtInPolygon(target, tempPointList.ToArray());
        }

        /// <summary>
        /// <para>判断是否选中了Polygon面标记</para>
        /// </summary>
        /// <param name="arrPoint">points' array</param>
        /// <param name="coord">coordinatetransform</param>
        /// <returns>bool values</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SelectPolygon(Point[] arrPoint, CoordinateLayer coord)
        {
            List<Point> tempList = new List<Point>();
            // Here each vertex is projected to screen space instead, because the selection ring it
            // is compared with is in pixels. The parameter arrPoint shadows the field, so the
            // field is reached through this.
            for (int i = 0; i < this.arrPoint.Count; i++)
            {
                tempList.Add(coord.CoordToScreen(this.arrPoint[i]));
            }
            // Closes the vertex ring, matching the five-point closed ring built in
            // Select(Rectangle).
            tempList.Add(tempList[0]);

            return AreaClip.PolygonIntersect(tempList.ToArray(), arrPoint);
        }

        /// <summary>
        /// <para>判断是否选中了Rectangle形状的面标记</para>
        /// </summary>
        /// <param name="point">point</param>
        /// <param name="coord">coordinatetransform</param>
        /// <returns>bool values</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SelectRectangle(Point point, CoordinateLayer coord)
        {
            Point[] tempPointPair = new Point[2];
            tempPointPair[0] = coord.CoordToScreen(this.arrPoint[0]);
            tempPointPair[1] = coord.CoordToScreen(this.arrPoint[1]);
            // Builds a normalized screen rectangle from the two corners in either order. Example:
            // screen corners (40, 10) and (20, 30) give X 20, Y 10, width 20, height 20.
            Rectangle tempRect = new Rectangle(Math.Min(tempPointPair[0].X, tempPointPair[1].X),
                Math.Min(tempPointPair[0].Y, tempPointPair[1].Y),
                Math.Abs(tempPointPair[0].X - tempPointPair[1].X),
                Math.Abs(tempPointPair[0].Y - tempPointPair[1].Y));
            return tempRect.Contains(point);
        }

        /// <summary>
        /// <para>判断是否选中了Rectangle形状的面标记</para>
        /// </summary>
        /// <param name="rect">rectangle</param>
        /// <param name="coord">coordinatetransform</param>
        /// <returns>bool values</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SelectRectangle(Rectangle rect, CoordinateLayer coord)
        {
            Point[] tempPointPair = new Point[2];
            tempPointPair[0] = coord.CoordToScreen(this.arrPoint[0]);
            tempPointPair[1] = coord.CoordToScreen(this.arrPoint[1]);
            Rectangle tempRect = new Rectangle(Math.Min(tempPointPair[0].X, tempPointPair[1].X),
                Math.Min(tempPointPair[0].Y, tempPointPair[1].Y),
                Math.Abs(tempPointPair[0].X - tempPointPair[1].X),
                Math.Abs(tempPointPair[0].Y - tempPointPair[1].Y));
            // Rectangle selection counts any overlap with the mark's rectangle, not only full
            // containment.
            return tempRect.IntersectsWith(rect);
        }

        /// <summary>
        /// <para>判断是否选中了Circle形状的面标记</para>
        /// </summary>
        /// <param name="point">point</param>
        /// <param name="coord">coordinatetransform</param>
        /// <returns>bool values</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SelectCircle(Point point, CoordinateLayer coord)
        {
            Point tempCenP = coord.CoordToScreen(this.arrPoint[0]);
            // The radius comes from the second point's dNorth and is truncated to whole pixels.
            int radius = (int)GetScreenRadius(this.arrPoint[0], this.arrPoint[1].dNorth, coord);
            // 最后一个参数代表制定的精度
            Point[] pArr = GetCirclePoints(tempCenP, radius + 10, 12);
            return AreaClip.PtInPolygon(point, pArr);
        }

        /// <summary>
        /// <para>判断是否选中了Circle形状的面标记</para>
        /// </summary>
        /// <param name="arrPoint">points' array</param>
        /// <param name="coord">coordinatetransform</param>
        /// <returns>bool values</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SelectCircle(Point[] arrPoint, CoordinateLayer coord)
        {
            Point tempCenP = coord.CoordToScreen(this.arrPoint[0]);
            int radius = (int)GetScreenRadius(this.arrPoint[0], this.arrPoint[1].dNorth, coord);
            Point[] pArr = GetCirclePoints(tempCenP, radius + 10, 12);
            // Same enlarged 12-segment polygon as the point test, intersected with the five-point
            // ring of the selection rectangle.
            return AreaClip.PolygonIntersect(arrPoint, pArr);
        }
        
        /// <summary>
        /// <para>绘制Polygon形状的区域，只绘制视图内的部分</para>
        /// <para>Draw the area of polygon, clipped to the view</para>
        /// </summary>
        /// <param name="g">graphics</param>
        /// <param name="pen">brush</param>
        /// <param name="fillBrush">brush for filling</param>
        /// <param name="coord">coordinatetransform</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawPolygon(Graphics g, Pen pen, Brush fillBrush, CoordinateLayer coord)
        {
            // The view rectangle starts at the screen origin and spans the layer size; it is used
            // both for clipping and, inside DrawVertex, for deciding which vertex squares to draw.
            Point startPoint = default(Point);
            Rectangle recViewRect = new Rectangle(startPoint, coord.LayerSize);
            List<Point> lineList = new List<Point>();
            for (int pIndex = 0; pIndex < this.arrPoint.Count; pIndex++)
            {
                Point curScrreenPoint = coord.CoordToScreen(this.arrPoint[pIndex]);
                // A point is dropped when it lies within 10 pixels on both axes of the last kept
                // point, not the last input point. Example: screen points (0,0), (5,8), (20,0)
                // keep (0,0) and (20,0).
                if (lineList.Count != 0)
                {
                    Point tempLastLinePoint = lineList[lineList.Count - 1];
                    if (Math.Abs(tempLastLinePoint.X - curScrreenPoint.X) <= 10
                        && Math.Abs(tempLastLinePoint.Y - curScrreenPoint.Y) <= 10)
                    {
                        continue;
                    }
                }
                lineList.Add(curScrreenPoint);
                // Vertex squares are drawn only for the kept points and before the polygon itself,
                // so the fill and outline are painted over them.
                DrawVertex(g, curScrreenPoint, coord, pen);
            }
            // Closing the ring repeats the first kept point so that DrawLines outlines the final
            // edge as well.
            lineList.Add(lineList[0]);
            Point[] polygon = lineList.ToArray();
            // ClipPolygon replaces the array with the part inside the view; fewer than two points
            // left means nothing visible remains to draw.
            AreaClip.ClipPolygon(ref polygon, recViewRect);
            if (polygon.Length < 2)
            {
                return;
            }
            this._isShown = true;
            // For UnFill only the outline is drawn; the red brush created in Draw is never used.
            if (this.areaStyle != MarkAreaStyle.UnFill)
            {
                g.FillPolygon(fillBrush, polygon);
            }
            g.DrawLines(pen, polygon);
        }

        /// <summary>
        /// <para>绘制Rectangle形状的区域，只绘制视图内的部分</para>
        /// <para>Draw the area of rectangle, clipped to the view</para>
        /// </summary>
        /// <param name="g">graphics</param>
        /// <param name="pen">brush</param>
        /// <param name="fillBrush">brush for filling</param>
        /// <param name="coord">coordinatetransform</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawRectangle(Graphics g, Pen pen, Brush fillBrush, CoordinateLayer coord)
        {
            Point startPoint = default(Point);
            Rectangle recViewRect = new Rectangle(startPoint, coord.LayerSize);
            // The four corners are built by mixing the two stored points: (N0, E0), (N0, E1), (N1,
            // E1), (N1, E0), projected to screen in that order to form a ring.
            List<Point> pList = new List<Point>()
            { 
                    coord.CoordToScreen(this.arrPoint[0]), 
                    coord.CoordToScreen(new PointXY(this.arrPoint[0].dNorth, this.arrPoint[1].dEast)), 
                    coord.CoordToScreen(this.arrPoint[1]), 
                    coord.CoordToScreen(new PointXY(this.arrPoint[1].dNorth, this.arrPoint[0].dEast)) 
            };             
            pList.Add(pList[0]);
            Point[] polygon = pList.ToArray();
            AreaClip.ClipPolygon(ref polygon, recViewRect);
            // Unlike the polygon case, only an empty clip result stops drawing here.
            if (polygon.Length == 0)
            {
                return;
            }
            this._isShown = true;
            if (this.AreaStyle != MarkAreaStyle.UnFill)
            {
                g.FillPolygon(fillBrush, polygon);
            }
            g.DrawLines(pen, polygon);
        }

        /// <summary>
        /// <para>绘制Circle形状的区域，只绘制与视图相交的圆</para>
        /// <para>Draw the area of circle when it intersects the view</para>
        /// </summary>
        /// <param name="g">graphics</param>
        /// <param name="pen">brush</param>
        /// <param name="fillBrush">brush for filling</param>
        /// <param name="coord">coordinatetransform</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawCircle(Graphics g, Pen pen, Brush fillBrush, CoordinateLayer coord)
        {
            Point center = coord.CoordToScreen(this.arrPoint[0]);
            // The radius is kept as a double for drawing, but the visibility test below uses its
            // truncated integer value.
            double iRadius = GetScreenRadius(this.arrPoint[0], this.arrPoint[1].dNorth, coord);
            Rectangle recViewRect = new Rectangle(default(Point), coord.LayerSize);
            // The circle's bounding square in screen pixels. Example: center (50, 50) with radius
            // 20.7 gives X 30, Y 30, width 40 and height 40.
            Rectangle shapeRect = new Rectangle(center.X - (int)iRadius, center.Y - (int)iRadius, 2 * (int)iRadius, 2 * (int)iRadius);
            // A circle is drawn whole, without clipping, as soon as its bounding square overlaps
            // the view.
            if (!recViewRect.IntersectsWith(shapeRect))
            {
                return;
            }
            if (this.AreaStyle != MarkAreaStyle.UnFill)
            {
                g.FillEllipse(fillBrush, (float)(center.X - iRadius), (float)(center.Y - iRadius), 2 * (float)iRadius, 2 * (float)iRadius);
            }
            g.DrawEllipse(pen, (float)(center.X - iRadius), (float)(center.Y - iRadius), 2 * (float)iRadius, 2 * (float)iRadius);
            // Set after drawing, only on the path where the circle overlaps the view.
            this._isShown = true;
        }

        /// <summary>
        /// <para> 贴标 </para>
        /// <para> draw the handles of the selected mark </para>
        /// </summary>
        /// <param name="hdc">handle</param>
        /// <param name="coord">coordinatetransform</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSelection(IntPtr hdc, CoordinateLayer coord)
        {
            // The view rectangle is passed to every handle routine, but only the polygon routine
            // uses it to skip off-screen points.
            Rectangle recView = new Rectangle(default(Point), coord.LayerSize);
            MarkAreaShape m_type = this.shapeType;
            switch (m_type)
            {
                case MarkAreaShape.Circle:
                    DrawCircleHandles(hdc, coord, recView);
                    break;
                case MarkAreaShape.Polygon:
                    DrawPolygonHandles(hdc, coord, recView);
                    break;
                case MarkAreaShape.Rectangle:
                    DrawRectangleHandles(hdc, coord, recView);
                    break;
            }
        }

        /// <summary>
        /// <para> 绘制一个选中标记 </para>
        /// <para> draw one handle at the point </para>
        /// </summary>
        /// <param name="hdc">handle</param>
        /// <param name="curPoint">screen point</param>
        /// <param name="radius">size of the handle</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawHandle(IntPtr hdc, Point curPoint, int radius)
        {
            // The size is halved, so with the value 10 used by all callers, radius is 5: each
            // corner bracket sits 10 pixels from the point on both axes with 5-pixel arms, and a
            // small ellipse marks the point itself.
            radius /= 2;
            // solid blue pen of width 1
            int pen = WindowsAPI.GDI.CreatePen(0, 1, WindowsAPI.GDI.RGB(0, 0, Byte.MaxValue));
            // The previous object is kept so it can be selected back before the pen is deleted;
            // deleting a pen that is still selected into the DC would leave the DC holding a freed
            // handle.
            int old = WindowsAPI.GDI.SelectObject(hdc, pen);

            WindowsAPI.GDI.MoveTo(hdc, curPoint.X - 2 * radius, curPoint.Y - radius);
            WindowsAPI.GDI.LineTo(hdc, curPoint.X - 2 * radius, curPoint.Y - 2 * radius);
            WindowsAPI.GDI.LineTo(hdc, curPoint.X - radius, curPoint.Y - 2 * radius);

            WindowsAPI.GDI.MoveTo(hdc, curPoint.X + 2 * radius, curPoint.Y - radius);
            WindowsAPI.GDI.LineTo(hdc, curPoint.X + 2 * radius, curPoint.Y - 2 * radius);
            WindowsAPI.GDI.LineTo(hdc, curPoint.X + radius, curPoint.Y - 2 * radius);

            WindowsAPI.GDI.MoveTo(hdc, curPoint.X - 2 * radius, curPoint.Y + radius);
            WindowsAPI.GDI.LineTo(hdc, curPoint.X - 2 * radius, curPoint.Y + 2 * radius);
            WindowsAPI.GDI.LineTo(hdc, curPoint.X - radius, curPoint.Y + 2 * radius);

            WindowsAPI.GDI.MoveTo(hdc, curPoint.X + 2 * radius, curPoint.Y + radius);
            WindowsAPI.GDI.LineTo(hdc, curPoint.X + 2 * radius, curPoint.Y + 2 * radius);
            WindowsAPI.GDI.LineTo(hdc, curPoint.X + radius, curPoint.Y + 2 * radius);

            WindowsAPI.GDI.MoveTo(hdc, curPoint.X, curPoint.Y);
            WindowsAPI.GDI.Ellipse(hdc, curPoint.X - 3, curPoint.Y - 3, curPoint.X + 3, curPoint.Y + 3);

            WindowsAPI.GDI.SelectObject(hdc, old);
            WindowsAPI.GDI.DeleteObject(pen);
        }

        /// <summary>
        /// <para> 贴多边形标 </para>
        /// </summary>
        /// <param name="hdc">handle</param>
        /// <param name="coord">coordinatetransform</param>
        /// <param name="recView">view rectangle</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawPolygonHandles(IntPtr hdc, CoordinateLayer coord, Rectangle recView)
        {
            // Every vertex gets a handle, but only those inside the view are drawn, including
            // vertices that DrawPolygon merged away.
            foreach (PointXY p in this.arrPoint)
            {
                Point curScrrnPoint = coord.CoordToScreen(p);
                if (!recView.Contains(curScrrnPoint))
                {
                    continue;
                }
                DrawHandle(hdc, curScrrnPoint, 10);
            }
        }

        /// <summary>
        /// <para> 贴矩形标 </para>
        /// </summary>
        /// <param name="hdc">handle</param>
        /// <param name="coord">coordinatetransform</param>
        /// <param name="recView">view rectangle</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawRectangleHandles(IntPtr hdc, CoordinateLayer coord, Rectangle recView)
        {
            Point tempStart = coord.CoordToScreen(this.arrPoint[0]);
            Point tempEnd = coord.CoordToScreen(this.arrPoint[1]);
            // Corners are normalized with min and max so the handles land on the same rectangle
            // whichever order the two points were stored in.
            int startX = Math.Min(tempStart.X, tempEnd.X);
            int startY = Math.Min(tempStart.Y, tempEnd.Y);
            int endX = Math.Max(tempStart.X, tempEnd.X);
            int endY = Math.Max(tempStart.Y, tempEnd.Y);
            Point[] arrP = new Point[5];
            arrP[0] = new Point(startX, startY);
            arrP[1] = new Point(endX, startY);
            arrP[2] = new Point(endX, endY);
            arrP[3] = new Point(startX, endY);
            // The fifth handle marks the center. Example: startX 10 and endX 31 give (31 - 10) / 2
            // + 10 = 20 with integer division.
            arrP[4] = new Point((endX - startX) / 2 + startX, (endY - startY) / 2 + startY);
            DrawHandle(hdc, arrP[0], 10);
            DrawHandle(hdc, arrP[1], 10);
            DrawHandle(hdc, arrP[2], 10);
            DrawHandle(hdc, arrP[3], 10);
            DrawHandle(hdc, arrP[4], 10);
        }

        /// <summary>
        /// <para> 贴圆标 </para>
        /// </summary>
        /// <param name="hdc">handle</param>
        /// <param name="coord">coordinatetransform</param>
        /// <param name="recView">view rectangle</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawCircleHandles(IntPtr hdc, CoordinateLayer coord, Rectangle recView)
        {
            Point pStart = coord.CoordToScreen(this.arrPoint[0]);
            // Dividing the pixel radius by the square root of 2 places the four handles on the
            // circle at its 45-degree diagonals. Example: a radius of 100 gives dx 70 after
            // truncation.
            int dx = (int)(GetScreenRadius(this.arrPoint[0], this.arrPoint[1].dNorth, coord) / Math.Sqrt(2d));
            Point[] lPoint = new Point[4];
            lPoint[0] = new Point(pStart.X - dx, pStart.Y - dx);
            lPoint[1] = new Point(pStart.X + dx, pStart.Y - dx);
            lPoint[2] = new Point(pStart.X - dx, pStart.Y + dx);
            lPoint[3] = new Point(pStart.X + dx, pStart.Y + dx);
            DrawHandle(hdc, lPoint[0], 10);
            DrawHandle(hdc, lPoint[1], 10);
            DrawHandle(hdc, lPoint[2], 10);
            DrawHandle(hdc, lPoint[3], 10);
            // The fifth handle marks the circle's center.
            DrawHandle(hdc, pStart, 10);
        }

        /// <summary> 
        /// <para>获取近似圆的折线点</para>
        /// <para>Get the polyline nearly to the circle</para>
        /// </summary>
        /// <param name="pStart">center on screen</param>
        /// <param name="radius">radius on screen</param>
        /// <param name="precision">count of segments</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point[] GetCirclePoints(Point pStart, int radius, int precision)
        {
            List<Point> points = new List<Point>();
            // Each step is 2π / precision radians. Example: precision 12 gives π/6, and with
            // center (100, 100) and radius 20 the first point is (120, 100).
            double preciseArc = Math.PI * 2 / precision;
            // The loop bound is compared in floating point after repeated additions, so rounding
            // decides whether a point is produced near the full turn.
            for (double angle = 0d; angle < precision * preciseArc; angle += preciseArc)
            {
                double sumX = pStart.X + radius * Math.Cos(angle);
                double sumY = pStart.Y + radius * Math.Sin(angle);
                // Coordinates are truncated to whole pixels.
                points.Add(new Point((int)sumX, (int)sumY));
            }
            // Repeating the first point closes the ring for the polygon tests.
            points.Add(points[0]);
            return points.ToArray();
        }

        /// <summary>
        /// <para>Get the radius on screen</para>
        /// </summary>
        /// <param name="a">center</param>
        /// <param name="pointNorth">radius in north direction</param>
        /// <param name="coord">coordinatetransform</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetScreenRadius(PointXY a, double pointNorth, CoordinateLayer coord)
        {
            // A CoordConvert built from the center's dEast converts the center with BLtoxy, adds
            // the radius along north, and converts back with xyToBL, giving a second map point one
            // radius away.
            HCollector.FunctionClass.CoordConvert oxy = new HCollector.FunctionClass.CoordConvert(a.dEast);
            PointXY m = oxy.BLtoxy(a.dNorth, a.dEast);
            PointXY final = new PointXY(m.dNorth + pointNorth, m.dEast);
            PointXY end = oxy.xyToBL(final.dNorth, final.dEast);
            Point P1 = coord.CoordToScreen(a);
            // Both points are projected to the screen, and their pixel distance is the on-screen
            // radius, so the circle's size follows the current view transform.
            Point P2 = coord.CoordToScreen(end);
            double dx = P1.X - P2.X;
            double dy = P1.Y - P2.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// <para>绘制顶点</para>
        /// <para>draw the vertex when it is in the view</para>
        /// </summary>
        /// <param name="g"></param>
        /// <param name="endPoint"></param>
        /// <param name="coord"></param>
        /// <param name="pen"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawVertex(Graphics g, Point endPoint, CoordinateLayer coord, Pen pen)
        {
            Rectangle recView = new Rectangle(new Point(0, 0), coord.LayerSize);
            // Vertices outside the view are skipped, so no square is drawn off screen.
            if (!recView.Contains(endPoint))
            {
                return;
            }
            using (Brush brush = new SolidBrush(pen.Color))
            {
                // A 6x6 square centered on the vertex, filled in the outline pen's color.
                g.FillRectangle(brush, new Rectangle(endPoint.X - 3, endPoint.Y - 3, 6, 6));
            }
        }
    }
}
