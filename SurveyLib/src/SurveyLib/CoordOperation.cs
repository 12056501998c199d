/*
 * Plane-geometry helpers for survey polylines stored as PointXY arrays in north/east coordinates,
 * plus a few screen-space tests on System.Drawing.Point. FootPoint projects a position onto the
 * nearest segment of a line and reports the segment, or -1 or var.Length when the foot falls
 * before the first or past the last vertex. FootPointToStart turns that index and foot into a
 * mileage from the first vertex. ComputeStartCoord finds or extrapolates the point at a given
 * mileage, and ComputeNewCoord uses two such calls to cut a line down to a start/end mileage
 * range. The parallel-line builders offset each segment with Vertical or VerticalLeft and join
 * neighbouring offsets through calcIntersectionPoint. No fields are kept; xy/BL conversions go
 * through the global HCollector.DataSturct.HiMaxSys.CurrentCoord, except in GetScreenDistance.
 */
using System;
using System.Collections.Generic;
using Collector;
using System.Runtime.CompilerServices;

namespace SurveyLib
{
    public class CoordOperation
    {
        /// <summary>
        /// Expects at least two vertices in var. Ranks segments by DistanceToSegmentNE, takes the
        /// closest (a tie keeps the earlier segment), then drops the perpendicular from cur onto
        /// that segment's infinite line. index is the segment number when the foot lies on it, -1
        /// when the foot is taken to precede var[0], and var.Length when it is past the last
        /// vertex. Success false means none of these held; on those paths index is not written, and
        /// outOfLine is written only on the final one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointXY FootPoint(PointXY cur, PointXY[] var, ref bool outOfLine, ref int index, ref bool Success)
        {
            PointXY result = new PointXY();
            // AoB holds the smallest segment distance so far and index1 its segment; index1 stays
            // -1 when var has fewer than two points.
            double k = 0, b = 0, c = 0, AoB;
            double bTemp;
            int i, index1 = -1;
            AoB = double.MaxValue;

            for (i = 0; i < var.Length - 1; i++)
            {
                //计算点到线段的距离
                bTemp = DistanceToSegmentNE(cur, var[i], var[i + 1]);
                if (bTemp < AoB)
                {
                    AoB = bTemp;
                    index1 = i;
                }
            }

            // The segment's line is kept as k*N + b*E + c = 0, with b = NB - NA, k = EA - EB, c =
            // NA*EB - EA*NB; substituting either endpoint gives zero.
            b = var[index1 + 1].dNorth - var[index1].dNorth;
            k = var[index1].dEast - var[index1 + 1].dEast;
            c = var[index1].dNorth * var[index1 + 1].dEast - var[index1].dEast * var[index1 + 1].dNorth;
            // Orthogonal projection of cur onto that line. Example: A=(0,0), B=(10,0) in (N,E)
            // gives b=10, k=0, c=0, so cur=(4,3) projects to (4,0).
            result.dNorth = (b * b * cur.dNorth - b * k * cur.dEast - k * c) / (b * b + k * k);
            result.dEast = (k * k * cur.dEast - b * k * cur.dNorth - b * c) / (b * b + k * k);
            // The foot is on the segment when its distances to both ends add up to the segment
            // length within 0.2 units; for the foot (4,0) above, 4 + 6 - 10 = 0.
            if (Math.Abs(Distance(result, var[index1]) + Distance(result, var[index1 + 1]) - Distance(var[index1], var[index1 + 1])) < 0.2)
            {
                index = index1;
                outOfLine = false;
                Success = true;
                return result;
            }
            // IsLeftCrossFoot is true when the foot lies on the extension behind the segment's
            // start. If the foot is not there and the nearest segment is not the last one, the
            // call fails with the nearest-segment projection.
            if (!IsLeftCrossFoot(result, var[index1], var[index1 + 1]) && index1 != var.Length - 2)
            {
                Success = false;
                return result;
            }

            //结果点可能不在原有的线部部分，先按第一条线段计算
            b = var[1].dNorth - var[0].dNorth;
            k = var[0].dEast - var[1].dEast;
            c = var[0].dNorth * var[1].dEast - var[0].dEast * var[1].dNorth;
            result.dNorth = (b * b * cur.dNorth - b * k * cur.dEast - k * c) / (b * b + k * k);
            result.dEast = (k * k * cur.dEast - b * k * cur.dNorth - b * c) / (b * b + k * k);
            if (Distance(result, var[0]) < Distance(result, var[1]))
            {
                index = -1;
                outOfLine = true;
                Success = true;
                return result;
            }

            //再按最后一条线段计算
            b = var[var.Length - 1].dNorth - var[var.Length - 2].dNorth;
            k = var[var.Length - 2].dEast - var[var.Length - 1].dEast;
            c = var[var.Length - 2].dNorth * var[var.Length - 1].dEast - var[var.Length - 2].dEast * var[var.Length - 1].dNorth;
            result.dNorth = (b * b * cur.dNorth - b * k * cur.dEast - k * c) / (b * b + k * k);
            result.dEast = (k * k * cur.dEast - b * k * cur.dNorth - b * c) / (b * b + k * k);
            // Nearer the final vertex than the one before it means the foot extends the line past
            // its end; index = var.Length is the value FootPointToStart reads as beyond the end.
            if (Distance(result, var[var.Length - 2]) > Distance(result, var[var.Length - 1]))
            {
                index = var.Length;
                outOfLine = true;
                Success = true;
                return result;
            }

            // Neither end extension applied; index keeps the caller's value and the last-segment
            // projection is returned.
            outOfLine = false;
            Success = false;
            return result;
        }

