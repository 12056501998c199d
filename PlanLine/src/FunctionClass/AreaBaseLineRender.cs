/*
 * Draws an AreaBaseLine on a screen layer through a GDI device context during staking.
 * DrawOperationCoord marks the selected line's internal point with a square and its centre and
 * angle points with circles. It then draws a dotted red connector to the centre line before
 * handing off to the base renderer. DrawLineObject draws every Line with the base-line width and
 * colour. DrawBaseLine draws a dotted black segment between the first and last base points. Every
 * shape is clipped or tested against the layer rectangle, so only what lies in view is drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyLib;
using Collector;
using System.Collections.Generic;
using HCollector.DataSturct;

namespace PlanLine.FunctionClass
{
    public class AreaBaseLineRender : SurveyLib.LineRender//这个类是用于交桩过程中绘图的类
    {
        private AreaBaseLine InternalLine;

        /// <summary>
        /// Keeps the line both as the typed field used here and as the base LineRender's line, so
        /// the base drawing calls at the end of the overrides work on the same object.
        /// </summary>
        public AreaBaseLineRender(AreaBaseLine line)
        {
            InternalLine = line;
            base.line = InternalLine;
        }

        /// <summary>
        /// 专用于绘制单线的方法，因为交桩点是存储路线的计算坐标
        /// </summary>
        /// <param name="hdc">hdc句柄</param>
        /// <param name="coord">屏幕绘图类</param>
        /// <returns>绘图状态</returns>
        public override bool DrawOperationCoord(IntPtr hdc, CoordinateLayer coord)        
        {
            // An unselected line gets no operation markers and the base drawing is not reached
            // either; the method reports false.
            if (!InternalLine.Selected)//只有Selected属性为true时才进行绘制
            {
                return false;
            }
            const int radicus = 4;
            // The visible area is the layer size with its origin at (0,0). Points outside it are
            // skipped, and lines are clipped to it.
            Rectangle rect = new Rectangle(new Point(), coord.LayerSize);
            // One PointXY is reused for all three conversions; each xytoBL call overwrites both of
            // its fields before CoordToScreen reads them.
            PointXY xy = new PointXY();
            HiMaxSys.CurrentCoord.xytoBL(InternalLine.ParlineInternalCoord.dNorth, InternalLine.ParlineInternalCoord.dEast, ref xy.dNorth, ref xy.dEast);
            Point pt1 = coord.CoordToScreen(xy);
            List<Point> points = new List<Point>();
            #region 判断交桩点是否在视图内
            // The internal point is drawn only when center holds a valid index (0 or more), the
            // same index used later to pick the centre Line.
            if (rect.Contains(pt1) && InternalLine.center >= 0)
            {
                //绘制
                using (Graphics g = Graphics.FromHdc(hdc))
                {
                    // The square is centred on the point and is 2 × radicus wide, so a point at
                    // (100,50) fills the 8×8 rectangle starting at (96,46).
                    g.FillRectangle(Brushes.Pink, new Rectangle(pt1.X - radicus, pt1.Y - radicus, radicus * 2, radicus * 2));
                    g.DrawRectangle(Pens.Red, new Rectangle(pt1.X - radicus, pt1.Y - radicus, radicus * 2, radicus * 2));
                }
            }
            #endregion

            #region 绘制起点和终点
            HiMaxSys.CurrentCoord.xytoBL(InternalLine.CenterPointCoord.dNorth, InternalLine.CenterPointCoord.dEast, ref xy.dNorth, ref xy.dEast);
            Point pt2 = coord.CoordToScreen(xy);
            // The centre point is drawn whenever it is in view, with no check on center, unlike
            // the other two markers.
            if (rect.Contains(pt2))
            {
                points.Add(pt2);
            }
            HiMaxSys.CurrentCoord.xytoBL(InternalLine.ParlineAngleCoord.dNorth, InternalLine.ParlineAngleCoord.dEast, ref xy.dNorth, ref xy.dEast);
            Point pt3 = coord.CoordToScreen(xy);
            if (rect.Contains(pt3) && InternalLine.center >= 0)
            {
                points.Add(pt3);
            }
            using (Graphics graphics = Graphics.FromHdc(hdc))
            {
                points.ForEach(p =>
                {
                    graphics.FillEllipse(Brushes.Pink, new Rectangle(p.X - radicus, p.Y - radicus, radicus * 2, radicus * 2));
                    graphics.DrawEllipse(Pens.Red, new Rectangle(p.X - radicus, p.Y - radicus, radicus * 2, radicus * 2));
                });
            }
            #endregion

            #region 绘制垂线
            if (InternalLine.center >= 0)
            {
                // LinePoints[1] of the centre Line is the far end of the dotted connector from the
                // angle point.
                Point pt4 = coord.CoordToScreen(InternalLine.Lines[InternalLine.center].LinePoints[1]);
                // Clipping may return several visible pieces or none. Each piece is a polyline
                // drawn on its own below.
                Point[][] pts11 = AreaClip.ClipPolyline(new Point[] { pt3, pt4 }, rect);//截取出在屏幕矩形框内的线，然后再绘制
                if (pts11.Length == 0)
                {
                    // When no part of the connector is in view, the method returns true without
                    // calling the base DrawOperationCoord.
                    return true;
                }
                using (Graphics graphics = Graphics.FromHdc(hdc))
                using (Pen pen = new Pen(Color.Red))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    for (int i = 0; i < pts11.Length; i++)
                    {
                        graphics.DrawLines(pen, pts11[i]);
                    }
                }
            }
            #endregion
            return base.DrawOperationCoord(hdc, coord);
        }

        /// <summary>
        /// 绘制线对象
        /// </summary>
        /// <param name="hdc">hdc句柄</param>
        /// <param name="coord">屏幕绘图类</param>
        /// <param name="lineWidth">表示线宽</param>
        /// <param name="lineColor">表示线的颜色</param>
        /// <returns>绘图状态</returns>
        public override bool DrawLineObject(IntPtr hdc, CoordinateLayer coord, int lineWidth, int lineColor)
        {
            if (InternalLine == null) { return true; }//如果Line为空，直接返回true
            Line[] lines = InternalLine.Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                // Width and colour come from the BaseLine view of the line, and the selection
                // state is passed through so each Line can draw itself accordingly.
                lines[i].DrawLine(hdc, coord, InternalLine.Selected, (int)((BaseLine)InternalLine).LineWidth, ((BaseLine)InternalLine).LineColor);
            }
            // IsOnScreen is set once every line has been drawn, whatever part of them fell inside
            // the view.
            InternalLine.IsOnScreen = true;
            return true;
        }

        /// <summary>
        /// 绘制辅助线
        /// </summary>
        /// <param name="hdc">hdc句柄</param>
        /// <param name="coord">屏幕绘图类</param>
        /// <returns>绘图状态</returns>
        public override bool DrawBaseLine(IntPtr hdc, CoordinateLayer coord)
        {
            if (InternalLine == null) { return base.DrawBaseLine(hdc, coord); }
            Point[][] pts = null;
            // Only the first and last base points are used, so the dotted line is a single
            // straight segment between them.
            Point plft = coord.CoordToScreen(((BaseLine)InternalLine).BaseLines[0]);
            Point prht = coord.CoordToScreen(((BaseLine)InternalLine).BaseLines[((BaseLine)InternalLine).BaseLines.Length - 1]);
            Rectangle rect = new Rectangle(new Point(), coord.LayerSize);
            pts = AreaClip.ClipPolyline(new Point[] { plft, prht },rect);
            if (pts.Length == 0)
            {
                // If the segment lies fully outside the layer, nothing is drawn, IsOnScreen is
                // left unchanged and the base call is skipped.
                return true;
            }
            using (Graphics pg = Graphics.FromHdc(hdc))
            using (Pen pn = new Pen(Color.Black, 1))
            {
                pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                Point[][] _pts = pts;
                foreach (Point[] _pt in _pts)
                {
                    // Pieces returned as null by the clipper are skipped.
                    if (_pt != null)
                        pg.DrawLines(pn, _pt);
                }
            }
            InternalLine.IsOnScreen = true;
            return base.DrawBaseLine(hdc, coord);
        }
    }
}
