/*
 * Draws a rotatable coordinate grid and a scale bar into the layer's device context with direct
 * GDI calls. Invalidate takes LayerDCLock and calls DrawGrid. DrawGrid asks the CoordinateLayer in
 * BB1npqJRI how much map distance the layer height covers, snaps a fraction of it to a round step
 * with DataFormat, and converts that step back to pixels. It then passes the step to DrawCrossGrid
 * or DrawDotGrid, and afterwards to DrawGridTip. The dotted-line grid labels lines whose clipped
 * ends touch the left or bottom edge through DrawLatText and DrawLongText. Those helpers read
 * EnableCoordText, CoordType and the mNorthUp flag set by CurrentUpDirectionChanged, and use
 * ToFormatCoord to build degree, minute and second text.
 */
using System;
using System.Drawing;
using System.Linq;
using Collector;
using HCollector;
using HCollector.DataSturct;
using SurveyLib;
using WindowsAPI;

namespace SingleSurveyLib
{
    public partial class GridLayerEx: ChartLayer
    {
        /// <summary>
        /// Current grid style. It is written only through the DrawType setter, so mCrossSpace
        /// always matches it.
        /// </summary>
        private GridDrawType mType;
        /// <summary>
        /// Number of grid steps that DrawGrid fits into the layer height: 6 for Type_Cross, 4 for
        /// every other style. A larger value gives a smaller step and a denser grid.
        /// </summary>
        private int mCrossSpace;
        /// <summary>
        /// Up-direction flag copied from CurrentUpDirectionChanged. The label helpers use it to
        /// pick a CreateFont argument and, in the projected branch, to decide whether to add a
        /// suffix.
        /// </summary>
        private bool mNorthUp;

        /// <summary>
        /// When false, DrawLatText, DrawLongText, DrawLeftCoordText and DrawBottomCoordText return
        /// before creating a font, so the grid is drawn without labels.
        /// </summary>
        public bool EnableCoordText { set; get; }
        /// <summary>
        /// The default value makes the labels convert the point with HiMaxSys.CurrentCoord.BLtoxy
        /// and print a plain number. Any other value formats dNorth or dEast through ToFormatCoord.
        /// </summary>
        public GridCoordType CoordType { set; get; }

        public GridDrawType DrawType
        {
            set
            {
                // Keeps mCrossSpace in step with the style. DrawGrid reads both values on the next
                // Invalidate, and nothing is redrawn here.
                mType = value;
                if (mType == GridDrawType.Type_Cross)
                {
                    mCrossSpace = 6;
                }
                else
                {
                    mCrossSpace = 4;
                }
            }
            get
            {
                return mType;
            }
        }



        /// <summary>
        /// Redraws the whole layer bitmap while LayerDCLock is held. Other code that reads or
        /// writes LayerDC under the same lock will never see a half-drawn grid.
        /// </summary>
        public override void Invalidate()
        {
            lock (LayerDCLock)
            {
                // Runs before DrawGrid so the grid is painted over whatever the base call leaves
                // in LayerDC. Calling it afterwards would act on the finished grid instead.
                base.Invalidate();
                DrawGrid(LayerDC);

                // Marks the layer as having content once the grid and scale tip are in LayerDC.
                IsNull = false;
            }
        }

        /// <summary>
        /// Only stores the flag. The change shows on the next Invalidate, when DrawLatText and
        /// DrawLongText build their fonts and strings.
        /// </summary>
        public void CurrentUpDirectionChanged(bool northUp)
        {
            mNorthUp = northUp;
        }

