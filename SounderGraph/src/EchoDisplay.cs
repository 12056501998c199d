/*
 * Draws a scrolling echo-sounder display in a PictureBox through GDI memory bitmaps: a wave layer
 * where queued WaveData frames become columns of hardness-coloured echo pixels with track-gate,
 * heave, bottom, draft, grid and event-mark overlays, and a ruler strip on the right with depth
 * ticks, the newest echo profile and its depth read-out. AddFrame feeds an unpainted queue and a
 * history capped to the canvas width. OnPaint repeats or merges the queued frames by FrameSpeed,
 * scrolls the wave bitmap by FrameWidth per column, plots the new columns and overlays, redraws
 * the ruler, empties the queue and copies both bitmaps to the screen. Depths and the overlay
 * values share RulerRange's scale, shown divided by 100 as metres or converted to feet. A change
 * of RulerRange or of the control size rebuilds the tick list and replots the whole history.
 * RefreshAllWave2 does such a replot on a separate thread into a second memory DC, which it copies
 * to the screen itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

using System.Threading;

using SounderCollection;
using WindowsAPI;
using RendaTo;
using QUADATIA.TalsaTec.SounderCollection;
using System.Drawing;
using System.Windows.Forms;

namespace SounderGraph._1.WaveImage
{
    public partial class EchoDisplay : PictureBox
    {
        #region GDI 相关函数
        /// <summary>
        /// Direct gdi32 import used to set single pixels in the memory DCs; each echo sample and
        /// the per-column overlay lines are drawn through it.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern bool SetPixelV(nint hdc, int X, int Y, int crColor);

        private const int PS_SOLID = 0;
        private const int TRANSPARENT = 1;
        private const int TA_BOTTOM = 8;
        private const int DT_CALCRECT = 1024;
        private const int SRCCOPY = 0xCC0020;

        /// <summary>
        /// Converts a Color to the integer colour value the GDI wrapper calls take, delegating to
        /// the shared FunctionCollection helper; used for brushes and SetPixelV.
        /// </summary>
        private static int ColorToGdi(Color color)
        {
            return global::SounderCollection._3.FunctionClass.FunctionCollection.ColorToGDIColor(color);
        }
        #endregion

        private const string DepthValidText = "";
        private const string DepthInvalidText = "";

        /// <summary>
        /// 测深点标记是否显示
        /// </summary>
        private bool markEnable;
        /// <summary>
        /// 测深点标记的颜色
        /// </summary>
        private Color markColor;
        /// <summary>
        /// 测深点标记的字体
        /// </summary>
        private Font markFont;
        /// <summary>
        /// 追踪门标记相关变量
        /// </summary>
        private bool trackGateLineEnable;
        private Color trackGateLineColor;
        /// <summary>
        /// 升沉标记相关变量
        /// </summary>
        private bool heaveLineEnable;
        private Color heaveLineColor;
        /// <summary>
        /// 海底曲线相关变量
        /// </summary>
        private bool bottomLineEnable;
        private Color bottomLineColor;
        /// <summary>
        /// 其他海底标记相关变量
        /// </summary>
        private bool bottomLineOtherEnable;
        private Color bottomLineOtherColor;
        /// <summary>
        /// 吃水标记相关变量
        /// </summary>
        private bool draftLineEnable;
        private Color draftLineColor;
        /// <summary>
        /// 标尺网格相关变量
        /// </summary>
        private bool rulerGridLineEnable;
        private Color rulerGridLineColor;
        /// <summary>
        /// 波形显示相关变量
        /// </summary>
        private bool waveLineEnable;
        private Color waveLineColor;

        /// <summary>
        /// 已绘制的帧计数
        /// </summary>
        private int frameCount;
        /// <summary>
        /// 新到达、尚未绘制的波形缓冲
        /// </summary>
        private List<WaveData> newFrameList;
        /// <summary>
        /// 画布上显示的波形缓冲
        /// </summary>
        private List<WaveData> frameList;

        /// <summary>
        /// 打印实例
        /// </summary>
        public USBPrintControl printDataFusion;

        /// <summary>
        /// 刷新线程
        /// </summary>
        private Thread refreshThread;
        /// <summary>
        /// Snapshot of frameList taken by RefreshAllWave2 on the calling thread and read by
        /// RefreshThreadProc on the refresh thread.
        /// </summary>
        private WaveData[] refreshData;


        /// <summary>
        /// 标尺量程
        /// </summary>
        private Range rulerRange;
        /// <summary>
        /// 标尺刻度
        /// </summary>
        private List<RulerMark> rulerMarkList;

        /// <summary>
        /// 标尺层的尺寸以及位置
        /// </summary>
        private Rectangle rectLayerRuler;
        /// <summary>
        /// 标尺层内存设备
        /// </summary>
        private nint rulerMemoryDC;
        /// <summary>
        /// GDI bitmap handle selected into rulerMemoryDC; the RectLayerRuler setter replaces it
        /// with one of the new size and deletes the old one.
        /// </summary>
        private int rulerBitmap;
        private Color backMapColorRuler;
        /// <summary>
        /// Solid brush of BackMapColorRuler, used by RefreshBackMapRuler to clear the ruler bitmap
        /// before the ticks are drawn.
        /// </summary>
        private int rulerBrush;
        private bool showRuler;
        private Color rulerScaleColor;
        private Color rulerTextColor;
        private Unit rulerUnit;

        /// <summary>
        /// 构造函数，初始化缓冲、打印实例以及各绘图层
        /// </summary>
        public EchoDisplay()
        {
            // newFrameList holds frames not yet painted and is emptied by each OnPaint; frameList
            // keeps the history, capped by AddFrame at one frame per FrameWidth columns, and is
            // what RefreshAllWave replots after a range or size change.
            newFrameList = new List<WaveData>();
            frameList = new List<WaveData>();
            // The print object receives the ruler range from the RulerRange setter, the queued
            // frames from AddFrame and labelled marks from DrawMark, so it has to exist before
            // InitRulerLayer assigns the range.
            printDataFusion = new USBPrintControl();
            // Both must be nonzero before any layer is drawn: FrameWidth divides the canvas width
            // in AddFrame and multiplies the scroll distance in every refresh.
            frameSpeed = 1;
            frameWidth = 1;
            InitializeControl(this);
            // Hooks the GDI cleanup in Dispose to the control's Disposed event, because that
            // Dispose hides rather than overrides the base method and would not run from the
            // component's own disposal.
            Disposed += (s, e) => Dispose();
            // A screen Graphics supplies the HDC from which the compatible memory DCs and bitmaps
            // of all layers are created.
            System.Drawing.Graphics G = CreateGraphics();
            try
            {
                var hdc = G.GetHdc();
                // The wave layer is created first because the RulerRange assignment inside
                // InitRulerLayer calls RefreshAllWave, which fills waveMemoryDC; InitAssistLayer
                // only sets overlay flags and colours, so it can run last.
                InitWaveLayer(hdc);
                InitRulerLayer(hdc);
                InitAssistLayer(hdc);
                // The HDC is released before the Graphics is disposed in finally; the memory DCs
                // and bitmaps made from it are separate GDI objects and stay in use afterwards.
                G.ReleaseHdc();
            }
            finally
            {
                if (G != null) G.Dispose();
            }
        }

        /// <summary>
        /// 释放绘图资源
        /// </summary>
        public new void Dispose()
        {
            // Deletes both wave DCs and the ruler DC along with their bitmaps and brushes, then
            // zeroes every handle so InvalidateWaveLayer, InvalidateWaveLayerEx and
            // InvalidateRulerLayer, which test their DC for zero, stop copying.
            WindowsAPI.GDI.DeleteDC(waveMemoryDC);
            WindowsAPI.GDI.DeleteDC(waveMemoryDCEx);
            WindowsAPI.GDI.DeleteObject(waveBitmap);
            WindowsAPI.GDI.DeleteObject(waveBitmapEx);
            WindowsAPI.GDI.DeleteObject(waveBrush);
            WindowsAPI.GDI.DeleteDC(rulerMemoryDC);
            WindowsAPI.GDI.DeleteObject(rulerBitmap);
            WindowsAPI.GDI.DeleteObject(rulerBrush);
            waveMemoryDC = waveMemoryDCEx = rulerMemoryDC = IntPtr.Zero;
            waveBitmap = waveBitmapEx = waveBrush = rulerBitmap = rulerBrush = 0;
        }

        #region 标尺层刷新
        /// <summary>
        /// Draws a one-line depth read-out at the top-left corner of the given DC in black on light
        /// blue, built from the resource prefix, the depth and the metre or foot suffix.
        /// </summary>
        protected void DrawDepthText(nint hdc, WaveData data)
        {
            var Str = new StringBuilder();
            Str.Append(Properties.Resources.DepthPrefix);
            if (RulerUnit == Unit.Meter)
            {
                // DepthOutput is kept in hundredths of a metre: 1234 is shown as 12.34 m, or as
                // 1234 × 3.281 / 100 = 40.49 ft in the other branch.
                Str.Append(((double)data.DepthOutput / 100).ToString("0.00"));
                Str.Append(Properties.Resources.MeterSuffix);
            }
            else
            {
                Str.Append((data.DepthOutput * 3.281 / 100).ToString("0.00"));
                Str.Append(Properties.Resources.FootSuffix);
            }
            if (data.DepthValid)
            {
                Str.Append(DepthValidText);
            }
            else
            {
                Str.Append(DepthInvalidText);
            }
            var Text = Str.ToString();
            // TextOut is given the byte count of the text in the default encoding as its length,
            // the same convention DrawMark and DrawDepthInRuler use.
            var TextLength = Encoding.Default.GetByteCount(Text);

            // The font is created per call, selected, and deleted at the end after the previous
            // font, text colour and background colour are restored, so the DC's state is left as
            // it was found.
            var hFont = WindowsAPI.GDI.CreateFont(22, 0, 0, 0, 700, 0, 0, 0, 0, 0, 0, 0, 32, "微软雅黑");
            var OldFont = WindowsAPI.GDI.SelectObject(hdc, hFont);

            var OldColor = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(Color.Black.R, Color.Black.G, Color.Black.B));
            var OldBkColor = WindowsAPI.GDI.SetBkColor(hdc, WindowsAPI.GDI.RGB(Color.LightBlue.R, Color.LightBlue.G, Color.LightBlue.B));
            WindowsAPI.GDI.TextOut(hdc, 0, 0, Text, TextLength);

            WindowsAPI.GDI.SetBkColor(hdc, OldBkColor);
            WindowsAPI.GDI.SetTextColor(hdc, OldColor);
            WindowsAPI.GDI.SelectObject(hdc, OldFont);
            WindowsAPI.GDI.DeleteObject(hFont);
        }

        /// <summary>
        /// 绘制水下点标记
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="offset"></param>
        /// <param name="data"></param>
        protected void DrawMark(nint hdc, int offset, WaveData data)
        {
            // Three guards: marks must be enabled, the frame flagged as a mark point, and
            // EventMark non-null. The line then spans the full wave-layer height at the given
            // column; an empty EventMark stops after it, with no label and no print notification.
            if (!markEnable) return;
            if (data.IsMarkPoint == false) { return; }
            if (data.EventMark == null) { return; }

            var RedPen = WindowsAPI.GDI.CreatePen(PS_SOLID, 0, WindowsAPI.GDI.RGB(markColor.R, markColor.G, markColor.B));
            var OldPen = WindowsAPI.GDI.SelectObject(hdc, RedPen);
            var OldPoint = new WindowsAPI.POINTAPI();
            WindowsAPI.GDI.MoveToEx(hdc, offset, 0, ref OldPoint);
            WindowsAPI.GDI.LineTo(hdc, offset, RectLayerWave.Height);
            WindowsAPI.GDI.SelectObject(hdc, OldPen);
            WindowsAPI.GDI.DeleteObject(RedPen);

            if (data.EventMark == "") { return; }

            //向打印线程发送数据
            printDataFusion.MarkData = data;

            // Escapement 900 is in tenths of a degree, so the label is rotated 90 degrees and,
            // with bottom alignment at y = RectLayerWave.Height, starts at the bottom edge of the
            // column; the transparent background mode keeps the echoes behind it visible.
            var RedFont = WindowsAPI.GDI.CreateFont(15, 0, 900, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "微软雅黑");
            var OldFont = WindowsAPI.GDI.SelectObject(hdc, RedFont);
            var Align = WindowsAPI.GDI.SetTextAlign(hdc, TA_BOTTOM);
            var OldMode = WindowsAPI.GDI.SetBkMode(hdc, TRANSPARENT);
            var OldColor = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(markColor.R, markColor.G, markColor.B));

            WindowsAPI.GDI.TextOut(hdc, offset, RectLayerWave.Height, data.EventMark,
                Encoding.Default.GetByteCount(data.EventMark));

            // Restores text colour, background mode, alignment and font before deleting the font,
            // which GDI will not delete while it is still selected into the DC.
            WindowsAPI.GDI.SetTextColor(hdc, OldColor);
            WindowsAPI.GDI.SetBkMode(hdc, OldMode);
            WindowsAPI.GDI.SetTextAlign(hdc, Align);
            WindowsAPI.GDI.SelectObject(hdc, OldFont);
            WindowsAPI.GDI.DeleteObject(RedFont);
        }
        /// <summary>
        /// 绘制追踪门线
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="offset"></param>
        /// <param name="data"></param>
        protected void DrawTrackGateLine(nint hdc, int offset, double scale, WaveData data)
        {
            if (!trackGateLineEnable) return;
            if (data.Gate.Max - data.Gate.Min <= 0) { return; }
            // Gate limits map to rows with the same offset-and-scale rule as the other overlays:
            // RulerRange 0..1000 on a 500-pixel layer gives scale 0.5, so a gate of 200..400 marks
            // rows 100 and 200. Each limit is a one-pixel row repeated across the FrameWidth
            // columns starting at offset.
            var Start = (int)Math.Round((data.Gate.Min - RulerRange.Min) * scale);
            var End = (int)Math.Round((data.Gate.Max - RulerRange.Min) * scale);

            for (int i = 0; i < FrameWidth; i++)
            {
                SetPixelV(hdc, offset + i, Start, WindowsAPI.GDI.RGB(trackGateLineColor.R, trackGateLineColor.G, trackGateLineColor.B));
                SetPixelV(hdc, offset + i, End, WindowsAPI.GDI.RGB(trackGateLineColor.R, trackGateLineColor.G, trackGateLineColor.B));
            }
        }
        /// <summary>
        /// 绘制升沉线
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="offset"></param>
        /// <param name="data"></param>
        protected void DrawHeaveLine(nint hdc, int offset, double scale, WaveData data)
        {
            if (heaveLineEnable == false) { return; }
            // Heave is plotted as a raw value on the ruler scale, one pixel high and FrameWidth
            // wide; with scale 0.5 and RulerRange.Min 0, a heave of 30 lands on row 15.
            var position = (int)Math.Round((data.Heave - RulerRange.Min) * scale);
            for (var i = 0; i < FrameWidth; i++)
            {
                SetPixelV(hdc, offset + i, position, WindowsAPI.GDI.RGB(heaveLineColor.R, heaveLineColor.G, heaveLineColor.B));
            }
        }
        /// <summary>
        /// 绘制水深标记
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="offset"></param>
        /// <param name="data"></param>
        protected void DrawBottomLine(nint hdc, int offset, double scale, WaveData data)
        {
            if (bottomLineEnable == false) { return; }
            // Only the Y of DepthToPosition is used; the column comes from offset. DepthOutput is
            // placed as given, without the sound-velocity, draft and heave adjustment the echo
            // pixels get, and the line is two rows thick (position.Y and position.Y + 1).
            var position = DepthToPosition(data.DepthOutput);
            for (var i = 0; i < FrameWidth; i++)
            {
                for (var j = 0; j < 2; j++)
                {
                    SetPixelV(hdc, offset + i, position.Y + j, WindowsAPI.GDI.RGB(bottomLineColor.R, bottomLineColor.G, bottomLineColor.B));
                }
            }
        }

        protected void DrawOtherBottomLine(nint hdc, int offset, double scale, WaveData data)
        {
        }
        /// <summary>
        /// 绘制吃水符号
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="offset"></param>
        /// <param name="data"></param>
        protected void DrawDraftLine(nint hdc, int offset, double scale, WaveData data)
        {
            if (draftLineEnable == false) { return; }
            // Draft maps to a one-pixel row the same way as heave; a draft of 80 with scale 0.5
            // and Min 0 gives row 40.
            var startoffset = (int)Math.Round((data.Draft - RulerRange.Min) * scale);
            for (var i = 0; i < FrameWidth; i++)
            {
                SetPixelV(hdc, offset + i, startoffset, WindowsAPI.GDI.RGB(draftLineColor.R, draftLineColor.G, draftLineColor.B));
            }
        }
        /// <summary>
        /// 绘制标尺网格线（虚线）
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="offset"></param>
        /// <param name="data"></param>
        protected void DrawRulerGridLine(nint hdc, int offset, double scale, WaveData data)
        {
            if (rulerGridLineEnable == false) { return; }
            // Produces the dash pattern: FrameCount advances once per column drawn by the array
            // overload of RefreshBackMapAssist, so columns whose count modulo 8 is 0 to 3 get dots
            // and 4 to 7 stay empty.
            if (FrameCount % 8 >= 4) { return; }

            for (int i = 0; i < RulerMarkList.Count; i++)
            {
                if (RulerMarkList[i].type != MarkType.MainScale)
                {
                    continue;
                }
                // Only main-scale ticks get grid dots, one pixel at the offset column. Tick
                // offsets are ruler-layer rows reused on the wave layer; they line up because
                // OnSizeChanged gives both layers the client height.
                SetPixelV(hdc, offset, RulerMarkList[i].offset, WindowsAPI.GDI.RGB(rulerGridLineColor.R, rulerGridLineColor.G, rulerGridLineColor.B));
            }

        }

        /// <summary>
        /// 绘制波形在标尺层
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="data"></param>
        protected void DrawWaveInRuler(nint hdc, WaveData data)
        {
            if (waveLineEnable == false) { return; }
            // Draws the newest frame's echo profile on the ruler strip: each element becomes a
            // point whose X grows with hardness and whose Y is its adjusted depth, all joined by
            // one polyline.
            var scale = RectLayerRuler.Height / (double)(RulerRange.Max - RulerRange.Min);
            // Hardness 64 reaches the full ruler width: with a 40-pixel ruler len is 0.625, so
            // hardness 32 gives X = 20.
            var len = RectLayerRuler.Width / 64.0;
            var ptList = new List<Point>();

            for (var i = 0; i < data.ElementList.Length; i++)
            {
                Point p = new Point();
                p.X = (int)(data.ElementList[i].Hardness * len);
                // Same depth adjustment as the wave layer, scaled to the ruler height: Depth 1000,
                // SoundVelocity 1530, Draft 50 and Heave 10 give 1000 × 1530 / 1500 + 50 − 10 =
                // 1060 before RulerRange.Min is subtracted and the scale applied.
                p.Y = (int)((data.ElementList[i].Depth * data.SoundVelocity / 1500.0 + data.Draft - data.Heave - RulerRange.Min) * scale);
                if (i > 1)
                {
                    // From the third element on, a depth jump of more than 1 between neighbours is
                    // bridged by two points at X = 0, one at the previous point's row and one at
                    // the new row, so the outline returns to the axis across the gap.
                    if ((data.ElementList[i].Depth - data.ElementList[i - 1].Depth) > 1)
                    {
                        //深度不连续时，先回到零点再继续
                        ptList.Add(new Point(0, ptList[ptList.Count - 1].Y));
                        ptList.Add(new Point(0, p.Y));
                    }
                }
                ptList.Add(p);
            }
            // With fewer than two points nothing is drawn; otherwise points at X = 0 are added
            // before the first and after the last, so the outline starts and ends on the left
            // edge.
            if (ptList.Count < 2) { return; }
            ptList.Insert(0, new Point(0, ptList[0].Y));
            ptList.Add(new Point(0, ptList[ptList.Count - 1].Y));

            var PenColor = WindowsAPI.GDI.RGB(waveLineColor.R, waveLineColor.G, waveLineColor.B);
            var Pen = WindowsAPI.GDI.CreatePen(PS_SOLID, 1, PenColor);
            var OldPen = WindowsAPI.GDI.SelectObject(hdc, Pen);
            var OldPoint = new WindowsAPI.POINTAPI();
            WindowsAPI.GDI.MoveToEx(hdc, 1, 0, ref OldPoint);
            WindowsAPI.GDI.Polyline(hdc, ptList.ToArray(), ptList.Count);

            WindowsAPI.GDI.SelectObject(hdc, OldPen);
            WindowsAPI.GDI.DeleteObject(Pen);

            // The depth line and number are drawn after the profile so they sit on top of it.
            DrawDepthInRuler(hdc, data);
        }



        /// <summary>
        /// 绘制深度数字在标尺层
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="data"></param>
        protected void DrawDepthInRuler(nint hdc, WaveData data)
        {
            if (waveLineEnable == false) { return; }
            var scale = RectLayerRuler.Height / (double)(RulerRange.Max - RulerRange.Min);
            // Row of DepthOutput on the ruler scale; a blue line is drawn across the ruler there
            // and the number is placed just above it.
            var TxtOffset = (int)((data.DepthOutput - RulerRange.Min) * scale);

            //在深度处画一条线
            var LinePen = WindowsAPI.GDI.CreatePen(PS_SOLID, 1, WindowsAPI.GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            var OldPen = WindowsAPI.GDI.SelectObject(hdc, LinePen);
            var OldPoint = new WindowsAPI.POINTAPI();
            WindowsAPI.GDI.MoveToEx(hdc, 1, TxtOffset, ref OldPoint);
            WindowsAPI.GDI.LineTo(hdc, RectLayerRuler.Width, TxtOffset);
            WindowsAPI.GDI.SelectObject(hdc, OldPen);
            WindowsAPI.GDI.DeleteObject(LinePen);

            var StringBuff = new StringBuilder();
            if (RulerUnit == Unit.Meter)
            {
                StringBuff.Append((data.DepthOutput / 100.0).ToString("0.00"));
            }
            else
            {
                StringBuff.Append((data.DepthOutput * 3.281 / 100).ToString("0.00"));
            }
            if (data.DepthValid == false)
            {
                StringBuff.Append(DepthInvalidText);
            }
            var Text = StringBuff.ToString();
            var StringBuffLen = Encoding.Default.GetByteCount(Text);

            //计算文字所需的区域
            var TextRect = new WindowsAPI.RECT();
            // DT_CALCRECT makes DrawText only measure the text with the font currently selected in
            // the DC, filling TextRect without drawing anything.
            WindowsAPI.GDI.DrawText(hdc, Text, Text.Length, ref TextRect, DT_CALCRECT);
            //计算X方向的缩放比例，使文字宽度与标尺宽度一致
            var textPos = (double)RectLayerRuler.Width / (double)(TextRect.Right - TextRect.Left);
            // The measured height is scaled by the ratio of ruler width to measured width so the
            // bold font makes the number roughly fill the ruler: a 40-pixel ruler and a 60 × 16
            // measurement give 16 × 0.667 ≈ 11 pixels.
            var FontHeight = (int)Math.Round((TextRect.Bottom - TextRect.Top) * textPos);

            var RetVal = WindowsAPI.GDI.CreateFont(FontHeight, 0, 0, 0, 700, 0, 0, 0, 0, 0, 0, 0, 32, "微软雅黑");
            var OldFont = WindowsAPI.GDI.SelectObject(hdc, RetVal);
            var OldColor = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(Color.Blue.R, Color.Blue.G, Color.Blue.B));
            var OldMode = WindowsAPI.GDI.SetBkMode(hdc, TRANSPARENT);

            // Drawn from x = 2 at TxtOffset − FontHeight so the text sits above the depth line;
            // the sized font is created on each call and deleted after the DC state is restored.
            WindowsAPI.GDI.TextOut(hdc, 2, TxtOffset - FontHeight, Text, StringBuffLen);

            //字体必须删除
            WindowsAPI.GDI.SetBkMode(hdc, OldMode);
            WindowsAPI.GDI.SetTextColor(hdc, OldColor);
            WindowsAPI.GDI.SelectObject(hdc, OldFont);
            WindowsAPI.GDI.DeleteObject(RetVal);
        }
        #endregion
        /// <summary>
        /// 测深点标记在波形层的显示
        /// </summary>
        public bool MarkEnable
        {
            get
            {
                return markEnable;
            }
            set
            {
                markEnable = value;
            }
        }
        /// <summary>
        /// 测深点标记的颜色设置
        /// </summary>
        public Color MarkColor
        {
            get
            {
                return markColor;
            }
            set
            {
                markColor = value;
            }
        }
        /// <summary>
        /// 测深点标记的字体
        /// </summary>
        public Font MarkFont
        {
            get
            {
                return markFont;
            }
            set
            {
                markFont = value;
            }
        }
        /// <summary>
        /// 是否显示追踪门线
        /// </summary>
        public bool TrackGateLineEnable
        {
            get
            {
                return trackGateLineEnable;
            }
            set
            {
                trackGateLineEnable = value;
            }
        }
        /// <summary>
        /// 追踪门线的颜色设置
        /// </summary>
        public Color TrackGateLineColor
        {
            get
            {
                return trackGateLineColor;
            }
            set
            {
                trackGateLineColor = value;
            }
        }
        /// <summary>
        /// 是否显示升沉线
        /// </summary>
        public bool HeaveLineEnable
        {
            get
            {
                return heaveLineEnable;
            }
            set
            {
                heaveLineEnable = value;
            }
        }
        /// <summary>
        /// 升沉线的颜色设置
        /// </summary>
        public Color HeaveLineColor
        {
            get
            {
                return heaveLineColor;
            }
            set
            {
                heaveLineColor = value;
            }
        }
        /// <summary>
        /// 是否显示海底曲线
        /// </summary>
        public bool BottomLineEnable
        {
            get
            {
                return bottomLineEnable;
            }
            set
            {
                bottomLineEnable = value;
            }
        }
        /// <summary>
        /// 海底曲线的颜色设置
        /// </summary>
        public Color BottomLineColor
        {
            get
            {
                return bottomLineColor;
            }
            set
            {
                bottomLineColor = value;
            }
        }
        /// <summary>
        /// 其他海底标记是否显示
        /// </summary>
        public bool BottomLineOtherEnable
        {
            get
            {
                return bottomLineOtherEnable;
            }
            set
            {
                bottomLineOtherEnable = value;
            }
        }
        /// <summary>
        /// 其他海底标记的颜色设置
        /// </summary>
        public Color BottomLineOtherColor
        {
            get
            {
                return bottomLineOtherColor;
            }
            set
            {
                bottomLineOtherColor = value;
            }
        }
        /// <summary>
        /// 是否显示吃水标记
        /// </summary>
        public bool DraftLineEnable
        {
            get
            {
                return draftLineEnable;
            }
            set
            {
                draftLineEnable = value;
            }
        }
        /// <summary>
        /// 吃水标记的颜色设置
        /// </summary>
        public Color DraftLineColor
        {
            get
            {
                return draftLineColor;
            }
            set
            {
                draftLineColor = value;
            }
        }
        /// <summary>
        /// 是否显示标尺网格线
        /// </summary>
        public bool RulerGridLineEnable
        {
            get
            {
                return rulerGridLineEnable;
            }
            set
            {
                rulerGridLineEnable = value;
            }
        }
        /// <summary>
        /// 标尺网格线的颜色设置
        /// </summary>
        public Color RulerGridLineColor
        {
            get
            {
                return rulerGridLineColor;
            }
            set
            {
                rulerGridLineColor = value;
            }
        }
        /// <summary>
        /// 是否显示波形
        /// </summary>
        public bool WaveLineEnable
        {
            get
            {
                return waveLineEnable;
            }
            set
            {
                waveLineEnable = value;
            }
        }
        /// <summary>
        /// 波形的颜色设置
        /// </summary>
        public Color WaveLineColor
        {
            get
            {
                return waveLineColor;
            }
            set
            {
                waveLineColor = value;
            }
        }



        /// <summary>
        /// [功能]初始化辅助层
        /// </summary>
        /// <param name="hdc">[in]句柄</param>
        public void InitAssistLayer(nint hdc)
        {
            // Sets the overlay defaults: of the flags set here only the bottom line is switched
            // on, while marks, track gate, heave, draft, grid and other-bottom markers start off;
            // waveLineEnable is not set here, so the ruler profile stays off until WaveLineEnable
            // is assigned.
            this.markEnable = false;
            this.heaveLineColor = Color.DarkGreen;

            this.trackGateLineEnable = false;
            this.trackGateLineColor = Color.Gray;

            this.rulerGridLineEnable = false;
            this.markColor = Color.LightBlue;

            this.bottomLineOtherEnable = false;
            this.bottomLineOtherColor = Color.Orange;

            this.heaveLineEnable = false;
            this.draftLineColor = Color.Brown;

            this.bottomLineEnable = true;
            this.rulerGridLineColor = Color.Red;

            this.draftLineEnable = false;
            this.bottomLineColor = Color.Black;
        }
        /// <summary>
        /// 刷新辅助层
        /// </summary>
        /// <param name="data">[in]显示数据</param>
        public void RefreshBackMapAssist(WaveData data)
        {
            // Draws one frame's overlays at the newest column of the wave layer, then its profile
            // on the ruler layer; unlike the array overload it does not advance FrameCount, so the
            // grid dash pattern does not move.
            var tOffset = 0;

            //计算标尺比例
            var Lenth = RulerRange.Max - RulerRange.Min;
            double scale = 0.0;

            // Returns before drawing anything when the span is not positive, so a collapsed range
            // draws neither overlays nor the ruler profile.
            if (Lenth > 0)
            {
                scale = RectLayerWave.Height / Lenth;
            }
            else
            {
                return;
            }
            //准备输出的区域

            if (FrameDirection == WaveFrameDirection.ToLeft)
            {
                // Newest column: Width − FrameWidth when scrolling left, FrameWidth otherwise,
                // matching the column DepthToPosition gives for a single frame.
                tOffset = (int)(RectLayerWave.Width - FrameWidth);
            }
            else
            {
                tOffset = FrameWidth;
            }

            DrawTrackGateLine(waveMemoryDC, tOffset, scale, data);
            DrawHeaveLine(waveMemoryDC, tOffset, scale, data);
            DrawBottomLine(waveMemoryDC, tOffset, scale, data);
            DrawOtherBottomLine(waveMemoryDC, tOffset, scale, data);
            DrawDraftLine(waveMemoryDC, tOffset, scale, data);
            DrawRulerGridLine(waveMemoryDC, tOffset, scale, data);

            DrawWaveInRuler(rulerMemoryDC, data);
        }
        /// <summary>
        /// 刷新辅助层
        /// </summary>
        /// <param name="data">数据</param>
        public void RefreshBackMapAssist(WaveData[] data)
        {
            // An empty batch draws nothing and leaves FrameCount unchanged.
            if (data.Length == 0)
            {
                return;
            }
            var oft = 0;
            if (FrameDirection == WaveFrameDirection.ToLeft)
            {
                // The first of the n new frames starts n frame widths from the right edge. Each
                // following frame moves one frame width right.
                oft = RectLayerWave.Width - (FrameWidth * data.Length);
            }
            else
            {
                oft = FrameWidth * data.Length;
            }

            var Lenth = RulerRange.Max - RulerRange.Min;
            double scale = 0.0;

            if (Lenth > 0)
            {
                scale = RectLayerWave.Height / Lenth;
            }
            else
            {
                return;
            }

            // The ruler profile is drawn once, from the last frame of the batch, which is the
            // newest; the per-column overlays are drawn for every frame.
            DrawWaveInRuler(rulerMemoryDC, data[data.Length - 1]);

            for (var j = 0; j < data.Length; j++)
            {
                // FrameCount advances once per column, before the overlays read it for the grid
                // dashes; with FrameSpeed above 1 each repeated copy of a frame counts as its own
                // column.
                frameCount++;

                // In the other direction x starts at FrameWidth × n and steps left: three frames
                // with FrameWidth 2 land at 6, 4 and 2. Scrolling left on a 400-pixel layer they
                // land at 394, 396 and 398.
                var x = FrameDirection == WaveFrameDirection.ToLeft ? oft + j * FrameWidth : oft - j * FrameWidth;
                DrawTrackGateLine(waveMemoryDC, x, scale, data[j]);
                DrawHeaveLine(waveMemoryDC, x, scale, data[j]);
                DrawBottomLine(waveMemoryDC, x, scale, data[j]);
                DrawOtherBottomLine(waveMemoryDC, x, scale, data[j]);
                DrawDraftLine(waveMemoryDC, x, scale, data[j]);
                DrawRulerGridLine(waveMemoryDC, x, scale, data[j]);
            }
        }

        /// <summary>
        /// Maps a depth to a wave-layer point: Y = (depth − RulerRange.Min) × Height / span,
        /// truncated, and X = the newest column. With RulerRange 0..1000 and a 400-pixel layer,
        /// depth 250 gives Y = 100.
        /// </summary>
        protected Point DepthToPosition(double depth)
        {
            int y;
            int x;
            var scale = RectLayerWave.Height / (double)(RulerRange.Max - RulerRange.Min);
            y = (int)((depth - RulerRange.Min) * scale);

            if (FrameDirection == WaveFrameDirection.ToLeft)
            {
                x = RectLayerWave.Width - FrameWidth;
            }
            else
            {
                x = FrameWidth;
            }
            return new Point(x, y);
        }
        /// <summary>
        /// Variant for batches: index counts columns back from the incoming edge, so scrolling left
        /// on a 400-pixel layer with FrameWidth 2, index 1 gives X = 398 and index 3 gives X = 394.
        /// Y uses the same mapping as the other overload.
        /// </summary>
        protected Point DepthToPosition(double depth, int index)
        {
            int y;
            int x;
            if (FrameDirection == WaveFrameDirection.ToLeft)
            {
                x = RectLayerWave.Width - (FrameWidth * index);
            }
            else
            {
                x = (FrameWidth * index);
            }

            var scale = RectLayerWave.Height / (double)(RulerRange.Max - RulerRange.Min);
            y = (int)((depth - RulerRange.Min) * scale);
            return new Point(x, y);
        }

        /// <summary>
        /// 更新标尺刻度值
        /// </summary>
        protected List<RulerMark> UpdateMarkList()
        {
            // Builds the tick list in displayed units (RulerRange divided by 100). Example:
            // RulerRange 0..1000 on a 500-pixel ruler gives dRange 10, scale 50 pixels per unit,
            // interval 1 and ten subdivisions of 5 pixels; main ticks land at rows 0, 50, …, 450,
            // and the loop stops when the next one reaches row 500.
            double dRangeMax = RulerRange.Max / 100;
            double dRangeMin = RulerRange.Min / 100;

            var vRst = new List<RulerMark>();

            var dRange = dRangeMax - dRangeMin;

            double scale = RectLayerRuler.Height / dRange;
            double dMarkPixelCount = 0;
            int nMarkCountInTenMeter = 1;
            double dMinorMarkDistance = 0;
            // The interval is sought near a tenth of the span; GetRulerInterval returns a
            // reference of 1 or 2 unchanged and otherwise picks a sum from its own step sequence.
            int nRulerInterval = GetRulerInterval(dRange, (int)Math.Round((dRange / 10)));
            dMarkPixelCount = nRulerInterval * scale;

            // The subdivision count is the largest of 10, 5 or 2 that keeps subticks at least 5
            // pixels apart, falling back to 1, which adds no subticks. A 50-pixel interval allows
            // 10, a 30-pixel one 5, an 8-pixel one none.
            if ((dMarkPixelCount / 10) >= 5)
            {
                dMinorMarkDistance = nRulerInterval / 10.0;
                nMarkCountInTenMeter = 10;
            }
            else if ((dMarkPixelCount / 5) >= 5)
            {
                dMinorMarkDistance = nRulerInterval / 5.0;
                nMarkCountInTenMeter = 5;
            }
            else if ((dMarkPixelCount / 2) >= 5)
            {
                dMinorMarkDistance = nRulerInterval / 2.0;
                nMarkCountInTenMeter = 2;
            }
            else
            {
                dMinorMarkDistance = nRulerInterval;
                nMarkCountInTenMeter = 1;
            }
            //计算主刻度个数
            var nRequireMarkCounter = (int)Math.Round(dRange / nRulerInterval);
            //最小刻度值
            var nMin = (int)dRangeMin;
            //修正最小值的偏移量
            nMin -= (nMin % nRulerInterval);
            //每小格距离
            var dOnePartIntervalPixel = dMarkPixelCount / nMarkCountInTenMeter;
            // For a positive start, nMin is the range start truncated and moved back to a multiple
            // of the interval, so the first main tick may sit above the ruler: range 2.5..12.5
            // with interval 5 starts at 0, whose row is negative and is skipped, and 5 is the
            // first tick drawn. The loop runs two past the rounded tick count so the last partial
            // interval is covered.
            for (var i = 0; i <= nRequireMarkCounter + 1; i++)
            {
                //计算主标尺位置,刻度与偏移量的对应关系
                var nMainOffset = (int)Math.Round(((nMin + i * nRulerInterval) - dRangeMin) * scale);
                if (nMainOffset >= RectLayerRuler.Height) break;//超出不绘制

                // Ticks above the top are skipped rather than ending the loop; because the i == 0
                // block comes after this check, leading subticks are added only when the first
                // main tick is on the ruler.
                if (nMainOffset < 0) continue;

                //第0个主刻度时，先绘制它之前的小刻度
                if (i == 0)
                {
                    // Leading subticks fill the gap between the top edge and the first main tick,
                    // placed upward from it; with ten subdivisions the fifth is the mid-length
                    // tick.
                    for (var j = 1; j < nMarkCountInTenMeter; j++)
                    {
                        RulerMark Sr = new RulerMark();
                        if ((nMarkCountInTenMeter % 2 == 0) && (j == nMarkCountInTenMeter / 2))
                        {
                            Sr.type = MarkType.MidSubscale;
                        }
                        else
                        {
                            Sr.type = MarkType.NormalSubscale;
                        }
                        //小刻度位置仍在标尺内时才加入
                        if (nMainOffset > j * dOnePartIntervalPixel)
                        {
                            Sr.offset = nMainOffset - (int)(j * dOnePartIntervalPixel);
                            Sr.scale = (nMin + i * nRulerInterval) - j * dMinorMarkDistance;
                            vRst.Add(Sr);
                        }
                    }
                }

                {
                    RulerMark mark = new RulerMark();
                    mark.type = MarkType.MainScale;
                    mark.scale = nMin + i * nRulerInterval;
                    mark.offset = nMainOffset;
                    vRst.Add(mark);

                    //主刻度之后的小刻度，超出标尺则不加入
                    for (var j = 1; j < nMarkCountInTenMeter; j++)
                    {
                        RulerMark Se = new RulerMark();
                        if ((nMarkCountInTenMeter % 2 == 0) && (j == nMarkCountInTenMeter / 2))
                        {
                            Se.type = MarkType.MidSubscale;
                        }
                        else
                        {
                            Se.type = MarkType.NormalSubscale;
                        }

                        // Trailing subticks are kept while they are inside the ruler height, so
                        // the last interval is filled even when its closing main tick falls off
                        // the bottom.
                        if (nMainOffset + j * dOnePartIntervalPixel < RectLayerRuler.Height)
                        {
                            Se.offset = nMainOffset + (int)(j * dOnePartIntervalPixel);
                            Se.scale = (nMin + i * nRulerInterval) + j * dMinorMarkDistance;
                            vRst.Add(Se);
                        }
                    }
                }
            }
            return vRst;
        }
        /// <summary>
        /// 获取标尺间隔值
        /// </summary>
        /// <param name="dRange"></param>
        /// <param name="referData"></param>
        /// <returns></returns>
        protected int GetRulerInterval(double dRange, int referData)
        {
            // Returns an interval near referData. interval is a running sum that grows by a step
            // taken from 5, 10, 25, 50 times a rising power of ten; the loop returns whichever of
            // the last two sums is nearer referData. Example: referData 12 sums 0, 5, 10, 15 and,
            // since 24 ≤ 10 + 15, returns 10; referData 5 returns 5.
            if (referData == 1 || referData == 2)
            {
                return referData;
            }

            int step = 0;
            int power = -1;
            int stepIndex = 0;
            int interval = 0;
            int lastInterval = 0;
            int skip = 0;
            int counter = 0;

            while (interval <= dRange)
            {
                //按 5、10、25、50 的序列依次增大步长
                if (skip == 0 && counter != 0)
                {
                    switch (stepIndex % 4)
                    {
                        case 0:
                            power++;
                            step = (int)(Math.Pow(10, power) * 5);
                            break;
                        case 1:
                            step = (int)(Math.Pow(10, power) * 10);
                            break;
                        case 2:
                            step = (int)(Math.Pow(10, power) * 25);
                            break;
                        case 3:
                            step = (int)(Math.Pow(10, power) * 50);
                            break;
                    }
                    stepIndex++;
                }

                // skip cycles 0, 1, 2 with the pass count, holding the step for up to two passes;
                // a sum divisible by 25 resets skip to 0 so the step advances on the next pass.
                skip = counter % 3;
                interval += step;

                // The sum has not yet reached referData, so it becomes lastInterval and the search
                // continues with a larger sum.
                if (referData < lastInterval || referData > interval)
                {
                    lastInterval = interval;
                    if (interval % 25 == 0)
                    {
                        skip = 0;
                    }
                    counter++;
                    continue;
                }

                //取与参考值更接近的间隔
                if (referData * 2 <= lastInterval + interval)
                {
                    return lastInterval > 0 ? lastInterval : 1;
                }
                return interval > 0 ? interval : 1;
            }
            // Reached only when the sums pass dRange without bracketing referData.
            return 1;
        }
        #region 公共属性
        /// <summary>
        /// 标尺矩形大小和位置
        /// </summary>
        public Rectangle RectLayerRuler
        {
            get => rectLayerRuler;
            set
            {
                // Ignored until InitRulerLayer has made the ruler DC. Otherwise a bitmap of the
                // new size is selected into the DC before the old one is deleted, since GDI does
                // not delete a bitmap while it is selected; the tick list is then rebuilt for the
                // new height and the ruler redrawn.
                if (rulerMemoryDC == IntPtr.Zero) return;
                rectLayerRuler = value;
                var NewBmp = WindowsAPI.GDI.CreateCompatibleBitmap(rulerMemoryDC, rectLayerRuler.Width, rectLayerRuler.Height);
                if (NewBmp == 0) return;
                WindowsAPI.GDI.SelectObject(rulerMemoryDC, NewBmp);
                WindowsAPI.GDI.DeleteObject(rulerBitmap);
                rulerBitmap = NewBmp;
                rulerMarkList = UpdateMarkList();
                RefreshBackMapRuler();
            }
        }
        /// <summary>
        /// 标尺层背景色
        /// </summary>
        public Color BackMapColorRuler
        {
            get => backMapColorRuler;
            set
            {
                // The brush is recreated only when the colour actually changes; the ruler bitmap
                // picks it up at the next RefreshBackMapRuler.
                if (backMapColorRuler != value)
                {
                    backMapColorRuler = value;
                    WindowsAPI.GDI.DeleteObject(rulerBrush);
                    rulerBrush = WindowsAPI.GDI.CreateSolidBrush(ColorToGdi(backMapColorRuler));
                }
            }
        }
        /// <summary>
        /// 标尺量程
        /// </summary>
        public Range RulerRange
        {
            get => rulerRange;
            set
            {
                if (rulerRange.Min == value.Min && rulerRange.Max == value.Max) return;
                // Equal ranges are a no-op. A range that straddles zero (Min × Max negative) or
                // has Min ≥ Max is replaced with 0..1000 and is not passed to printDataFusion;
                // Range(-150, 350) becomes 0..1000. Any change rebuilds the ticks and replots the
                // whole history from frameList.
                if (value.Min * value.Max < 0 || value.Min >= value.Max)
                {
                    rulerRange = new Range(0, 1000);
                }
                else
                {
                    rulerRange = value;
                    printDataFusion.CurRuler = value;
                }
                rulerMarkList = UpdateMarkList();
                RefreshAllWave();
                RefreshBackMapRuler();
            }
        }
        /// <summary>
        /// 标尺刻度
        /// </summary>
        public List<RulerMark> RulerMarkList => rulerMarkList;
        /// <summary>
        /// 是否显示标尺
        /// </summary>
        public bool ShowRuler { get => showRuler; set => showRuler = value; }
        /// <summary>
        /// 标尺刻度颜色
        /// </summary>
        public Color RulerScaleColor
        {
            get => rulerScaleColor;
            set
            {
                if (rulerScaleColor != value)
                {
                    rulerScaleColor = value;
                }
            }
        }
        /// <summary>
        /// 标尺文本颜色
        /// </summary>
        public Color RulerTextColor
        {
            get => rulerTextColor;
            set
            {
                if (rulerTextColor != value)
                {
                    rulerTextColor = value;
                }
            }
        }
        /// <summary>
        /// 标尺显示的深度单位
        /// </summary>
        public Unit RulerUnit
        {
            get => rulerUnit;
            set
            {
                if (rulerUnit != value)
                {
                    rulerUnit = value;
                }
            }
        }
        /// <summary>
        /// [功能]初始化标尺层
        /// </summary>
        /// <param name="hdc">[in]设备句柄</param>
        public void InitRulerLayer(nint hdc)
        {
            // The range is assigned before the ruler rectangle and DC exist, so the setter's tick
            // list and the one built on the next line come out empty for a zero height, and
            // RefreshBackMapRuler returns early because showRuler is still false; the ticks are
            // rebuilt once RectLayerRuler is assigned through its property, as OnSizeChanged does.
            RulerRange = new Range(0, 1000);
            rulerMarkList = UpdateMarkList();
            rulerScaleColor = Color.Black;

            rulerTextColor = Color.Black;
            rulerUnit = Unit.Meter;
            backMapColorRuler = Color.White;
            rulerBrush = WindowsAPI.GDI.CreateSolidBrush(ColorToGdi(backMapColorRuler));

            // The field is set directly, bypassing the property, so the 100 × 100 bitmap created
            // next matches it without a redraw.
            rectLayerRuler = new Rectangle(0, 0, 100, 100);
            showRuler = true;

            rulerMemoryDC = WindowsAPI.GDI.CreateCompatibleDC(hdc);
            rulerBitmap = WindowsAPI.GDI.CreateCompatibleBitmap(hdc, rectLayerRuler.Width, rectLayerRuler.Height);

            WindowsAPI.GDI.SelectObject(rulerMemoryDC, rulerBitmap);
        }
        /// <summary>
        /// 刷新标尺层
        /// </summary>
        public void RefreshBackMapRuler()
        {
            // With the ruler hidden the memory bitmap keeps its last contents, and
            // InvalidateRulerLayer still copies it to the screen.
            if (showRuler == false) return;
            FillBackMap(rulerMemoryDC, rectLayerRuler, rulerBrush);
            DrawRuler(rulerMemoryDC);
        }
        /// <summary>
        /// 向视屏刷新标尺层
        /// </summary>
        /// <param name="hdc"></param>
        public void InvalidateRulerLayer(nint hdc)
        {
            // 如果用BitBlt，则内存位图大小必须等于拷贝范围
            if (rulerMemoryDC != IntPtr.Zero && hdc != IntPtr.Zero)
            {
                var retVal = WindowsAPI.GDI.BitBlt(hdc, RectLayerRuler.X,
                    RectLayerRuler.Y, RectLayerRuler.Width, RectLayerRuler.Height,
                    rulerMemoryDC, 0, 0,
                    SRCCOPY);
            }

        }
        /// <summary>
        /// 绘制标尺竖线及全部刻度
        /// </summary>
        /// <param name="hdc"></param>
        private void DrawRuler(nint hdc)
        {
            // Draws the axis line, then selects one 20-pixel font, the text colour and transparent
            // mode for all main-tick labels before walking RulerMarkList, restoring and deleting
            // them afterwards.
            DrawRulerLine(hdc);
            int HFont = WindowsAPI.GDI.CreateFont(20, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "微软雅黑");
            int OldFont = WindowsAPI.GDI.SelectObject(hdc, HFont);
            int oldv = WindowsAPI.GDI.SetTextColor(hdc, WindowsAPI.GDI.RGB(rulerTextColor.R, rulerTextColor.G, rulerTextColor.B));
            int OldMode = WindowsAPI.GDI.SetBkMode(hdc, TRANSPARENT);
            /*显示标尺刻度*/
            foreach (var it in RulerMarkList)
            {
                switch (it.type)
                {
                    case MarkType.MainScale:
                        DrawMainScale(hdc, it);
                        break;
                    case MarkType.MidSubscale:
                        DrawMidSubscale(hdc, it);
                        break;
                    case MarkType.NormalSubscale:
                        DrawNormalSubscale(hdc, it);
                        break;
                    default:
                        break;
                }

            }
            WindowsAPI.GDI.SetBkMode(hdc, OldMode);
            WindowsAPI.GDI.SetTextColor(hdc, oldv);
            WindowsAPI.GDI.SelectObject(hdc, OldFont);
            WindowsAPI.GDI.DeleteObject(HFont);
        }
        /// <summary>
        /// 绘制标尺左侧竖线
        /// </summary>
        /// <param name="hdc"></param>
        private void DrawRulerLine(nint hdc)
        {
            int LinePen = WindowsAPI.GDI.CreatePen(PS_SOLID, 2, WindowsAPI.GDI.RGB(rulerScaleColor.R, rulerScaleColor.G, rulerScaleColor.B));
            int OldPen = WindowsAPI.GDI.SelectObject(hdc, LinePen);
            POINTAPI p = new POINTAPI();
            // The axis is a 2-pixel line at x = 1 down the full ruler height, in the scale colour.
            WindowsAPI.GDI.MoveToEx(hdc, 1, 0, ref p);
            WindowsAPI.GDI.LineTo(hdc, 1, RectLayerRuler.Height);
            WindowsAPI.GDI.SelectObject(hdc, OldPen);
            WindowsAPI.GDI.DeleteObject(LinePen);
        }
        /// <summary>
        /// 绘制主刻度，带数字
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="mark"></param>
        private void DrawMainScale(nint hdc, RulerMark mark)
        {
            POINTAPI p = new POINTAPI();
            int PenColor = WindowsAPI.GDI.CreatePen(PS_SOLID, 2, WindowsAPI.GDI.RGB(rulerScaleColor.R, rulerScaleColor.G, rulerScaleColor.B));
            int OldPen = WindowsAPI.GDI.SelectObject(hdc, PenColor);
            WindowsAPI.GDI.MoveToEx(hdc, 0, mark.offset, ref p);
            // Main ticks run half the ruler width with a 2-pixel pen; normal subticks reach 20%
            // and mid subticks 25% of the width with a 1-pixel pen.
            WindowsAPI.GDI.LineTo(hdc, (int)(RectLayerRuler.Width * 0.5), mark.offset);
            WindowsAPI.GDI.SelectObject(hdc, OldPen);
            WindowsAPI.GDI.DeleteObject(PenColor);

            double TextX;
            float TextY = 8f;
            int ii;
            // The label is the tick value in metres, or that value times 3.281 truncated for feet:
            // a 10 m tick reads 32 ft.
            if (rulerUnit != Unit.Meter)
            {
                ii = (int)(mark.scale * 3.281);
            }
            else
            {
                ii = (int)mark.scale;
            }

            //根据数字位数调整文字位置
            if (ii >= 100)
            {
                TextX = 0.25;
                TextY = 1f;
            }
            else if (ii >= 10)
            {
                TextX = 0.5;
            }
            else
            {
                TextX = 0.65;
            }
            //第一个刻度位于标尺顶部时，文字下移避免被截断
            if (mark.scale * 100 == rulerRange.Min)
            {
                TextY = 3f;
            }

            // Three or more digits start at a quarter of the width and 1 pixel above the tick, two
            // at half width, one at 65%, the shorter ones rising 8 pixels; the tick at
            // RulerRange.Min is raised only 3 pixels whatever its length.
            string tStr = string.Format("{0:D}", ii);
            WindowsAPI.GDI.TextOut(hdc, (int)(RectLayerRuler.Width * TextX), (int)(mark.offset - TextY), tStr, tStr.Length);
        }
        /// <summary>
        /// 绘制普通小刻度
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="mark"></param>
        private void DrawNormalSubscale(nint hdc, RulerMark mark)
        {
            POINTAPI p = new POINTAPI();
            int PenColor = WindowsAPI.GDI.CreatePen(PS_SOLID, 1, WindowsAPI.GDI.RGB(rulerScaleColor.R, rulerScaleColor.G, rulerScaleColor.B));
            int OldPen = WindowsAPI.GDI.SelectObject(hdc, PenColor);
            WindowsAPI.GDI.MoveToEx(hdc, 0, mark.offset, ref p);
            WindowsAPI.GDI.LineTo(hdc, (int)(RectLayerRuler.Width * 0.2), mark.offset);
            WindowsAPI.GDI.SelectObject(hdc, OldPen);
            WindowsAPI.GDI.DeleteObject(PenColor);
        }
        /// <summary>
        /// 绘制中间小刻度
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="mark"></param>
        private void DrawMidSubscale(nint hdc, RulerMark mark)
        {
            POINTAPI p = new POINTAPI();
            int PenColor = WindowsAPI.GDI.CreatePen(PS_SOLID, 1, WindowsAPI.GDI.RGB(rulerScaleColor.R, rulerScaleColor.G, rulerScaleColor.B));
            int OldPen = WindowsAPI.GDI.SelectObject(hdc, PenColor);
            WindowsAPI.GDI.MoveToEx(hdc, 0, mark.offset, ref p);
            WindowsAPI.GDI.LineTo(hdc, (int)(RectLayerRuler.Width * 0.25), mark.offset);
            WindowsAPI.GDI.SelectObject(hdc, OldPen);
            WindowsAPI.GDI.DeleteObject(PenColor);
        }
        #endregion
        #region 画布属性
        /// <summary>
        /// 波形图帧朝向属性
        /// </summary>
        public WaveFrameDirection FrameDirection
        {
            get => frameDirection;
            set => frameDirection = value;
        }
        /// <summary>
        /// 波形矩形大小和位置
        /// </summary>
        public Rectangle RectLayerWave
        {
            get => rectLayerWave;
            set
            {
                // Ignored until InitWaveLayer has made the wave DC. Both the main and the
                // secondary bitmaps are replaced at the new size, so the scrolled image is lost
                // and the main layer is filled with the background brush; OnSizeChanged follows
                // with RefreshAllWave to replot it.
                if (waveMemoryDC == IntPtr.Zero) return;
                rectLayerWave = value;
                var NewBmp = WindowsAPI.GDI.CreateCompatibleBitmap(waveMemoryDC, rectLayerWave.Width, rectLayerWave.Height);
                if (NewBmp == 0) return;
                WindowsAPI.GDI.SelectObject(waveMemoryDC, NewBmp);
                WindowsAPI.GDI.DeleteObject(waveBitmap);
                waveBitmap = NewBmp;
                var NewBmpEx = WindowsAPI.GDI.CreateCompatibleBitmap(waveMemoryDC, rectLayerWave.Width, rectLayerWave.Height);
                if (NewBmpEx != 0)
                {
                    WindowsAPI.GDI.SelectObject(waveMemoryDCEx, NewBmpEx);
                    WindowsAPI.GDI.DeleteObject(waveBitmapEx);
                    waveBitmapEx = NewBmpEx;
                }
                FillBackMap(waveMemoryDC, rectLayerWave, waveBrush);
            }
        }
        /// <summary>
        /// 波形图背景色
        /// </summary>
        public Color BackMapColorWave
        {
            get => backMapColorWave;
            set
            {
                // Unlike the ruler colour, every assignment recreates the brush and immediately
                // clears the whole wave layer, erasing the drawn image until the next full replot.
                backMapColorWave = value;
                WindowsAPI.GDI.DeleteObject(waveBrush);
                waveBrush = WindowsAPI.GDI.CreateSolidBrush(ColorToGdi(backMapColorWave));
                FillBackMap(waveMemoryDC, rectLayerWave, waveBrush);
            }
        }
        /// <summary>
        /// Palette indexed by hardness in GetListColor and used as the range test in
        /// GetGradientColor; a null or empty assignment is replaced with a single red entry.
        /// </summary>
        public Color[] WaveColorList
        {
            get => waveColorList;
            set
            {
                if (value == null || value.Length < 1)
                {
                    waveColorList = new Color[] { Color.Red };
                    return;
                }
                waveColorList = value;
            }
        }
        /// <summary>
        /// 画布每帧宽度（像素）
        /// </summary>
        public int FrameWidth
        {
            get => frameWidth;
            set
            {
                // Accepted widths are 1 to 20 pixels and narrower than the wave layer; anything
                // else, such as 0, 25 or a width equal to the layer, falls back to 1. The check
                // uses the current RectLayerWave, so the width is best set after the layer is
                // sized.
                if (value <= 0 || value > 20 || value >= RectLayerWave.Width)
                {
                    frameWidth = 1;
                    return;
                }
                frameWidth = value;
            }
        }
        /// <summary>
        /// 画布刷新速率（帧/秒）
        /// </summary>
        public int FrameSpeed
        {
            get => frameSpeed;
            set
            {
                // Zero becomes 1 and other values are clamped to −4..4, so 7 becomes 4. Positive
                // speeds repeat each frame that many columns in OnPaint, negative ones merge that
                // many frames into one column, and −1 and 1 both give one column per frame.
                if (value == 0)
                {
                    frameSpeed = 1;
                    return;
                }
                if (value < -4)
                {
                    frameSpeed = -4;
                    return;
                }
                if (value > 4)
                {
                    frameSpeed = 4;
                    return;
                }
                frameSpeed = value;
            }
        }
        /// <summary>
        /// 波形层位图
        /// </summary>
        private int waveBitmap;
        /// <summary>
        /// Bitmap selected into waveMemoryDCEx, the surface the refresh thread plots into.
        /// </summary>
        private int waveBitmapEx;
        /// <summary>
        /// 波形层背景色及画刷
        /// </summary>
        private Color backMapColorWave;
        /// <summary>
        /// Brush of BackMapColorWave, used to clear scrolled-in strips and whole wave layers.
        /// </summary>
        private int waveBrush;
        private int frameSpeed;
        private int frameWidth;
        private WaveFrameDirection frameDirection;
        /// <summary>
        /// 波形颜色表
        /// </summary>
        private Color[] waveColorList;

        /// <summary>
        /// 显示刷新的尺寸以及位置
        /// </summary>
        private System.Drawing.Rectangle rectLayerWave;

        /// <summary>
        /// 波形层内存设备
        /// </summary>
        private nint waveMemoryDC;
        /// <summary>
        /// 线程刷新使用的波形层内存设备
        /// </summary>
        private nint waveMemoryDCEx;
        /// <summary>
        /// Clears the main wave bitmap to the background brush; the screen changes only at the next
        /// InvalidateWaveLayer, and frameList is left intact so RefreshAllWave can redraw the
        /// history.
        /// </summary>
        public void ResetCanvas()
        {
            var tRect = new WindowsAPI.RECT();
            tRect.Left = 0;
            tRect.Top = 0;

            tRect.Bottom = RectLayerWave.Height;
            tRect.Right = RectLayerWave.Width;

            FillBackMap(waveMemoryDC, tRect, waveBrush);
        }
        /// <summary>
        /// 初始化波形层
        /// </summary>
        /// <param name="hdc"></param>
        private void InitWaveLayer(nint hdc)
        {
            // Creates two memory DCs compatible with the screen, each with its own 100 × 100
            // bitmap; the real size arrives through RectLayerWave.
            backMapColorWave = Color.White;
            rectLayerWave = new Rectangle(0, 0, 100, 100);
            waveMemoryDC = WindowsAPI.GDI.CreateCompatibleDC(hdc);
            waveMemoryDCEx = WindowsAPI.GDI.CreateCompatibleDC(hdc);
            waveBitmap = WindowsAPI.GDI.CreateCompatibleBitmap(hdc, rectLayerWave.Width, rectLayerWave.Height);

            WindowsAPI.GDI.SelectObject(waveMemoryDC, waveBitmap);
            waveBitmapEx = WindowsAPI.GDI.CreateCompatibleBitmap(hdc, rectLayerWave.Width, rectLayerWave.Height);
            WindowsAPI.GDI.SelectObject(waveMemoryDCEx, waveBitmapEx);
        }
        /// <summary>
        /// 根据硬度从颜色表取色
        /// </summary>
        /// <param name="hardness"></param>
        /// <returns></returns>
        private Color GetListColor(int hardness)
        {
            if (waveColorList.Length == 0) { return Color.Red; }
            // Splits hardness 0..64 evenly over the palette: with eight colours, hardness 40 gives
            // floor(40 / 64 × 8) = 5, and hardness 64 or more is clamped to the last entry.
            int t = (int)Math.Floor((hardness / 64.0) * waveColorList.Length);
            if (t < 0)
            {
                t = 0;
            }
            if (t >= waveColorList.Length)
            {
                t = waveColorList.Length - 1;
            }
            return waveColorList[t];
        }
        /// <summary>
        /// 根据硬度计算渐变色
        /// </summary>
        /// <param name="hardness"></param>
        /// <returns></returns>
        private Color GetGradientColor(int hardness)
        {
            if (waveColorList.Length == 0) { return Color.Red; }
            // Hardness is scaled against 58 here. waveColorList decides only the ends: hardness
            // below 0 returns its first colour and 58 or more its last.
            var MaxHarness = (double)58;
            var t = (int)Math.Floor(hardness / MaxHarness * waveColorList.Length);

            if (t < 0)
            {
                return waveColorList[0];
            }
            if (t >= waveColorList.Length)
            {
                return waveColorList[waveColorList.Length - 1];
            }

            var Colors = SounderConfig.ColorSet.GradientColorSingal;
            // In between, the colour is interpolated in
            // SounderConfig.ColorSet.GradientColorSingal: with 11 colours, hardness 30 gives pos =
            // 30 / 58 × 10 ≈ 5.17, so the result is about 83% of entry 5 and 17% of entry 6, alpha
            // included; a whole pos uses that entry alone.
            var pos = hardness / MaxHarness * (Colors.Length - 1);
            var l = Math.Floor(pos);
            var h = Math.Ceiling(pos);

            double t_f = 0;
            double t_h = 1;
            if (l != h)
            {
                t_f = Math.Abs(h - pos) / Math.Abs(h - l);
                t_h = Math.Abs(pos - l) / Math.Abs(h - l);
            }

            if (l >= Colors.Length)
            {
                l = Colors.Length - 1;
            }
            if (h >= Colors.Length)
            {
                h = Colors.Length - 1;
            }

            var cl = Colors[(int)l];
            var ch = Colors[(int)h];

            var t_la = (int)(cl.A * t_f + ch.A * t_h);
            var t_lr = (int)(cl.R * t_f + ch.R * t_h);
            var t_lg = (int)(cl.G * t_f + ch.G * t_h);
            var t_lb = (int)(cl.B * t_f + ch.B * t_h);

            return Color.FromArgb(t_la, t_lr, t_lg, t_lb);

        }
        /// <summary>
        /// [功能]刷新单帧波形到背景层
        /// </summary>
        /// <param name="data">[in]显示数据</param>
        public void RefreshBackMapWave(WaveData data)
        {
            var eveDepth = new WindowsAPI.RECT();
            // Scrolls the wave bitmap by one FrameWidth within itself, clears the strip at the
            // incoming edge, then plots the frame's echoes one pixel each. Scrolling left copies
            // columns FrameWidth..Width to 0 and clears Width − FrameWidth..Width.
            if (FrameDirection == WaveFrameDirection.ToLeft)
            {
                eveDepth.Left = RectLayerWave.Width - FrameWidth;
                eveDepth.Right = RectLayerWave.Width;
                eveDepth.Top = 0;
                eveDepth.Bottom = RectLayerWave.Height;
                WindowsAPI.GDI.BitBlt(waveMemoryDC, 0, 0, RectLayerWave.Width - FrameWidth, RectLayerWave.Height,
                    waveMemoryDC, FrameWidth, 0, SRCCOPY);
            }
            else
            {
                eveDepth.Left = 0;
                eveDepth.Right = FrameWidth;
                eveDepth.Top = 0;
                eveDepth.Bottom = RectLayerWave.Height;
                WindowsAPI.GDI.BitBlt(waveMemoryDC, FrameWidth, 0, RectLayerWave.Width - FrameWidth, RectLayerWave.Height,
                    waveMemoryDC, 0, 0, SRCCOPY);
            }
            //附加原图层背景图色
            FillBackMap(waveMemoryDC, eveDepth, waveBrush);

            var WaveList = data.ElementList;
            for (var i = 0; i < WaveList.Length; ++i)
            {
                // The raw element Depth is compared with RulerRange.Min before the sound-velocity,
                // draft and heave adjustment; a zero hardness ends the frame and returns, so later
                // elements are not drawn.
                if (WaveList[i].Depth <= RulerRange.Min)
                {
                    continue;
                }
                if (WaveList[i].Hardness == 0)
                {
                    return;
                }
                var ty = GetListColor(WaveList[i].Hardness);
                if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.GradientColor)
                {
                    ty = GetGradientColor(WaveList[i].Hardness);
                }
                // Depth is scaled by SoundVelocity / 1500 and shifted by draft minus heave before
                // mapping: Depth 2000 at 1485 with draft 30 and heave 0 plots at 1980 + 30 = 2010.
                var p = DepthToPosition(WaveList[i].Depth * data.SoundVelocity / 1500.0 + data.Draft - data.Heave);
                SetPixelV(waveMemoryDC, p.X, p.Y, ColorToGdi(ty));
            }
        }
        /// <summary>
        /// 刷新背景层
        /// </summary>
        /// <param name="data">波形数据</param>
        public void RefreshBackMapWave(WaveData[] data)
        {
            if (data.Length == 0)
            {
                return;
            }
            var te = new WindowsAPI.RECT();
            // Scrolls once by FrameWidth × n for the whole batch and clears that strip, so three
            // frames at FrameWidth 2 move the image 6 pixels; frames are then plotted oldest
            // first.
            var shift = FrameWidth * data.Length;
            if (FrameDirection == WaveFrameDirection.ToLeft)
            {
                te.Left = RectLayerWave.Width - shift;
                te.Right = RectLayerWave.Width;
                te.Top = 0;
                te.Bottom = RectLayerWave.Height;
                WindowsAPI.GDI.BitBlt(waveMemoryDC, 0, 0, RectLayerWave.Width - shift, RectLayerWave.Height,
                    waveMemoryDC, shift, 0, SRCCOPY);
            }
            else
            {
                te.Left = 0;
                te.Right = shift;
                te.Top = 0;
                te.Bottom = RectLayerWave.Height;
                WindowsAPI.GDI.BitBlt(waveMemoryDC, shift, 0, RectLayerWave.Width - shift, RectLayerWave.Height,
                    waveMemoryDC, 0, 0, SRCCOPY);
            }
            FillBackMap(waveMemoryDC, te, waveBrush);

            for (var j = 0; j < data.Length; j++)
            {
                // cursorDepth holds the last plotted Depth, so an element with the same Depth as
                // the last plotted one is skipped; a zero hardness here ends only the current
                // frame.
                var cursorDepth = 0;
                var WaveList = data[j].ElementList;
                for (var i = 0; i < WaveList.Length; ++i)
                {
                    if (WaveList[i].Depth <= this.RulerRange.Min)
                    {
                        continue;
                    }
                    if (WaveList[i].Depth == cursorDepth)
                    {
                        continue;
                    }
                    if (WaveList[i].Hardness == 0)
                    {
                        break;
                    }
                    //视图硬度划分
                    var ty = GetListColor(WaveList[i].Hardness);
                    if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.GradientColor)
                    {
                        ty = GetGradientColor(WaveList[i].Hardness);
                    }
                    // Index n − j counts back from the incoming edge: the oldest frame of the
                    // batch gets the largest index and lands farthest from it.
                    var p = DepthToPosition(WaveList[i].Depth * data[j].SoundVelocity / 1500.0 + data[j].Draft - data[j].Heave, data.Length - j);
                    cursorDepth = WaveList[i].Depth;
                    SetPixelV(waveMemoryDC, p.X, p.Y, ColorToGdi(ty));
                }
            }

        }
        /// <summary>
        /// 刷新线程使用的背景层
        /// </summary>
        /// <param name="data">波形数据</param>
        public void RefreshBackMapWaveEx(WaveData[] data)
        {
            if (data.Length == 0)
            {
                return;
            }
            // Plots the given frames into the secondary DC without scrolling or clearing, so it is
            // cleared first, as RefreshThreadProc does; with 200 frames at FrameWidth 2 on a
            // 400-pixel layer scrolling left, frame 0 lands at x = 0 and frame 199 at 398.
            for (var j = 0; j < data.Length; j++)
            {
                var cursorDepth = 0;
                var WaveList = data[j].ElementList;

                for (var i = 0; i < WaveList.Length; ++i)
                {
                    if (WaveList[i].Depth <= this.RulerRange.Min)
                    {
                        continue;
                    }
                    if (WaveList[i].Depth == cursorDepth)
                    {
                        continue;
                    }
                    if (WaveList[i].Hardness == 0)
                    {
                        break;
                    }
                    var ty = GetListColor(WaveList[i].Hardness);
                    if (SounderConfig.ColorSet.ColorName == ColorScheme.ColorMode.GradientColor)
                    {
                        ty = GetGradientColor(WaveList[i].Hardness);
                    }
                    var p = DepthToPosition(WaveList[i].Depth * data[j].SoundVelocity / 1500.0 + data[j].Draft - data[j].Heave, data.Length - j);
                    cursorDepth = WaveList[i].Depth;
                    SetPixelV(waveMemoryDCEx, p.X, p.Y, ColorToGdi(ty));
                }
            }

            // After plotting, the secondary bitmap is copied straight to the control through a
            // fresh Graphics, skipped once the control is disposed.
            if (IsDisposed)
            {
                return;
            }
            System.Drawing.Graphics G = null;
            try
            {
                G = CreateGraphics();
                var hd = G.GetHdc();
                InvalidateWaveLayerEx(hd);
                G.ReleaseHdc();
            }
            finally
            {
                if (G != null) G.Dispose();
            }

        }
        /// <summary>
        /// 向视屏刷新线程使用的背景层
        /// </summary>
        /// <param name="hdc"></param>
        public void InvalidateWaveLayerEx(nint hdc)
        {
            // Copies the secondary bitmap to the given DC at the wave layer's position; a zero DC
            // on either side skips the copy.
            if (waveMemoryDCEx != IntPtr.Zero && hdc != IntPtr.Zero)
            {
                var iRet = WindowsAPI.GDI.BitBlt(hdc,
                   RectLayerWave.X,
                  RectLayerWave.Y,
                   RectLayerWave.Width,
                  RectLayerWave.Height,
                  waveMemoryDCEx,
                  0,
                  0,
                  SRCCOPY);
            }
        }
        /// <summary>
        /// [功能]刷新背景层
        /// </summary>
        public void InvalidateWaveLayer(nint hdc)
        {
            // Same copy for the main wave bitmap; OnPaint calls it with the paint DC after the new
            // frames are plotted.
            if (waveMemoryDC != IntPtr.Zero && hdc != IntPtr.Zero)
            {
                var iRet = WindowsAPI.GDI.BitBlt(hdc,
                       RectLayerWave.X,
                      RectLayerWave.Y,
                       RectLayerWave.Width,
                      RectLayerWave.Height,
                      waveMemoryDC,
                      0,
                      0,
                      SRCCOPY);
            }
        }
        /// <summary>
        /// 线程方法自定义刷新方式
        /// </summary>
        private void RefreshThreadProc()
        {
            // The caller clears the wave layer and copies the buffered history. The background
            // thread clears the secondary DC and replots that copy into it.
            FillBackMap(waveMemoryDCEx, rectLayerWave, waveBrush);
            // Reads the snapshot in refreshData rather than frameList, so frames added while it
            // runs are not part of this replot.
            var waveData = refreshData;
            RefreshBackMapWaveEx(waveData);
            Invalidate();
        }
        /// <summary>
        /// 根据缓冲刷新背景层
        /// </summary>
        public void RefreshAllWave2()
        {
            if (null != refreshThread)
            {
                refreshThread.Abort();
                refreshThread = null;
            }
            // The main wave layer is cleared on the calling thread, while the replot lands in the
            // secondary DC, which the thread copies to the screen.
            FillBackMap(waveMemoryDC, rectLayerWave, waveBrush);
            // The array snapshot is taken before the thread starts and handed over through
            // refreshData.
            refreshData = frameList.ToArray();
            refreshThread = new Thread(RefreshThreadProc);
            refreshThread.Start();
        }
        /// <summary>
        /// 根据缓冲重绘全部图层
        /// </summary>
        public void RefreshAllWave()
        {
            // Clears the main layer and replots every buffered frame as one batch, which scrolls
            // by FrameWidth × count and puts the oldest frame farthest from the incoming edge; the
            // overlay pass also advances FrameCount once per frame.
            FillBackMap(waveMemoryDC, rectLayerWave, waveBrush);
            var waveData = frameList.ToArray();
            RefreshBackMapWave(waveData);
            RefreshBackMapAssist(waveData);
            RefreshBackMapRuler();
            Invalidate();
        }
        /// <summary>
        /// 放大标尺
        /// </summary>
        public void GearDown()
        {
            // Shrinks the span by 500 from the bottom, stopping at a span of 500 or when Max is
            // under 1000: 0..1500 becomes 0..1000, then 0..500, then stays.
            if (RulerRange.Max < 1000) { return; }
            if ((RulerRange.Max - RulerRange.Min) == 500) { return; }
            RulerRange = new Range(RulerRange.Min, RulerRange.Max - 500.0);
        }
        /// <summary>
        /// 缩小标尺
        /// </summary>
        public void GearUp()
        {
            // Grows the span by 500 at the bottom while Max is below 400000; each change goes
            // through the RulerRange setter and replots everything.
            if (RulerRange.Max < 4.0 * 100000)
            {
                RulerRange = new Range(RulerRange.Min, RulerRange.Max + 500.0);
            }

        }
        /// <summary>
        /// 移动标尺 上移
        /// </summary>
        public void RulerUp()
        {
            // Shifts the window toward zero by 500 for spans of 1000 or more and by 250 otherwise,
            // only while Min is positive. A shift that crosses zero is caught by the setter:
            // 100..600 would become −150..350 and is reset to 0..1000.
            if (RulerRange.Min > 0)
            {
                if ((RulerRange.Max - RulerRange.Min) >= 1000)
                {
                    RulerRange = new Range(RulerRange.Min - 500.0, RulerRange.Max - 500.0);
                }
                else
                {
                    RulerRange = new Range(RulerRange.Min - 250.0, RulerRange.Max - 250.0);
                }
            }
        }
        /// <summary>
        /// 移动标尺 下移
        /// </summary>
        public void RulerDown()
        {
            // Shifts the window deeper by the same 500 or 250 steps while Max is below 400000.
            if (RulerRange.Max < 4.0 * 100000)
            {
                if ((RulerRange.Max - RulerRange.Min) >= 1000)
                {
                    RulerRange = new Range(RulerRange.Min + 500.0, RulerRange.Max + 500.0);
                }
                else
                {
                    RulerRange = new Range(RulerRange.Min + 250.0, RulerRange.Max + 250.0);
                }
            }
        }


        /// <summary>
        /// 清除显示
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="brush"></param>
        public void FillBackMap(nint hdc, WindowsAPI.RECT rect,
                int brush)
        {
            // An empty width or height returns before FillRect; the rectangle is in the DC's own
            // coordinates.
            if (rect.Left == rect.Right) return;
            if (rect.Top == rect.Bottom) return;
            WindowsAPI.GDI.FillRect(hdc, ref rect, brush);
        }
        /// <summary>
        /// 清除显示
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="brush"></param>
        public void FillBackMap(nint hdc, Rectangle rect, int brush)
        {
            // Only the size of rect is used: the fill starts at 0,0 because each memory bitmap
            // holds one layer on its own, so an on-screen X of the ruler, for example 600, does
            // not shift the fill.
            if (rect.Width == 0) return;
            if (rect.Height == 0) return;
            var rt = new WindowsAPI.RECT();
            rt.Left = 0;
            rt.Right = rect.Width;
            rt.Top = 0;
            rt.Bottom = rect.Height;
            WindowsAPI.GDI.FillRect(hdc, ref rt, brush);
        }
        /// <summary>
        /// 已绘制的帧数
        /// </summary>
        public int FrameCount => frameCount;
        /// <summary>
        /// 增加帧
        /// </summary>
        /// <param name="data">帧数据</param>
        public void AddFrame(WaveData data)
        {
            // Appends to both the unpainted queue and the history; this method does not
            // invalidate, so nothing is drawn until the next paint.
            newFrameList.Add(data);
            frameList.Add(data);

            // printDataFusion receives a fresh array copy of the queue on every call, taken before
            // trimming.
            printDataFusion.CurWaveData = newFrameList.ToArray();

            //能显示的数据个数应该等于 画布宽度/像素帧宽度
            var rect = RectLayerWave;
            // Capacity is one frame per FrameWidth columns: a 600-pixel layer with FrameWidth 2
            // holds 300 frames. Each call removes at most one oldest entry, so after the layer
            // shrinks the lists reach the new cap only gradually.
            var fCount = rect.Width / FrameWidth;

            if (newFrameList.Count > fCount && newFrameList.Count != 0)
            {
                newFrameList.RemoveAt(0);
            }

            if (frameList.Count > fCount && frameList.Count != 0)
            {
                frameList.RemoveAt(0);
            }
        }

        /// <summary>
        /// 增加测深点标记
        /// </summary>
        /// <param name="data">新增数据</param>
        public void AddMark(WaveData data)
        {
            // Draws the mark into the wave bitmap at the newest column, the same column
            // RefreshBackMapAssist uses; with a non-positive span nothing is drawn, and the mark
            // reaches the screen only at the next InvalidateWaveLayer and then scrolls with later
            // frames.
            var Offset = 0;

            //自上而下
            if (FrameDirection == WaveFrameDirection.ToLeft)
            {
                Offset = RectLayerWave.Width - FrameWidth;
            }
            else
            {
                Offset = FrameWidth;
            }

            //标尺范围
            var tLenth = RulerRange.Max - RulerRange.Min;
            if (tLenth <= 0)
            {
                return;
            }

            DrawMark(waveMemoryDC, Offset, data);
        }

        /// <summary>
        /// 按帧速率整理新数据并刷新各图层
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            var G = pe.Graphics;
            // The HDC is held for the whole method and released just before base.OnPaint, so the
            // base PictureBox painting uses the Graphics with no HDC outstanding.
            var hdc = G.GetHdc();
            var frames = new WaveData[0];

            // FrameSpeed 1 draws one column per queued frame; above 1 each frame is repeated, so
            // three queued frames at speed 2 make six columns and the image scrolls twice as fast.
            if (FrameSpeed == 1)
            {
                frames = newFrameList.ToArray();
            }
            else if (FrameSpeed > 1)
            {
                //每帧重复显示多次
                var stretched = new List<WaveData>();
                for (var i = 0; i < newFrameList.Count; i++)
                {
                    for (var j = 0; j < FrameSpeed; j++)
                    {
                        stretched.Add(newFrameList[i]);
                    }
                }
                frames = stretched.ToArray();
            }
            else if (FrameSpeed < 0)
            {
                //多帧合并为一帧显示
                var merged = new List<WaveData>();
                // Frames are stepped by |FrameSpeed|. Element lists of the frames in each step are
                // appended, and the step stops at the end of the buffer.
                for (var i = 0; i < newFrameList.Count; i += Math.Abs(FrameSpeed))
                {
                    // The merged column takes its sound velocity, draft, heave and depth fields
                    // from the first frame of its group; only ElementList is replaced. Speed −2
                    // over five queued frames forms groups {0,1}, {2,3} and {4}, giving three
                    // columns.
                    var frame = newFrameList[i];
                    var elements = new List<WaveDataElement>();
                    if (FrameSpeed == -2)
                    {
                        elements.AddRange(newFrameList[i].ElementList);
                        if (i + 1 < newFrameList.Count)
                        {
                            elements.AddRange(newFrameList[i + 1].ElementList);
                        }
                    }
                    else if (FrameSpeed == -4)
                    {
                        elements.AddRange(newFrameList[i].ElementList);
                        if (i + 1 < newFrameList.Count)
                        {
                            elements.AddRange(newFrameList[i + 1].ElementList);
                        }
                        if (i + 2 < newFrameList.Count)
                        {
                            elements.AddRange(newFrameList[i + 2].ElementList);
                        }
                        if (i + 3 < newFrameList.Count)
                        {
                            elements.AddRange(newFrameList[i + 3].ElementList);
                        }
                    }
                    else
                    {
                        // This general loop covers −1 and −3: −3 over seven frames forms groups
                        // {0,1,2}, {3,4,5} and {6}.
                        for (var k = i; k < i + Math.Abs(FrameSpeed) && k < newFrameList.Count; k++)
                        {
                            elements.AddRange(newFrameList[k].ElementList);
                        }
                    }
                    frame.ElementList = elements.ToArray();
                    merged.Add(frame);
                }
                frames = merged.ToArray();
            }

            // The ruler is redrawn before the assist pass because the assist pass paints the
            // newest profile onto the ruler DC, which a later ruler fill would cover. An empty
            // batch leaves the wave layer and overlays untouched.
            RefreshBackMapWave(frames);
            RefreshBackMapRuler();
            RefreshBackMapAssist(frames);
            // Clearing here means the next paint handles only frames added after this one;
            // frameList still holds them for full replots.
            newFrameList.Clear();

            InvalidateWaveLayer(hdc);
            InvalidateRulerLayer(hdc);
            G.ReleaseHdc();
            base.OnPaint(pe);
        }

        /// <summary>
        /// 尺寸变化时重新划分波形层和标尺层
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The rightmost 40 pixels become the ruler and the rest the wave layer, both at full
            // client height: a 640 × 480 client gives a 600 × 480 wave layer at 0,0 and a 40 × 480
            // ruler at x = 600. Assigning through the properties resizes the bitmaps and rebuilds
            // the ticks, and RefreshAllWave then replots the history.
            RectLayerWave = new Rectangle(0, 0, ClientRectangle.Width - 40, ClientRectangle.Height);
            RectLayerRuler = new Rectangle(ClientRectangle.Width - 40, 0, 40, ClientRectangle.Height);
            RefreshAllWave();
        }

        #endregion
    }
}
