/*
 * Draws a coordinate grid and a scale bar onto the layer's device context, using the coordinate
 * layer to convert between screen pixels, grid values and geographic coordinates. Invalidate takes
 * the layer lock, redraws the base layer and then calls DrawGrid. DrawGrid finds the grid-value
 * bounding box of the visible screen, picks a rounded spacing with DataFormat and converts that
 * spacing to a grid-unit length. It passes that length to the line or cross drawer and to the
 * scale bar. When coordinate text is enabled, line grids label each line whose clipped end meets
 * the left or bottom edge, formatted according to CoordType. Each method that selects GDI objects
 * restores the previous ones before returning.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using WindowsAPI;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System.Threading;
using HCollector.Controls;

namespace SurveyLib
{
    public partial class GridLayer : ChartLayer
    {
        /// <summary>
        /// Turns the labels along grid lines on or off; only DrawLineGrid reads it.
        /// </summary>
        private bool m_bEnableCoordText;
        private GridCoordType m_CoordType;
        /// <summary>
        /// Stored as an int; DrawGrid draws crosses for any nonzero value and lines for zero.
        /// </summary>
        private int m_DrawType = 0;
        /// <summary>
        /// Starting number of spacings that DrawGrid divides the visible height into. The DrawType
        /// setter sets it to 6 for crosses and 4 otherwise, and DrawGrid doubles a local copy while
        /// the spacing is still too long on screen.
        /// </summary>
        private int m_GridDivision;
        /// <summary>
        /// Same coordinate layer handed to the base constructor; every screen, grid and geographic
        /// conversion here goes through it.
        /// </summary>
        private CoordinateLayer m_CoordLayer;

        /// <summary>
        /// Uses layer id 0.
        /// </summary>
        public GridLayer(IntPtr hdc, CoordinateLayer coordinateLayer)
            : this(hdc, coordinateLayer, 0)
        {
        }

        /// <summary>
        /// Defaults are labels on, scale bar on and dot style; through the DrawType setter the dot
        /// style also sets the grid division to 4.
        /// </summary>
        public GridLayer(IntPtr hdc, CoordinateLayer coordinateLayer, int idLayer)
            : base(hdc, coordinateLayer, idLayer)
        {
            m_CoordLayer = coordinateLayer;
            m_bEnableCoordText = true;
            EnableGridTip = true;
            DrawType = GridDrawType.Type_Dot;
        }

        /// <summary>Whether the scale bar is drawn.</summary>
        public bool EnableGridTip { get; set; }

        /// <summary>Whether the scale bar sits at the right instead of the left.</summary>
        public bool GridTipAlignRight { get; set; }

        /// <summary>
        /// Only the line grid reads this; the cross grid draws no labels whatever the value.
        /// </summary>
        public bool EnableCoordText
        {
            get
            {
                return m_bEnableCoordText;
            }
            set
            {
                m_bEnableCoordText = value;
            }
        }
        /// <summary>
        /// NEH labels use projected values from the current coordinate system and BLH uses
        /// formatted latitudes or longitudes. Any other value prints raw grid values to three
        /// decimals.
        /// </summary>
        public GridCoordType CoordType
        {
            get
            {
                return m_CoordType;
            }
            set
            {
                m_CoordType = value;
            }
        }
        /// <summary>
        /// Setting this also resets m_GridDivision, so the grid density changes along with the
        /// style.
        /// </summary>
        public GridDrawType DrawType
        {
            get
            {
                return (GridDrawType)m_DrawType;
            }
            set
            {
                m_DrawType = (int)value;
                if (value != GridDrawType.Type_Cross)
                    m_GridDivision = 4;
                else
                    m_GridDivision = 6;
            }
        }

        /// <summary>
        /// Display name comes from the library's localized resources.
        /// </summary>
        public override string LayerName
        {
            get
            {
                return SurveyLib.Properties.Resources.GridLayer_Name;
            }
        }

        //重载刷新
        public override void Invalidate()
        {
            // Holding the layer DC lock across the base redraw and the grid drawing keeps other
            // users of that lock from touching LayerDC in between. The ref flag lets the finally
            // block release the lock only if it was actually taken.
            object lockObj = base.LayerDCLock;
            bool isok = false;
            try
            {
                Monitor.Enter(lockObj, ref isok);
                base.Invalidate();
                DrawGrid(LayerDC);
                // Reached only if drawing did not throw.
                IsNull = false;
            }
            finally
            {
                if (isok)
                {
                    Monitor.Exit(lockObj);
                }
            }
        }
        //将数值数据格式化为绘制坐标值
        protected long DataFormat(long dx)
        {
            // Snaps dx to the nearest of one, two or five times a power of ten, or the next power.
            // Zero maps to 1, so the caller never gets a zero spacing.
            if (dx == 0)
                return 1;
            // l is the digit count of dx; for example, 3700 gives 4.
            int l = 1 + (int)Math.Log10(dx * 1.0);
            long[] level = new long[4];
            level[0] = (long)Math.Pow(10, l);
            level[1] = 5 * (long)Math.Pow(10, l - 1);
            level[2] = 2 * (long)Math.Pow(10, l - 1);
            level[3] = (long)Math.Pow(10, l - 1);
            // Because dx has l digits it is below level[0], so x comes out 0 and calibrate is dx
            // itself.
            long x = dx / level[0] * level[0];
            long calibrate = dx - x;

            // Each test snaps to the nearer bound of its band, with ties going down. For 3700 the
            // levels are 10000, 5000, 2000 and 1000; the 2000–5000 band applies, the midpoint is
            // 3500, so the result is 5000. For 7 the levels are 10, 5, 2 and 1; the integer
            // midpoint of 5 and 10 is 7, so 7 becomes 5. A snapped value equals the lower bound of
            // the next band, so the later tests leave it alone.
            if (calibrate < level[0] && calibrate >= level[1])
                calibrate = (calibrate <= (level[0] + level[1]) / 2) ? level[1] : level[0];
            if (calibrate < level[1] && calibrate >= level[2])
                calibrate = (calibrate <= (level[1] + level[2]) / 2) ? level[2] : level[1];
            if (calibrate < level[2] && calibrate >= level[3])
                calibrate = (calibrate <= (level[2] + level[3]) / 2) ? level[3] : level[2];
            if (calibrate < level[3] && calibrate >= 0)
                calibrate = (calibrate <= level[3] / 2) ? 0 : level[3];

            dx = calibrate + x;
            // For values with two or more digits, rounds to a multiple of 10, or to a multiple of
            // 10 plus 5 when the fraction after dividing by ten is half or more.
            if (l > 1)
            {
                if (dx / 10.0 - (long)(dx / 10.0) >= 0.5)
                    dx = (long)(dx / 10.0) * 10 + 5;
                else
                    dx = (long)(dx / 10.0) * 10;
            }
            return dx;
        }
        /// <summary>
        /// Builds the grid for the current view in four steps: bounding box, spacing, conversion to
        /// grid units, then drawing.
        /// </summary>
        protected void DrawGrid(IntPtr hdc)
        {
            AreaRect areas = new AreaRect();
            PointXY[] corners = new PointXY[4];
            // Taking all four corners covers a rotated view. The loop below keeps the minimum and
            // maximum of their east and north grid values.
            corners[0] = m_CoordLayer.ScreenToGrid(new Point(0, 0));
            corners[1] = m_CoordLayer.ScreenToGrid(new Point(0, LayerSize.Height));
            corners[2] = m_CoordLayer.ScreenToGrid(new Point(LayerSize.Width, LayerSize.Height));
            corners[3] = m_CoordLayer.ScreenToGrid(new Point(LayerSize.Width, 0));
            for (int k = 0; k < corners.Length; k++)
            {
                if (k == 0)
                {
                    areas.ToWest = areas.ToEast = corners[k].dEast;
                    areas.ToSouth = areas.ToNorth = corners[k].dNorth;
                    continue;
                }
                if (corners[k].dEast > areas.ToEast)
                    areas.ToEast = corners[k].dEast;
                if (corners[k].dEast < areas.ToWest)
                    areas.ToWest = corners[k].dEast;
                if (corners[k].dNorth < areas.ToSouth)
                    areas.ToSouth = corners[k].dNorth;
                if (corners[k].dNorth > areas.ToNorth)
                    areas.ToNorth = corners[k].dNorth;
            }

            // The spacing is derived from the north extent only.
            double height = areas.ToNorth - areas.ToSouth;
            // Scaling by 1000 before DataFormat and dividing afterwards lets spacings below one
            // unit be rounded too. For example, a height of 10 over 4 divisions gives 2500, which
            // rounds to 2000, so the spacing is 2.0.
            double scaleDistance = DataFormat((long)(height / m_GridDivision * 1000.0)) / 1000.0;
            int division = m_GridDivision;
            // Doubles the division at most five times, stopping as soon as one spacing is shorter
            // than 200 screen pixels. The division therefore reaches at most 32 times its starting
            // value.
            for (int k = 0; k < 5; k++)
            {
                if ((int)m_CoordLayer.GetScreenLength(scaleDistance) < 200)
                    break;
                division *= 2;
                scaleDistance = DataFormat((long)(height / division * 1000.0)) / 1000.0;
            }

            // Measures the spacing at the top-left screen point. The spacing is added along the
            // projected east axis there, both points are converted back to geographic and then to
            // grid values, and blen is their east difference in grid units.
            PointXY origin = m_CoordLayer.ScreenToCoord(new Point());
            CoordConvert convert = new CoordConvert(origin.dEast);
            PointXY xy = convert.BLtoxy(origin.dNorth, origin.dEast);
            PointXY shifted = new PointXY();
            shifted.dNorth = xy.dNorth;
            shifted.dEast = scaleDistance + xy.dEast;
            PointXY firstBL = convert.xyToBL(xy.dNorth, xy.dEast);
            PointXY secondBL = convert.xyToBL(shifted.dNorth, shifted.dEast);
            PointXY firstGrid = m_CoordLayer.CoordToGrid(firstBL.dNorth, firstBL.dEast);
            PointXY secondGrid = m_CoordLayer.CoordToGrid(secondBL.dNorth, secondBL.dEast);
            double blen = Math.Abs(firstGrid.dEast - secondGrid.dEast);

            // Both drawers receive the grid-unit length blen, not scaleDistance.
            if (m_DrawType != 0)
                DrawCrossGrid(hdc, areas, blen);
            else
                DrawLineGrid(hdc, areas, blen);

            // The scale bar's length comes from blen while its label prints scaleDistance.
            if (EnableGridTip)
                DrawGridTip(hdc, blen, scaleDistance);
        }
        /// <summary>
        /// Uses the same value for the bar length and the printed distance; DrawGrid calls the
        /// three-argument overload instead.
        /// </summary>
        protected void DrawGridTip(IntPtr hdc, double space)
        {
            // The bar starts 25 px from the left and bottom edges; right alignment moves it so
            // that it ends 25 px from the right edge.
            int len = (int)Math.Round(m_CoordLayer.GetScreenLength(space));
            System.Drawing.Point bpoint = new System.Drawing.Point(25, LayerSize.Height - 25);
            if (GridTipAlignRight)
                bpoint.X = LayerSize.Width - len - bpoint.X;
            WindowsAPI.RECT rect;

            int Rpen, Open, Rfont, Ofont, Obkmode, Otextcolor, Oalign;

            // The bar is a 4 px line with 2 px end ticks reaching 5 px above and below it. Each
            // pen is deselected and deleted right after use.
            Rpen = GDI.CreatePen(0, 4, HiMaxSys.themestyle.GDI_textforecolor);
            Open = GDI.SelectObject(hdc, Rpen);
            GDI.MoveTo(hdc, bpoint.X, bpoint.Y);
            GDI.LineTo(hdc, bpoint.X + len, bpoint.Y);
            GDI.SelectObject(hdc, Open);
            GDI.DeleteObject(Rpen);

            Rpen = GDI.CreatePen(0, 2, HiMaxSys.themestyle.GDI_textforecolor);
            Open = GDI.SelectObject(hdc, Rpen);
            GDI.MoveTo(hdc, bpoint.X, bpoint.Y + 5);
            GDI.LineTo(hdc, bpoint.X, bpoint.Y - 5);
            GDI.MoveTo(hdc, bpoint.X + len + 2, bpoint.Y + 5);
            GDI.LineTo(hdc, bpoint.X + len + 2, bpoint.Y - 5);
            GDI.SelectObject(hdc, Open);
            GDI.DeleteObject(Rpen);

            // Font height is 15 and weight is 400. Background mode 1 and text alignment 0 are set
            // for the labels, then restored at the end along with the previous text colour and
            // font.
            Rfont = GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "");
            Ofont = GDI.SelectObject(hdc, Rfont);
            Obkmode = GDI.SetBkMode(hdc, 1);
            // Near-white text on non-light themes, black on the light theme.
            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.Light)
                Otextcolor = GDI.SetTextColor(hdc, GDI.RGB(240, 240, 240));
            else
                Otextcolor = GDI.SetTextColor(hdc, GDI.RGB(0, 0, 0));
            Oalign = GDI.SetTextAlign(hdc, 0);

            // Both text lines are drawn into a 40 px tall box centred on the bar and as wide as
            // the bar. The two DrawText format values place the distance and the scale differently
            // within it.
            rect = new RECT();
            rect.Left = bpoint.X;
            rect.Right = bpoint.X + len;
            rect.Top = bpoint.Y - 20;
            rect.Bottom = bpoint.Y + 20;

            // Prints the distance with three decimals and at least one integer digit, followed by
            // the localized length unit.
            string str = space.ToString("#########0.000") + " " + SurveyLib.Properties.Resources.GridLayer_DrawGridTip_length_unit;
            GDI.DrawText(hdc, str, Collector.StringStream.GetByteCount(str), ref rect, 289);
            // The second line shows the coordinate layer's current scale after a localized prefix.
            str = SurveyLib.Properties.Resources.GridLayer_DrawGridTip_scale_unit + m_CoordLayer.CurrentScale.ToString();
            GDI.DrawText(hdc, str, Collector.StringStream.GetByteCount(str), ref rect, 297);

            GDI.SetTextColor(hdc, Otextcolor);
            GDI.DeleteObject(Otextcolor);
            GDI.SetBkMode(hdc, Obkmode);
            GDI.SetTextAlign(hdc, Oalign);
            GDI.SelectObject(hdc, Ofont);
            GDI.DeleteObject(Rfont);
        }
        /// <summary>
        /// Draws the same bar as the two-argument form, but its length comes from space in grid
        /// units while the label prints orSpace. It also passes a different character-set argument
        /// to CreateFont.
        /// </summary>
        protected void DrawGridTip(IntPtr hdc, double space, double orSpace)
        {
            int len = (int)Math.Round(m_CoordLayer.GetScreenLength(space));
            System.Drawing.Point bpoint = new System.Drawing.Point(25, LayerSize.Height - 25);
            if (GridTipAlignRight)
                bpoint.X = LayerSize.Width - len - bpoint.X;
            WindowsAPI.RECT rect;

            int Rpen, Open, Rfont, Ofont, Obkmode, Otextcolor, Oalign;

            Rpen = GDI.CreatePen(0, 4, HiMaxSys.themestyle.GDI_textforecolor);
            Open = GDI.SelectObject(hdc, Rpen);
            GDI.MoveTo(hdc, bpoint.X, bpoint.Y);
            GDI.LineTo(hdc, bpoint.X + len, bpoint.Y);
            GDI.SelectObject(hdc, Open);
            GDI.DeleteObject(Rpen);

            Rpen = GDI.CreatePen(0, 2, HiMaxSys.themestyle.GDI_textforecolor);
            Open = GDI.SelectObject(hdc, Rpen);
            GDI.MoveTo(hdc, bpoint.X, bpoint.Y + 5);
            GDI.LineTo(hdc, bpoint.X, bpoint.Y - 5);
            GDI.MoveTo(hdc, bpoint.X + len + 2, bpoint.Y + 5);
            GDI.LineTo(hdc, bpoint.X + len + 2, bpoint.Y - 5);
            GDI.SelectObject(hdc, Open);
            GDI.DeleteObject(Rpen);

            Rfont = GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 134, 0, 0, 0, 32, "");
            Ofont = GDI.SelectObject(hdc, Rfont);
            Obkmode = GDI.SetBkMode(hdc, 1);
            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.Light)
                Otextcolor = GDI.SetTextColor(hdc, GDI.RGB(240, 240, 240));
            else
                Otextcolor = GDI.SetTextColor(hdc, GDI.RGB(0, 0, 0));
            Oalign = GDI.SetTextAlign(hdc, 0);

            rect = new RECT();
            rect.Left = bpoint.X;
            rect.Right = bpoint.X + len;
            rect.Top = bpoint.Y - 20;
            rect.Bottom = bpoint.Y + 20;

            // Printing orSpace shows the rounded spacing even though the bar length is measured in
            // grid units.
            string str = orSpace.ToString("#########0.000") + " " + SurveyLib.Properties.Resources.GridLayer_DrawGridTip_length_unit;
            GDI.DrawText(hdc, str, Collector.StringStream.GetByteCount(str), ref rect, 289);
            str = SurveyLib.Properties.Resources.GridLayer_DrawGridTip_scale_unit + m_CoordLayer.CurrentScale.ToString();
            GDI.DrawText(hdc, str, Collector.StringStream.GetByteCount(str), ref rect, 297);

            GDI.SetTextColor(hdc, Otextcolor);
            GDI.DeleteObject(Otextcolor);
            GDI.SetBkMode(hdc, Obkmode);
            GDI.SetTextAlign(hdc, Oalign);
            GDI.SelectObject(hdc, Ofont);
            GDI.DeleteObject(Rfont);
        }

        //返回屏幕上的坐标尺标识:显示的范围为显示范围与屏幕区域的交集
        private void DrawLineGrid(IntPtr hdc, AreaRect rect, double space)
        {
            // Draws at most 50 lines of constant north and at most 50 of constant east across the
            // bounding box, each clipped to clip. clip starts at (0,0), so its Left is 0 and its
            // Bottom equals the layer height.
            Rectangle clip = new Rectangle(new Point(), LayerSize);
            int pen, oldPen, font, oldFont, oldBkMode, oldTextColor;
            double angle, start;
            string text;

            // Uses a pen with style 2 and width 0, near-white on non-light themes and near-black
            // on light.
            oldBkMode = GDI.SetBkMode(hdc, 1);
            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.Light)
            {
                pen = GDI.CreatePen(2, 0, GDI.RGB(240, 240, 240));
                oldTextColor = GDI.SetTextColor(hdc, GDI.RGB(240, 240, 240));
            }
            else
            {
                pen = GDI.CreatePen(2, 0, GDI.RGB(7, 7, 7));
                oldTextColor = GDI.SetTextColor(hdc, GDI.RGB(0, 0, 0));
            }
            oldPen = GDI.SelectObject(hdc, pen);

            // Converts the view angle from radians to whole degrees, takes it modulo 180 and folds
            // it into -90 to 90. For example, 120 becomes -60, and -120 also becomes -60.
            angle = (int)(180 * m_CoordLayer.CurrentAngle / Math.PI) % 180;
            if (angle > 90)
                angle -= 180;
            else if (angle < -90)
                angle = -(180 + angle);
            // CreateFont's escapement is in tenths of a degree, so labels on north lines follow
            // the folded angle. The two themes differ only in one later argument, 4 versus 0.
            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.Light)
                font = GDI.CreateFont(12, 0, (int)(angle * 10), 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "");
            else
                font = GDI.CreateFont(12, 0, (int)(angle * 10), 0, 400, 0, 0, 0, 0, 0, 0, 4, 32, "");
            oldFont = GDI.SelectObject(hdc, font);

            // For positive values, truncating toward zero starts the sweep at a multiple of space
            // at or below ToSouth, and the continue skips steps still south of the box. With
            // ToSouth 12.3 and space 5 the candidates are 10, 15, 20 and so on, and 10 is skipped.
            start = (int)(rect.ToSouth / space);
            start *= space;
            // The 50-step cap bounds the number of lines even when the box spans more spacings.
            for (int j = 0; j < 50; j++)
            {
                double north = start + j * space;
                if (north < rect.ToSouth)
                    continue;
                if (north > rect.ToNorth)
                    break;
                // A constant-north line runs from the west edge to the east edge of the box. It is
                // skipped when Cohen_SuntherLand returns false; otherwise the endpoints it adjusts
                // are drawn.
                Point aw = m_CoordLayer.GridToScreen(new PointXY(north, rect.ToWest));
                Point ax = m_CoordLayer.GridToScreen(new PointXY(north, rect.ToEast));
                if (!AreaClip.Cohen_SuntherLand(ref aw, ref ax, clip))
                    continue;
                GDI.MoveTo(hdc, aw.X, aw.Y);
                GDI.LineTo(hdc, ax.X, ax.Y);
                if (!m_bEnableCoordText)
                    continue;

                // The label value is taken at the east edge of the box, before the endpoints are
                // reordered.
                PointXY ay = m_CoordLayer.GridToCoord(north, rect.ToEast);
                // Puts the left screen end in aw, the only end that can carry a label.
                if (aw.X > ax.X)
                {
                    Point swap = aw;
                    aw = ax;
                    ax = swap;
                }
                // NEH converts the point with the current coordinate system and prints the
                // absolute value of x, with a suffix resource chosen by its sign. BLH prints the
                // latitude; any other type prints the raw grid north to three decimals.
                if (m_CoordType == GridCoordType.Type_NEH)
                {
                    double x = 0, y = 0;
                    HiMaxSys.CurrentCoord.BLtoxy(ay.dNorth, ay.dEast, ref x, ref y);
                    if (x > 0)
                        text = x.ToString(SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_geogCScoordTextFormat) + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_N;
                    else
                        text = (-x).ToString(SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_geogCScoordTextFormat) + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_S;
                }
                else if (m_CoordType == GridCoordType.Type_BLH)
                {
                    text = DegreeToString(ay.dNorth, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                }
                else
                {
                    text = north.ToString("0.000");
                }

                // Only lines whose left end lies exactly on the left or bottom clip edge get a
                // label; other lines are drawn without one. On the left edge the flag is 8 when
                // that end sits higher on screen than the right end, and 0 otherwise; on the
                // bottom edge it is 8.
                int align = 0;
                if (aw.X == clip.Left)
                {
                    if (aw.Y < ax.Y)
                        align = 8;
                }
                else if (aw.Y == clip.Bottom)
                    align = 8;
                else
                    continue;
                // The alignment is set for this one label and restored immediately.
                int oldAlign = GDI.SetTextAlign(hdc, align);
                GDI.TextOut(hdc, aw.X, aw.Y, text, Collector.StringStream.GetByteCount(text));
                GDI.SetTextAlign(hdc, oldAlign);
            }
            // Releases the north-line font before building the east-line font.
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(font);

            // East-line labels are turned a further 90 degrees and folded into the same range; for
            // example, a view angle of 0 gives 90, which stays 90.
            angle += 90;
            if (angle > 90)
                angle -= 180;
            else if (angle < -90)
                angle = -(180 + angle);
            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.Light)
                font = GDI.CreateFont(12, 0, (int)(angle * 10), 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "");
            else
                font = GDI.CreateFont(12, 0, (int)(angle * 10), 0, 400, 0, 0, 0, 0, 0, 0, 4, 32, "");
            oldFont = GDI.SelectObject(hdc, font);

            // Runs the same sweep along the east axis, starting from a truncated multiple of space
            // near ToWest.
            start = (int)(rect.ToWest / space);
            start *= space;
            for (int s = 0; s < 50; s++)
            {
                double east = start + s * space;
                if (east < rect.ToWest)
                    continue;
                if (east > rect.ToEast)
                    break;
                // A constant-east line runs from the south edge to the north edge of the box.
                Point bh = m_CoordLayer.GridToScreen(new PointXY(rect.ToSouth, east));
                Point bi = m_CoordLayer.GridToScreen(new PointXY(rect.ToNorth, east));
                if (!AreaClip.Cohen_SuntherLand(ref bh, ref bi, clip))
                    continue;
                GDI.MoveTo(hdc, bh.X, bh.Y);
                GDI.LineTo(hdc, bi.X, bi.Y);
                if (!m_bEnableCoordText)
                    continue;

                // The label value is taken at the north edge of the box.
                PointXY bj = m_CoordLayer.GridToCoord(rect.ToNorth, east);
                // Puts the lower screen end in bh, the only end that can carry a label.
                if (bh.Y < bi.Y)
                {
                    Point swap = bh;
                    bh = bi;
                    bi = swap;
                }
                // NEH prints the absolute value of the converted y, with the fN or fS resource
                // chosen by its sign; BLH prints the longitude.
                if (m_CoordType == GridCoordType.Type_NEH)
                {
                    double x = 0, y = 0;
                    HiMaxSys.CurrentCoord.BLtoxy(bj.dNorth, bj.dEast, ref x, ref y);
                    if (y > 0)
                        text = y.ToString(SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_geogCScoordTextFormat) + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_fN;
                    else
                        text = (-y).ToString(SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_geogCScoordTextFormat) + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_fS;
                }
                else if (m_CoordType == GridCoordType.Type_BLH)
                {
                    text = DegreeToString(bj.dEast, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                }
                else
                {
                    text = east.ToString("0.000");
                }

                // A label is drawn only when the lower end lies on the bottom edge or the left
                // edge. On the bottom edge the flag is 8 if that end is left of or level with the
                // upper end, and 10 otherwise; on the left edge it is 0.
                int align = 0;
                if (bh.Y == clip.Bottom)
                {
                    if (bh.X <= bi.X)
                        align = 8;
                    else
                        align = 10;
                }
                else if (bh.X == clip.Left)
                    align = 0;
                else
                    continue;
                int oldAlign = GDI.SetTextAlign(hdc, align);
                GDI.TextOut(hdc, bh.X, bh.Y, text, Collector.StringStream.GetByteCount(text));
                GDI.SetTextAlign(hdc, oldAlign);
            }

            // Restores the text colour, font, background mode and pen, deleting the font and pen
            // created here.
            GDI.SetTextColor(hdc, oldTextColor);
            GDI.DeleteObject(oldTextColor);
            GDI.SelectObject(hdc, oldFont);
            GDI.DeleteObject(font);
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen);
        }
        //返回表示度的字符串，例如115 32.2456 E
        private string DegreeToString(double value, HCollector.DataSturct.CoordUnits unit, bool isLatitude)
        {
            // Formats degrees as text in the given unit: degree-minute, degree-minute-second, or
            // decimal degrees for any other unit. The sign only selects the suffix resource, and
            // latitudes also get a prefix resource.
            bool negative = value < 0;
            value = Math.Abs(value);
            // Rounding to 10 decimals trims floating noise before the value is split into parts.
            value = Math.Round(value, 10);
            if (unit == HCollector.DataSturct.CoordUnits.Unit_DegreeMin)
            {
                int degree = (int)value;
                double minute = (value - degree) * 60;
                // Minutes that reach 60 after rounding to 8 decimals are carried into the degree
                // and reset to 0.
                if (Math.Round(minute, 8) >= 60)
                {
                    degree++;
                    minute = 0;
                }
                // Latitude degrees are zero-padded to two digits and longitude degrees to three.
                // Minutes print at least two integer digits and up to eight decimals; for example,
                // latitude 30.5 gives the prefix, 30, the separator, then 30 and the suffix.
                if (isLatitude)
                    return SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_pre + degree.ToString().PadLeft(2, '0') + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_dot + minute.ToString("00.########") + (negative ? SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_S : SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_N);
                else
                    return degree.ToString().PadLeft(3, '0') + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_dot + minute.ToString("00.########") + (negative ? SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_fS : SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_fN);
            }
            else if (unit == HCollector.DataSturct.CoordUnits.Unit_DegreeMinSec)
            {
                int degree = (int)value;
                // Minutes are truncated and the seconds keep the remainder; for example, 10.25
                // gives 10 degrees, 15 minutes and 0 seconds.
                int minute = (int)((value - degree) * 60);
                double second = ((value - degree) * 60 - minute) * 60;
                // Seconds that round to 60 carry into the minute, and a minute that then reaches
                // 60 carries into the degree.
                if (Math.Round(second, 5) >= 60)
                {
                    minute++;
                    second = 0;
                }
                if (minute >= 60)
                {
                    degree++;
                    minute = 0;
                }
                if (isLatitude)
                    return SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_pre + degree.ToString().PadLeft(2, '0') + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_dot + minute.ToString("00") +
                        SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_c + second.ToString("00.########") + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_s + (negative ? SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_S : SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_N);
                else
                    return degree.ToString().PadLeft(3, '0') + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_dot + minute.ToString("00") +
                        SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_c + second.ToString("00.########") + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_s + (negative ? SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_fS : SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_fN);
            }
            // Decimal degrees use seven decimals, padded to 10 characters for latitude and 11 for
            // longitude; for example, 5.5 becomes 05.5000000 or 005.5000000.
            if (isLatitude)
                return SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_pre + value.ToString("00.0000000").PadLeft(10, '0') + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_dot + (negative ? SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_S : SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_N);
            else
                return value.ToString("00.0000000").PadLeft(11, '0') + SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_dot + (negative ? SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_fS : SurveyLib.Properties.Resources.GridLayer_DrawCrossGrid_fSXoqCkvov_fN);
        }
        /// <summary>
        /// Marks each grid intersection inside the bounding box with a small plus sign instead of
        /// full lines, up to 50 rows by 50 columns, and draws no labels.
        /// </summary>
        protected void DrawCrossGrid(IntPtr hdc, AreaRect rect, double space)
        {
            int ft, oldPen;
            double south, west, north, east;
            Point o;
            // Uses a width 0 pen, near-white on non-light themes and near-black on light.
            if (HiMaxSys.themestyle.Type != ThemeStyle.ThemeStyleMode.Light)
                ft = GDI.CreatePen(0, 0, GDI.RGB(240, 240, 240));
            else
                ft = GDI.CreatePen(0, 0, GDI.RGB(7, 7, 7));
            oldPen = GDI.SelectObject(hdc, ft);
            // Row and column starts are multiples of space truncated toward zero, as in
            // DrawLineGrid. Steps south or west of the box are skipped, and steps past its north
            // or east edge end the loop.
            south = (int)(rect.ToSouth / space);
            south *= space;
            west = (int)(rect.ToWest / space);
            west *= space;
            for (int j = 0; j < 50; j++)
            {
                north = south + j * space;
                if (north < rect.ToSouth)
                    continue;
                if (north > rect.ToNorth)
                    break;
                for (int km = 0; km < 50; km++)
                {
                    east = west + km * space;
                    if (east < rect.ToWest)
                        continue;
                    if (east > rect.ToEast)
                        break;
                    // Each mark is two 6 px strokes crossing at the intersection's screen point;
                    // no clipping is applied here.
                    o = m_CoordLayer.GridToScreen(new PointXY(north, east));
                    GDI.MoveTo(hdc, o.X, o.Y + 3);
                    GDI.LineTo(hdc, o.X, o.Y - 3);
                    GDI.MoveTo(hdc, o.X + 3, o.Y);
                    GDI.LineTo(hdc, o.X - 3, o.Y);
                }
            }
            // Restores the previous pen and deletes the one created here.
            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(ft);
        }
    }
}
