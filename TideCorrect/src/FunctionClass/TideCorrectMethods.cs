/*
 * Computes a tide correction for a survey point at that point's time, using the time series of one
 * or more tide stations. Each station's record is first linearly interpolated to the point's time
 * by TideProcess. The station values are then combined by a scheme chosen from the station count
 * or from an area model: a direct value, interpolation along a two-station baseline, a plane
 * through three stations, or the three nearest stations. One two-station mode measures separation
 * with a scalar looked up from a coefficient polyline, which the static constructor loads once
 * from an embedded resource. The result goes into CorrectValue as a float, and false means a
 * station could not cover the time.
 */
namespace TideCorrect.FunctionClass
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using HCollector.DataSturct;
    using TideCorrect.Grid;

    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    ///   改正点类
    /// </summary>
    public static class TideCorrectMethods
    {
        /// <summary>
        ///   改正点数据
        /// </summary>
        private static CoefficientSet[] CorrectPointinfos;

        /// <summary>
        /// Runs once before the first use of the class, so HollHa always finds the grid already
        /// parsed. A malformed resource makes this initializer throw.
        /// </summary>
        static TideCorrectMethods()
        {
            CorrectPointinfos = Text2DataList(TideCorrect.Properties.Resources.CoefficientGrid);
        }

        #region 潮高信息文本操作

        /// <summary>
        ///   读取改正点数据文本
        /// </summary>
        /// <returns>
        ///   数据
        /// </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static CoefficientSet[] Text2DataList(object obj)
        {
            List<CoefficientSet> listRepstr = null;
#pragma warning disable
            // The split uses '\r' and '\n' separately, so every "\r\n" line ending leaves an empty
            // entry between the two characters; the empty-string check below discards those
            // entries and blank lines.
            string[] strAll = ((string)(obj)).Split(new[] { '\r', '\n' });
#pragma warning restore
            listRepstr = new List<CoefficientSet>();

            foreach (string str in strAll)
            {
                string strTemp = str;
                if (strTemp == string.Empty)
                {
                    continue;
                }

                CoefficientSet cpi = new CoefficientSet();

                // Each line is three comma-separated numbers in the order C, A, B. Parsing uses
                // the invariant culture.
                string[] strSub = strTemp.Split(new[] { ',' });

                // A line with fewer than three fields makes the indexing throw, and a non-numeric
                // field makes Parse throw; no line is skipped silently.
                cpi.ValueC = double.Parse(strSub[0], CultureInfo.InvariantCulture);
                cpi.ValueA = double.Parse(strSub[1], CultureInfo.InvariantCulture);
                cpi.ValueB = double.Parse(strSub[2], CultureInfo.InvariantCulture);

                listRepstr.Add(cpi);
            }

            // Treats the grid as an ordered polyline of (A, B) points. Segment i's azimuth is
            // stored in point i's ValueE and its length in ValueD. The last point gets no segment
            // of its own, so HollHa reads its predecessor's E and D for it.
            for (int i = 0; i < listRepstr.Count - 1; i++)
            {
                CalcBaseLine(listRepstr[i].ValueA, listRepstr[i].ValueB, listRepstr[i + 1].ValueA, listRepstr[i + 1].ValueB, ref listRepstr[i].ValueE, ref listRepstr[i].ValueD);
            }

            return listRepstr.ToArray();
        }
        #endregion

        #region 计算区域改正的点区域

        /// <summary>
        ///   计算区域改正
        /// </summary>		
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity"), SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"), SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static bool MultiStations(TideFile[] tides, ref CorrectPointInfo rd)
        {
            // Routing depends only on the array length. Four or more stations go to
            // NearestStations, which reorders the caller's array in place.
            if (tides.Length == 0)
            {
                return false;
            }
            else if (tides.Length == 1)
            {
                return SingleStation(tides[0], ref rd);
            }
            else if (tides.Length == 2)
            {
                return DoubleStation(tides[0], tides[1], ref rd);
            }
            else if (tides.Length == 3)
            {
                return TrpleStations(tides[0], tides[1], tides[2], ref rd);
            }
            else
            {
                return NearestStations(tides, ref rd);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static bool SingleStation(TideFile tf, ref CorrectPointInfo rd)
        {
            double dValue = 0;
            // On failure CorrectValue is left unchanged. On success the double is narrowed to
            // float.
            if (TideProcess(tf, rd.Time, ref dValue))
            {
                rd.CorrectValue = (float)dValue;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Selects the scheme from ta.Model rather than from the station count, and each case first
        /// checks that enough files exist. A short list, null TideFiles or an unknown model returns
        /// false and leaves rd untouched.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static bool AreaCorrect(TideArea ta, ref CorrectPointInfo rd)
        {
            bool bReturn = false;

            if (ta.TideFiles == null)
            {
                return bReturn;
            }

            switch (ta.Model)
            {
                #region OneStation
                case AreaModel.OneStation:
                    if (ta.TideFiles.Length == 0)
                    {
                        break;
                    }

                    bReturn = SingleStation(ta.TideFiles[0], ref rd);
                    break;

                #endregion OneStation

                #region TwoStaion
                case AreaModel.TwoStationCJ:
                    if (ta.TideFiles.Length <= 1)
                    {
                        break;
                    }

                    // TwoStationCJ differs from TwoStation only in how separation is measured:
                    // HollHa values replace planar projections.
                    bReturn = CxbGisymCorrect(ta.TideFiles[0], ta.TideFiles[1], ref rd);
                    break;

                case AreaModel.TwoStation:
                    if (ta.TideFiles.Length <= 1)
                    {
                        break;
                    }

                    bReturn = DoubleStation(ta.TideFiles[0], ta.TideFiles[1], ref rd);
                    break;

                #endregion TwoStaion

                case AreaModel.ThreeStation:
                    if (ta.TideFiles.Length <= 2)
                    {
                        break;
                    }

                    bReturn = TrpleStations(ta.TideFiles[0], ta.TideFiles[1], ta.TideFiles[2], ref rd);
                    break;

                // With exactly three files this still goes through NearestStations, so the files
                // are reordered before the plane fit.
                case AreaModel.MultiStation:
                    if (ta.TideFiles.Length <= 2)
                    {
                        break;
                    }

                    bReturn = NearestStations(ta.TideFiles, ref rd);
                    break;
                default:
                    break;
            }

            return bReturn;
        }

        /// <summary>
        /// Stores a fixed tide value without consulting any station. The value is narrowed to
        /// float.
        /// </summary>
        public static void FixCorrect(double tide, ref CorrectPointInfo rd)
        {
            rd.CorrectValue = (float)tide;
        }
        #endregion

        #region 分别实现各个模式局部区域改正

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private static bool DoubleStation(TideFile a, TideFile b, ref CorrectPointInfo e)
        {
            double va = 0;
            double vb = 0;

            double phi = 0;
            double dBaseLength = 0;

            if (!TideProcess(@a, e.Time, ref va))
            {
                return false;
            }

            if (!TideProcess(b, e.Time, ref vb))
            {
                return false;
            }

            #region 计算基线角

            // Station X is used as north and Y as east, which matches the subtraction from dNorth
            // and dEast below, so phi is the azimuth from a to b.
            CalcBaseLine(a.X, a.Y, b.X, b.Y, ref phi, ref dBaseLength);

            #endregion 计算基线角

            #region 垂线投影

            // l1 and p1 are the distances, measured along the baseline, from the point's foot on
            // line AB to station a and to station b.
            double l1 = Math.Abs(((e.Position.dNorth - a.X) * Math.Cos(phi)) + ((e.Position.dEast - @a.Y) * Math.Sin(phi)));
            double p1 = Math.Abs(((e.Position.dNorth - b.X) * Math.Cos(phi)) + ((e.Position.dEast - @b.Y) * Math.Sin(phi)));

            #endregion 垂线投影

            // This happens only when both projections are zero, which requires the two stations to
            // project to the same spot.
            if (l1 + p1 <= 0)
            {
                e.CorrectValue = (float)((vb + va) / 2);
                return true;
            }

            // When the foot lies between the stations, l1 + p1 equals the baseline length. A
            // larger sum, allowing one unit of slack, means the foot is outside the baseline, so
            // the nearer station's value is used unchanged.
            if (l1 + p1 > dBaseLength + 1)
            {
                e.CorrectValue = (float)(l1 > p1 ? vb : va);
                return true;
            }

            // Inverse-distance weighting along the line. For example, with a baseline of 100, l1 =
            // 25 and p1 = 75, the result is (75·va + 25·vb) / 100, so station a carries 0.75 of
            // the weight.
            e.CorrectValue = (float)(((va * p1) + (vb * l1)) / (l1 + p1));
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private static bool CxbGisymCorrect(TideFile a, TideFile b, ref CorrectPointInfo e)
        {
            double va = 0;
            double vb = 0;

            double a0 = 0;
            double b0 = 0;

            double tmsA = 0;
            double tmsB = 0;
            double tmsC = 0;

            double mfsA = 0;
            double mfsB = 0;
            double mfsC = 0;

            if (!TideProcess(@a, e.Time, ref va))
            {
                return false;
            }

            if (!TideProcess(b, e.Time, ref vb))
            {
                return false;
            }

            // a0 and b0 are reused as output slots for all three conversions. Each HollHa call
            // reads them immediately, before they are overwritten.
            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(e.Position.dNorth, e.Position.dEast, ref a0, ref b0);
            tmsC = HollHa(a0, b0);

            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(a.X, a.Y, ref a0, ref b0);
            tmsA = HollHa(a0, b0);

            HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(@b.X, @b.Y, ref a0, ref b0);
            tmsB = HollHa(a0, b0);

            // The differences of the scalars act as distances. mfsC plays the role of the baseline
            // length.
            mfsA = Math.Abs(tmsC - tmsA);
            mfsB = Math.Abs(tmsC - tmsB);
            mfsC = Math.Abs(tmsA - tmsB);
            // For example, tmsA = 10, tmsB = 20 and tmsC = 14 give mfsA = 4, mfsB = 6 and mfsC =
            // 10. The sum 10 is not above 11, so the result is (6·va + 4·vb) / 10.
            if (mfsA + mfsB <= 0)
            {
                e.CorrectValue = (float)((va + vb) / 2);
            }
            else if (mfsA + mfsB > mfsC + 1)
            {
                // Outside the A–B span, the station whose scalar is closer to the point's scalar
                // is taken directly.
                e.CorrectValue = (float)(mfsA > mfsB ? vb : va);
            }
            else
            {
                e.CorrectValue = (float)(((va * mfsB) + (vb * mfsA)) / (mfsA + mfsB));
            }

            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static bool TrpleStations(TideFile a, TideFile b, TideFile c, ref CorrectPointInfo o)
        {
            double va = 0;
            double vb = 0;
            double vc = 0;

            if (!TideProcess(@a, o.Time, ref va))
            {
                return false;
            }

            if (!TideProcess(b, o.Time, ref vb))
            {
                return false;
            }

            if (!TideProcess(c, o.Time, ref vc))
            {
                return false;
            }

            // 构造A,B,C三点构成的三角形
            double tmpN = (o.Position.dNorth - c.X) * (((b.Y - c.Y) * (va - vc)) - ((a.Y - c.Y) * (vb - vc)));
            // tmpN and tmpE come from Cramer's rule for the plane z = vc + α(N − cN) + β(E − cE)
            // through the three (position, tide) triples. For example, c = (0,0,0), a = (10,0,1)
            // and b = (0,10,2) give Δ = 100, and P = (5,5) gives (50 + 100) / 100 = 1.5.
            double tmpE = (o.Position.dEast - c.Y) * (((a.X - c.X) * (vb - vc)) - ((b.X - c.X) * (va - vc)));
            // Δ is twice the signed area of the triangle. It is exactly zero when the stations are
            // collinear, or when two of them coincide, and then the plane is undefined.
            double Δ = ((a.X - c.X) * (b.Y - c.Y)) - ((a.Y - c.Y) * (b.X - c.X));

            if (Δ != 0)
            {
                o.CorrectValue = (float)(((tmpN + tmpE) / Δ) + vc);
                return true;
            }

            // In the collinear fallback all three stations are projected onto the A→B direction.
            // The station farthest from the point's foot is dropped, and the other two are treated
            // like DoubleStation.
            double phi = 0;
            double lab = 0; // a,b之间的长度

            CalcBaseLine(a.X, a.Y, b.X, b.Y, ref phi, ref lab);

            double l1 = Math.Abs(((o.Position.dNorth - a.X) * Math.Cos(phi)) + ((o.Position.dEast - a.Y) * Math.Sin(phi)));
            double l2 = Math.Abs(((o.Position.dNorth - b.X) * Math.Cos(phi)) + ((o.Position.dEast - b.Y) * Math.Sin(phi)));
            double l3 = Math.Abs(((o.Position.dNorth - c.X) * Math.Cos(phi)) + ((o.Position.dEast - c.Y) * Math.Sin(phi)));

            double lbc = Math.Sqrt(((b.X - c.X) * (b.X - c.X)) + ((b.Y - c.Y) * (b.Y - c.Y))); // b,c之间的长度
            double lac = Math.Sqrt(((a.X - c.X) * (a.X - c.X)) + ((a.Y - c.Y) * (a.Y - c.Y))); // a,c之间的长度

            // Drops a when it is strictly farthest and b when it is strictly farthest. Any tie, or
            // c being farthest, falls to the last branch, which keeps a and b.
            if (l1 > l2 && l1 > l3)
            {
                if (l2 + l3 > lbc + 1)
                {
                    o.CorrectValue = (float)(l2 > l3 ? vc : vb);
                }
                else if (l2 + l3 > 0)
                {
                    o.CorrectValue = (float)(((vc * l2) + (vb * l3)) / (l2 + l3));
                }
                else
                {
                    o.CorrectValue = (float)((vc + vb) / 2);
                }
            }
            else if (l2 > l1 && l2 > l3)
            {
                if (l1 + l3 > lac + 1)
                {
                    o.CorrectValue = (float)(l1 > l3 ? vc : va);
                }
                else if (l1 + l3 > 0)
                {
                    o.CorrectValue = (float)(((vc * l1) + (va * l3)) / (l1 + l3));
                }
                else
                {
                    o.CorrectValue = (float)((va + vc) / 2);
                }
            }
            else
            {
                // The same rule holds in every branch: outside the pair's span the nearer station
                // wins, and inside the span each value is weighted by the distance to the other
                // station.
                if (l1 + l2 > lab + 1)
                {
                    o.CorrectValue = (float)(l1 > l2 ? vb : va);
                }
                else if (l1 + l2 > 0)
                {
                    o.CorrectValue = (float)(((vb * l1) + (va * l2)) / (l1 + l2));
                }
                else
                {
                    o.CorrectValue = (float)((vb + va) / 2);
                }
            }

            return true;
        }

        /// <summary>
        ///   按距离排序测站，取最近的三个测站改正
        /// </summary>
        private static bool NearestStations(TideFile[] tides, ref CorrectPointInfo rd)
        {
            // An exchange sort by planar distance to rd.Position, recomputing both distances at
            // each comparison. It sorts the caller's array ascending in place. Callers ensure at
            // least three entries, so indexes 0 to 2 exist.
            for (int i = 0; i < tides.Length - 1; i++)
            {
                for (int j = i + 1; j < tides.Length; j++)
                {
                    double di = Math.Sqrt(((tides[i].X - rd.Position.dNorth) * (tides[i].X - rd.Position.dNorth)) + ((tides[i].Y - rd.Position.dEast) * (tides[i].Y - rd.Position.dEast)));
                    double dj = Math.Sqrt(((tides[j].X - rd.Position.dNorth) * (tides[j].X - rd.Position.dNorth)) + ((tides[j].Y - rd.Position.dEast) * (tides[j].Y - rd.Position.dEast)));
                    if (dj < di)
                    {
                        TideFile temp = tides[i];
                        tides[i] = tides[j];
                        tides[j] = temp;
                    }
                }
            }

            return TrpleStations(tides[0], tides[1], tides[2], ref rd);
        }
        #endregion
        #region TideProcess

        /// <summary>
        ///   潮高处理,计算目前时间的潮高值
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private static bool TideProcess(object a, DateTime b, ref double e)
        {
            int i; // 循环变量
            int nIndex;

            #region 判定数据是否正常

            bool bRight = false;
            // Fewer than two samples cannot bracket a time, so the method fails.
            TideData[] ti = ((TideFile)a).TideData;

            if (ti.Length <= 1)
            {
                return false;
            }

            #endregion 判定数据是否正常

            #region 采用插值处理高精度数据，计算当前时刻潮高值

            nIndex = 0;
            // Expects samples in ascending time. The loop does not stop at the first match, so the
            // last interval with t[i] ≤ time ≤ t[i+1] is chosen. A time before the first sample or
            // after the last one leaves bRight false, and no extrapolation is done.
            for (i = 0; i < ti.Length - 1; i++)
            {
                if (DateTime.Compare(b, ti[i].TideDataTime) < 0)
                {
                    continue;
                }

                if (DateTime.Compare(b, ti[i + 1].TideDataTime) > 0)
                {
                    continue;
                }

                bRight = true;
                nIndex = i;
            }

            // nIndex为所挑选的数据
            if (!bRight)
            {
                return false;
            }

            /* 计算当前潮高，计算公式为:
             * x = x1 + ((x2 - x1) *(dt - t1))/(t2 - t1)
             */
            var ts2 = ti[nIndex + 1].TideDataTime - ti[nIndex].TideDataTime;
            var ts = b - ti[nIndex].TideDataTime;

            // Linear interpolation by elapsed fraction of the interval. For example, tides 1.2 at
            // 10:00 and 1.8 at 11:00 with a time of 10:15 give 1.2 + 0.6 × 0.25 = 1.35.
            e = ti[nIndex].Tide + ((ti[nIndex + 1].Tide - ti[nIndex].Tide) * (ts.TotalDays / ts2.TotalDays));
            #endregion
            return true;
        }
        #endregion

        #region 坐标转换

        /// <summary>
        ///   计算两点连线的方位角和长度
        /// </summary>
        private static void CalcBaseLine(double x1, double y1, double x2, double y2, ref double angle, ref double length)
        {
            // The first coordinate is treated as north, so the angle is measured from the north
            // axis toward the second coordinate.
            double dx = x2 - x1;
            double dy = y2 - y1;

            // Atan covers only (−π/2, π/2). Adding π handles a negative dx, and adding 2π maps the
            // result into [0, 2π). For example, dx = −1 and dy = 1 give 3π/4, and dx = 1 and dy =
            // −1 give 7π/4.
            if (dx != 0)
            {
                angle = Math.Atan(dy / dx);
                if (dx < 0)
                {
                    angle += Math.PI;
                }

                if (angle < 0)
                {
                    angle += 2 * Math.PI;
                }
            }
            else
            {
                // A vertical line gives π/2 or 3π/2. Identical points also give π/2, with length
                // 0.
                angle = Math.PI / 2;
                if (dy < 0)
                {
                    angle += Math.PI;
                }
            }

            length = Math.Sqrt((dx * dx) + (dy * dy));
        }

        /// <summary>
        /// Returns the unsigned distance, along direction angle, between the given point's foot and
        /// a grid point. HollHa uses it for the coordinates passed in as phi and psi.
        /// </summary>
        private static double Projection(double phi, double psi, CoefficientSet point, double angle)
        {
            return Math.Abs(((phi - point.ValueA) * Math.Cos(angle)) + ((psi - point.ValueB) * Math.Sin(angle)));
        }

        /// <summary>
        /// Finds the grid point nearest to (phi, psi) by squared distance, with the first point
        /// winning ties. It returns that point's C adjusted by the distance along an adjacent
        /// segment: plus when moving toward the next point, minus when moving toward the previous
        /// one. Returns 0 when no grid is loaded.
        /// </summary>
        private static double HollHa(double phi, double psi)
        {
            if (CorrectPointinfos == null)
            {
                return 0;
            }

            int i;
            int nNearest = 0;
            double dMin = 0;
            for (i = 0; i < CorrectPointinfos.Length; i++)
            {
                double dist = ((CorrectPointinfos[i].ValueA - phi) * (CorrectPointinfos[i].ValueA - phi)) + ((CorrectPointinfos[i].ValueB - psi) * (CorrectPointinfos[i].ValueB - psi));
                if (i == 0 || dist < dMin)
                {
                    nNearest = i;
                    dMin = dist;
                }
            }

            CoefficientSet cur = CorrectPointinfos[nNearest];

            // First point: only the segment to point 1 exists. The foot lies on that segment only
            // when its distances to both ends are within the segment length.
            if (nNearest == 0)
            {
                double dFirst = Projection(phi, psi, cur, cur.ValueE);
                double dNext = Projection(phi, psi, CorrectPointinfos[nNearest + 1], cur.ValueE);
                if (dFirst > cur.ValueD || dNext > cur.ValueD)
                {
                    return cur.ValueC;
                }

                // For example, with C = 5, a segment length of 100 and the foot 30 from the first
                // point, dFirst = 30 and dNext = 70. Both are within 100, so the result is 35.
                return cur.ValueC + dFirst;
            }

            CoefficientSet prev = CorrectPointinfos[nNearest - 1];

            // Last point: it has no segment of its own, so the previous point's azimuth and length
            // are used and the distance is subtracted.
            if (nNearest == CorrectPointinfos.Length - 1)
            {
                double dLast = Projection(phi, psi, cur, prev.ValueE);
                double dPrev = Projection(phi, psi, prev, prev.ValueE);
                if (dLast > prev.ValueD || dPrev > prev.ValueD)
                {
                    return cur.ValueC;
                }

                return cur.ValueC - dLast;
            }

            CoefficientSet next = CorrectPointinfos[nNearest + 1];

            // Interior point: the foot is tested against both neighbouring segments. Ahead uses
            // the current point's E and D, and back uses the previous point's E and D.
            double dAhead = Projection(phi, psi, cur, cur.ValueE);
            double dAheadNext = Projection(phi, psi, next, cur.ValueE);
            double dBack = Projection(phi, psi, cur, prev.ValueE);
            double dBackPrev = Projection(phi, psi, prev, prev.ValueE);

            bool outAhead = dAhead > cur.ValueD || dAheadNext > cur.ValueD;
            bool outBack = dBack > prev.ValueD || dBackPrev > prev.ValueD;

            // When the foot is off the ahead segment, the back segment is used if the foot lies on
            // it. When the foot is off both, C is returned unchanged.
            if (outAhead)
            {
                return outBack ? cur.ValueC : cur.ValueC - dBack;
            }

            // When the foot lies on both segments, the larger of the two distances decides the
            // direction. The back side wins when the distances are equal.
            if (outBack || dAhead > dBack)
            {
                return cur.ValueC + dAhead;
            }

            return cur.ValueC - dBack;
        }
        #endregion
    }
}