        /// <summary>
        /// 将数据转换为刻度显示格式,如:1,2,5,10,20,50,100
        /// </summary>
        /// <param name="dx"></param>
        /// <returns></returns>
        protected long DataFormat(long dx)
        {
            //该算法以10为基数
            if (dx == 0)
            {
                return 1;
            }

            // nFormat is one more than the digit position of dx, so format[0] is the first power
            // of ten above dx. format[1], format[2] and format[3] are the 5, 2 and 1 steps of the
            // decade below it. Example: dx=37 gives nFormat=2 and format {100, 50, 20, 10}.
            int nFormat = 1 + (int)(Math.Log10(dx * 1.0));
            long[] format = new long[4];
            format[0] = (long)Math.Pow(10.0, nFormat);
            format[1] = 5 * (long)Math.Pow(10.0, nFormat - 1);
            format[2] = 2 * (long)Math.Pow(10.0, nFormat - 1);
            format[3] = (long)Math.Pow(10.0, nFormat - 1);

            // For positive dx, format[0] is larger than dx, so dBase normally comes out as 0 and
            // dTemp is dx itself.
            long dBase = dx / format[0] * format[0];
            long dTemp = dx - dBase;

            // Snaps dTemp to the nearer of the two bracketing steps. A tie goes to the smaller one
            // because of the <= test and integer division. Example: 37 lies in [20, 50) and the
            // midpoint is 35, so 37 becomes 50. For dx=7 (format {10, 5, 2, 1}), 7 lies in [5, 10)
            // with midpoint 7, so it becomes 5.
            if (dTemp < format[0] && dTemp >= format[1])
            {
                dTemp = dTemp <= (format[0] + format[1]) / 2 ? format[1] : format[0];
            }
            else if (dTemp < format[1] && dTemp >= format[2])
            {
                dTemp = dTemp <= (format[1] + format[2]) / 2 ? format[2] : format[1];
            }
            else if (dTemp < format[2] && dTemp >= format[3])
            {
                dTemp = dTemp <= (format[2] + format[3]) / 2 ? format[3] : format[2];
            }
            else if (dTemp < format[3] && dTemp >= 0)
            {
                dTemp = dTemp <= format[3] / 2 ? 0 : format[3];
            }

            dx = dTemp + dBase;
            // Single-digit inputs return here. Example: 7 returns 5.
            if (nFormat <= 1)
            {
                return dx;
            }

            // Rounds down to a multiple of ten, adding 5 when the tenths fraction is at least 0.5.
            // Every snapped value with nFormat of 2 or more is already a multiple of ten, so 37→50
            // and 130→100 pass through unchanged.
            if (dx / 10.0 - (long)(dx / 10.0) >= 0.5)
            {
                dx = (long)(dx / 10.0) * 10 + 5;
            }
            else
            {
                dx = (long)(dx / 10.0) * 10;
            }
            return dx;
        }


        /// <summary>
        /// 绘制网格
        /// </summary>
        /// <param name="hdc">设备上下文</param>
        protected void DrawGrid(nint hdc)
        {
            // Transparent background mode, so later text does not paint a box behind itself. The
            // previous mode is kept in oldColor and restored at the end.
            int oldColor = GDI.SetBkMode(hdc, 1);
            Rectangle rect = new Rectangle(new Point(0, 0), LayerSize);

            CoordinateLayer layer = BB1npqJRI;
            // Map distance spanned by the layer height. Dividing it by mCrossSpace gives the
            // wanted step, which DataFormat rounds. Example: a 6000-unit height with mCrossSpace 6
            // gives 1000. GetScreenLength then turns that back into a pixel spacing for the
            // drawers.
            double dDistance = layer.GetDistance(rect.Height);
            long dValue = DataFormat((long)(dDistance / mCrossSpace));
            int nSpace = (int)Math.Round(layer.GetScreenLength(dValue));

            // Every non-default style goes to DrawCrossGrid. Only the default enum value draws the
            // dotted line grid.
            if (mType != default(GridDrawType))
            {
                DrawCrossGrid(hdc, rect, nSpace, layer.CurrentAngle);
            }
            else
            {
                DrawDotGrid(hdc, rect, nSpace, layer.CurrentAngle);
            }
            // Called with the rounded map step dValue, not the pixel spacing. The scale bar
            // recomputes its own pixel length from it.
            DrawGridTip(hdc, rect, dValue);
            GDI.SetBkMode(hdc, oldColor);
        }

