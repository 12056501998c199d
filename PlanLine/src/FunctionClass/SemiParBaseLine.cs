/*
 * Builds a set of center lines between two reference base lines and lets the user drag a handle to
 * change how many lines are generated. ReCompute projects the base-line points to plane
 * coordinates, has SemiPlineCls generate the lines, keeps the midpoint of the second generated
 * line as the drag handle, and converts every line back before replacing the stored lines.
 * MouseDownS hit-tests that handle and records the press, after which MouseMoveS raises or lowers
 * the line count depending on where the cursor lies relative to the generated lines. The count and
 * handle are saved as a fixed-size parameter block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using Collector;

using HCollector.DataSturct;
using HCollector.FunctionClass;

using SurveyLib;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 半参考基线的2个中线
    /// </summary>
    public class SemiParBaseLine : BaseLine
    {
        /// <summary>
        /// 中间线所在路线坐标
        /// </summary>
        public PointXY CenterCoord;

        /// <summary>
        /// 中线距离参考基线的间隔
        /// </summary>
        public int numsCenterlLine = 2;

        /// <summary>
        /// The four accessors read BaseLines by position: indices 0 and 1 form the first reference
        /// line, 2 and 3 the last; a missing point yields a default PointXY instead of an
        /// exception.
        /// </summary>
        public PointXY FirstLineStartCoord
        {
            get { return BaseLines.Length > 0 ? BaseLines[0] : new PointXY(); }
        }

        public PointXY FirstLineEndCoord
        {
            get { return BaseLines.Length > 1 ? BaseLines[1] : new PointXY(); }
        }

        public PointXY LastLineStartCoord
        {
            get { return BaseLines.Length > 2 ? BaseLines[2] : new PointXY(); }
        }

        public PointXY LastLineEndCoord
        {
            get { return BaseLines.Length > 3 ? BaseLines[3] : new PointXY(); }
        }

        public override LineRender UserRender
        {
            // With no renderer assigned, each read creates a new SemiBaselineRender; it is not
            // stored back into the base.
            get { return base.UserRender ?? new SemiBaselineRender(this); }
            set { base.UserRender = value; }
        }

        public override void ReCompute()
        {
            List<PointXY[]> _left_right_lines = new List<PointXY[]>();
            //以参考基线为中心
            List<Line> linelist = new List<Line>();

            PointXY[] points = BaseLines;
            // Converts each base point with BLtoxy, writing the result into the same element, so
            // the generator works in planar units.
            for (int i = 0; i < points.Length; i++)
            {
                HiMaxSys.CurrentCoord.BLtoxy(points[i].dNorth, points[i].dEast, ref points[i].dNorth, ref points[i].dEast);
            }

            SemiPlineCls temp = new SemiPlineCls();
            temp.numsLinesBetween = numsCenterlLine;
            temp.AddRange(points);

            // Each array placed in the list is one generated line.
            temp.ComulateLine(ref _left_right_lines);

            int num = 0;
            // The handle needs at least two generated lines; with fewer, CenterCoord keeps its
            // previous value.
            if (_left_right_lines.Count > 1)
            {
                // Places the handle halfway along the second line; CenterCoord stays in plane
                // coordinates, which is why MouseDownS converts it with xytoBL before projecting
                // to the screen.
                CenterCoord = CoordOperation.ComputeStartCoord(CoordOperation.ComulateMileage(_left_right_lines[1]) / 2, _left_right_lines[1], ref num);
            }

            long _current_line_num = 0;

            foreach (PointXY[] _point_line in _left_right_lines)
            {
                Line centerline = new Line();
                centerline.lineType = LineType.CENTERLINE;
                // Line numbers start at 1 and follow the generator's order.
                centerline.LineNumber = ++_current_line_num;

                for (int i = 0; i < _point_line.Length; i++)
                {
                    PointXY point = new PointXY();
                    HiMaxSys.CurrentCoord.xytoBL(_point_line[i].dNorth, _point_line[i].dEast, ref point.dNorth, ref point.dEast);
                    centerline.Add(point);
                }

                linelist.Add(centerline);
            }

            // Old lines are removed only after the whole new set has been built.
            ClearLines();
            AddLines(linelist.ToArray());
        }

        public override bool MouseDownS(Point pos)
        {
            //试图移动中心点
            PointXY node = new PointXY();

            HiMaxSys.CurrentCoord.xytoBL(CenterCoord.dNorth, CenterCoord.dEast, ref node.dNorth, ref node.dEast);

            Point node_screen_pos = coordLayer.CoordToScreen(node);

            // A 10 by 10 pixel box centred on the handle, so a click within 5 pixels on each axis
            // grabs it.
            Rectangle _around_node = new Rectangle(node_screen_pos.X - 5, node_screen_pos.Y - 5, 10, 10);

            //点击半参考基线线，是否调整半参考基线线间距
            if (_around_node.Contains(pos))
            {
                args.IsPressing = true;
                args.PressType = PressingType.SEMI_BASELINE_MID;
                return true;
            }

            return base.MouseDownS(pos);
        }

        public override bool MouseMoveS(PointXY pos)
        {
            if (!args.IsPressing)
                return false;

            if (args.PressType == PressingType.SEMI_BASELINE_MID)
            {
                PointXY start = new PointXY(1 / 2.0 * (BaseLines[0].dNorth + BaseLines[1].dNorth), 1 / 2.0 * (BaseLines[0].dEast + BaseLines[1].dEast));
                // The midpoints of the first and last reference lines; their distance is the
                // largest allowed cursor offset.
                PointXY node = new PointXY(1 / 2.0 * (BaseLines[2].dNorth + BaseLines[3].dNorth), 1 / 2.0 * (BaseLines[2].dEast + BaseLines[3].dEast));

                double max = HiMaxSys.CurrentCoord.Distance(start.dNorth, start.dEast, node.dNorth, node.dEast);

                Line secondline = (Line)Lines[1];
                // Distance from the cursor to the segment made by the first two points of the
                // second generated line; this assumes at least two lines with two points each.
                double ratio = FunctionOfLine.msDistancePointToSegment(pos, secondline.LinePoints[0], secondline.LinePoints[1]);

                // Example: max 100 and count 2 give a lower bound of 100 × 0.3 / 3 = 10, so a
                // cursor left of the second line, not left of the first, and 10 to 100 units away
                // adds one line.
                if (CoordOperation.IsLeftBL(pos, secondline.LinePoints[0], secondline.LinePoints[1]))
                {
                    Line firstline = (Line)Lines[0];
                    if (!CoordOperation.IsLeftBL(pos, firstline.LinePoints[0], firstline.LinePoints[1])
                        && ratio > max * 0.3 / (numsCenterlLine + 1)
                        && ratio < max)
                    {
                        numsCenterlLine++;
                    }
                }
                else if (numsCenterlLine > 1)
                {
                    numsCenterlLine--;
                }
            }

            return base.MouseMoveS(pos);
        }

        public override byte[] ParameterToStream()
        {
            List<byte> _ret = new List<byte>();
            // Layout is a 4-byte count followed by two 8-byte doubles, 20 bytes in all;
            // ReadParameter must read the same order.
            _ret.AddRange(BitConverter.GetBytes(numsCenterlLine));
            _ret.AddRange(BitConverter.GetBytes(CenterCoord.dNorth));
            _ret.AddRange(BitConverter.GetBytes(CenterCoord.dEast));
            return _ret.ToArray();
        }

        protected override void ReadParameter(BinaryReader br)
        {
            numsCenterlLine = br.ReadInt32();
            CenterCoord.dNorth = br.ReadDouble();
            CenterCoord.dEast = br.ReadDouble();
        }

        public override bool IsSelected(Point pos, CoordinateLayer cord)
        {
            if (cord == null)
                return false;

            List<Point> screenpoints = new List<Point>();


            // The order start1, end1, end2, start2 walks the quadrilateral's perimeter so its
            // edges do not cross.
            PointXY[] points = new PointXY[] { FirstLineStartCoord, FirstLineEndCoord, LastLineEndCoord, LastLineStartCoord };
            for (int i = 0; i < points.Length; i++)
            {
                PointXY point = points[i];

                screenpoints.Add(cord.CoordToScreen(point));
            }

            if (CoordOperation.IsInPolygon(pos, screenpoints.ToArray()))
                return true;

            return false;
        }

        public override System.Windows.Forms.Form CreateLineForm()
        {
            // The settings form is bound to this instance.
            return new SemiSetForm(this);
        }

        public SemiParBaseLine()
            : base()
        {
        }
    }
}