        /// <summary>
        /// True when start lies between foot and end on one straight line, within 0.2, i.e. foot is
        /// on the extension behind start. Example: start (0,0), end (10,0), foot (-3,0): 3 + 10 -
        /// 13 = 0, so true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLeftCrossFoot(PointXY foot, PointXY start, PointXY end)
        {
            if (Math.Abs(Distance(foot, start) + Distance(start, end) - Distance(foot, end)) < 0.2)
            {  // 左侧垂足点跨度
                return true;
            }
            return false;
        }
        /// <summary>
        /// 计算某一点到线段的距离，使用的是已经转换好的NE
        /// </summary>
        /// <param name="cur"></param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double DistanceToSegmentNE(PointXY cur, PointXY t1, PointXY t2)
        {
            // Each point is passed through CurrentCoord.xytoBL, with the converted values written
            // into the parameters' fields, before FunctionOfLine.msDistancePointToSegment measures
            // the distance; the result is in the converted coordinates, and FootPoint uses it only
            // to rank segments.
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(cur.dNorth, cur.dEast, ref cur.dNorth, ref cur.dEast);
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(t1.dNorth, t1.dEast, ref t1.dNorth, ref t1.dEast);
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(t2.dNorth, t2.dEast, ref t2.dNorth, ref t2.dEast);
            return FunctionOfLine.msDistancePointToSegment(cur, t1, t2);
        }