        /// <summary>
        /// 绘制网格的提示信息
        /// </summary>
        /// <param name="hdc">设备上下文</param>
        /// <param name="rect">客户矩形</param>
        /// <param name="space">指定的长度</param>
        protected void DrawGridTip(nint hdc, Rectangle rect, double space)
        {
            // Pixel length of one grid step. It sets both the bar length and the width of the text
            // box above and below it.
            int nClipSpace = (int)Math.Round(BB1npqJRI.GetScreenLength(space)); //图例的长度
            // Bar anchor 25 px below the top edge. The bar ends 280 px short of the right edge,
            // whatever its length.
            Point pt = new Point(rect.Right - nClipSpace - 280, rect.Top + 25);

            // A 4-pixel solid black bar. Each pen is reselected out of the DC before DeleteObject,
            // because GDI objects should not be deleted while selected.
            int pen1 = GDI.CreatePen(0, 4, GDI.RGB(0, 0, 0));
            int hOld = GDI.SelectObject(hdc, pen1);
            GDI.MoveTo(hdc, pt.X, pt.Y);
            GDI.LineTo(hdc, pt.X + nClipSpace, pt.Y);
            GDI.SelectObject(hdc, hOld);
            GDI.DeleteObject(pen1);

            // Thinner 2-pixel end ticks run 5 px above and below the bar at both ends. The right
            // tick is set 2 px past the bar end.
            int pen2 = GDI.CreatePen(0, 2, GDI.RGB(0, 0, 0));
            hOld = GDI.SelectObject(hdc, pen2);
            GDI.MoveTo(hdc, pt.X, pt.Y + 5);
            GDI.LineTo(hdc, pt.X, pt.Y - 5);
            GDI.MoveTo(hdc, pt.X + nClipSpace + 2, pt.Y + 5);
            GDI.LineTo(hdc, pt.X + nClipSpace + 2, pt.Y - 5);
            GDI.SelectObject(hdc, hOld);
            GDI.DeleteObject(pen2);

            // An 18-pixel-high font with normal weight. It stays selected for both DrawText calls
            // and is restored and deleted at the end.
            int hFont = GDI.CreateFont(18, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "\x000b\x00b0\x0000\x008b\x008b\x005b\x00cb\x009b");
            int hOldFont = GDI.SelectObject(hdc, hFont);
            int nOldMode = GDI.SetBkMode(hdc, 1);
            int nOldAlign = GDI.SetTextAlign(hdc, 0);

            // A 40-pixel-high box centred on the bar and exactly as wide as it. Both strings are
            // placed in this same box.
            var rect1 = new WindowsAPI.RECT();

            rect1.Left = pt.X;
            rect1.Right = pt.X + nClipSpace;
            rect1.Top = pt.Y - 20;
            rect1.Bottom = pt.Y + 20;

            string s5 = space.ToString("\x0023\x0023\x0030\x002e\x0030\x0030\x005d") + "\x00b5\x00b5";

            //比例尺长度
            GDI.DrawText(hdc, s5, StringStream.GetByteCount(s5), ref rect1, 289);

            // Built from BB1npqJRI.CurrentScale and drawn in the same box as the step length.
            string s4 = "\x000b\x0023\x0023\x0030\x002e\x0030\x0030\x005d" + BB1npqJRI.CurrentScale.ToString();

            //比例尺
            GDI.DrawText(hdc, s4, StringStream.GetByteCount(s4), ref rect1, 297);

            // Restores the background mode and alignment saved here. This happens before the font
            // is deselected and deleted.
            GDI.SetBkMode(hdc, nOldMode);
            GDI.SetTextAlign(hdc, nOldAlign);
            GDI.SelectObject(hdc, hOldFont);
            GDI.DeleteObject(hFont);
        }


