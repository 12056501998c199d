/*
 * Holds a planning polyline in planStartLine and turns it into generated geometry: offset lines on
 * both sides of a polyline, and parallel strips laid across a closed area and clipped to it.
 * ComulateParaLine walks the vertices, using Vertical for perpendicular offsets, IsLeft to sort
 * them into left and right, and calcIntersectionPoint to join consecutive offset edges at each
 * corner. ComulateAreaLine gets a padded bounding square from GetLimitVertex, lays strips over it
 * with RowStripOfAreaCalc measured from the shared centerCoord field, then keeps only the pieces
 * inside the boundary through FiterLine_outPolygonLine. Coordinates are north/east pairs, and
 * directions are azimuths in degrees clockwise from north.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Collector;
using System.Windows.Forms;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 规划设计图元的绘制，依据于规划设计中绘制的一条polyline(是边界，不是轴线)
    /// 根据不同的线型进行扩展，包括在边界两侧绘制一定间距的等距线，在范围内按一定方位和间距布设条带
    /// </summary>
    public class PlanLineCls
    {
        /// <summary>
        /// 绘制规划设计的边界线，即正式轴线
        /// </summary>
        protected List<PointXY> planStartLine = new List<PointXY>();

        /// <summary>
        /// Builds a new array from planStartLine on every read, so replacing elements of the
        /// returned array does not change the stored list.
        /// </summary>
        public PointXY[] PlanStartLine
        {
            get { return planStartLine.ToArray(); }
        }
        /// <summary>
        /// RowStripOfAreaCalc measures strip positions from this point: the 0, 90 and 180 degree
        /// cases put one strip exactly through it, and the oblique cases use its distance from a
        /// corner. This class only reads it; it starts as a default PointXY.
        /// </summary>
        public PointXY centerCoord = new PointXY();

        /// <summary>
        /// The base reports DoNull, and ComulateLine returns false, so a PlanLineCls used directly
        /// generates nothing.
        /// </summary>
        public virtual DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoNull; }
        }

        /// <summary>
        /// 根据选定的图元名称，计算其对应的自动生成的线段，比如条带，等距线，条植点，面域的内部，面域的边界轴线
        /// </summary>
        /// <param name="result">返回的计算结果</param>
        /// <returns>若计算正确则返回true，否则返回false</returns>
        public virtual bool ComulateLine(ref List<PointXY[]> result)
        {
            // Base result: no lines, and result is left exactly as the caller passed it.
            return false;
        }
        /// <summary>
        /// 用一组新的点替换手画轴线
        /// </summary>
        /// <param name="pxy">新增加的一组键盘坐标点集</param>
        public void AddRange(PointXY[] pxy)
        {
            // The line is replaced, not extended; an empty array leaves planStartLine empty.
            planStartLine.Clear();

            for (int i = 0; i < pxy.Length; i++)
            {
                // The first point is always kept; each later one is compared with the last point
                // kept, not the previous input, so [(0,0),(0,0.05),(0,1)] keeps only (0,0) and
                // (0,1), and a run of tiny steps is collapsed until it moves more than 0.1 from
                // the last kept point.
                if (i == 0)
                    planStartLine.Add(pxy[i]);              //在目标起始位置添加初始控制点
                else if (Distance(planStartLine[planStartLine.Count - 1], pxy[i]) > 0.1)          //避免控制点之间的距离为零或是过小
                    planStartLine.Add(pxy[i]);
            }
        }

        /// <summary>
        /// 用一个点替换手画轴线
        /// </summary>
        /// <param name="pxy">插入的键盘坐标控制点</param>
        public void Add(PointXY pxy)
        {
            // Leaves a single-point line, which ComulateParaLine (needs two points) and
            // GetLimitVertex (needs three) both reject.
            planStartLine.Clear();

            planStartLine.Add(pxy);
        }

        /// <summary>
        /// 根据设置的距离和初始布设方向，根据输入的线段进行左右等距线段布设
        /// </summary>
        /// <param name="pts">需要进行布设的线段</param>
        /// <param name="interval">布设左右等距线的间距</param>
        /// <param name="leftLine">通过布设方式获取的的左边线段</param>
        /// <param name="rightLine">通过布设方式获取的的右边线段</param>
        protected void ComulateParaLine(PointXY[] pts, double interval, ref PointXY[] leftLine, ref PointXY[] rightLine)
        {
            //本算法采用高斯投影平面坐标系统计算过程
            PointXY tempinterBeg = new PointXY();        //当前顶点在前一条线段上的左侧偏移点
            PointXY tempinterEnd = new PointXY();        //当前顶点在前一条线段上的右侧偏移点
            PointXY cur_tempinterBeg = new PointXY();    //当前顶点在后一条线段上的左侧偏移点
            PointXY cur_tempinterEnd = new PointXY();
            PointXY next_tempinterBeg = new PointXY();   //下一顶点在后一条线段上的左侧偏移点
            PointXY next_tempinterEnd = new PointXY();
            PointXY lastInterPoint = new PointXY();      //相邻两条平行等距线的交点
            int flags = 0;
            // Too few points or a non-positive interval returns early without assigning leftLine
            // or rightLine, so callers keep whatever arrays they passed in.
            if (pts.Length < 2)
                return;
            if (interval <= 0)
                return;

            List<PointXY> templeft = new List<PointXY>();
            List<PointXY> tempright = new List<PointXY>();
            // Start point: Vertical gives the two points at distance interval perpendicular to the
            // first segment, and IsLeft decides which is left of pts[0]→pts[1]. E.g.
            // pts[0]=(N0,E0), pts[1]=(N10,E0) heading north, interval 2: Vertical returns (0,2)
            // then (0,−2); (0,2) is not left, so templeft gets the west point (0,−2).
            if (Vertical(pts[0], pts[1], interval, ref tempinterBeg, ref tempinterEnd))          //计算起点位置的等距点
            {
                if (IsLeft(pts[0], pts[1], tempinterBeg))
                {
                    templeft.Add(tempinterBeg);
                    tempright.Add(tempinterEnd);
                }
                else
                {
                    templeft.Add(tempinterEnd);
                    tempright.Add(tempinterBeg);
                }
            }
            // Each interior vertex lies on two segments, so the incoming segment is offset at this
            // vertex and the outgoing one at this vertex and the next. The left corner is where
            // the incoming offset line (previous left point through tempinterBeg) meets the
            // outgoing one (cur_tempinterBeg through next_tempinterBeg). E.g. (0,0),(10,0),(10,10)
            // with interval 1: west line E=−1 meets north line N=11 at (11,−1). templeft[flags−1]
            // is the point added for the previous vertex, so both lists grow by one per vertex.
            for (flags = 1; flags < pts.Length - 1; flags++)
            {                   //since each vertex is associated with two edges, the
                                // algorithm need to compute four intersection to get
                                // two new vertex
                tempinterBeg = new PointXY();
                tempinterEnd = new PointXY();
                cur_tempinterBeg = new PointXY();
                cur_tempinterEnd = new PointXY();
                next_tempinterBeg = new PointXY();
                next_tempinterEnd = new PointXY();
                lastInterPoint = new PointXY();

                //前一条线段在当前顶点处的等距点，使Beg位于左侧
                if (Vertical(pts[flags], pts[flags - 1], interval, ref tempinterBeg, ref tempinterEnd) && IsLeft(pts[flags], pts[flags - 1], tempinterBeg))
                {
                    // The segment is measured backward from this vertex, so a point left of the
                    // reversed direction is right of the forward one; swapping leaves tempinterBeg
                    // on the left of the line's travel and tempinterEnd on the right.
                    lastInterPoint = tempinterBeg;
                    tempinterBeg = tempinterEnd;
                    tempinterEnd = lastInterPoint;
                }

                //后一条线段在当前顶点处的等距点
                if (Vertical(pts[flags], pts[flags + 1], interval, ref cur_tempinterBeg, ref cur_tempinterEnd) && !IsLeft(pts[flags], pts[flags + 1], cur_tempinterBeg))
                {
                    // This segment runs forward, so the swap happens when the first point is not
                    // on the left.
                    lastInterPoint = cur_tempinterBeg;
                    cur_tempinterBeg = cur_tempinterEnd;
                    cur_tempinterEnd = lastInterPoint;
                }

                //后一条线段在下一顶点处的等距点
                if (Vertical(pts[flags + 1], pts[flags], interval, ref next_tempinterBeg, ref next_tempinterEnd) && IsLeft(pts[flags + 1], pts[flags], next_tempinterBeg))
                {
                    // Measured backward from the next vertex, like the incoming segment, so the
                    // same swap rule applies.
                    lastInterPoint = next_tempinterBeg;
                    next_tempinterBeg = next_tempinterEnd;
                    next_tempinterEnd = lastInterPoint;
                }

                //寻找相邻的两条平行等距线之间的交点
                lastInterPoint = new PointXY();
                // lastInterPoint is reset just before, because calcIntersectionPoint leaves pt
                // unchanged when the two offset lines are parallel but distinct. For a
                // straight-through vertex the lines are collinear and it returns cur_tempinterBeg
                // or tempinterBeg, which are then the same offset of this vertex.
                calcIntersectionPoint(templeft[flags - 1], tempinterBeg, cur_tempinterBeg, next_tempinterBeg, ref lastInterPoint);
                templeft.Add(lastInterPoint);

                //对右侧的相应的计算
                lastInterPoint = new PointXY();
                // Right-side corner, built the same way from the End points and the previous right
                // point.
                calcIntersectionPoint(tempright[flags - 1], tempinterEnd, cur_tempinterEnd, next_tempinterEnd, ref lastInterPoint);
                tempright.Add(lastInterPoint);
            }

            int last = pts.Length - 1;
            // The end point is offset from the last segment run backward, so the choice mirrors
            // the start: the point left of last→last−1 goes to the right line.
            if (Vertical(pts[last], pts[last - 1], interval, ref tempinterBeg, ref tempinterEnd))          //计算终点位置的等距点
            {
                if (IsLeft(pts[last], pts[last - 1], tempinterBeg))
                {
                    templeft.Add(tempinterEnd);
                    tempright.Add(tempinterBeg);
                }
                else
                {
                    templeft.Add(tempinterBeg);
                    tempright.Add(tempinterEnd);
                }
            }
            leftLine = templeft.ToArray();
            rightLine = tempright.ToArray();
        }


        
        /// <summary>
        /// 在闭合的范围内按照给定的方位和间距布设条带，并裁剪到范围之内
        /// </summary>
        /// <param name="pl">范围边界的坐标点的集合</param>
        /// <param name="angle">布设条带的方位角(度)</param>
        /// <param name="L">条带之间的间距</param>
        /// <param name="result">返回计算的结果</param>
        protected bool ComulateAreaLine(PointXY[] pl, double angle,double L, ref List<PointXY[]> result)
        {
            //取出可以确定唯一线面的两个角点坐标
             PointXY[]  arealine=null;
            List<PointXY[]> Ei_plines = null;
            bool ret = false;
            try
            {

                PointXY p1 = new PointXY(), p2 = new PointXY();
                // GetLimitVertex fails for fewer than three boundary points; that path returns
                // false without touching result.
                if (GetLimitVertex(pl, ref p1, ref p2))
                {
                    // Spacing is checked only once bounds exist; with L = 0 the due-east loop test
                    // 0 < height could never become false.
                    if (L <= 0)                        //条带间距小于等于0
                    {
                        ret = false;                //条带布设失败
                        return ret;
                    }
                    // The corners go round the square: corner 0 is p1, corner 2 is p2, corner 1
                    // takes p1's north with p2's east, corner 3 p2's north with p1's east. With
                    // p1=(−1,−1), p2=(11,11) they are (−1,−1), (−1,11), (11,11), (11,−1);
                    // RowStripOfAreaCalc picks corners by these indexes.
                    arealine = new PointXY[4];
                    arealine[0] = p1;                           //线面域的1号点,确定一个矩形范围
                    arealine[1] = new PointXY(p1.dNorth, p2.dEast);     //线面域的2号点,确定一个矩形范围
                    arealine[2] = p2;                                  //线面域的3号点,确定一个矩形范围
                    arealine[3] = new PointXY(p2.dNorth, p1.dEast);     //线面域的4号点,确定一个矩形范围
                    Ei_plines = new List<PointXY[]>();
                    RowStripOfAreaCalc(arealine, pl, ref Ei_plines, angle, L);       //在矩形范围内布设条带
                    // result is replaced by a new list, so anything the caller passed in is
                    // dropped; success means at least one clipped strip survived.
                    result = new List<PointXY[]>();
                    FiterLine_outPolygonLine(pl, Ei_plines, ref result);             //擦除范围以外的条带
                    ret = result.Count > 0;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the geometry is shown to the user in a message box and reported
                // as failure instead of propagating.
                MessageBox.Show(ex.ToString());
                ret = false;
            }
       
            return ret;
        }

        private double TakeMin(double x, double y)
        {
            return Math.Min(x, y);
        }
        private double TakeMax(double x, double y)
        {
            return Math.Max(x, y);
        }

        /// <summary>
        /// 返回包含给定坐标点集的外接正方形(向外扩展1)的对角点的两个坐标点
        /// </summary>
        /// <param name="pl">条带布设范围的边界坐标点的集合</param>
        /// <param name="pmin">正方形的左下角点</param>
        /// <param name="pmax">正方形的右上角点</param>
        /// <returns>若给定范围正确则返回true，否则返回false</returns>
        private bool GetLimitVertex(PointXY[] pl, ref PointXY pmin, ref PointXY pmax)
        {
            double
                height,     //北坐标的范围
                width;      //东坐标的范围

            // A boundary needs at least three vertices to enclose an area.
            if (pl.Length < 3)
                return false;

            // Both corners start at the first vertex and are widened over every vertex.
            pmin = pl[0];
            pmax = pl[0];
            for (int i = 0; i < pl.Length; i++)
            {
                pmin.dNorth = TakeMin(pmin.dNorth, pl[i].dNorth);
                pmin.dEast = TakeMin(pmin.dEast, pl[i].dEast);
                pmax.dNorth = TakeMax(pmax.dNorth, pl[i].dNorth);
                pmax.dEast = TakeMax(pmax.dEast, pl[i].dEast);
            }
            // The box is made square by stretching the high corner to the larger extent, then
            // padded by 1 on each side. North 0..10 and east 0..4 give height 10, width 4, so
            // pmin=(−1,−1) and pmax=(11,11).
            height = pmax.dNorth - pmin.dNorth;
            width = pmax.dEast - pmin.dEast;
            pmax.dNorth = pmin.dNorth + TakeMax(height, width);
            pmax.dEast = pmin.dEast + TakeMax(height, width);
            pmin.dNorth--;
            pmin.dEast--;
            pmax.dNorth++;
            pmax.dEast++;
            return true;
        }

        /// <summary>
        /// 在外接正方形范围内按照给定的方位和间距计算条带线
        /// </summary>
        /// <param name="areapt">布设范围的外接正方形的四个角点</param>
        /// <param name="pl">布设范围的边界坐标点</param>
        /// <param name="result">返回的条带线</param>
        /// <param name="angle">条带布设的方位角(度)</param>
        /// <param name="L">条带之间的间距</param>
        private void RowStripOfAreaCalc(PointXY[] areapt, PointXY[] pl, ref List<PointXY[]> result, double angle, double L)
        {
            double a;               //布设方位的弧度
            double offsetN;         //条带布设的偏移量
            double diffAngle;       //布设方位与角点方向之间的夹角
            double dis;             //当前条带的偏移距离
            PointXY p1, p2;
            PointXY[] line;         //条带的始末端点
            int i;
            List<PointXY[]> templines;

            // Angles outside 0–360 leave result empty. Above 180 the azimuth is folded back by
            // 180, because a direction and its opposite give the same strips; 360 becomes 180.
            if (angle < 0)
                return;
            if (angle > 360)
                return;
            if (angle > 180)           //调整角度范围在0~180度
                angle -= 180;
            a = angle * Math.PI / 180;
            offsetN = 0;
            diffAngle = 0;
            // offsetN is the perpendicular distance from the reference corner (NW corner 3 for
            // 0–90, NE corner 2 for 90–180) to the strip through centerCoord. E.g. square
            // (−1,−1)–(11,11), centre (5,5), angle 45: Angle(NW, centre)=135, diffAngle=0,
            // offsetN=6√2≈8.49.
            if (angle >= 0 && angle < 90)
            {
                diffAngle = 90 + angle - Angle(areapt[3], centerCoord);
                offsetN = Distance(areapt[3], centerCoord) * Math.Cos(diffAngle / 180 * Math.PI);
            }
            else if (angle >= 90 && angle < 180)
            {
                diffAngle = angle - Angle(centerCoord, areapt[2]);
                offsetN = Distance(areapt[2], centerCoord) * Math.Sin(diffAngle / 180 * Math.PI);
            }

            templines = new List<PointXY[]>();
            dis = 0;
            // Due east: strips at centerCoord's northing plus and minus multiples of L, spanning
            // the west to east edges. Reversing after the northern pass orders them from
            // northernmost through the centre to southernmost.
            if (angle == 90)                                        //布设方位为正东
            {
                for (i = 0; i * L < areapt[3].dNorth - centerCoord.dNorth; i++)         //中心往北的条带
                {
                    line = new PointXY[2];
                    line[0] = new PointXY(centerCoord.dNorth + i * L, areapt[0].dEast);
                    line[1] = new PointXY(centerCoord.dNorth + i * L, areapt[1].dEast);
                    result.Add(line);
                }
                result.Reverse();
                for (i = 1; i * L < centerCoord.dNorth - areapt[0].dNorth; i++)         //中心往南的条带
                {
                    line = new PointXY[2];
                    line[0] = new PointXY(centerCoord.dNorth - i * L, areapt[0].dEast);
                    line[1] = new PointXY(centerCoord.dNorth - i * L, areapt[1].dEast);
                    result.Add(line);
                }
            }
            else if (angle > 0 && angle < 90)           //布设方位位于第一象限
            {
                // First quadrant from corner 3: each strip is the line at perpendicular distance
                // dis from that corner with azimuth angle, cut on the extended west edge (towards
                // corner 0) at dis/sin(a) and the north edge (towards corner 2) at dis/cos(a);
                // a=45°, dis=√2 gives cuts 2 from the corner. The bound, diagonal times
                // sin(135−angle), is corner 1's distance: 12√2≈16.97 in the example. This pass
                // goes from the centre strip towards the corner into templines and stops once dis
                // is not positive.
                dis = offsetN;
                for (i = 1; dis < Distance(areapt[3], areapt[1]) * Math.Sin((135 - angle) * Math.PI / 180); i++)
                {
                    if (dis <= 0)
                        break;
                    line = new PointXY[2];
                    p1 = new PointXY();
                    p2 = new PointXY();
                    if (GapP(areapt[3], areapt[0], dis / Math.Sin(a), ref p1, ref p2))
                    {
                        line[0] = p1;
                        GapP(areapt[3], areapt[2], dis / Math.Cos(a), ref p1, ref p2);
                        line[1] = p1;
                        templines.Add(line);
                    }
                    dis = offsetN - i * L;
                }

                // Second pass walks outward from the centre strip (offsetN+L, offsetN+2L, …)
                // straight into result. templines is later inserted at the front one item at a
                // time, which reverses it, so the final list runs from the corner outward.
                dis = 0;
                for (i = 1; dis < Distance(areapt[3], areapt[1]) * Math.Sin((135 - angle) * Math.PI / 180); i++)
                {
                    dis = offsetN + i * L;
                    line = new PointXY[2];
                    p1 = new PointXY();
                    p2 = new PointXY();
                    if (GapP(areapt[3], areapt[0], dis / Math.Sin(a), ref p1, ref p2))
                    {
                        line[0] = p1;
                        GapP(areapt[3], areapt[2], dis / Math.Cos(a), ref p1, ref p2);
                        line[1] = p1;
                        result.Add(line);
                    }
                }
            }
            else if (angle == 0 || angle == 180)                         //布设方位为正北或正南
            {
                // Due north or south: strips at centerCoord's easting plus and minus multiples of
                // L, spanning the south to north edges; the two reversals leave them ordered west
                // to east.
                for (i = 0; i * L < areapt[2].dEast - centerCoord.dEast; i++)          //中心往东的条带
                {
                    line = new PointXY[2];
                    line[0] = new PointXY(areapt[0].dNorth, centerCoord.dEast + i * L);
                    line[1] = new PointXY(areapt[2].dNorth, centerCoord.dEast + i * L);
                    result.Add(line);
                }
                result.Reverse();
                for (i = 1; i * L < centerCoord.dEast - areapt[0].dEast; i++)          //中心往西的条带
                {
                    line = new PointXY[2];
                    line[0] = new PointXY(areapt[0].dNorth, centerCoord.dEast - i * L);
                    line[1] = new PointXY(areapt[2].dNorth, centerCoord.dEast - i * L);
                    result.Add(line);
                }
                result.Reverse();
            }
            else if (angle > 90 && angle < 180)         //布设方位位于第二象限
            {
                // Second quadrant mirrors the first from NE corner 2, cutting the extended east
                // edge (towards corner 1) at dis/sin(π−a) and the north edge (towards corner 3) at
                // dis/cos(π−a); the bound is the distance of SW corner 0.
                dis = offsetN;
                for (i = 1; dis < Distance(areapt[2], areapt[0]) * Math.Sin((225 - angle) * Math.PI / 180); i++)
                {
                    if (dis <= 0)
                        break;
                    line = new PointXY[2];
                    p1 = new PointXY();
                    p2 = new PointXY();
                    if (GapP(areapt[2], areapt[1], dis / Math.Sin(Math.PI - a), ref p1, ref p2))
                    {
                        line[0] = p1;
                        GapP(areapt[2], areapt[3], dis / Math.Cos(Math.PI - a), ref p1, ref p2);
                        line[1] = p1;
                        templines.Add(line);
                    }
                    dis = offsetN - i * L;
                }

                dis = 0;
                for (i = 1; dis < Distance(areapt[2], areapt[0]) * Math.Sin((225 - angle) * Math.PI / 180); i++)
                {
                    dis = offsetN + i * L;
                    line = new PointXY[2];
                    p1 = new PointXY();
                    p2 = new PointXY();
                    if (GapP(areapt[2], areapt[1], dis / Math.Sin(Math.PI - a), ref p1, ref p2))
                    {
                        line[0] = p1;
                        GapP(areapt[2], areapt[3], dis / Math.Cos(Math.PI - a), ref p1, ref p2);
                        line[1] = p1;
                        result.Add(line);
                    }
                }
            }

            //中心另一侧的条带逆序插入到结果的前端
            foreach (PointXY[] item in templines)
                result.Insert(0, item);
        }
        /// <summary>
        /// 获得在域的范围内的直线
        /// </summary>
        /// <param name="pl">指定域的范围，一般为平面封闭的线面</param>
        /// <param name="lines">欲计算在域内的线条</param>
        /// <param name="result">返回域范围内的线的计算结果</param>
        private void FiterLine_outPolygonLine(PointXY[] pl, List<PointXY[]> lines, ref List<PointXY[]> result)
        {
            for (int ii = 0; ii < lines.Count; ii++)
            {
                List<PointXY> Interps = new List<PointXY>();
                PointXY[] Interp;
                for (int jj = 0; jj < pl.Length; jj++)
                {
                    PointXY InterP = new PointXY();
                    int a = jj;
                    // b wraps to 0 so the closing edge from the last vertex back to the first is
                    // tested too.
                    int b = (jj == pl.Length - 1) ? 0 : jj + 1;
                    // The intersection is computed only after IsIntersect says the segments touch,
                    // so a strip lying wholly outside the boundary collects no points.
                    if (IsIntersect(lines[ii][0], lines[ii][1], pl[a], pl[b]))            //是否相交于一个线面上
                    {
                        calcIntersectionPoint(lines[ii][0], lines[ii][1], pl[a], pl[b], ref InterP);
                        Interps.Add(InterP);
                    }
                }

                Interp = new PointXY[2];
                int length = Interps.Count;
                // Two crossings mean the strip enters and leaves once, and those points are the
                // kept piece; zero or one crossing keeps nothing.
                if (length == 2)
                {
                    Interp = new PointXY[2];
                    Interp = Interps.ToArray();
                    result.Add(Interp);
                }
                else if (length > 2)
                {
                    //如果条带跟范围的边界线交点多于2个时，要做相应的处理                    
                    PointXY[] Temlines = new PointXY[0];
                    // More crossings come from a concave boundary: points are ordered along the
                    // strip from its first endpoint, and each consecutive pair longer than 0.05 is
                    // kept when AreaClip.PtInPolygon reports its midpoint inside. The length test
                    // drops the repeated point found when a strip passes exactly through a vertex
                    // shared by two edges.
                    Temlines = sortPoint(Interps.ToArray(), lines[ii][0]);                  //排序
                    List<PointXY> Temline = new List<PointXY>();
                    Temline.AddRange(pl);
                    Temline.Add(pl[0]);
                    for (int jj = 0; jj < Temlines.Length - 1; jj++)
                    {
                        PointXY[] arrypoint = new PointXY[2];
                        arrypoint[0] = Temlines[jj];
                        arrypoint[1] = Temlines[jj + 1];
                        if (Distance(arrypoint[0], arrypoint[1]) > 0.05)
                        {
                            //判断中间值是否在区域内
                            PointXY pp = new PointXY();
                            pp.dNorth = (Temlines[jj].dNorth + Temlines[jj + 1].dNorth) / 2;
                            pp.dEast = (Temlines[jj].dEast + Temlines[jj + 1].dEast) / 2;
                            if (AreaClip.PtInPolygon(pp, pl))
                            {
                                result.Add(arrypoint);
                            }
                        }

                    }
                }
            }

        }


        /// <summary>
        /// 计算经过范围角点、按给定倾角的直线与距其最近的边界点所在平行线之间的距离
        /// </summary>
        /// <param name="thisLine">范围的角点集合</param>
        /// <param name="lastLine">边界的坐标点集合</param>
        /// <param name="angle">设定的倾角(弧度)</param>
        /// <param name="pt">两条平行线之间的距离</param>
        /// <returns>计算正确则返回true，否则返回false</returns>
        private bool ParallelDistance(PointXY[] thisLine, PointXY[] lastLine, double angle, out double pt)
        {
            double k = 0;
            double a = 0;
            double b = 0;
            double d;
            double temp;
            int index;
            int minIndex;
            try
            {
                // Only oblique directions are handled, using the same corners as
                // RowStripOfAreaCalc; other angles return false with pt 0.
                if (angle > 0 && angle < Math.PI / 2)
                    index = 3;
                else if (angle > Math.PI / 2 && angle < Math.PI)
                    index = 2;
                else
                {
                    pt = 0;                         //表示与给定的角度为正交或是平行，不存在交点
                    return false;
                }

                // The line through the corner with azimuth angle is E + k·N + a = 0 with k =
                // −tan(angle), so |E + k·N + a|/√(1+k²) is a point's distance from it.
                k = -Math.Tan(angle);
                a = thisLine[index].dNorth * Math.Tan(angle) - thisLine[index].dEast;
                if (lastLine.Length == 0)
                {
                    pt = 0;
                    return false;
                }

                // d tracks the smallest such distance over the boundary points, and minIndex the
                // nearest point.
                d = Math.Abs(lastLine[0].dEast + lastLine[0].dNorth * k + a) / Math.Sqrt(1 + k * k);
                minIndex = 0;
                for (int i = 0; i < lastLine.Length; i++)
                {
                    temp = Math.Abs(lastLine[i].dEast + lastLine[i].dNorth * k + a) / Math.Sqrt(1 + k * k);
                    if (d > temp)
                    {
                        d = temp;
                        minIndex = i;
                    }
                }
                // b puts a parallel line through that nearest point; the corner's distance from it
                // equals the minimum d found above.
                b = lastLine[minIndex].dNorth * Math.Tan(angle) - lastLine[minIndex].dEast;
                pt = Math.Abs(thisLine[index].dEast + thisLine[index].dNorth * k + b) / Math.Sqrt(1 + k * k);
            }
            catch
            {
                pt = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 根据给出的相邻的两个平面坐标点、给定的等距线间距，计算倾斜距离相等的坐标点
        /// </summary>
        /// <param name="pointa">线段的倾斜点坐标</param>
        /// <param name="pointb">线段的另一个端点坐标</param>
        /// <param name="R">等距线之间距离</param>
        /// <param name="pointc">偏移后的新的点</param>
        /// <param name="pointd">反方向偏移后的新点</param>
        /// <returns>若计算正确则返回true，否则返回false</returns>
        protected bool Vertical(PointXY pointa, PointXY pointb, double R, ref PointXY pointc, ref PointXY pointd)
        {
            /******
             * 等距线的公式, 求法线方向
             * 对于平面上的点A（x0,y0）和线L，其方程运用点斜式为(y-y0)/(x-x0)=k，其中k为直线的斜率。
             * 切线斜率：k1=dy/dx=f0'(x0)，法线斜率k2=-1/k1=-1/f'(x0)
             * 求得法线方程为：(y-y0)=-1/k(x-x0)
             * 在求得法线之后可使用两点间距离公式算得距此点距离为R的所有点组成的集合。
             * ******/
            try
            {
                // Rotating the unit direction pointa→pointb by 90° gives the offset: pointc =
                // pointa + R·(−ΔE, ΔN)/|ab| lies right of the direction, pointd left.
                // pointa=(0,0), pointb=(N10,E0), R=2 gives pointc=(0,2), pointd=(0,−2).
                pointc.dNorth = pointa.dNorth - (pointb.dEast - pointa.dEast) * R / Distance(pointa, pointb);
                pointc.dEast = pointa.dEast + (pointb.dNorth - pointa.dNorth) * R / Distance(pointa, pointb);
                pointd.dEast = pointa.dEast - (pointb.dNorth - pointa.dNorth) * R / Distance(pointa, pointb);
                pointd.dNorth = pointa.dNorth + (pointb.dEast - pointa.dEast) * R / Distance(pointa, pointb);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断一个点是否位于直线的左侧（含直线上）
        /// </summary>
        /// <param name="pa">线段坐标点1</param>
        /// <param name="pb">线段坐标点2</param>
        /// <param name="pt">判断的目标点</param>
        /// <returns></returns>
        protected bool IsLeft(PointXY pa, PointXY pb, PointXY pt)
        {
            // u·N + v·E + w is the cross product of pb−pa and pt−pa, with east as x and north as
            // y: positive left of pa→pb, negative right, zero on the line, which counts as left.
            // For pa=(0,0), pb=(N10,E0) it is −10·E, so an eastern point is right.
            double u = pb.dEast - pa.dEast;
            double v = pa.dNorth - pb.dNorth;
            double w = pb.dNorth * pa.dEast - pa.dNorth * pb.dEast;
            if ((u * pt.dNorth + v * pt.dEast + w) < 0)            //直线方程的向量表达式，符合点左加右减
                return false;
            else
                return true;
        }    

        /// <summary>
        /// 确定两条直线之间的交点
        /// 注:当两条线平行且共线时，取较短线段一侧的端点；平行但不共线时pt保持不变
        /// </summary>
        /// <param name="pt1">线段1的第一个坐标点</param>
        /// <param name="pt2">线段1的第二个坐标点</param>
        /// <param name="pt3">线段2的第一个坐标点</param>
        /// <param name="pt4">线段2的第二个坐标点</param>
        /// <param name="pt">线段1和线段2的交点</param>
        protected void calcIntersectionPoint(PointXY pt1, PointXY pt2, PointXY pt3, PointXY pt4, ref PointXY pt)
        {
            double x1,y1,x2,y2,x3,y3,x4,y4;
            x1 = pt1.dEast;
            y1 = pt1.dNorth;	//第一条直线的x,y坐标
            x2 = pt2.dEast;
            y2 = pt2.dNorth;	//第一条直线的x,y坐标
            x3 = pt3.dEast;
            y3 = pt3.dNorth;	//第二条直线的x,y坐标
            x4 = pt4.dEast;
            y4 = pt4.dNorth;  //第二条直线的x,y坐标


            double a1, b1, c1, a2, b2, c2, m;        //m为行列式的值,用于判断是否平行

            // Each line is written b·E + a·N = c through its two points; for (E,N) points (0,0)
            // and (2,2): a1=−2, b1=2, c1=0.
            a1 = x1 - x2;
            b1 = y2 - y1;
            c1 = x1 * y2 - x2 * y1;		          //直线1(P1,P2)

            a2 = x3 - x4;
            b2 = y4 - y3;
            c2 = x3 * y4 - x4 * y3;		          //直线2(P3,P4)


            // Cramer's rule on the two line equations, with m the determinant. Lines through
            // (0,0)–(2,2) and (0,2)–(2,0) in (E,N) give m=8 and E=1, N=1.
            m = (a1 * b2 - a2 * b1);	       //m为行列式的值,用于判断是否平行(m!=0为不平行)

            if (Math.Abs(m) <= 1e-9 * Distance(pt1, pt2) * Distance(pt3, pt4))                  //如果斜率相等，则为平行线
            {
                if (Math.Abs(a1 * (y3 - y1) + b1 * (x3 - x1)) <= 1e-9 * Distance(pt1, pt2) * (Math.Abs(x3) + Math.Abs(y3) + 1))          //两直线共线
                    pt = Distance(pt1,pt2) > Distance(pt3,pt4) ? pt3 : pt2;
                return;
            }
            else
            {
                pt.dNorth = ((b2 * c1 - b1 * c2) / m);	//交点的y坐标
                pt.dEast = ((a1 * c2 - a2 * c1) / m);  //交点的x坐标

            }      
          
        }
        /// <summary>
        /// 判断两条线段之间是否存在交点
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="pt3"></param>
        /// <param name="pt4"></param>
        /// <returns></returns>
        protected bool IsIntersect(PointXY pt1, PointXY pt2, PointXY pt3, PointXY pt4)
        {
            // multiply is a cross product about p0, so this product is non-negative when pt1 and
            // pt2 lie on opposite sides of line pt3–pt4, or on it.
            if (!(multiply(pt1, pt4, pt3) * multiply(pt4, pt2, pt3) >= 0))
                return false;
            // Bounding boxes must overlap on both axes; this rejects collinear segments that do
            // not overlap, which the cross products alone accept.
            if (!(Math.Max(pt1.dEast, pt2.dEast) >= Math.Min(pt3.dEast, pt4.dEast)))
                return false;

            if (!(Math.Max(pt3.dEast, pt4.dEast) >= Math.Min(pt1.dEast, pt2.dEast)))
                return false;

            if (!(Math.Max(pt3.dNorth, pt4.dNorth) >= Math.Min(pt1.dNorth, pt2.dNorth)))
                return false;

            if (!(Math.Max(pt1.dNorth, pt2.dNorth) >= Math.Min(pt3.dNorth, pt4.dNorth)))
                return false;

            // Second straddle test: pt3 and pt4 on opposite sides of line pt1–pt2. Touching
            // endpoints pass every test, so a strip through a boundary vertex meets both edges
            // there.
            if (!(multiply(pt3, pt2, pt1) * multiply(pt2, pt4, pt1) >= 0))
                return false;
            
            return true;
        }
        /// <summary>
        /// Twice the signed area of triangle p0, pt1, pt2 with north as the first axis; its sign
        /// gives the side of line p0–pt1 that pt2 is on, and zero means collinear.
        /// </summary>
        protected double multiply(PointXY pt1, PointXY pt2, PointXY p0)
        {
            return ((pt1.dNorth-p0.dNorth)*(pt2.dEast-p0.dEast)-(pt2.dNorth-p0.dNorth)*(pt1.dEast-p0.dEast));
        }

        protected PointXY[] sortPoint( PointXY[] temline, PointXY ps)
        {
            //选择排序：每次取出距起始点最近的点，依次放入排序后的集合
            List<PointXY> equalset = new List<PointXY>();            //排序前的数列集合

            List<PointXY> ordereSet = new List<PointXY>();           //排序后的数列集合
            PointXY temppoint;                 //临时存储其中距离最近的点
            int i;

            //根据与起始点的距离进行排序
            equalset.AddRange(temline);            //所有的交点坐标
            // Empty input returns an empty array. Each pass moves the remaining point nearest ps
            // to the output, so n points take about n²/2 distance checks; ties keep the earlier
            // point.
            if (temline.Length < 1)
                return ordereSet.ToArray();
            while (equalset.Count > 1)
            {
                temppoint = equalset[0];
                for (i = 0; i < equalset.Count - 1; i++)
                {
                    if (Distance(ps, temppoint) > Distance(ps, equalset[i + 1]))
                    {
                        temppoint = equalset[i + 1];
                    }
                }

                // Remove deletes the first element the list treats as equal; the single point left
                // when the loop ends is appended last.
                equalset.Remove(temppoint);
                ordereSet.Add(temppoint);

            }
            ordereSet.Add(equalset[0]);
            return ordereSet.ToArray();
        }

        /// <summary>
        /// 沿线段方向在pointa两侧各取距离为L的点
        /// </summary>
        /// <param name="pointa">线段的起点</param>
        /// <param name="pointb">线段的另一个端点</param>
        /// <param name="L">偏移的距离</param>
        /// <param name="pointc">靠近pointb一侧的点</param>
        /// <param name="pointd">远离pointb一侧的点</param>
        /// <returns>若计算正确则返回true，否则返回false</returns>
        protected bool GapP(PointXY pointa, PointXY pointb, double L, ref PointXY pointc, ref PointXY pointd)
        {
            try
            {
                PointXY p1 = new PointXY();
                PointXY p2 = new PointXY();

                    // p1 is L from pointa away from pointb on the segment's line, and p2 is L
                    // towards it; choosing by distance to pointb makes pointc the point on
                    // pointb's side at distance |L| whatever the sign of L. pointa=(0,0),
                    // pointb=(N0,E10), L=3 gives pointc=(0,3), pointd=(0,−3).
                    p1.dEast = pointa.dEast + (pointa.dEast - pointb.dEast) * L / Distance(pointa, pointb);

                    p1.dNorth = pointa.dNorth + (pointa.dNorth - pointb.dNorth) * L / Distance(pointa, pointb);

                    p2.dNorth = pointa.dNorth - (pointa.dNorth - pointb.dNorth) * L / Distance(pointa, pointb);
                    p2.dEast = pointa.dEast - (pointa.dEast - pointb.dEast) * L / Distance(pointa, pointb);

                pointc = Distance(p1, pointb) > Distance(p2, pointb) ? p2 : p1;//距离近的点
                pointd = Distance(p1, pointb) > Distance(p2, pointb) ? p1 : p2;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 计算两个坐标分量点之间的直线距离
        /// </summary>
        /// <param name="xa">起始坐标点的X分量</param>
        /// <param name="ya">起始坐标点的Y分量</param>
        /// <param name="xb">终止坐标点的X分量</param>
        /// <param name="yb">终止坐标点的Y分量</param>
        /// <returns>两坐标点之间的直线距离</returns>
        public static double Distance(double xa, double ya, double xb, double yb)
        {
            // Plain Euclidean distance; the PointXY overload passes north as xa and east as ya,
            // which gives the same result because the formula treats both axes alike.
            return Math.Sqrt(Math.Pow(xa - xb, 2) + Math.Pow(ya - yb, 2));
        }

        /// <summary>
        /// 计算两个坐标平面上两点之间的直线距离
        /// </summary>
        /// <param name="pa">起始坐标点</param>
        /// <param name="pb">终止坐标点</param>
        /// <returns>两坐标点之间的直线距离</returns>
        public static double Distance(PointXY pa, PointXY pb)
        {
            return Distance(pa.dNorth,pa.dEast,pb.dNorth,pb.dEast);
        }

        /// <summary>
        /// 判断当前扫描的点是否位于范围边界线之内的区域
        /// </summary>
        /// <param name="pd">参选的候选点</param>
        /// <param name="pdsArray">指定的闭合范围的边界线</param>
        /// <returns>若位于范围之内则返回true，否则返回false</returns>
        public bool PtInPolygon(PointXY pd, PointXY[] pdsArray)
        {
            // Coordinates are truncated to int, with north as X and east as Y, so the test runs on
            // a 1-unit grid: 3.9 and 3.1 both become 3. FiterLine_outPolygonLine calls
            // AreaClip.PtInPolygon, not this method.
            System.Drawing.Point pd1 = new Point();
            pd1.X = (int)pd.dNorth;
            pd1.Y = (int)pd.dEast;
            List<Point> p = new List<Point>();
            for (int i = 0; i < pdsArray.Length; i++)
            {
                Point pl = new Point();
                pl.X = (int)pdsArray[i].dNorth;
                pl.Y = (int)pdsArray[i].dEast;
                p.Add(pl);
            }


            // Fewer than three vertices cannot enclose anything, so the point is reported outside.
            if (p.Count < 3)
            {
                return false;
            }
            /*判断点在不在平面线域*/
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            // The path is disposed in finally whether or not the test throws.
            try
            {
                gp.AddPolygon(p.ToArray());      //区域
                return gp.IsVisible(pd1);       //区域内的点

            }
            finally
            {
                if (gp != null)
                    gp.Dispose();
            }
        }

        /// <summary>
        /// 用来计算两个方向之间的夹角
        /// </summary>
        /// <param name="pa">第一个坐标点</param>
        /// <param name="pb">第二个坐标点</param>
        /// <returns>返回值为[0-360)之间的(第一个点到第二个点的正北方向开始顺时针偏离的角度)，余弦值等于北坐标差值除以该线段的距离</returns>
        protected double Angle(PointXY pa, PointXY pb)
        {
            /*向量a,b 得cosθ=a·b/|a||b|*/
            //acos()返回0~PI之间的数值
            try
            {
                // acos of the north difference over the length gives 0–180°; a negative east
                // difference mirrors it to 360 minus that, giving a clockwise azimuth. pb due east
                // of pa gives 90, due west 270; RowStripOfAreaCalc compares these with the strip
                // azimuth.
                double angel = Math.Acos((pb.dNorth - pa.dNorth) / Distance(pa, pb));
                if (pb.dEast - pa.dEast < 0)
                {
                    angel = 360 * ((System.Math.PI) / 180) - angel;   //东坐标差为负时，角度位于[180-360)之间
                }
                return (angel * 180) / System.Math.PI;   //该线方向与正北方向的夹角的度数
            }
            catch
            {
                // Any exception is turned into azimuth 0.
                return 0;
            }
        }
        private double DegreeToRadian(double x)
        {
           return x * System.Math.PI / 180;
        }
        private double RadianToDegree(double x)
        {
            return x * 180 / System.Math.PI;
        }

    }
}