        /// <summary>
        /// 向右侧平移一个宽度
        /// </summary>
        /// <param name="pointa"></param>
        /// <param name="pointb"></param>
        /// <param name="R"></param>
        /// <param name="pointc"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Vertical(PointXY pointa, PointXY pointb, double R, ref PointXY pointc)
        {
            // Moves pointa by R perpendicular to pointa→pointb, onto the right-hand side when
            // facing pointb with north up and east right. Example: pointa=(0,0), pointb=(10,0) in
            // (N,E), heading north, R=2 gives pointc=(0,2), two units east. If pointa equals
            // pointb, the double division gives NaN without throwing, so true is still returned.
            try
            {
                pointc.dNorth = pointa.dNorth - (pointb.dEast - pointa.dEast) * R / Distance(pointa, pointb);
                pointc.dEast = pointa.dEast + (pointb.dNorth - pointa.dNorth) * R / Distance(pointa, pointb);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// With a = |cur-start|, b = |cur-end|, c = |start-end|, the three tests catch cur between
        /// the ends, beyond start (b = a + c) and beyond end (a = b + c), so any point on the
        /// infinite line through start and end, within 0.01, returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInLine(PointXY cur, PointXY start, PointXY end)
        {
            //根据三角形的两边之和大于第三边，两边之差小于第三边来判断是否在其中
            double a = Distance(cur, start);
            double b = Distance(cur, end);
            double c = Distance(start, end);
            if (Math.Abs(a + b - c) < 0.01)
            {
                return true;
            }
            else if (Math.Abs(b - c - a) < 0.01)
            {
                return true;
            }
            else if (Math.Abs(a - c - b) < 0.01)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 向左侧平移一个宽度
        /// </summary>
        /// <param name="pointa"></param>
        /// <param name="pointb"></param>
        /// <param name="R"></param>
        /// <param name="pointd"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool VerticalLeft(PointXY pointa, PointXY pointb, double R, ref PointXY pointd)
        {
            // Same offset as Vertical with both signs flipped, landing on the left of
            // pointa→pointb; pointa=(0,0), pointb=(10,0), R=2 gives (0,-2), two units west.
            try
            {
                pointd.dNorth = pointa.dNorth + (pointb.dEast - pointa.dEast) * R / Distance(pointa, pointb);
                pointd.dEast = pointa.dEast - (pointb.dNorth - pointa.dNorth) * R / Distance(pointa, pointb);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Determine whether a point is inside a polygon.
        /// </summary>
        /// <param name="checkPoint">check Point</param>
        /// <param name="polygonPoints">polygon points</param>
        /// <returns>bool value</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInPolygon(System.Drawing.Point checkPoint, System.Drawing.Point[] polygonPoints)
        {
            // Crossing-number test: each edge runs from the previous vertex p2 to the current p1,
            // beginning with the closing edge from the last vertex to the first, and inside flips
            // for each edge crossed by a ray from checkPoint toward +X. The half-open Y
            // comparisons count a vertex lying exactly at checkPoint.Y for only one of its two
            // edges. An empty array returns false.
            bool inside = false;
            int pointCount = polygonPoints.Length;
            System.Drawing.Point p1;
            System.Drawing.Point p2;
            int n = pointCount - 1;

            for (int i = 0; i < pointCount; i++)
            {
                p1 = polygonPoints[i];
                p2 = polygonPoints[n];

                if (checkPoint.Y < p2.Y)
                {
                    if (p1.Y <= checkPoint.Y)
                    {
                        // The edge spans checkPoint.Y going up; dividing by the positive p2.Y -
                        // p1.Y shows this is true when the edge's X at that height is right of
                        // checkPoint.X.
                        if ((checkPoint.Y - p1.Y) * (p2.X - p1.X) > (checkPoint.X - p1.X) * (p2.Y - p1.Y))
                            inside = !inside;
                    }
                }
                else if (checkPoint.Y < p1.Y)
                {
                    // The edge spans it going down; p2.Y - p1.Y is negative here, so the reversed
                    // comparison still means a crossing to the right.
                    if ((checkPoint.Y - p1.Y) * (p2.X - p1.X) < (checkPoint.X - p1.X) * (p2.Y - p1.Y))
                        inside = !inside;
                }
                // The current vertex becomes the start of the next edge.
                n = i;
            }
            return inside;
        }

        /// <summary>
        /// 计算点与多边形的位置关系
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="crossP"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InPolygon(System.Drawing.Point pos, System.Drawing.Point[] crossP)
        {
            // Adds up the signed angles subtended by each edge at pos. The result counts as
            // inside when the magnitude of the total is within 0.5° of 360. A vertex that coincides with pos is
            // skipped, because its length is 0.
            double angle = 0;
            // Edge i runs to vertex (i + 1) % Length, so the last edge closes back to the first
            // vertex; an empty array skips the loop and returns false.
            for (int i = 0; i < crossP.Length; i++)
            {
                int next = (i + 1) % crossP.Length;
                System.Drawing.Point ab = new System.Drawing.Point(crossP[i].X - pos.X, crossP[i].Y - pos.Y);
                System.Drawing.Point ac = new System.Drawing.Point(crossP[next].X - pos.X, crossP[next].Y - pos.Y);
                double dot = ab.X * ac.X + ab.Y * ac.Y;
                double length = Math.Sqrt(ab.X * ab.X + ab.Y * ab.Y) * Math.Sqrt(ac.X * ac.X + ac.Y * ac.Y);
                if (length > 0)
                {
                    // Atan2(cross, dot) is the signed angle from ab to ac in (-180°, 180°].
                    // Example: pos at the centre of a square sees four 90° turns, totalling ±360;
                    // a point outside sums to about 0. The sign follows vertex order, hence the
                    // Abs below.
                    angle += Math.Atan2((double)ab.X * ac.Y - (double)ab.Y * ac.X, dot) / Math.PI * 180;
                }
            }
            if (Math.Abs(Math.Abs(angle) - 360) < 0.5)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 求两点与正北方向的夹角(单位：度)
        /// </summary>
        /// <param name="pa"></param>
        /// <param name="pb"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Angle(PointXY pa, PointXY pb)
        {
            // Azimuth of pa→pb clockwise from north toward east, 0 to 360 degrees: Acos of the
            // north component over the length gives 0..180, and a westward dE turns it into 360
            // minus that. Example: pb due east gives 90, due west 270. Coincident points give 0/0
            // = NaN, which Acos returns without throwing, so the catch does not turn that case
            // into 0.
            try
            {
                double angle = Math.Acos((pb.dNorth - pa.dNorth) / Distance(pa, pb));
                if (pb.dEast - pa.dEast < 0)
                {
                    angle = 2 * Math.PI - angle;
                }
                return angle * 180 / Math.PI;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 计算垂足到线起点的距离
        /// </summary>
        /// <param name="foot"></param>
        /// <param name="var"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double FootPointToStart(PointXY foot, PointXY[] var, int index)
        {
            // Mileage of a foot point from var[0] in FootPoint's index convention. index -1
            // returns the plain distance to var[0], not a negative value; index var.Length adds
            // the distance past the last vertex to the full length; above var.Length it returns
            // -1. Otherwise it sums the segments before var[index] and adds var[index]→foot.
            // Example: vertices (0,0),(10,0),(20,0), index 1, foot (15,0): 10 + 5 = 15.
            double Length = 0;
            int i;
            if (index > var.Length)
                return -1;
            if (index == -1)
                return Distance(foot, var[0]);
            else if (index == var.Length)
                return Distance(foot, var[var.Length - 1]) + ComulateMileage(var);
            Length = 0;
            for (i = 0; i < index; i++)
            {
                Length += Distance(var[i], var[i + 1]);
            }
            Length += Distance(var[index], foot);
            return Length;
        }

        /// <summary>
        /// 求两点之间的距离
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Distance(PointXY a, PointXY b)
        {
            // Plain Euclidean distance in the N/E plane with no conversion, so both points need to
            // be in the same planar system.
            return Math.Sqrt(Math.Pow(a.dNorth - b.dNorth, 2) + Math.Pow(a.dEast - b.dEast, 2));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointXY CenterPointXY(PointXY p1, PointXY p2)
        {
            return new PointXY((p1.dNorth + p2.dNorth) / 2, (p1.dEast + p2.dEast) / 2);
        }

        /// <summary>
        /// To determine whether the point is to the left of the p1 to p2 line
        /// </summary>
        /// <param name="pa">line start</param>
        /// <param name="pb">line end</param>
        /// <param name="pt">this point</param>
        /// <returns>true if this point is to the left -false if this point is to the right</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLeft(PointXY pa, PointXY pb, PointXY pt)
        {
            // A*N + B*E + C is zero at pa and pb and, divided by |pa-pb|, the signed distance of
            // pt from the line. Example: pa=(0,0), pb=(10,0) heading north gives A=0, B=-10, C=0,
            // so the value is -10*E: positive west (left), negative east. Points on the line count
            // as left.
            double A;
            double B;
            double C;
            A = pb.dEast - pa.dEast;
            B = pa.dNorth - pb.dNorth;
            C = pb.dNorth * pa.dEast - pa.dNorth * pb.dEast;
            if (A * pt.dNorth + B * pt.dEast + C < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 计算某一个点是否在连线的左边
        /// </summary>
        /// <param name="pa1"></param>
        /// <param name="pb1"></param>
        /// <param name="pt1"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLeftBL(PointXY pa1, PointXY pb1, PointXY pt1)
        {
            // Converts the three BL points with CurrentCoord.BLtoxy into new locals, reading the
            // inputs only, then applies the same sign test as IsLeft.
            PointXY pa = new PointXY();
            PointXY pb = new PointXY();
            PointXY pt = new PointXY();
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pa1.dNorth, pa1.dEast, ref pa.dNorth, ref pa.dEast);
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pb1.dNorth, pb1.dEast, ref pb.dNorth, ref pb.dEast);
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pt1.dNorth, pt1.dEast, ref pt.dNorth, ref pt.dEast);
            double A = pb.dEast - pa.dEast;
            double B = pa.dNorth - pb.dNorth;
            double C = pb.dNorth * pa.dEast - pa.dNorth * pb.dEast;
            if (A * pt.dNorth + B * pt.dEast + C < 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 根据起始里程为线路增加两个点，一个是开始点，一个是终点
        /// </summary>
        /// <param name="startlength">起点增加的距离</param>
        /// <param name="endlength">结束增加的距离</param>
        /// <param name="var">线坐标</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ComputeNewBaseCoord(double startlength, double endlength, ref PointXY[] var)
        {
            // Runs ComputeNewCoord and drops its UpdateBaseLine flag; returns true even when
            // ComputeNewCoord returns false for an empty array.
            int UpdateBaseLine = 0;
            ComputeNewCoord(startlength, endlength, ref var, ref UpdateBaseLine);
            return true;
        }
        /// <summary>
        /// Cuts var down to the stretch between two mileages: ComputeStartCoord gives each point
        /// and its segment (i, j), the start point overwrites var[i], the end point var[j + 1], and
        /// var becomes a new array of elements i..j+1. The overwrites land in the array the caller
        /// passed before var is reassigned. Example: segments of 10 and 10, start 5, end 15 give i
        /// = 0, j = 1 and the result (point at 5, var[1], point at 15).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ComputeNewCoord(double startlength, double endlength, ref PointXY[] var, ref int UpdateBaseLine)
        {
            int i, j, k;
            if (var.Length < 1)
                return false;
            i = 0;
            j = 0;
            // i and j start at 0 because ComputeStartCoord leaves index unchanged for a mileage of
            // exactly 0.
            PointXY pointStart = ComputeStartCoord(startlength, var, ref i);
            PointXY pointEnd = ComputeStartCoord(endlength, var, ref j);
            //起点和终点在同一条基线上
            if (i == j && i > 0)
            {
                // Both points in one segment other than the first: i steps back one so the cut
                // spans two segments, and UpdateBaseLine is 1.
                i--;
                UpdateBaseLine = 1;
            }
            if (i == j && i == 0)
            {
                // Both in the first segment: j steps forward instead, which needs at least three
                // vertices; UpdateBaseLine is 2.
                j++;
                UpdateBaseLine = 2;
            }
            //超过基线的终点
            if (j == var.Length - 1)
            {
                // j equals var.Length - 1 only when the end mileage lay past the whole line;
                // stepping back makes var[j + 1] the last slot, which then holds the extrapolated
                // end.
                j--;
                UpdateBaseLine = 1;
            }
            if (i == -1)
            {
                // A start before var[0] goes into slot 0. These checks run in order and each may
                // overwrite UpdateBaseLine, so the last match wins; with none, it keeps the
                // caller's value.
                i++;
                UpdateBaseLine = 2;
            }
            var[i] = pointStart;
            var[j + 1] = pointEnd;
            List<PointXY> list = new List<PointXY>();
            for (k = i; k <= j + 1; k++)
            {
                list.Add(var[k]);
            }
            var = list.ToArray();
            return true;
        }
        /// <summary>
        /// Point at a mileage along var, with index set to its segment. Zero returns var[0] and
        /// leaves index as passed; a negative mileage extends the first segment backwards (index
        /// -1); one past the total extends the last segment forwards (index var.Length - 1).
        /// Example: segments 10 and 10, mileage 15: the running total first reaches 15 at segment
        /// 1, realt = (15 - 20 + 10) / 10 = 0.5, so the point is halfway along it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Collector.PointXY ComputeStartCoord(double startLength, PointXY[] var, ref int index)
        {
            PointXY startPoint = new PointXY();
            double totallength = 0;
            int i;
            double unitlength;
            double realt;
            if (startLength == 0)
            {
                //如果起点为0，则直接返回中的第一个坐标
                return var[0];
            }
            if (startLength < 0)
            {
                //计算前面的点
                double length;
                length = Math.Abs(startLength);
                // length becomes the step back as a fraction of the first segment's length, taken
                // in the direction var[1]→var[0].
                length = length / Math.Sqrt(Math.Pow(var[0].dNorth - var[1].dNorth, 2) + Math.Pow(var[0].dEast - var[1].dEast, 2));
                startPoint.dNorth = var[0].dNorth + (var[0].dNorth - var[1].dNorth) * length;
                startPoint.dEast = var[0].dEast + (var[0].dEast - var[1].dEast) * length;
                index = -1;
                return startPoint;
            }
            for (i = 0; i < var.Length - 1; i++)
            {
                unitlength = Math.Sqrt(Math.Pow(var[i].dNorth - var[i + 1].dNorth, 2) + Math.Pow(var[i].dEast - var[i + 1].dEast, 2));
                totallength = totallength + unitlength;
                if (totallength >= startLength)
                {
                    // startLength - totallength + unitlength is the distance already into this
                    // segment, so realt is a fraction from 0 to 1; a mileage equal to the total
                    // length ends here with realt 1, at the last vertex.
                    realt = (startLength - totallength + unitlength) / Math.Sqrt(Math.Pow(var[i].dNorth - var[i + 1].dNorth, 2) + Math.Pow(var[i].dEast - var[i + 1].dEast, 2));
                    startPoint.dNorth = var[i].dNorth + (var[i + 1].dNorth - var[i].dNorth) * realt;
                    startPoint.dEast = var[i].dEast + (var[i + 1].dEast - var[i].dEast) * realt;
                    index = i;
                    return startPoint;
                }
            }
            if (startLength > totallength)
            {
                // unitlength is reused as the fraction of the last segment's length to continue
                // past the final vertex.
                unitlength = (startLength - totallength) / Math.Sqrt(Math.Pow(var[var.Length - 1].dNorth - var[var.Length - 2].dNorth, 2) + Math.Pow(var[var.Length - 1].dEast - var[var.Length - 2].dEast, 2));
                startPoint.dNorth = var[var.Length - 1].dNorth + (var[var.Length - 1].dNorth - var[var.Length - 2].dNorth) * unitlength;
                startPoint.dEast = var[var.Length - 1].dEast + (var[var.Length - 1].dEast - var[var.Length - 2].dEast) * unitlength;
                index = var.Length - 1;
            }
            return startPoint;
        }
        /// <summary>
        /// 计算线路的长度
        /// </summary>
        /// <param name="XYline"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ComulateMileage(PointXY[] XYline)
        {
            // Sum of straight segment lengths; zero or one point gives 0.
            double length;
            length = 0;
            for (int i = 0; i < XYline.Length - 1; i++)
                length += Math.Sqrt((XYline[i].dNorth - XYline[i + 1].dNorth) * (XYline[i].dNorth - XYline[i + 1].dNorth) +
                    (XYline[i].dEast - XYline[i + 1].dEast) * (XYline[i].dEast - XYline[i + 1].dEast));
            return length;
        }

        /// <summary>
        /// 计算线路的长度
        /// </summary>
        /// <param name="BLline"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ComulateBLMileage(PointXY[] BLline)
        {
            // Converts each BL point with CurrentCoord.BLtoxy, then sums the planar segment
            // lengths as ComulateMileage does for points already in xy.
            List<PointXY> pt = new List<PointXY>();
            PointXY c = new PointXY();
            for (int i = 0; i < BLline.Length; i++)
            {
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(BLline[i].dNorth, BLline[i].dEast, ref c.dNorth, ref c.dEast);
                pt.Add(c);
            }
            double length;
            length = 0;
            int j = 0;
            for (j = 0; j < pt.Count - 1; j++)
                length += Math.Sqrt((pt[j].dNorth - pt[j + 1].dNorth) * (pt[j].dNorth - pt[j + 1].dNorth) +
                    (pt[j].dEast - pt[j + 1].dEast) * (pt[j].dEast - pt[j + 1].dEast));
            pt.Clear();
            return length;
        }

        /// <summary>
        /// Builds a polyline parallel to pts at distance interval on its left, one output vertex
        /// per input vertex. The end vertices are perpendicular offsets; each interior vertex is
        /// where the offset lines of its two neighbouring segments meet, giving mitred corners.
        /// With fewer than two points or a non-positive interval, leftLine is left as passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ComulateLeftParaLine(PointXY[] pts, double interval, ref PointXY[] leftLine)
        {
            if (pts.Length < 2)
            {
                return;
            }
            if (interval <= 0)
            {
                return;
            }
            List<PointXY> list = new List<PointXY>();
            PointXY pointStart = new PointXY();
            if (VerticalLeft(pts[0], pts[1], interval, ref pointStart))
            {
                list.Add(pointStart);
            }
            int index;
            int n;
            PointXY pointStart1;
            PointXY pointEnd;
            PointXY cur;
            PointXY footPoint;
            for (n = 1; n < pts.Length - 1; n++)
            {
                pointStart1 = new PointXY();
                cur = new PointXY();
                pointEnd = new PointXY();
                footPoint = new PointXY();
                //垂点计算
                Vertical(pts[n], pts[n - 1], interval, ref pointStart1);
                Vertical(pts[n + 1], pts[n], interval, ref pointEnd);
                VerticalLeft(pts[n], pts[n + 1], interval, ref cur);
                // Meets the incoming offset line (previous output vertex to pointStart1) with the
                // outgoing one (cur to pointEnd); reading list[n - 1] relies on exactly one vertex
                // having been added per earlier step. For collinear neighbours the result is
                // pointStart1 or cur, which coincide; for lines found parallel but apart,
                // footPoint keeps its new PointXY() value.
                calcIntersectionPoint(list[n - 1], pointStart1, cur, pointEnd, ref footPoint);
                list.Add(footPoint);
            }
            index = pts.Length;
            // The right of pts[last]→pts[last-1] is the left of the final segment, taken at the
            // last vertex.
            if (Vertical(pts[index - 1], pts[index - 2], interval, ref pointStart))
            {
                list.Add(pointStart);
            }
            leftLine = list.ToArray();
        }

        /// <summary>
        /// Mirror of ComulateLeftParaLine with every Vertical and VerticalLeft call swapped, so the
        /// same construction lands on the right of pts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ComulateRightParaLine(PointXY[] pts, double interval, ref PointXY[] rightLine)
        {
            if (pts.Length < 2)
            {
                return;
            }
            if (interval <= 0)
            {
                return;
            }
            List<PointXY> list = new List<PointXY>();
            PointXY pointStart = new PointXY();
            if (Vertical(pts[0], pts[1], interval, ref pointStart))
            {
                list.Add(pointStart);
            }
            int index;
            int n;
            PointXY pointStart1;
            PointXY pointEnd;
            PointXY cur;
            PointXY footPoint;
            for (n = 1; n < pts.Length - 1; n++)
            {
                pointStart1 = new PointXY();
                cur = new PointXY();
                pointEnd = new PointXY();
                footPoint = new PointXY();
                //垂点计算
                VerticalLeft(pts[n], pts[n - 1], interval, ref pointStart1);
                VerticalLeft(pts[n + 1], pts[n], interval, ref pointEnd);
                Vertical(pts[n], pts[n + 1], interval, ref cur);
                calcIntersectionPoint(list[n - 1], pointStart1, cur, pointEnd, ref footPoint);
                list.Add(footPoint);
            }
            index = pts.Length;
            if (VerticalLeft(pts[index - 1], pts[index - 2], interval, ref pointStart))
            {
                list.Add(pointStart);
            }
            rightLine = list.ToArray();
        }

        /// <summary>
        /// 给线增加垂直线
        /// </summary>
        /// <param name="start">起点</param>
        /// <param name="end">终点</param>
        /// <param name="leftWidth">向左侧偏移量</param>
        /// <param name="rightWidth">向右侧偏移量</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ComulateLeftVerticalLine(PointXY start, PointXY end, double leftWidth, double rightWidth, ref PointXY[] leftVerLine)
        {
            // Two-point cross-section at start, perpendicular to start→end: element 0 is leftWidth
            // to the left, element 1 rightWidth to the right. Example: start (0,0), end (10,0)
            // heading north, widths 3 and 2 give (0,-3) and (0,2).
            PointXY leftStart = new PointXY();//左侧的起点
            PointXY leftEnd = new PointXY();
            //和另一侧的垂线
            Vertical(start, end, rightWidth, ref leftEnd);
            //和一侧的垂线
            VerticalLeft(start, end, leftWidth, ref leftStart);
            leftVerLine = new PointXY[2];
            leftVerLine[0] = leftStart; leftVerLine[1] = leftEnd;
        }
        /// <summary>
        /// The same cross-section at end. Offsets are taken facing end→start, so Vertical there
        /// yields the left of the forward direction and VerticalLeft the right, keeping the order
        /// left then right.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ComulateRightVerticalLine(PointXY start, PointXY end, double leftWidth, double rightWidth, ref PointXY[] rightVerLine)
        {
            PointXY rightStart = new PointXY();//右侧的起点
            PointXY rightEnd = new PointXY();
            //和另一侧的垂线
            VerticalLeft(end, start, rightWidth, ref rightEnd);
            Vertical(end, start, leftWidth, ref rightStart);
            rightVerLine = new PointXY[2];
            rightVerLine[0] = rightStart; rightVerLine[1] = rightEnd;
        }

        /// <summary>
        /// Returns a new array of points converted with CurrentCoord.xytoBL; the input array is
        /// only read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointXY[] XYtoBL(PointXY[] var)
        {
            List<PointXY> list = new List<PointXY>();
            for (int i = 0; i < var.Length; i++)
            {
                PointXY pt = new PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(var[i].dNorth, var[i].dEast, ref pt.dNorth, ref pt.dEast);
                list.Add(pt);
            }
            return list.ToArray();
        }
        /// <summary>
        /// Returns a new array of points converted with CurrentCoord.BLtoxy; the input array is
        /// only read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointXY[] BLtoXY(PointXY[] var)
        {
            List<PointXY> list = new List<PointXY>();
            for (int i = 0; i < var.Length; i++)
            {
                PointXY pt = new PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(var[i].dNorth, var[i].dEast, ref pt.dNorth, ref pt.dEast);
                list.Add(pt);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Intersection of the infinite lines pt1-pt2 and pt3-pt4. Each line is held as a*N + b*E =
        /// c with a = E1 - E2, b = N2 - N1, c = E1*N2 - E2*N1, and the pair is solved by Cramer's
        /// rule with determinant D. Example: (0,0),(1,1) gives N = E, (0,2),(2,0) gives 2N + 2E =
        /// 4, D = -4, and they meet at (1,1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void calcIntersectionPoint(PointXY pt1, PointXY pt2, PointXY pt3, PointXY pt4, ref PointXY pt)
        {
            double a1, b1, c1, a2, b2, c2, D;
            a1 = pt1.dEast - pt2.dEast;
            b1 = pt2.dNorth - pt1.dNorth;
            c1 = pt1.dEast * pt2.dNorth - pt2.dEast * pt1.dNorth;
            a2 = pt3.dEast - pt4.dEast;
            b2 = pt4.dNorth - pt3.dNorth;
            c2 = pt3.dEast * pt4.dNorth - pt4.dEast * pt3.dNorth;
            D = a1 * b2 - a2 * b1;
            // Parallel lines are tested with a tolerance for rounding. If the lines are parallel but
            // not the same line, pt is left unchanged, so the caller keeps the value it passed in.
            if (Math.Abs(D) <= 1e-9 * Distance(pt1, pt2) * Distance(pt3, pt4))
            {
                // Measures pt3's offset from the first line, scaled like D. Coinciding lines give
                // pt3 when pt1-pt2 is the longer pair, else pt2; a zero-length first pair makes D
                // and both tolerances 0, so this branch returns pt2.
                if (Math.Abs(a1 * (pt3.dNorth - pt1.dNorth) + b1 * (pt3.dEast - pt1.dEast)) <= 1e-9 * Distance(pt1, pt2) * (Math.Abs(pt3.dEast) + Math.Abs(pt3.dNorth) + 1))
                {
                    pt = Distance(pt1, pt2) > Distance(pt3, pt4) ? pt3 : pt2;
                }
            }
            else
            {
                pt.dNorth = (b2 * c1 - b1 * c2) / D;
                pt.dEast = (a1 * c2 - a2 * c1) / D;
            }
        }

        /// <summary>
        /// Strictly inside: a point exactly on the circle returns false. Squared distances are
        /// compared, so no square root is taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInCircle(System.Drawing.Point center, double ridus, System.Drawing.Point cur)
        {
            if ((cur.X - center.X) * (cur.X - center.X) + (cur.Y - center.Y) * (cur.Y - center.Y) < ridus * ridus)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算转换为测量数据和屏幕坐标的位置关系
        /// </summary>
        /// <param name="coord">当前坐标关系</param>
        /// <param name="coordBL">当前坐标点</param>
        /// <param name="radiusXY">当前距离</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetScreenDistance(Collector.CoordinateLayer coord, PointXY coordBL, double radiusXY)
        {
            // Turns a planar length radiusXY at coordBL into pixels: the point is projected with a
            // CoordConvert built from coordBL.dEast, moved radiusXY east, converted back to BL,
            // and both BL points go through coord.CoordToScreen; the pixel distance between them
            // is returned. This uses its own converter, not CurrentCoord, and the first value
            // given to pick is replaced before use.
            PointXY pick = coordBL;
            System.Drawing.Point a = coord.CoordToScreen(coordBL);
            HCollector.FunctionClass.CoordConvert coords = new HCollector.FunctionClass.CoordConvert(coordBL.dEast);
            PointXY xy = coords.BLtoxy(coordBL.dNorth, coordBL.dEast);
            PointXY xyend = new PointXY(xy.dNorth, xy.dEast + radiusXY);
            pick = coords.xyToBL(xyend.dNorth, xyend.dEast);
            System.Drawing.Point b = coord.CoordToScreen(pick);
            return Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2));
        }
    }
}