        /// <summary>
        /// 绘制点状的网格
        /// </summary>
        /// <param name="hdc">设备上下文</param>
        /// <param name="clientRect">客户矩形</param>
        /// <param name="space">格网间距</param>
        /// <param name="angle">倾角</param>
        protected void DrawDotGrid(nint hdc, Rectangle clientRect, int space, double angle)
        {
            // -3*cx  to 3*cx 水平方向偏移
            // -3*cy to 3*cy 垂直方向偏移
            int pen1 = GDI.CreatePen(2, 0, GDI.RGB(7, 7, 7));
            int oldPen = GDI.SelectObject(hdc, pen1);
            // Every grid point is rotated by (π − angle) with x' = x·cos − y·sin and y' = x·sin +
            // y·cos. sin0 and cos0 are computed once for all lines.
            double sin0 = Math.Sin(Math.PI - angle);
            double cos0 = Math.Cos(Math.PI - angle);
            // The layer scroll offsets combined with the same sin and cos, taken modulo the
            // spacing below. Lines therefore shift with panning instead of staying fixed to the
            // screen.
            double offx = XOffSet * cos0 + YOffSet * sin0;
            double offy = YOffSet * cos0 - XOffSet * sin0;

            // Lines run from −3 to +3 times the client height and width, so after any rotation
            // they still cross the whole visible rectangle. Example: height 600 and spacing 100
            // gives j = 0 through 36, which is 37 horizontal lines.
            for (int j = 0; j <= clientRect.Height * 6 / space; j++)
            {
                int h = (int)(-3 * clientRect.Height + offy % space + j * space);
                Point pt1 = new Point(-3 * clientRect.Width, h);
                Point pt2 = new Point(clientRect.Width * 3, h);
                Point pt = new Point((int)(pt1.X * cos0 - pt1.Y * sin0), (int)(pt1.X * sin0 + pt1.Y * cos0));
                Point pt3 = new Point((int)(pt2.X * cos0 - pt2.Y * sin0), (int)(pt2.X * sin0 + pt2.Y * cos0));

                // Both ends are updated by reference against clientRect before drawing. The label
                // checks below test the clipped ends.
                AreaClip.Cohen_SuntherLand(ref pt, ref pt3, clientRect);
                GDI.MoveTo(hdc, pt.X, pt.Y);
                GDI.LineTo(hdc, pt3.X, pt3.Y);

                // Labels are skipped when neither clipped end lies inside the client rectangle.
                // The line itself has already been drawn.
                if (clientRect.Contains(pt) == false && clientRect.Contains(pt3) == false)
                {
                    continue;
                }
                // An end lying on the left edge (X == 0) or the bottom edge (Y == Height) gets a
                // latitude label. That end is passed first, so the label is anchored there, and
                // the other end tells which way the line leaves.
                if (pt.X == 0)
                {
                    DrawLatText(hdc, clientRect, pt, pt3, angle);
                }
                if (pt3.X == 0)
                {
                    DrawLatText(hdc, clientRect, pt3, pt, angle);
                }
                if (pt.Y == clientRect.Height)
                {
                    DrawLatText(hdc, clientRect, pt, pt3, angle);
                }
                if (pt3.Y == clientRect.Height)
                {
                    DrawLatText(hdc, clientRect, pt3, pt, angle);
                }
            }

            // Same scheme as the loop above, but with the original lines running vertically, from
            // −3·height to +3·height at each x step. These lines are labelled through
            // DrawLongText.
            for (int i = 0; i <= clientRect.Width * 6 / space; i++)
            {
                int w = (int)(-3 * clientRect.Width + offx % space + i * space);
                Point pt1 = new Point(w, -3 * clientRect.Height);
                Point pt2 = new Point(w, 3 * clientRect.Height);
                Point pt = new Point((int)(pt1.X * cos0 - pt1.Y * sin0), (int)(pt1.X * sin0 + pt1.Y * cos0));
                Point pt3 = new Point((int)(pt2.X * cos0 - pt2.Y * sin0), (int)(pt2.X * sin0 + pt2.Y * cos0));

                AreaClip.Cohen_SuntherLand(ref pt, ref pt3, clientRect);
                GDI.MoveTo(hdc, pt.X, pt.Y);
                GDI.LineTo(hdc, pt3.X, pt3.Y);

                if (clientRect.Contains(pt) == false && clientRect.Contains(pt3) == false)
                {
                    continue;
                }
                if (pt.X == 0)
                {
                    DrawLongText(hdc, clientRect, pt, pt3, angle);
                }
                if (pt3.X == 0)
                {
                    DrawLongText(hdc, clientRect, pt3, pt, angle);
                }
                if (pt.Y == clientRect.Height)
                {
                    DrawLongText(hdc, clientRect, pt, pt3, angle);
                }
                if (pt3.Y == clientRect.Height)
                {
                    DrawLongText(hdc, clientRect, pt3, pt, angle);
                }
            }

            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen1);
        }


