/*
 * Renders a map mark at a northing/easting position as a navigation symbol with optional text.
 * Draw converts the position to pixels through the layer and skips marks whose centre falls
 * outside the layer's pixel area. Types 90 and 91 are drawn with GDI+, types below 90 are handed
 * to NavFlag, and the message and selection brackets are drawn with raw GDI on the same hdc. Draw
 * sets the inherited shown flag that the point Select checks, so a point hit-test succeeds only
 * after a draw that placed the mark on screen. Scale enlarges the symbol, text and hit box
 * together.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using HCollector;
using Collector;
using WindowsAPI;

namespace SurveyLib
{
    /// <summary>
    /// 实地标记点（“十”字的中间增加一个圆和斜十字）
    /// </summary>
    public partial class MarkPoint : Mark
    {
        /// <summary>
        /// Map coordinate read through dNorth and dEast, converted to pixels on every draw and
        /// point test.
        /// </summary>
        private PointXY _position;
        /// <summary>
        /// 90 and 91 pick the GDI+ symbols and values below 90 go to NavFlag; any other value draws
        /// only text and brackets.
        /// </summary>
        private UInt32 _markType;
        private String _message;
        /// <summary>
        /// Packed RGB integer, converted to a Color for GDI+ and passed unchanged to GDI
        /// SetTextColor.
        /// </summary>
        private int _markColor;
        /// <summary>
        /// Multiplies symbol radius (15 px at 1), font height (16 px at 1) and hit box; hit test
        /// and brackets truncate it to int, so 1.5 acts as 1 there.
        /// </summary>
        private Double _scale;

        public PointXY Position
        {
            get { return _position; }
            set { _position = value; }
        }
        public UInt32 MarkType
        {
            get { return _markType; }
            set { _markType = value; }
        }
        /// <summary>
        /// 类构造函数
        /// </summary>
        public MarkPoint()
            : base() { _isDisplay = true; }
        /// <summary>
        /// 显示信息
        /// </summary>
        public String Message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public Int32 MarkColor
        {
            get { return _markColor; }
            set { _markColor = value; }
        }
        /// <summary>
        /// 比例
        /// </summary>
        public Double Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        public override void Draw(IntPtr hdc, CoordinateLayer coord)
        {
            if (!this._isDisplay)
            {
                // Returning here skips the reset below, so _isShown keeps whatever the last draw
                // left.
                return;
            }
            // Cleared first so every early return leaves the mark unhittable by point.
            this._isShown = false;
            // The layer must be a ChartLayer; the visible area spans LayerSize from the origin.
            Rectangle rc = new Rectangle(new Point(0, 0), ((ChartLayer)coord).LayerSize);

            Point pt = coord.CoordToScreen(this._position);
            // Only the centre is tested, so a mark just off the edge is skipped even if its symbol
            // would partly show.
            if (!rc.Contains(pt))
            {
                return;
            }
            // The Graphics is disposed in the finally before the GDI text and NavFlag calls reuse
            // the same hdc.
            Graphics gs = Graphics.FromHdc(hdc);
            try
            {
                switch (this._markType)
                {
                    case 90:
                        this.DrawNavMark(gs, HCollector.FunctionClass.ConvertTools.RgbToColor(this._markColor), (float)Scale, pt);
                        break;
                    case 91:
                        this.DrawNavMarkWhite(gs, HCollector.FunctionClass.ConvertTools.RgbToColor(this._markColor), (float)Scale, pt);
                        break;
                }
            }
            finally
            {
                if (gs != null)
                {
                    gs.Dispose();
                }
            }

            // Text is drawn for every type, after the GDI+ symbol, so it lies on top of it.
            this.DrawTopText(hdc, this._markColor, (float)this._scale, pt);
            if (this._markType < 90)
            {
                NavFlag.DrawNavMark(hdc, this._markType, pt, this._markColor, this._scale);
            }
            if (this._isSelected)
            {
                this.drawNavMarkScale(hdc, pt, (int)this.Scale);
            }
            this._isShown = true;
        }
        public override bool Select(Point pt, CoordinateLayer coord)
        {
            // Depends on _isShown from the latest Draw, so hidden or off-screen marks are never
            // hit.
            if (!this.IsShown) return false;
            Point pt1 = coord.CoordToScreen(this._position);
            int t =(int)this._scale;
            Rectangle rect = new Rectangle();
            // Box of 20*t pixels centred on the mark; at scale 2 and screen point (100,100) it is
            // (80,80,40,40). A scale below 1 truncates t to 0, giving an empty box that contains
            // nothing.
            rect = new System.Drawing.Rectangle(pt1.X - 10 * t, pt1.Y - 10 * t, 20 * t, 20 * t);
            return rect.Contains(pt);
        }

        public override bool Select(Rectangle rect, CoordinateLayer coord)
        {
            // Unlike the point test, this ignores _isShown and scale; only the centre must lie
            // inside.
            Point pt = coord.CoordToScreen(this._position);
            return rect.Contains(pt);
        }

        public override AreaRect GetAreaRect(CoordinateLayer coord)
        {
            // Extent of a point is degenerate: all four edges equal the position, and the layer
            // argument is not used.
            AreaRect rt = new AreaRect();
            rt.ToNorth = rt.ToSouth = this._position.dNorth;
            rt.ToWest = rt.ToEast = this._position.dEast;
            return rt;
        }

        public override Mark Clone()
        {
            // Copies colour, type, message and scale into a fresh MarkPoint, whose constructor
            // makes it displayable.
            Mark mark = new MarkPoint();
            ((MarkPoint)mark)._markColor = this._markColor;
            ((MarkPoint)mark)._markType = this._markType;
            ((MarkPoint)mark)._message = this._message;
            ((MarkPoint)mark)._scale = this._scale;
            return mark;
        }
        private void DrawNavMark(Graphics gs, Color cr, float scale, Point pt)
        {
            Pen pen = new Pen(cr);
            // Crosshair 30*scale long each way plus a circle of radius 15*scale; at scale 1 around
            // (50,50) the horizontal line runs from x 35 to 65.
            gs.DrawLine(pen, new PointF(pt.X - 15.0f * scale, pt.Y), new PointF(pt.X + 15.0f * scale, pt.Y));
            gs.DrawLine(pen, new PointF(pt.X, pt.Y - 15.0f * scale), new PointF(pt.X, pt.Y + 15.0f * scale));
            gs.DrawEllipse(pen, (float)pt.X - 15.0f * scale, (float)pt.Y - 15.0f * scale, 30.0f * scale, 30.0f * scale);
            pen.Dispose();
        }
        private void DrawNavMarkWhite(Graphics gs, Color cr, float scale, Point pt)
        {
            Pen pen = new Pen(cr);
            gs.DrawEllipse(pen, (float)pt.X - 15.0f * scale, (float)pt.Y - 15.0f * scale, 30.0f * scale, 30.0f * scale);
            pen.Dispose();
            // Black diagonal-cross hatch over a transparent background, so the map stays visible
            // between the lines.
            Brush bs = new HatchBrush(HatchStyle.DiagonalCross, Color.Black, Color.Transparent);
            gs.FillEllipse(bs, (float)pt.X - 15.0f * scale, (float)pt.Y - 15.0f * scale, 30.0f * scale, 30.0f * scale);
                        
            bs.Dispose();
        }
        private void DrawTopText(IntPtr hdc, Int32 color, float scale, Point pt)
        {
            int fontHandle;
            int curBkMode;
            int curFontHandle;
            int curTextColor;
            RECT rect;
            // Null or empty message draws nothing and creates no font.
            if (this.Message == null) return;
            if (this.Message == "") return;

            fontHandle = GDI.CreateFont((int)(16.0f * scale), 0, "Arial");

            curFontHandle = GDI.SelectObject(hdc, fontHandle);
            // Background mode 1 is TRANSPARENT, so text leaves the map behind it visible.
            curBkMode = GDI.SetBkMode(hdc, 1);
            curTextColor = GDI.SetTextColor(hdc, color);
            rect = new RECT();
            rect.Left = rect.Right = pt.X;
            rect.Top = rect.Bottom = pt.Y;
            // Zero-size rectangle at the mark point; flags 288 are DT_SINGLELINE with DT_NOCLIP,
            // so the text starts at the point and is not clipped.
            GDI.DrawText(hdc, this.Message, StringStream.GetByteCount(this.Message), ref rect, 288);
            // Previous colour, mode and font are restored before the created font is deleted, so
            // it is no longer selected when freed.
            GDI.SetTextColor(hdc, curTextColor);
            GDI.SetBkMode(hdc, curBkMode);
            GDI.SelectObject(hdc, curFontHandle);
            GDI.DeleteObject(fontHandle);
        }
        private void drawNavMarkScale(IntPtr hdc, Point pt, int scale)
        {
            int pen;
            int oldPen;
            // Solid blue pen, one pixel wide.
            pen = GDI.CreatePen(0, 1, GDI.RGB(0, 0, 255));
            oldPen = GDI.SelectObject(hdc, pen);

            // Four L-shaped corner brackets at 10*scale from centre with 5*scale arms; at scale 2
            // around (100,100) the top-left one runs from (80,90) to (80,80) to (90,80).
            GDI.MoveTo(hdc, pt.X - 10 * scale, pt.Y - 5 * scale);
            GDI.LineTo(hdc, pt.X - 10 * scale, pt.Y - 10 * scale);
            GDI.LineTo(hdc, pt.X - 5 * scale, pt.Y - 10 * scale);

            GDI.MoveTo(hdc, pt.X + 10 * scale, pt.Y - 5 * scale);
            GDI.LineTo(hdc, pt.X + 10 * scale, pt.Y - 10 * scale);
            GDI.LineTo(hdc, pt.X + 5 * scale, pt.Y - 10 * scale);

            GDI.MoveTo(hdc, pt.X - 10 * scale, pt.Y + 5 * scale);
            GDI.LineTo(hdc, pt.X - 10 * scale, pt.Y + 10 * scale);
            GDI.LineTo(hdc, pt.X - 5 * scale, pt.Y + 10 * scale);

            GDI.MoveTo(hdc, pt.X + 10 * scale, pt.Y + 5 * scale);
            GDI.LineTo(hdc, pt.X + 10 * scale, pt.Y + 10 * scale);
            GDI.LineTo(hdc, pt.X + 5 * scale, pt.Y + 10 * scale);

            // Old pen reselected before the created pen is deleted.
            GDI.SelectObject(hdc, oldPen);
            GDI.DeleteObject(pen);
        }
        
    }
}
