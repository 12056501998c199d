/*
 * Edits and generates a survey layout around a base polyline, with two optional parts: a cross
 * part of perpendicular lines at a set interval between two offset boundaries, and a parallel part
 * of offset lines spaced by left and right intervals. A mouse press picks a handle by a screen hit
 * test. Drags then rewrite the mileages, widths and intervals held in CrossPar and ParallPar.
 * ReCompute rebuilds every line from those parameters: it trims the base to each part's mileage
 * range, refreshes the handle positions, sends main lines to the base through AddLines and keeps
 * boundary lines in extraLines. Parameters and extra lines are written and read in a fixed binary
 * order that both sides must share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SurveyLib;
using System.Drawing;
using Collector;
using System.Windows.Forms;
using System.IO;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// Holds one cross parameter set and one parallel parameter set over the inherited base
    /// polyline. Handle coordinates inside both sets are stored in plane (xy) form and turned into
    /// BL form only for display and hit testing.
    /// </summary>
    public class ParrCrossBaseLine : BaseLine
    {
        /// <summary>
        /// Parameters for the cross part: mileage range start/end along the base, left/right
        /// widths, spacing Interval, and handle coordinates that ReCompute refreshes.
        /// </summary>
        public CrossLinePar CrossPar = new CrossLinePar();
        /// <summary>
        /// Parameters for the parallel part: mileage range, outer left/right widths, left/right
        /// spacing between offset lines, and handle coordinates.
        /// </summary>
        public ParLinePar ParallPar = new ParLinePar();
        /// <summary>
        /// Boundary and end lines made by ReCompute or loaded by ReadLinesData. They are kept apart
        /// from the main lines that go to the base through AddLines.
        /// </summary>
        List<Line> extraLines = new List<Line>();
        /// <summary>
        /// Returns a fresh array on each get, so callers cannot change the list itself, though the
        /// Line objects are shared. A loop that reads this property each pass builds a new array
        /// every time.
        /// </summary>
        public Line[] ExtraLines
        {
            get { return extraLines.ToArray(); }
        }
        /// <summary>
        /// Spacing values below this threshold count as zero. This keeps the division in
        /// ComputeParallelLines from producing huge counts, and stops ComputeNewParrCoord from
        /// refreshing the parallel handles.
        /// </summary>
        float limit = 1.1920929e-07f;
        /// <summary>
        /// Sets the colour on both parameter sets, so the cross and parallel parts always share one
        /// colour after this call.
        /// </summary>
        public override void UpdateColor(int color)
        {
            CrossPar.LineColor = color;
            ParallPar.LineColor = color;
        }
        /// <summary>
        /// Sets the width on both parameter sets, in the same way as UpdateColor.
        /// </summary>
        public override void UpdateLineWidth(float width)
        {
            CrossPar.LineWidth = width;
            ParallPar.LineWidth = width;
        }
        /// <summary>
        /// When no renderer has been assigned, the getter builds a new ParrCrossBaseLineRender on
        /// every read and does not cache it. An assigned renderer replaces it.
        /// </summary>
        public override LineRender UserRender
        {
            get
            {
                if (base.UserRender == null)
                    return new ParrCrossBaseLineRender(this);
                else return base.UserRender;
            }
            set
            {
                base.UserRender = value;
            }
        }
        /// <summary>
        /// Hit-tests the pointer against each handle in a fixed order and stops at the first whose
        /// 10x10 pixel box, centred on the handle's screen point, holds the pointer. Parallel
        /// handles are tried first, then cross handles. Where two handles overlap on screen, the
        /// earlier one wins. A match sets args.PressType and IsPressing for MouseMoveS. With no
        /// match the press is passed to the base.
        /// </summary>
        public override bool MouseDownS(Point pos)
        {
            PointXY xy = new PointXY();
            Point start = new Point();
            if (ParallPar.Enable)
            {
                // The handle is stored as xy, so it is turned into BL and then into screen pixels.
                // The result is written into the reused xy object, which is overwritten before
                // each later test.
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ParallPar.leftWidthCoord.dNorth, ParallPar.leftWidthCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressParallLeftWidth;
                    args.IsPressing = true;
                    return true;
                }
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ParallPar.rightWidthCoord.dNorth, ParallPar.rightWidthCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressParallRightWidth;
                    args.IsPressing = true;
                    return true;
                }
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ParallPar.StartCoord.dNorth, ParallPar.StartCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressParallStart;
                    args.IsPressing = true;
                    return true;
                }
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ParallPar.EndCoord.dNorth, ParallPar.EndCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressParallEnd;
                    args.IsPressing = true;
                    return true;
                }
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ParallPar.leftIntervalCoord.dNorth, ParallPar.leftIntervalCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressParallLeftInterval;
                    args.IsPressing = true;
                    return true;
                }
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(ParallPar.rightIntervalCoord.dNorth, ParallPar.rightIntervalCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressParallRightInterval;
                    args.IsPressing = true;
                    return true;
                }
            }
            // The cross handles are tested only when no parallel handle matched, or when the
            // parallel part is disabled.
            if (CrossPar.Enable)
            {
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(CrossPar.StartCoord.dNorth, CrossPar.StartCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressCrossStart;
                    args.IsPressing = true;
                    return true;
                }
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(CrossPar.IntervalCoord.dNorth, CrossPar.IntervalCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressCrossMove;
                    args.IsPressing = true;
                    return true;
                }
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(CrossPar.EndCoord.dNorth, CrossPar.EndCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressCrossEnd;
                    args.IsPressing = true;
                    return true;
                }
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(CrossPar.leftWidthCoord.dNorth, CrossPar.leftWidthCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressCrossLeft;
                    args.IsPressing = true;
                    return true;
                }
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(CrossPar.rightWidthCoord.dNorth, CrossPar.rightWidthCoord.dEast, ref xy.dNorth, ref xy.dEast);
                start = coordLayer.CoordToScreen(xy);
                if (new Rectangle(start.X - 5, start.Y - 5, 10, 10).Contains(pos))
                {
                    args.PressType = PressingType.pressCrossRight;
                    args.IsPressing = true;
                    return true;
                }
            }
            return base.MouseDownS(pos);
        }
        /// <summary>
        /// Handles a drag according to the press type that MouseDownS chose. It returns false when
        /// no press is active, and for a mileage handle whose foot point cannot be found.
        /// </summary>
        public override bool MouseMoveS(PointXY pos)
        {
            if (args.IsPressing == false)
            {
                return false;
            }
            // A base vertex is being dragged, or none when args.index is -1, in which case the
            // base handles it. The total base length is measured before and after the move, and
            // both end mileages are shifted by the change. Example: a length of 100 that grows to
            // 110 moves an end of 80 to 90. The start follows an end that falls below it, and a
            // negative start resets the range to 0..0.
            if (args.PressType == PressingType.pressCrossandParal)
            {
                if (args.index == -1)
                {
                    return base.MouseMoveS(pos);
                }
                double before = 0;
                for (int i = 0; i < this.BaseLines.Length - 1; i++)
                {
                    before += HCollector.DataSturct.HiMaxSys.CurrentCoord.Distance(this.BaseLines[i].dNorth, this.BaseLines[i].dEast, this.BaseLines[i + 1].dNorth, this.BaseLines[i + 1].dEast);
                }
                SetIndexCoord(args.index, pos);
                double after = 0;
                for (int i = 0; i < this.BaseLines.Length - 1; i++)
                {
                    after += HCollector.DataSturct.HiMaxSys.CurrentCoord.Distance(this.BaseLines[i].dNorth, this.BaseLines[i].dEast, this.BaseLines[i + 1].dNorth, this.BaseLines[i + 1].dEast);
                }
                if (ParallPar.Enable)
                {
                    ParallPar.end += after - before;
                    if (ParallPar.end < ParallPar.start)
                    {
                        ParallPar.start = ParallPar.end;
                    }
                    if (ParallPar.start < 0)
                    {
                        ParallPar.start = 0;
                        ParallPar.end = 0;
                    }
                }
                if (CrossPar.Enable)
                {
                    CrossPar.end += after - before;
                    if (CrossPar.end < CrossPar.start)
                    {
                        CrossPar.start = CrossPar.end;
                    }
                    if (CrossPar.start < 0)
                    {
                        CrossPar.start = 0;
                        CrossPar.end = 0;
                    }
                }
                return true;
            }
            // Width and interval handles are dragged sideways. The nearest base segment gives the
            // pointer's perpendicular distance and its side. Needs at least two base points; with
            // fewer, no segment is found and index stays -1.
            if (args.PressType == PressingType.pressParallRightInterval || args.PressType == PressingType.pressParallLeftInterval
                || args.PressType == PressingType.pressParallLeftWidth || args.PressType == PressingType.pressParallRightWidth
                || args.PressType == PressingType.pressCrossLeft || args.PressType == PressingType.pressCrossRight)
            {
                double dis = double.MaxValue;
                int index = -1;
                for (int i = 0; i < this.BaseLines.Length - 1; i++)
                {
                    double d = FunctionOfLine.msDistancePointToSegment(pos, this.BaseLines[i], this.BaseLines[i + 1]);
                    if (d < dis)
                    {
                        dis = d;
                        index = i;
                    }
                }
                // A left-side handle takes the distance only when the pointer is on the left of
                // the segment. A right-side handle takes it only when the pointer is on the right.
                // Dragging across the base pins the value at 0.1 rather than making it negative.
                bool bleft = SurveyLib.CoordOperation.IsLeftBL(pos, this.BaseLines[index], this.BaseLines[index + 1]);
                if (args.PressType == PressingType.pressParallLeftWidth)
                {
                    ParallPar.leftWidth = bleft ? dis : 0.1;
                }
                else if (args.PressType == PressingType.pressParallRightWidth)
                {
                    ParallPar.rightWidth = bleft ? 0.1 : dis;
                }
                else if (args.PressType == PressingType.pressCrossLeft)
                {
                    CrossPar.leftWidth = bleft ? dis : 0.1;
                }
                else if (args.PressType == PressingType.pressCrossRight)
                {
                    CrossPar.rightWidth = bleft ? 0.1 : dis;
                }
                else if (args.PressType == PressingType.pressParallLeftInterval)
                {
                    ParallPar.LeftInterval = bleft ? dis : 0.1;
                }
                else if (args.PressType == PressingType.pressParallRightInterval)
                {
                    ParallPar.RightInterval = bleft ? 0.1 : dis;
                }
                // After the width update, the move is also passed to the base handler, and its
                // return value is returned.
                return base.MouseMoveS(pos);
            }
            // Mileage handles are dragged along the base. The mouse is projected onto the base
            // polyline in plane coordinates, and the foot point's distance from the first vertex
            // becomes the new mileage.
            if (args.PressType == PressingType.pressCrossMove || args.PressType == PressingType.pressParallStart
                || args.PressType == PressingType.pressParallEnd || args.PressType == PressingType.pressCrossStart
                || args.PressType == PressingType.pressCrossEnd)
            {
                // The BL to xy conversion writes into this array in place, so arr holds plane
                // coordinates for FootPoint, FootPointToStart and the CrossMove distance below.
                PointXY[] arr = this.BaseLines;
                for (int i = 0; i < arr.Length; i++)
                {
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(arr[i].dNorth, arr[i].dEast, ref arr[i].dNorth, ref arr[i].dEast);
                }
                PointXY mpos = new PointXY();
                bool beZero = false;
                int index = 0;
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref mpos.dNorth, ref mpos.dEast);
                bool bFind = false;
                PointXY sp = SurveyLib.CoordOperation.FootPoint(mpos, arr, ref beZero, ref index, ref bFind);
                if (bFind == false)
                {
                    return false;
                }
                // Mileage is the path length from the first vertex to the foot point. The foot
                // point is then turned back to BL, because SetIndexCoord receives it in that form.
                double mileage = SurveyLib.CoordOperation.FootPointToStart(sp, arr, index);
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(sp.dNorth, sp.dEast, ref sp.dNorth, ref sp.dEast);
                if (args.PressType == PressingType.pressParallStart)
                {
                    // A start that would reach the end is clamped to 0.01 below the end, so start
                    // < end always holds. When FootPoint sets beZero, the first base vertex is
                    // moved to the foot point and the start is reset to 0. Both end mileages are
                    // first increased by the start found.
                    if (mileage < ParallPar.end)
                    {
                        ParallPar.start = mileage;
                        if (beZero)
                        {
                            ParallPar.end += ParallPar.start;
                            CrossPar.end += ParallPar.start;
                            SetIndexCoord(0, sp);
                            ParallPar.start = 0;
                        }
                    }
                    else
                    {
                        ParallPar.start = ParallPar.end - 0.01;
                    }
                }
                else if (args.PressType == PressingType.pressParallEnd)
                {
                    // An end that would fall to the start or below is clamped to 0.01 above it.
                    // The last vertex is moved to the foot point only when beZero is set and
                    // FootPoint reports index equal to the point count.
                    if (mileage > ParallPar.start)
                    {
                        ParallPar.end = mileage;
                        if (beZero && index == this.BaseLines.Length)
                        {
                            SetIndexCoord(this.BaseLines.Length - 1, sp);
                        }
                    }
                    else
                    {
                        ParallPar.end = ParallPar.start + 0.01;
                    }
                }
                else if (args.PressType == PressingType.pressCrossStart)
                {
                    // Same rules as the parallel start. The shift by the start is applied to both
                    // parts' end mileages, because both are measured along the same base.
                    if (mileage < CrossPar.end)
                    {
                        CrossPar.start = mileage;
                        if (beZero)
                        {
                            ParallPar.end += CrossPar.start;
                            CrossPar.end += CrossPar.start;
                            SetIndexCoord(0, sp);
                            CrossPar.start = 0;
                        }
                    }
                    else
                    {
                        CrossPar.start = CrossPar.end - 0.01;
                    }
                }
                else if (args.PressType == PressingType.pressCrossEnd)
                {
                    if (mileage > CrossPar.start)
                    {
                        CrossPar.end = mileage;
                        if (beZero && index == this.BaseLines.Length)
                        {
                            SetIndexCoord(this.BaseLines.Length - 1, sp);
                        }
                    }
                    else
                    {
                        CrossPar.end = CrossPar.start + 0.01;
                    }
                }
                // The interval becomes the foot point's mileage minus the distance from the first
                // base point to the cross start handle, so it is measured from the start of the
                // cross section. Example: a foot point at 50 with the start handle 20 away gives
                // an interval of 30. Values of zero or less are ignored.
                if (args.PressType == PressingType.pressCrossMove)
                {
                    mileage -= SurveyLib.CoordOperation.Distance(arr[0], CrossPar.StartCoord);
                    if (mileage > 0)
                    {
                        CrossPar.Interval = mileage;
                    }
                }
                return true;
            }
            return base.MouseMoveS(pos);
        }
        /// <summary>
        /// Builds the parallel part unless lineType is 5. The base is turned into plane coordinates
        /// and trimmed to ParallPar.start..end. Then the handles, offset lines and boundary lines
        /// are computed from that trimmed copy, in that order.
        /// </summary>
        void ComputeParallel(ParalleLine par, VerticlaLine ver)
        {
            if (lineType == 5)
                return;
            PointXY[] tmpCoord = SurveyLib.CoordOperation.BLtoXY(this.BaseLines);
            SurveyLib.CoordOperation.ComputeNewBaseCoord(ParallPar.start, ParallPar.end, ref tmpCoord);
            this.ComputeNewParrCoord(tmpCoord);
            this.ComputeParallelLines(par, tmpCoord);
            this.ComputeParallelVertical(par, ver, tmpCoord);
        }
        /// <summary>
        /// Adds the parallel part's boundary lines to extraLines. The two offsets at leftWidth and
        /// rightWidth become hline lines. Then perpendicular lines are built with an interval equal
        /// to the whole trimmed length, and only the first and last results are kept as eline end
        /// caps. Points are turned back to BL before they are stored.
        /// </summary>
        void ComputeParallelVertical(ParalleLine par, VerticlaLine ver, PointXY[] coords)
        {
            List<Collector.PointXY[]> lines = new List<Collector.PointXY[]>();
            List<Line> tmp = new List<Line>();
            // One line per side at the full width gives just the two outer boundaries. IsSelected
            // later joins them into the parallel part's hit area.
            par.ParalleLeftCount = 1;
            par.ParalleRightCount = 1;
            par.ParalleLeftInterval = ParallPar.leftWidth;
            par.ParalleRightInterval = ParallPar.rightWidth;
            par.AddRange(coords);
            par.ComulateLine(ref lines);
            foreach (Collector.PointXY[] item in lines)
            {
                Line t = new Line();
                t.lineType = LineType.hline;
                for (int i = 0; i < item.Length; i++)
                {
                    PointXY xy = item[i];
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(xy.dNorth, xy.dEast, ref xy.dNorth, ref xy.dEast);
                    t.Add(xy);
                }
                tmp.Add(t);
            }
            extraLines.AddRange(tmp.ToArray());
            tmp.Clear();
            ver.AddRange(coords);
            // Setting the interval to the total length limits the perpendicular lines to the two
            // ends of the trimmed path. The loop below still keeps only the first and last
            // results.
            ver.VerticlaInterval = SurveyLib.CoordOperation.ComulateMileage(coords);
            ver.VerticlaLeftWidth = ParallPar.leftWidth;
            ver.VerticlaRightWidth = ParallPar.rightWidth;
            ver.ComulateLine(ref lines);
            for (int index = 0; index < lines.Count; index++)
            {
                if (index != 0 && index != lines.Count - 1)
                    continue;
                Collector.PointXY[] item = lines[index];
                Line t = new Line();
                t.lineType = LineType.eline;
                for (int i = 0; i < item.Length; i++)
                {
                    PointXY xy = item[i];
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(xy.dNorth, xy.dEast, ref xy.dNorth, ref xy.dEast);
                    t.Add(xy);
                }
                tmp.Add(t);
            }
            extraLines.AddRange(tmp.ToArray());
            tmp.Clear();
        }
        /// <summary>
        /// Builds the parallel offset lines and hands them to the base. Counts per side are the
        /// width divided by the interval, truncated. Example: a left width of 10 with a left
        /// interval of 3 gives 3 lines. The trimmed centre line is added first as cline number 0.
        /// </summary>
        void ComputeParallelLines(ParalleLine par, PointXY[] coords)
        {
            int rightCount = (int)(ParallPar.rightWidth / ParallPar.RightInterval);
            if (ParallPar.RightInterval < limit)
            {
                rightCount = 0;
            }
            int leftCount = (int)(ParallPar.leftWidth / ParallPar.LeftInterval);
            if (ParallPar.LeftInterval < limit)
            {
                leftCount = 0;
            }
            long number = 1;
            Line ll = new Line();
            ll.AddRange(SurveyLib.CoordOperation.XYtoBL(coords));
            ll.lineType = LineType.cline;
            ll.LineNumber = 0;
            List<Collector.PointXY[]> lines = new List<Collector.PointXY[]>();
            List<Line> tmp = new List<Line>();
            tmp.Add(ll);
            par.ParalleRightCount = rightCount;
            par.ParalleLeftCount = leftCount;
            par.ParalleLeftInterval = ParallPar.LeftInterval;
            par.ParalleRightInterval = ParallPar.RightInterval;
            par.AddRange(coords);
            par.ComulateLine(ref lines);
            foreach (Collector.PointXY[] item in lines)
            {
                Line t = new Line();
                // Generated lines alternate types by a counter that starts at 1: odd counts give
                // rline, even counts give cline. LineNumber is counter/2+1, so counters 1, 2, 3
                // and 4 get numbers 1, 2, 2 and 3.
                if (number % 2 != 0)
                    t.lineType = LineType.rline;
                else t.lineType = LineType.cline;
                t.LineNumber = number / 2 + 1;
                for (int i = 0; i < item.Length; i++)
                {
                    PointXY xy = item[i];
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(xy.dNorth, xy.dEast, ref xy.dNorth, ref xy.dEast);
                    t.Add(xy);
                }
                number++;
                tmp.Add(t);
            }
            // Selection sort on the first point's dEast, largest first, so the base receives the
            // lines in descending dEast order of their first point. The centre line is sorted
            // along with the rest.
            for (int i = 0; i < tmp.Count - 1; i++)
            {
                int max = i;
                for (int j = i + 1; j < tmp.Count; j++)
                {
                    if (tmp[j].LinePoints[0].dEast > tmp[max].LinePoints[0].dEast)
                        max = j;
                }
                Line l = tmp[max];
                tmp[max] = tmp[i];
                tmp[i] = l;
            }
            this.AddLines(tmp.ToArray());
            tmp.Clear();
        }
        /// <summary>
        /// Moves the parallel handles to match the trimmed path. Start and end are set only when
        /// the path has at least two points. Each width and interval handle sits at half the length
        /// of its offset line. All four are refreshed only when LeftInterval is above limit;
        /// otherwise they keep their earlier positions.
        /// </summary>
        void ComputeNewParrCoord(PointXY[] coords)
        {
            int index = 0;
            if (coords.Length > 1)
            {
                ParallPar.StartCoord = coords[0];
                ParallPar.EndCoord = coords[coords.Length - 1];
            }
            PointXY[] tmpCoord = null;
            if (ParallPar.LeftInterval > limit)
            {
                SurveyLib.CoordOperation.ComulateLeftParaLine(coords, ParallPar.LeftInterval, ref tmpCoord);
                ParallPar.leftIntervalCoord = SurveyLib.CoordOperation.ComputeStartCoord(SurveyLib.CoordOperation.ComulateMileage(tmpCoord) / 2, tmpCoord, ref index);
                SurveyLib.CoordOperation.ComulateRightParaLine(coords, ParallPar.RightInterval, ref tmpCoord);
                ParallPar.rightIntervalCoord = SurveyLib.CoordOperation.ComputeStartCoord(SurveyLib.CoordOperation.ComulateMileage(tmpCoord) / 2, tmpCoord, ref index);
                SurveyLib.CoordOperation.ComulateRightParaLine(coords, ParallPar.rightWidth, ref tmpCoord);
                ParallPar.rightWidthCoord = SurveyLib.CoordOperation.ComputeStartCoord(SurveyLib.CoordOperation.ComulateMileage(tmpCoord) / 2, tmpCoord, ref index);
                SurveyLib.CoordOperation.ComulateLeftParaLine(coords, ParallPar.leftWidth, ref tmpCoord);
                ParallPar.leftWidthCoord = SurveyLib.CoordOperation.ComputeStartCoord(SurveyLib.CoordOperation.ComulateMileage(tmpCoord) / 2, tmpCoord, ref index);
            }
        }
        /// <summary>
        /// Moves the cross handles to match the trimmed path. The interval handle sits at mileage
        /// Interval from the trimmed start. The width handles sit at the midpoints of the left and
        /// right offsets and are set only when the offset call returns points.
        /// </summary>
        void ComputeNewCorssCoord(PointXY[] coords)
        {
            int index = 0;
            if (coords.Length > 1)
            {
                CrossPar.StartCoord = coords[0];
                CrossPar.EndCoord = coords[coords.Length - 1];
            }
            CrossPar.IntervalCoord = SurveyLib.CoordOperation.ComputeStartCoord(CrossPar.Interval, coords, ref index);
            PointXY[] tmpCoord = null;
            SurveyLib.CoordOperation.ComulateLeftParaLine(coords, CrossPar.leftWidth, ref tmpCoord);
            if (tmpCoord != null)
            {
                CrossPar.leftWidthCoord = SurveyLib.CoordOperation.ComputeStartCoord(SurveyLib.CoordOperation.ComulateMileage(tmpCoord) / 2, tmpCoord, ref index);
            }
            SurveyLib.CoordOperation.ComulateRightParaLine(coords, CrossPar.rightWidth, ref tmpCoord);
            if (tmpCoord != null)
            {
                CrossPar.rightWidthCoord = SurveyLib.CoordOperation.ComputeStartCoord(SurveyLib.CoordOperation.ComulateMileage(tmpCoord) / 2, tmpCoord, ref index);
            }
        }
        /// <summary>
        /// Builds the cross part unless lineType is 4. It trims a plane-coordinate copy of the base
        /// to CrossPar.start..end, refreshes the handles, then adds the perpendicular lines and the
        /// boundary lines.
        /// </summary>
        void ComputeCross(ParalleLine par, VerticlaLine ver)
        {
            if (lineType == 4)
                return;
            PointXY[] tmpCoord = SurveyLib.CoordOperation.BLtoXY(this.BaseLines);
            SurveyLib.CoordOperation.ComputeNewBaseCoord(CrossPar.start, CrossPar.end, ref tmpCoord);
            this.ComputeNewCorssCoord(tmpCoord);
            this.ReComputeVerticalLine(ver, tmpCoord);
            this.ComputeCrossParallel(par, tmpCoord);
        }
        /// <summary>
        /// Perpendicular vline lines at CrossPar.Interval, spanning leftWidth and rightWidth, are
        /// numbered on from the base's current LineCount. When more than one is produced, the last
        /// is dropped before the rest go to AddLines.
        /// </summary>
        void ReComputeVerticalLine(VerticlaLine ver, PointXY[] coords)
        {
            long number = this.LineCount;
            List<Collector.PointXY[]> lines = new List<Collector.PointXY[]>();
            List<Line> tmp = new List<Line>();
            ver.VerticlaInterval = CrossPar.Interval;
            ver.VerticlaRightWidth = CrossPar.rightWidth;
            ver.VerticlaLeftWidth = CrossPar.leftWidth;
            ver.AddRange(coords);
            ver.ComulateLine(ref lines);
            foreach (Collector.PointXY[] item in lines)
            {
                Line t = new Line();
                number++;
                t.LineNumber = number;
                t.lineType = LineType.vline;
                for (int i = 0; i < item.Length; i++)
                {
                    PointXY xy = item[i];
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(xy.dNorth, xy.dEast, ref xy.dNorth, ref xy.dEast);
                    t.Add(xy);
                }
                tmp.Add(t);
            }
            if (tmp.Count > 1)
            {
                tmp.RemoveAt(tmp.Count - 1);
            }
            this.AddLines(tmp.ToArray());
            tmp.Clear();
        }
        /// <summary>
        /// Adds the two cross boundaries at leftWidth and rightWidth as type line, plus one lline
        /// across the end of the path. The lline is built from the last segment, so the trimmed
        /// path needs at least two points. All of these go to extraLines, where IsSelected finds
        /// the boundaries by their type.
        /// </summary>
        void ComputeCrossParallel(ParalleLine par, PointXY[] coords)
        {
            List<Collector.PointXY[]> lines = new List<Collector.PointXY[]>();
            List<Line> tmp = new List<Line>();
            par.AddRange(coords);
            par.ParalleLeftCount = 1;
            par.ParalleLeftInterval = CrossPar.leftWidth;
            par.ParalleRightCount = 1;
            par.ParalleRightInterval = CrossPar.rightWidth;
            par.ComulateLine(ref lines);
            foreach (Collector.PointXY[] item in lines)
            {
                Line t = new Line();
                t.lineType = LineType.line;
                for (int i = 0; i < item.Length; i++)
                {
                    PointXY xy = item[i];
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(xy.dNorth, xy.dEast, ref xy.dNorth, ref xy.dEast);
                    t.Add(xy);
                }
                tmp.Add(t);
            }
            PointXY[] tmpCoord = null;
            SurveyLib.CoordOperation.ComulateRightVerticalLine(coords[coords.Length - 2],
                coords[coords.Length - 1], CrossPar.leftWidth, CrossPar.rightWidth, ref tmpCoord);
            Line ll = new Line();
            ll.lineType = LineType.lline;
            ll.AddRange(SurveyLib.CoordOperation.XYtoBL(tmpCoord));
            tmp.Add(ll);
            extraLines.AddRange(tmp.ToArray());
        }
        /// <summary>
        /// Fresh ParalleLine and VerticlaLine helpers are created for each rebuild and shared by
        /// both parts. Main and extra lines are cleared first, so repeated calls do not add lines
        /// again. The cross part runs before the parallel part.
        /// </summary>
        public override void ReCompute()
        {
            ParalleLine par = new ParalleLine();
            VerticlaLine ver = new VerticlaLine();
            this.ClearLines();
            extraLines.Clear();
            this.ComputeCross(par, ver);
            this.ComputeParallel(par, ver);
        }
        /// <summary>
        /// Reads the fields in exactly the order ParameterToStream writes them: the cross block,
        /// then the parallel block, and within each, flags and mileages before handle coordinates.
        /// Line width and colour are read only when version is 5; otherwise the next field read
        /// would take their bytes.
        /// </summary>
        protected override void ReadParameter(System.IO.BinaryReader br)
        {
            CrossPar.Enable = br.ReadBoolean();
            CrossPar.start = br.ReadDouble();
            CrossPar.end = br.ReadDouble();
            CrossPar.leftWidth = br.ReadDouble();
            CrossPar.rightWidth = br.ReadDouble();
            CrossPar.Interval = br.ReadDouble();
            CrossPar.StartCoord.dNorth = br.ReadDouble();
            CrossPar.StartCoord.dEast = br.ReadDouble();
            CrossPar.EndCoord.dNorth = br.ReadDouble();
            CrossPar.EndCoord.dEast = br.ReadDouble();
            CrossPar.IntervalCoord.dNorth = br.ReadDouble();
            CrossPar.IntervalCoord.dEast = br.ReadDouble();
            CrossPar.leftWidthCoord.dNorth = br.ReadDouble();
            CrossPar.leftWidthCoord.dEast = br.ReadDouble();
            CrossPar.rightWidthCoord.dNorth = br.ReadDouble();
            CrossPar.rightWidthCoord.dEast = br.ReadDouble();
            if (version == 5)
            {
                CrossPar.LineWidth = br.ReadDouble();
                CrossPar.LineColor = br.ReadInt32();
            }
            // For the parallel set, RightInterval comes before LeftInterval, and the width handles
            // come before the interval handles. Any change here must be matched in
            // ParameterToStream.
            ParallPar.Enable = br.ReadBoolean();
            ParallPar.start = br.ReadDouble();
            ParallPar.end = br.ReadDouble();
            ParallPar.leftWidth = br.ReadDouble();
            ParallPar.rightWidth = br.ReadDouble();
            ParallPar.RightInterval = br.ReadDouble();
            ParallPar.LeftInterval = br.ReadDouble();
            ParallPar.StartCoord.dNorth = br.ReadDouble();
            ParallPar.StartCoord.dEast = br.ReadDouble();
            ParallPar.EndCoord.dNorth = br.ReadDouble();
            ParallPar.EndCoord.dEast = br.ReadDouble();
            ParallPar.leftWidthCoord.dNorth = br.ReadDouble();
            ParallPar.leftWidthCoord.dEast = br.ReadDouble();
            ParallPar.rightWidthCoord.dNorth = br.ReadDouble();
            ParallPar.rightWidthCoord.dEast = br.ReadDouble();
            ParallPar.rightIntervalCoord.dNorth = br.ReadDouble();
            ParallPar.rightIntervalCoord.dEast = br.ReadDouble();
            ParallPar.leftIntervalCoord.dNorth = br.ReadDouble();
            ParallPar.leftIntervalCoord.dEast = br.ReadDouble();
            if (version == 5)
            {
                ParallPar.LineWidth = br.ReadDouble();
                ParallPar.LineColor = br.ReadInt32();
            }
        }
        /// <summary>
        /// Serializes both parameter sets with BitConverter in machine byte order. A bool takes one
        /// byte, which matches ReadBoolean. Line width and colour are always written at the end of
        /// each block, so a reader must take the version 5 path to stay aligned.
        /// </summary>
        public override byte[] ParameterToStream()
        {
            List<byte> buf = new List<byte>();
            buf.AddRange(BitConverter.GetBytes(CrossPar.Enable));
            buf.AddRange(BitConverter.GetBytes(CrossPar.start));
            buf.AddRange(BitConverter.GetBytes(CrossPar.end));
            buf.AddRange(BitConverter.GetBytes(CrossPar.leftWidth));
            buf.AddRange(BitConverter.GetBytes(CrossPar.rightWidth));
            buf.AddRange(BitConverter.GetBytes(CrossPar.Interval));
            buf.AddRange(BitConverter.GetBytes(CrossPar.StartCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(CrossPar.StartCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(CrossPar.EndCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(CrossPar.EndCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(CrossPar.IntervalCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(CrossPar.IntervalCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(CrossPar.leftWidthCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(CrossPar.leftWidthCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(CrossPar.rightWidthCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(CrossPar.rightWidthCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(CrossPar.LineWidth));
            buf.AddRange(BitConverter.GetBytes(CrossPar.LineColor));
            buf.AddRange(BitConverter.GetBytes(ParallPar.Enable));
            buf.AddRange(BitConverter.GetBytes(ParallPar.start));
            buf.AddRange(BitConverter.GetBytes(ParallPar.end));
            buf.AddRange(BitConverter.GetBytes(ParallPar.leftWidth));
            buf.AddRange(BitConverter.GetBytes(ParallPar.rightWidth));
            buf.AddRange(BitConverter.GetBytes(ParallPar.RightInterval));
            buf.AddRange(BitConverter.GetBytes(ParallPar.LeftInterval));
            buf.AddRange(BitConverter.GetBytes(ParallPar.StartCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(ParallPar.StartCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(ParallPar.EndCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(ParallPar.EndCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(ParallPar.leftWidthCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(ParallPar.leftWidthCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(ParallPar.rightWidthCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(ParallPar.rightWidthCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(ParallPar.rightIntervalCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(ParallPar.rightIntervalCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(ParallPar.leftIntervalCoord.dNorth));
            buf.AddRange(BitConverter.GetBytes(ParallPar.leftIntervalCoord.dEast));
            buf.AddRange(BitConverter.GetBytes(ParallPar.LineWidth));
            buf.AddRange(BitConverter.GetBytes(ParallPar.LineColor));
            return buf.ToArray();
        }
        /// <summary>
        /// Writes the base's line data, then the extra-line count, then for each extra line its
        /// integer type, its point count and its coordinate pairs. With bBL the stored BL values
        /// are written as they are; otherwise each point is turned into plane xy first.
        /// </summary>
        public override byte[] LinesDataToStream(bool bBL)
        {
            List<byte> buf = new List<byte>();
            buf.AddRange(base.LinesDataToStream(bBL));
            buf.AddRange(BitConverter.GetBytes(ExtraLines.Length));

            Line[] sarr = this.ExtraLines;
            for (int index = 0; index < sarr.Length; index++)
            {
                Line l = sarr[index];
                buf.AddRange(BitConverter.GetBytes((int)l.lineType));
                // The point count comes from LinePoints while the loop runs to Count.
                // ReadLinesData reads as many pairs as this count says.
                buf.AddRange(BitConverter.GetBytes(l.LinePoints.Length));
                for (int i = 0; i < l.Count; i++)
                {
                    Collector.PointXY xy = l[i];
                    double x, y;
                    if (bBL)
                    {
                        x = xy.dNorth;
                        y = xy.dEast;
                    }
                    else
                    {
                        x = 0;
                        y = 0;
                        HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(xy.dNorth, xy.dEast, ref x, ref y);
                    }
                    buf.AddRange(BitConverter.GetBytes(x));
                    buf.AddRange(BitConverter.GetBytes(y));
                }
            }
            return buf.ToArray();
        }
        /// <summary>
        /// Mirrors LinesDataToStream: the base data first, then each extra line with its type,
        /// point count and pairs. When bBL is false the pairs are plane xy and are turned back to
        /// BL, so extraLines always holds BL. Lines are appended to whatever extraLines already
        /// holds.
        /// </summary>
        protected override void ReadLinesData(System.IO.BinaryReader br, bool bBL)
        {
            base.ReadLinesData(br, bBL);
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                Line l = new Line();
                l.lineType = (LineType)br.ReadInt32();
                int c = br.ReadInt32();
                for (int j = 0; j < c; j++)
                {
                    Collector.PointXY xy = new Collector.PointXY();
                    if (bBL)
                    {
                        xy.dNorth = br.ReadDouble();
                        xy.dEast = br.ReadDouble();
                    }
                    else
                    {
                        double x, y;
                        x = br.ReadDouble();
                        y = br.ReadDouble();
                        HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(x, y, ref xy.dNorth, ref xy.dEast);
                    }
                    l.Add(xy);
                }
                extraLines.Add(l);
            }
        }
        /// <summary>
        /// Reports a hit when the pointer lies inside the enabled cross area or parallel area, or
        /// near the base polyline. Each area's polygon is made from its two boundary extra lines:
        /// the first half of the gathered points is taken forward and the second half in reverse,
        /// which closes a ring when both lines have the same number of points.
        /// </summary>
        public override bool IsSelected(Point pos, Collector.CoordinateLayer cord)
        {
            if (cord == null)
            {
                return false;
            }
            List<Collector.PointXY> xys = new List<Collector.PointXY>();
            List<Collector.PointXY> vxys = new List<Collector.PointXY>();
            // Only cross boundaries (line) and parallel boundaries (hline) are gathered. End caps
            // and the lline are left out of the hit areas.
            for (int i = 0; i < ExtraLines.Length; i++)
            {
                if (ExtraLines[i].lineType == LineType.line)
                    xys.AddRange(ExtraLines[i].LinePoints);
                else if (ExtraLines[i].lineType == LineType.hline)
                    vxys.AddRange(ExtraLines[i].LinePoints);
            }
            List<Point> po = new List<Point>();
            if (CrossPar.Enable)
            {
                for (int i = 0; i < xys.Count / 2; i++)
                {
                    po.Add(cord.CoordToScreen(xys[i]));
                }
                for (int index = xys.Count - 1; index >= xys.Count / 2; index--)
                {
                    po.Add(cord.CoordToScreen(xys[index]));
                }
                if (SurveyLib.CoordOperation.IsInPolygon(pos, po.ToArray()))
                {
                    return true;
                }
            }
            if (ParallPar.Enable)
            {
                po.Clear();
                for (int i = 0; i < vxys.Count / 2; i++)
                {
                    po.Add(cord.CoordToScreen(vxys[i]));
                }
                for (int index = vxys.Count - 1; index >= vxys.Count / 2; index--)
                {
                    po.Add(cord.CoordToScreen(vxys[index]));
                }
                if (SurveyLib.CoordOperation.IsInPolygon(pos, po.ToArray()))
                {
                    return true;
                }
            }
            // Last test: the base polyline, in screen pixels, is clipped to a 10x10 box around the
            // pointer. Any clipped piece means the pointer is within about 5 pixels of the base.
            Rectangle clipRect = new Rectangle(pos.X - 5, pos.Y - 5, 10, 10);
            Point[] arrPoints = new Point[this.BaseLines.Length];
            for (int i = 0; i < this.BaseLines.Length; i++)
            {
                arrPoints[i] = cord.CoordToScreen(this.BaseLines[i]);
            }
            if (AreaClip.ClipPolyline(arrPoints, clipRect).Length == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Picks the settings form from lineType: 5 opens the cross form, and every other value, 4
        /// included, opens the combined form.
        /// </summary>
        public override System.Windows.Forms.Form CreateLineForm()
        {
            if (lineType == 5) return new CrossLineSetForm(this);
            if (lineType == 4) return new ParCrossLineSetForm(this);
            return new ParCrossLineSetForm(this);
        }
    }
}