        /// <summary>
        /// 绘制交叉线的网格
        /// </summary>
        /// <param name="hdc">设备上下文</param>
        /// <param name="clientRect">客户矩形</param>
        /// <param name="space">间距</param>
        /// <param name="angle">倾角</param>
        protected void DrawCrossGrid(nint hdc, Rectangle clientRect, int space, double angle)
        {
            Color penColor = Color.Black;
            // Solid, zero-width black pen, selected once for every mark and restored after both
            // loops.
            int pen = GDI.CreatePen(0, 0, GDI.RGB(penColor.R, penColor.G, penColor.B));
            int nOld = GDI.SelectObject(hdc, pen);
            double sin0 = Math.Sin(Math.PI - angle);
            double cos0 = Math.Cos(Math.PI - angle);

            // Scroll offsets rotated with the same formula as the points, then used modulo the
            // spacing. The marks keep their place on the map as it pans.
            double offx = XOffSet * cos0 - YOffSet * sin0;
            double offy = XOffSet * sin0 + YOffSet * cos0;

            // Covers the same −3 to +3 extent as the dotted grid. The work is (H·6/space + 1) ×
            // (W·6/space + 1) nodes with two short strokes each, and marks outside the DC are
            // simply not visible.
            for (int hh = 0; hh <= clientRect.Height * 6 / space; hh++)
            {
                int h = (int)(-3 * clientRect.Height + offy % space + hh * space);
                for (int ww = 0; ww <= clientRect.Width * 6 / space; ww++)
                {
                    int w2 = (int)(-3 * clientRect.Width + offx % space + ww * space);

                    // Each node gets an 8-pixel horizontal stroke and an 8-pixel vertical stroke.
                    // Both are rotated as a pair, so the cross turns with the map.
                    Point pt1 = new Point(w2 - 4, h);
                    Point pt2 = new Point(w2 + 4, h);
                    Point ptk1 = new Point((int)(pt1.X * cos0 - pt1.Y * sin0), (int)(pt1.X * sin0 + pt1.Y * cos0));
                    Point ptk2 = new Point((int)(pt2.X * cos0 - pt2.Y * sin0), (int)(pt2.X * sin0 + pt2.Y * cos0));

                    GDI.MoveTo(hdc, ptk1.X, ptk1.Y);
                    GDI.LineTo(hdc, ptk2.X, ptk2.Y);

                    pt1 = new Point(w2, h - 4);
                    pt2 = new Point(w2, h + 4);
                    ptk1 = new Point((int)(pt1.X * cos0 - pt1.Y * sin0), (int)(pt1.X * sin0 + pt1.Y * cos0));
                    ptk2 = new Point((int)(pt2.X * cos0 - pt2.Y * sin0), (int)(pt2.X * sin0 + pt2.Y * cos0));

                    GDI.MoveTo(hdc, ptk1.X, ptk1.Y);
                    GDI.LineTo(hdc, ptk2.X, ptk2.Y);
                }
            }

            GDI.SelectObject(hdc, nOld);
            GDI.DeleteObject(pen);
        }




