/*
 * Lays out an area as parallel survey lines and lets the user edit it on a map. ReCompute turns
 * the boundary into parallel lines from Angle, ParlineInternal and CenterPointCoord, then places
 * the angle handle and the spacing handle. MouseDownS checks whether a handle was hit and records
 * which one in args. MouseMoveS then uses that press type to change the angle, the centre, the
 * spacing, the boundary position or a single vertex. Boundary and line points are held in
 * geographic form, while the three handle coordinates are held in projected xy and converted with
 * xytoBL before they are drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Collector;
using HCollector.DataSturct;
using System.Drawing;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 区域基线类,继承自基线类
    /// </summary>
    public class AreaBaseLine : SurveyLib.BaseLine
    {
        /// <summary>
        /// Index into Lines of the generated line that passes through CenterPointCoord, or -1 when
        /// none does; the spacing handle can only be grabbed while it is 0 or more.
        /// </summary>
        public int center = -1;
        public PointXY CenterPointCoord;
        /// <summary>
        /// Line direction passed to AreaLine.AreaAngle; MoveAngle dragging replaces it with an
        /// azimuth.
        /// </summary>
        public double Angle = 30;
        public PointXY ParlineInternalCoord;
        /// <summary>
        /// Spacing between adjacent lines, passed to AreaLine.AreaInterval.
        /// </summary>
        public double ParlineInternal = 8;
        public PointXY ParlineAngleCoord;


        public override SurveyLib.LineRender UserRender
        {
            get
            {
                // When no renderer has been assigned, each get builds a new AreaBaseLineRender
                // rather than storing one.
                if (base.UserRender == null)
                    return new AreaBaseLineRender(this);
                else
                    return (SurveyLib.LineRender)base.UserRender;
            }
            set
            {
                base.UserRender = value;
            }
        }

        /// <summary>
        /// Calls the base handling first, then hit-tests a 10×10 pixel box centred on each handle
        /// in turn: angle, centre, then spacing. The first hit sets args.PressType and returns
        /// true, so MouseMoveS knows what to change.
        /// </summary>
        public override bool MouseDownS(System.Drawing.Point pos)
        {
            Collector.PointXY point = new Collector.PointXY();
            System.Drawing.Point centerPoint = new System.Drawing.Point();
            System.Drawing.Rectangle rect = new Rectangle();
            base.MouseDownS(pos);
            // The handle is stored as xy and must become geographic before CoordToScreen can place
            // it on screen.
            HiMaxSys.CurrentCoord.xytoBL(ParlineAngleCoord.dNorth, ParlineAngleCoord.dEast, ref point.dNorth, ref point.dEast);
            centerPoint = coordLayer.CoordToScreen(point);
            rect = new System.Drawing.Rectangle(centerPoint.X - 5, centerPoint.Y - 5, 10, 10);
            if (rect.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = SurveyLib.PressingType.MoveAngle;
                return true;
            }
            HiMaxSys.CurrentCoord.xytoBL(CenterPointCoord.dNorth, CenterPointCoord.dEast, ref point.dNorth, ref point.dEast);
            centerPoint = coordLayer.CoordToScreen(point);
            rect = new System.Drawing.Rectangle(centerPoint.X - 5, centerPoint.Y - 5, 10, 10);
            if (rect.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = SurveyLib.PressingType.MoveCenter;
                return true;
            }
            HiMaxSys.CurrentCoord.xytoBL(ParlineInternalCoord.dNorth, ParlineInternalCoord.dEast, ref point.dNorth, ref point.dEast);
            centerPoint = coordLayer.CoordToScreen(point);
            rect = new System.Drawing.Rectangle(centerPoint.X - 5, centerPoint.Y - 5, 10, 10);
            // The spacing handle is only valid after ReCompute has found a centre line, so it is
            // ignored while center is -1.
            if (!rect.Contains(pos))
                return false;
            if (center < 0)
                return false;
            args.IsPressing = true;
            args.PressType = SurveyLib.PressingType.MoveInter;
            return true;
        }

        /// <summary>
        /// Does nothing unless a press is active. For every pressing state it returns true, even
        /// when nothing changed.
        /// </summary>
        public override bool MouseMoveS(Collector.PointXY pos)
        {
            PointXY point = new PointXY();
            PointXY prePoint = new PointXY();
            SurveyLib.Line[] ls;
            double deltDistance;
            double dy, dx;
            if (!args.IsPressing)
                return false;
            switch (args.PressType)
            {
                case SurveyLib.PressingType.MoveAngle:
                    HiMaxSys.CurrentCoord.xytoBL(CenterPointCoord.dNorth, CenterPointCoord.dEast, ref point.dNorth, ref point.dEast);
                    // The azimuth from the centre to the cursor becomes the new line direction.
                    // The lines are only rebuilt when ReCompute runs.
                    Angle = HiMaxSys.CurrentCoord.Azimuth(point.dNorth, point.dEast, pos.dNorth, pos.dEast);
                    break;
                case SurveyLib.PressingType.MoveCenter:
                    HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref CenterPointCoord.dNorth, ref CenterPointCoord.dEast);
                    break;
                case SurveyLib.PressingType.MoveInter:
                    ls = Lines;
                    if (center >= 0 && center < ls.Length && ls[center].LinePoints.Length > 1)
                    {
                        // The new spacing is the cursor's distance to the first segment of the
                        // centre line. It is applied only while the cursor lies inside the
                        // boundary polygon.
                        deltDistance = FunctionOfLine.msDistancePointToSegment(pos, ls[center].LinePoints[0],
                                    ls[center].LinePoints[1]);
                        if (IsSelected(coordLayer.CoordToScreen(pos), coordLayer))
                            ParlineInternal = deltDistance;
                    }
                    break;
                case SurveyLib.PressingType.Parallel:
                    // The centre and spacing handles move by the drag delta in xy. The boundary
                    // points move by the delta in geographic units, because they are stored that
                    // way.
                    HiMaxSys.CurrentCoord.BLtoxy(pos.dNorth, pos.dEast, ref point.dNorth, ref point.dEast);
                    HiMaxSys.CurrentCoord.BLtoxy(args.PrePressCoord.dNorth, args.PrePressCoord.dEast, ref prePoint.dNorth, ref prePoint.dEast);
                    dy = point.dNorth - prePoint.dNorth;
                    dx = point.dEast - prePoint.dEast;
                    CenterPointCoord.dEast += dx;
                    CenterPointCoord.dNorth += dy;
                    ParlineInternalCoord.dEast += dx;
                    ParlineInternalCoord.dNorth += dy;
                    PointXY[] inter = BaseLines;
                    dy = pos.dNorth - args.PrePressCoord.dNorth;
                    dx = pos.dEast - args.PrePressCoord.dEast;
                    for (int i = 0; i < inter.Length; i++)
                    {
                        inter[i].dNorth += dy;
                        inter[i].dEast += dx;
                    }
                    // Storing the current position makes the next move apply only the increment
                    // since this one.
                    args.PrePressCoord = pos;
                    AddBasePoints(inter);
                    break;
                case SurveyLib.PressingType.Inter:
                    SetIndexCoord(args.index, pos);
                    break;
                default:
                    break;
            }
            return true;
        }

        public override void ReCompute()
        {
            // Converts the boundary to xy and lets AreaLine generate the parallel polylines. Each
            // one is converted back to geographic form and becomes an Area line numbered from 1.
            // It then finds the line through the centre and positions both handles relative to it.
            List<PointXY[]> lst = new List<PointXY[]>();
            List<SurveyLib.Line> lines = new List<SurveyLib.Line>();
            PointXY[] basePoints = BaseLines;
            PointXY pPointCoord;
            int state = 0;
            for (int i = 0; i < basePoints.Length; i++)
            {
                HiMaxSys.CurrentCoord.BLtoxy(basePoints[i].dNorth, basePoints[i].dEast, ref basePoints[i].dNorth, ref basePoints[i].dEast);
            }
            AreaLine areaLine = new AreaLine();
            areaLine.AddRange(basePoints);
            areaLine.AreaAngle = Angle;
            areaLine.AreaInterval = ParlineInternal;
            areaLine.centerCoord = CenterPointCoord;
            areaLine.ComulateLine(ref lst);
            long i_count = 0;
            foreach (PointXY[] item in lst)
            {
                i_count++;
                SurveyLib.Line line = new SurveyLib.Line();
                line.lineType = SurveyLib.LineType.Area;
                line.LineNumber = i_count;
                for (int j = 0; j < item.Length; j++)
                {
                    pPointCoord = new PointXY();
                    HiMaxSys.CurrentCoord.xytoBL(item[j].dNorth, item[j].dEast, ref pPointCoord.dNorth, ref pPointCoord.dEast);
                    line.Add(pPointCoord);
                }
                lines.Add(line);
            }
            ClearLines();
            AddLines(lines.ToArray());
            center = -1;
            // Searches from the last line backwards, so if several lines contain the centre, the
            // highest index wins. When none is found, center stays -1 and the handles keep their
            // old positions.
            for (int i = lst.Count - 1; i >= 0; i--)
            {
                if (SurveyLib.CoordOperation.IsInLine(CenterPointCoord, lst[i][0], lst[i][1]))
                {
                    center = i;
                    break;
                }
            }
            if (center < 0)
                return;
            // The spacing handle sits halfway along the neighbouring line, on the previous line
            // normally or on the next line when the centre line is the first one. If there is only
            // one line, the handle keeps its old position.
            if (center > 0)
            {
                ParlineInternalCoord = SurveyLib.CoordOperation.ComputeStartCoord(SurveyLib.CoordOperation.ComulateMileage(lst[center - 1]) / 2, lst[center - 1], ref state);
            }
            else if (lst.Count > 1)
            {
                ParlineInternalCoord = SurveyLib.CoordOperation.ComputeStartCoord(SurveyLib.CoordOperation.ComulateMileage(lst[center + 1]) / 2, lst[center + 1], ref state);
            }
            double gapAngle;
            // The angle handle is placed just beyond one end of the centre line. For a 100 m line
            // whose first segment matches Angle within 0.1, the distance is 120, past the far end;
            // otherwise it is -20, before the start.
            if (Math.Abs(SurveyLib.CoordOperation.Angle(lst[center][0], lst[center][1]) - Angle) < 0.1)
                gapAngle = SurveyLib.CoordOperation.ComulateMileage(lst[center]) * 1.2;
            else
                gapAngle = SurveyLib.CoordOperation.ComulateMileage(lst[center]) * -0.2;
            ParlineAngleCoord = SurveyLib.CoordOperation.ComputeStartCoord(gapAngle, lst[center], ref state);
        }

        /// <summary>
        /// Writes a 4-byte center followed by eight doubles, 68 bytes in all. ReadParameter must
        /// read the fields back in exactly this order.
        /// </summary>
        public override byte[] ParameterToStream()
        {
            List<byte> temp = new List<byte>();
            temp.AddRange(BitConverter.GetBytes(center));
            temp.AddRange(BitConverter.GetBytes(Angle));
            temp.AddRange(BitConverter.GetBytes(ParlineInternal));
            temp.AddRange(BitConverter.GetBytes(CenterPointCoord.dNorth));
            temp.AddRange(BitConverter.GetBytes(CenterPointCoord.dEast));
            temp.AddRange(BitConverter.GetBytes(ParlineInternalCoord.dNorth));
            temp.AddRange(BitConverter.GetBytes(ParlineInternalCoord.dEast));
            temp.AddRange(BitConverter.GetBytes(ParlineAngleCoord.dNorth));
            temp.AddRange(BitConverter.GetBytes(ParlineAngleCoord.dEast));
            return temp.ToArray();
        }

        /// <summary>
        /// 从参数文件中读取数据到曲线类
        /// </summary>
        protected override void ReadParameter(System.IO.BinaryReader br)
        {
            // The read order mirrors ParameterToStream field for field, and any change must be
            // made in both places.
            center = br.ReadInt32();
            Angle = br.ReadDouble();
            ParlineInternal = br.ReadDouble();
            CenterPointCoord.dNorth = br.ReadDouble();
            CenterPointCoord.dEast = br.ReadDouble();
            ParlineInternalCoord.dNorth = br.ReadDouble();
            ParlineInternalCoord.dEast = br.ReadDouble();
            ParlineAngleCoord.dNorth = br.ReadDouble();
            ParlineAngleCoord.dEast = br.ReadDouble();
        }

        /// <summary>
        /// Selection means the screen point falls inside the polygon formed by the boundary points
        /// projected to screen. A null layer returns false.
        /// </summary>
        public override bool IsSelected(Point pos, Collector.CoordinateLayer cord)
        {
            if (cord == null)
                return false;
            List<Point> pointLst = new List<Point>();
            foreach (PointXY p in this.BaseLines)
            {
                Point point = cord.CoordToScreen(p);
                pointLst.Add(point);
            }
            if (SurveyLib.CoordOperation.IsInPolygon(pos, pointLst.ToArray()))
                return true;
            else
                return false;
        }


        public override Form CreateLineForm()
        {
            // Opens the settings form bound to this instance, so edits made in the form apply to
            // it directly.
            return new AreaSetForm(this);
        }


        /// <summary>
        /// All defaults come from the field initializers: center -1, Angle 30, spacing 8.
        /// </summary>
        public AreaBaseLine()
        {
        }
    }
}