        /// <summary>
        /// 绘制纬度坐标
        /// </summary>
        /// <param name="hdc">设备上下文</param>
        /// <param name="clientRect">客户矩形</param>
        /// <param name="pt1">起始点</param>
        /// <param name="pt2">终止点</param>
        /// <param name="angle">倾角</param>
        protected void DrawLatText(nint hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            if (EnableCoordText == false)
            {
                return;
            }

            // Escapement is given in tenths of a degree, so the angle is converted to whole
            // degrees, multiplied by ten, and kept below 180°. Example: angle π/2 gives 90, which
            // becomes 900. The 12th argument changes with mNorthUp.
            int hFont = GDI.CreateFont(15, 0, (int)(180 * angle / Math.PI) * 10 % 1800, 0, 400, 0, 0, 0, 0, 0, 0,
                 mNorthUp ? 0 : 8, 32, "\x000b\x00b0\x0000\x008b\x008b\x005b\x00cb\x009b");
            int hOldFont = GDI.SelectObject(hdc, hFont);
            int oldAlign = GDI.SetTextAlign(hdc, 0);

            // The label value comes from the clipped end pt1, turned back into map coordinates.
            PointXY ptc = BB1npqJRI.ScreenToCoord(pt1);
            string sx = "";
            double dLat = 0.0;
            double dLon = 0.0;

            // The non-default coordinate type formats dNorth through ToFormatCoord and then adds a
            // sign-dependent suffix. The default type converts with BLtoxy and prints dLat with
            // two decimals, adding a suffix only when mNorthUp is false.
            if (CoordType != default(GridCoordType))
            {
                sx = ToFormatCoord(ptc.dNorth, default(CoordUnits), true);
                if (ptc.dNorth >= 0)
                {
                    sx = sx + ("\x00a1\x00e3");
                }
                else
                {
                    sx = sx + ("\x002d\x00a1\x00e3");
                }
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(ptc.dNorth, ptc.dEast, ref dLat, ref dLon);
                //绘制北等坐标
                sx = dLat.ToString("\x0023\x0023\x0030\x002e\x0030\x0030\x005d");
                if (!mNorthUp)
                {
                    sx = sx + ("\x00a1\x00e3");
                }
            }

            // On the left edge the text goes at x = 0. Top alignment (0) is used when the line
            // rises from pt1, and bottom alignment (8) when it falls, so the text stays beside the
            // line.
            if (pt1.X == 0)
            {
                if (pt1.Y > pt2.Y)
                {
                    oldAlign = GDI.SetTextAlign(hdc, 0);
                }
                else
                {
                    oldAlign = GDI.SetTextAlign(hdc, 8);
                }
                GDI.TextOut(hdc, 0, pt1.Y, sx, sx.Length);
            }

            // On the bottom edge the text is anchored at pt1. The alignment is chosen by whether
            // the line runs left or right of pt1.
            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X > pt2.X)
                {
                    oldAlign = GDI.SetTextAlign(hdc, 0);
                }
                else
                {
                    oldAlign = GDI.SetTextAlign(hdc, 8);
                }
                GDI.TextOut(hdc, pt1.X, pt1.Y, sx, sx.Length);
            }

            // Reselects the previous font before deleting the created one. A font must not be
            // deleted while it is still selected.
            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, hOldFont);
            GDI.DeleteObject(hFont);
        }


        /// <summary>
        /// 绘制经度坐标
        /// </summary>
        /// <param name="hdc">设备上下文</param>
        /// <param name="clientRect">矩形</param>
        /// <param name="pt1">起始点</param>
        /// <param name="pt2">终止点</param>
        /// <param name="angle">平面角</param>
        protected void DrawLongText(nint hdc, Rectangle clientRect, Point pt1, Point pt2, double angle)
        {
            if (EnableCoordText == false)
            {
                return;
            }

            // Adds 900 tenths of a degree, which is 90°, to the grid angle before taking it modulo
            // 1800, so longitude labels run at right angles to latitude labels. Example: angle 0
            // gives 900.
            int hFont = GDI.CreateFont(15, 0, ((int)(180 * angle / Math.PI) * 10 + 900) % 1800, 0, 400, 0, 0, 0, 0, 0, 0,
                 mNorthUp ? 0 : 8, 32, "\x000b\x00b0\x0000\x008b\x008b\x005b\x00cb\x009b");
            int hOldFont = GDI.SelectObject(hdc, hFont);
            int oldAlign = GDI.SetTextAlign(hdc, 8);

            PointXY ptc = BB1npqJRI.ScreenToCoord(pt1);
            string sx = ("");
            double dLat = 0.0;
            double dLon = 0.0;

            // Mirrors DrawLatText but uses dEast, flag false, and the projected dLon. It appends
            // different suffixes for positive and negative values.
            if (CoordType != default(GridCoordType))
            {
                sx = ToFormatCoord(ptc.dEast, default(CoordUnits), false);
                if (ptc.dEast >= 0)
                {
                    sx = sx + ("\x002d\x00a1\x00e3");
                }
                else
                {
                    sx = sx + ("\x005b\x0020\x00c5\x00b7");
                }
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(ptc.dNorth, ptc.dEast, ref dLat, ref dLon);
                //绘制东等坐标
                sx = dLon.ToString(("\x0023\x0023\x0030\x002e\x0030\x0030\x005d"));
                if (!mNorthUp)
                {
                    sx = sx + ("\x005b\x0020\x0050\x0035");
                }
            }

            // Same edge placement and alignment rules as DrawLatText.
            if (pt1.X == 0)
            {
                if (pt1.Y > pt2.Y)
                {
                    oldAlign = GDI.SetTextAlign(hdc, 0);
                }
                else
                {
                    oldAlign = GDI.SetTextAlign(hdc, 8);
                }
                GDI.TextOut(hdc, 0, pt1.Y, sx, sx.Length);
            }

            if (pt1.Y == clientRect.Height)
            {
                if (pt1.X > pt2.X)
                {
                    oldAlign = GDI.SetTextAlign(hdc, 0);
                }
                else
                {
                    oldAlign = GDI.SetTextAlign(hdc, 8);
                }
                GDI.TextOut(hdc, pt1.X, pt1.Y, sx, sx.Length);
            }

            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, hOldFont);
            GDI.DeleteObject(hFont);
        }




        /// <summary>
        /// 将经纬度值格式化为坐标字符串
        /// </summary>
        /// <param name="value">坐标值</param>
        /// <param name="unit">坐标单位</param>
        /// <param name="flag">是否为纬度</param>
        /// <returns></returns>
        public string ToFormatCoord(double value, CoordUnits unit, bool flag)
        {
            // Records the sign before taking the absolute value. The sign only chooses the suffix,
            // and all numeric parts are built from the magnitude.
            bool flags = (value < 0);

            value = Math.Abs(value);
            // Rounding to 10 decimals removes tiny floating-point error before the integer parts
            // are split off.
            value = Math.Round(value, 10);

            // Degree and minute format. If the minutes round to 60 at 8 decimals, they carry into
            // the degrees. Example: 30.9999999999 gives m ≈ 59.999999994, which rounds to 60, so
            // the result is d = 31 and m = 0.
            if (unit == CoordUnits.CoordUnits_DM)
            {
                int d = (int)value;
                double m = (value - d) * 60;
                if (Math.Round(m, 8) >= 60)
                {
                    d++;
                    m = 0;
                }
                // flag marks a latitude value. It adds a leading literal and picks the first
                // suffix pair; otherwise the second pair is used.
                if (flag)
                {
                    return "\x002d" + d.ToString() + "\x00c2" + m.ToString("\x0030\x0032\x005d") + "\x00b5"
                        + (flags ? "\x002d\x00a1\x00e3" : "\x00a1\x00e3");
                }
                return d.ToString() + "\x00c2" + m.ToString("\x0030\x0032\x005d") + "\x00b5"
                    + (flags ? "\x005b\x0020\x00c5\x00b7" : "\x005b\x0020\x0050\x0035");
            }

            // Degree, minute and second format. Seconds that round to 60 at 5 decimals carry into
            // the minutes, and 60 minutes then carry into the degrees. Example: 12.5 gives d = 12,
            // m = 30, s = 0.
            if (unit == CoordUnits.CoordUnits_DDD)
            {
                int d = (int)value;
                int m = (int)((value - d) * 60);
                double s = ((value - d) * 60 - m) * 60;
                if (Math.Round(s, 5) >= 60)
                {
                    m++;
                    s = 0;
                }
                if (m >= 60)
                {
                    d++;
                    m = 0;
                }
                if (flag)
                {
                    return "\x002d" + d.ToString() + "\x00c2" + m.ToString("\x0030\x0032\x005d") + "\x00b5" + s.ToString("\x0030\x0032\x002e\x0031\x005d")
                        + "\x00a1\x00e6" + (flags ? "\x002d\x00a1\x00e3" : "\x00a1\x00e3");
                }
                return d.ToString() + "\x00c2" + m.ToString("\x0030\x0032\x005d") + "\x00b5" + s.ToString("\x0030\x0032\x002e\x0031\x005d")
                    + "\x00a1\x00e6" + (flags ? "\x005b\x0020\x00c5\x00b7" : "\x005b\x0020\x0050\x0035");
            }

            // Any other unit formats the whole decimal value with one custom pattern. The latitude
            // and sign suffix rules are the same as above.
            if (flag)
            {
                return "\x002d" + value.ToString("\x0023\x002e\x0030\x0030\x0030\x0030\x0030\x0030\x0030\x0030\x002d\x005d\x00d4\x00c2") + "\x00c2"
                    + (flags ? "\x002d\x00a1\x00e3" : "\x00a1\x00e3");
            }
            return value.ToString("\x0023\x002e\x0030\x0030\x0030\x0030\x0030\x0030\x0030\x0030\x002d\x005d\x00d4\x00c2") + "\x00c2"
                + (flags ? "\x005b\x0020\x00c5\x00b7" : "\x005b\x0020\x0050\x0035");
        }


        /// <summary>
        /// 绘制十字标记的网格
        /// </summary>
        /// <param name="hdc">设备上下文</param>
        /// <param name="rect">客户矩形</param>
        /// <param name="space">间距</param>
        private void DrawCrossMarkGrid(nint hdc, Rectangle rect, int space)
        {
            // Draws an unrotated grid. Each node gets a short horizontal and vertical stroke, and
            // nodes are aligned to the scroll offsets modulo the spacing.
            Color penColor = Color.Black;
            int pen = GDI.CreatePen(0, 0, GDI.RGB(penColor.R, penColor.G, penColor.B));
            int oldPen = GDI.SelectObject(hdc, pen);

            for (int row = 0; row <= rect.Height / space; row++)
            {
                // Node positions start at the rectangle edge plus the offset remainder. Example:
                // top 0, YOffSet 130 and spacing 100 give rows at 30, 130, 230 and so on.
                int y = rect.Top + YOffSet % space + row * space;
                for (int col = 0; col <= rect.Width / space; col++)
                {
                    int x = rect.Left + XOffSet % space + col * space;
                    GDI.MoveTo(hdc, x - 4, y);
                    GDI.LineTo(hdc, x + 5, y);
                    GDI.MoveTo(hdc, x, y - 4);
                    GDI.LineTo(hdc, x, y + 5);
                    // Requests a bottom label at every node, and a left label once per row after
                    // the inner loop.
                    DrawBottomCoordText(hdc, rect, x);
                }
                DrawLeftCoordText(hdc, rect, y);
            }

            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen);
        }


        /// <summary>
        /// 绘制横竖线的网格
        /// </summary>
        /// <param name="hdc">设备上下文</param>
        /// <param name="rect">客户矩形</param>
        /// <param name="space">间距</param>
        private void DrawLineGrid(nint hdc, Rectangle rect, int space)
        {
            // Dotted pen (style 2), shared by all horizontal and vertical lines and restored
            // afterwards.
            int pen = GDI.CreatePen(2, 0, GDI.RGB(7, 7, 7));
            int oldPen = GDI.SelectObject(hdc, pen);

            for (int row = 0; row <= rect.Height / space; row++)
            {
                int y = rect.Top + YOffSet % space + row * space;
                GDI.MoveTo(hdc, rect.Left, y);
                GDI.LineTo(hdc, rect.Right, y);
                DrawLeftCoordText(hdc, rect, y);
            }

            // Columns start at 1 while rows start at 0, so the first offset column is not drawn
            // and not labelled.
            for (int col = 1; col <= rect.Width / space; col++)
            {
                int x = rect.Left + XOffSet % space + col * space;
                GDI.MoveTo(hdc, x, rect.Top);
                GDI.LineTo(hdc, x, rect.Bottom);
                DrawBottomCoordText(hdc, rect, x);
            }

            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen);
        }


        /// <summary>
        /// 在左边框绘制纬度坐标
        /// </summary>
        /// <param name="hdc">设备上下文</param>
        /// <param name="rect">客户矩形</param>
        /// <param name="y">屏幕纵坐标</param>
        private void DrawLeftCoordText(nint hdc, Rectangle rect, int y)
        {
            if (EnableCoordText == false)
            {
                return;
            }

            // Unrotated 15-pixel font, drawn with bottom alignment at the left edge of the
            // rectangle.
            int hFont = GDI.CreateFont(15, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "\x000b\x00b0\x0000\x008b\x008b\x005b\x00cb\x009b");
            int hOldFont = GDI.SelectObject(hdc, hFont);
            int oldAlign = GDI.SetTextAlign(hdc, 8);

            // The label value comes from the screen point on the left edge at this row, converted
            // by BB1npqJRI.ScreenToCoord.
            PointXY ptc = BB1npqJRI.ScreenToCoord(new Point(rect.Left, y));
            string sx = "";
            double dLat = 0.0;
            double dLon = 0.0;

            if (CoordType != default(GridCoordType))
            {
                sx = ToFormatCoord(ptc.dNorth, default(CoordUnits), true);
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(ptc.dNorth, ptc.dEast, ref dLat, ref dLon);
                sx = dLat.ToString("\x0023\x0023\x0030\x002e\x0030\x0030\x005d");
            }

            GDI.TextOut(hdc, rect.Left, y, sx, sx.Length);
            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, hOldFont);
            GDI.DeleteObject(hFont);
        }


        /// <summary>
        /// 在下边框绘制经度坐标
        /// </summary>
        /// <param name="hdc">设备上下文</param>
        /// <param name="rect">客户矩形</param>
        /// <param name="x">屏幕横坐标</param>
        private void DrawBottomCoordText(nint hdc, Rectangle rect, int x)
        {
            if (EnableCoordText == false)
            {
                return;
            }

            // Escapement 900 turns the text 90°, so longitude labels run vertically up from the
            // bottom edge.
            int hFont = GDI.CreateFont(15, 0, 900, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "\x000b\x00b0\x0000\x008b\x008b\x005b\x00cb\x009b");
            int hOldFont = GDI.SelectObject(hdc, hFont);
            int oldAlign = GDI.SetTextAlign(hdc, 8);

            // Samples the map coordinate at the bottom edge under column x. Only the east or
            // longitude part is printed.
            PointXY ptc = BB1npqJRI.ScreenToCoord(new Point(x, rect.Bottom));
            string sx = "";
            double dLat = 0.0;
            double dLon = 0.0;

            if (CoordType != default(GridCoordType))
            {
                sx = ToFormatCoord(ptc.dEast, default(CoordUnits), false);
            }
            else
            {
                HiMaxSys.CurrentCoord.BLtoxy(ptc.dNorth, ptc.dEast, ref dLat, ref dLon);
                sx = dLon.ToString("\x0023\x0023\x0030\x002e\x0030\x0030\x005d");
            }

            GDI.TextOut(hdc, x, rect.Bottom, sx, sx.Length);
            GDI.SetTextAlign(hdc, oldAlign);
            GDI.SelectObject(hdc, hOldFont);
            GDI.DeleteObject(hFont);
        }
    }
}
