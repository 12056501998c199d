/*
 * Draws the depth chart's colour legend and fills and copies drawing layers through raw GDI calls
 * on device-context handles, and supplies one-line static wrappers around WinForms, System.Drawing
 * and GDI calls. PaintDepthMarkers reads the shared edit mode and colour fields to pick each
 * legend row, selecting a font and a pen into the given context and restoring the previous objects
 * before deleting its own. FillBackMap paints a rectangle of a context with a brush, and
 * InvalidateWaveLayer copies the DeviceContext field onto a target context at RectLayerWave's
 * position. Most wrappers take object arguments and cast them, so a wrong argument type throws
 * InvalidCastException at the call.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Crom.Controls;
using WindowsAPI;
using QUADATIA.TalsaTec.SounderCollection;

namespace DataProcess
{
   public partial class DrawDepth : PictureBox
    {
        /// <summary>
        /// 绘制图例
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PaintDepthMarkers(IntPtr e)
        {
            // Only X and Y of this rectangle decide where the rows are drawn; each row's position
            // is offset from them.
            Rectangle legendRect = new Rectangle();
            // A short client area puts the legend at its top-left corner, otherwise 200 pixels
            // above its bottom at x 0. For example, Bottom 150 gives the ClientArea origin, and
            // Bottom 500 gives (0, 300).
            if (ClientArea.Bottom < 200)
            {
                legendRect.X = ClientArea.X;
                legendRect.Y = ClientArea.Y;
            }
            else
            {
                legendRect.X = 0;
                legendRect.Y = ClientArea.Bottom - 200;
            }
            // The size is set but the drawing below reads only X and Y, so rows are not clipped to
            // 160 by 160.
            legendRect.Size = new Size(160, 160);   //单位区
            // Declared outside the loop, so a row whose case assigns no text keeps the previous
            // row's text. Rows 0 to 3 all assign text or none, so outside the two move modes they
            // all stay empty.
            string legendText = "";
            // The font handle is owned here and is deleted at the end, only after the previous
            // font has been selected back.
            int font = MakeFont(16, 0, 0, 0, 400, 0, 0, 0, 1, 0, 0, 0, 32, LookupText(326)); // 创建字体
            // The handle returned is the font that was selected before, kept so the context can be
            // returned to its prior state.
            int oldFont = SelectGdiObject(e, font);
            Color textColor = GetDarkBlue();
            // The previous text colour and background mode are saved and restored after the loop,
            // so the context leaves in the state it came in.
            int oldTextColor = SetTextColorValue(e, MakeRgbValue(textColor.R, textColor.G, textColor.B));
            int oldBackMode = SetBackgroundMode(e, 1);
            // Eight legend rows, one per index, each with its own colour and text chosen by the
            // switch.
            for (int index = 0; index < 8; index++)
            {
                // Default for rows whose case does not assign a colour, which happens for rows 0
                // to 3 outside MoveLowDepth and MoveHightDepth.
                Color lineColor = GetTransparentColor();
                switch (index)
                {
                    // Rows 0 to 3 are filled only in the two move modes; the modes differ only in
                    // the first text piece, while the colour and the third piece depend on the
                    // row.
                    case 0:
                        if (editMode == SamplingEditModel.MoveLowDepth)
                        {
                            lineColor = axisColor;
                            legendText = (string)ConcatFourText(GetResourceItem1(), LookupText(340), GetResourceItem2(), LookupText(346));
                        }
                        else if (editMode == SamplingEditModel.MoveHightDepth)
                        {
                            lineColor = axisColor;
                            legendText = (string)ConcatFourText(GetResourceItem3(), LookupText(340), GetResourceItem2(), LookupText(346));
                        }
                        break;
                    case 1:
                        if (editMode == SamplingEditModel.MoveLowDepth)
                        {
                            lineColor = MakeRgbColor(148, 0, 211);
                            legendText = (string)ConcatFourText(GetResourceItem1(), LookupText(340), GetResourceItem4(), LookupText(346));
                        }
                        else if (editMode == SamplingEditModel.MoveHightDepth)
                        {
                            lineColor = MakeRgbColor(148, 0, 211);
                            legendText = (string)ConcatFourText(GetResourceItem3(), LookupText(340), GetResourceItem4(), LookupText(346));
                        }
                        break;
                    case 2:
                        if (editMode == SamplingEditModel.MoveLowDepth)
                        {
                            lineColor = MakeRgbColor(0, 229, 238);
                            legendText = (string)ConcatFourText(GetResourceItem1(), LookupText(340), GetResourceItem5(), LookupText(346));
                        }
                        else if (editMode == SamplingEditModel.MoveHightDepth)
                        {
                            lineColor = MakeRgbColor(0, 229, 238);
                            legendText = (string)ConcatFourText(GetResourceItem3(), LookupText(340), GetResourceItem5(), LookupText(346));
                        }
                        break;
                    case 3:
                        if (editMode == SamplingEditModel.MoveLowDepth)
                        {
                            lineColor = MakeRgbColor(227, 25, 22);
                            legendText = (string)ConcatFourText(GetResourceItem1(), LookupText(340), GetResourceItem6(), LookupText(346));
                        }
                        else if (editMode == SamplingEditModel.MoveHightDepth)
                        {
                            lineColor = MakeRgbColor(227, 25, 22);
                            legendText = (string)ConcatFourText(GetResourceItem3(), LookupText(340), GetResourceItem6(), LookupText(346));
                        }
                        break;
                    case 4:
                        // Rows 4 to 7 take their colour from fields and their text from resources
                        // whatever the edit mode is.
                        lineColor = baseColor;
                        legendText = (string)GetResourceItem7();
                        break;
                    case 5:
                        lineColor = lowDepthColor;
                        legendText = (string)GetResourceItem8();
                        break;
                    case 6:
                        lineColor = markerColor;
                        legendText = (string)GetResourceItem9();
                        break;
                    case 7:
                        lineColor = gridColor;
                        legendText = (string)GetResourceItem10();
                        break;
                }
                // A new pen is made for each row because the colour changes from row to row; it is
                // deleted at the end of the same pass.
                int pen = MakePen(0, 5, MakeRgbValue(lineColor.R, lineColor.G, lineColor.B));
                int oldPen = SelectGdiObject(e, pen);
                // Rows are 15 pixels apart. With legend Y 300 and index 3, the line runs at y 373
                // from X to X + 40.
                MoveCursorTo(e, legendRect.X, legendRect.Y + 15 * index + 28);
                DrawLineTo(e, legendRect.X + 40, legendRect.Y + 15 * index + 28);
                // Text starts 10 pixels right of the line's end and 6 pixels above the line's y,
                // so for the same row it is drawn at y 367.
                WriteText(e, legendRect.X + 50, legendRect.Y + 15 * index + 22, legendText, GetStringByteCount(legendText));
                // The old pen is selected back before the new one is deleted, so the pen is not
                // still selected in the context when it is destroyed.
                SelectGdiObject(e, oldPen);
                DeleteGdiObject(pen);
            }
            // Font, text colour and background mode are put back to the values saved before the
            // loop, then the font made here is deleted.
            SelectGdiObject(e, oldFont);
            SetTextColorValue(e, oldTextColor);
            SetBackgroundMode(e, oldBackMode);
            DeleteGdiObject(font);  // 销毁字体
        }
        /// <summary>
        ///  独立背景模块的背景
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="rect"></param>
        /// <param name="brush"></param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void FillBackMap(IntPtr hdc, RECT rect, int brush)
        { //FillBackMap负责填充离线层背景
            // A rectangle with no width or no height is skipped without calling FillRect; only
            // equal edges are tested, so reversed edges still reach the call.
            if (rect.Left == rect.Right)
                return;
            if (rect.Top == rect.Bottom)
                return;
            // RECT is passed by reference, as the GDI signature requires.
            WindowsAPI.GDI.FillRect(hdc, ref rect, brush);
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void FillBackMap(IntPtr hdc, Rectangle rect, int brush)
        {
            // Only Width and Height of the Rectangle are used; its X and Y are ignored and the
            // fill always starts at the context's origin.
            RECT rectbackground = new RECT();
            if (rect.Width != 0)
            {
                if (rect.Height != 0)
                {
                    rectbackground = new RECT();
                    // For a Rectangle at (30, 40) sized 200 by 100, the filled area is left 0, top
                    // 0, right 200, bottom 100.
                    rectbackground.Right = rect.Width;
                    rectbackground.Bottom = rect.Height;
                    rectbackground.Left = 0;
                    rectbackground.Top = 0; //设定离线层刷新区域
                    WindowsAPI.GDI.FillRect(hdc, ref rectbackground, brush);  //FillRect重绘离线层
                }
            }
        }
        /// <summary>
        /// 负责将离线层的图片拷贝到画布上
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void InvalidateWaveLayer(IntPtr hdc)
        {
            // Both the source context in DeviceContext and the target must be non-zero; otherwise
            // the method does nothing.
            if (DeviceContext != System.IntPtr.Zero)
            {
                if (hdc != IntPtr.Zero)
                {
                    // The source is read from its origin and placed at RectLayerWave.X with y 0,
                    // using RectLayerWave's width and height.
                    WindowsAPI.GDI.BitBlt(
                         hdc,
                         RectLayerWave.X, 0,
                        RectLayerWave.Width, RectLayerWave.Height,
                         DeviceContext,
                         0, 0,
                          13369376); //向外层hdc界面输出
                }
            }
        }
        /// <summary>
        /// Disposes the components container only on explicit disposal, then always lets the base
        /// PictureBox release its own resources.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region 系统代码
        /// <summary>
        /// Creates the container that Dispose later releases.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
        /// <summary>
        /// The argument must be a Control; the cast throws otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Rectangle GetClientRect(object e)
        {
            return ((System.Windows.Forms.Control)e).ClientRectangle;
        }
        /// <summary>
        /// Delegate.Combine returns the other delegate when one argument is null, and null when
        /// both are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object e, object o)
        {
            return System.Delegate.Combine((System.Delegate)e, (System.Delegate)o);
        }
        /// <summary>
        /// Delegate.Remove drops the last matching occurrence of the second delegate's invocation
        /// list and returns null when nothing remains.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveDelegate(object e, object o)
        {
            return System.Delegate.Remove((System.Delegate)e, (System.Delegate)o);
        }
        /// <summary>
        /// The Graphics returned belongs to the caller, which has to dispose it, for example
        /// through DisposeGraphics.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateControlGraphics(object e)
        {
            return ((System.Windows.Forms.Control)e).CreateGraphics();
        }
        /// <summary>
        /// While this handle is held the Graphics object cannot be used for drawing; each call must
        /// be paired with ReleaseGraphicsHdc on the same Graphics.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.IntPtr GetGraphicsHdc(object e)
        {
            return ((System.Drawing.Graphics)e).GetHdc();
        }
        /// <summary>
        /// Must run before DisposeGraphics for a handle obtained from GetGraphicsHdc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReleaseGraphicsHdc(object e, System.IntPtr hdc)
        {
            ((System.Drawing.Graphics)e).ReleaseHdc(hdc);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeGraphics(object e)
        {
            ((System.Drawing.Graphics)e).Dispose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsHandleNotEqual(System.IntPtr e, System.IntPtr o)
        {
            return e != o;
        }
        /// <summary>
        /// Passes its arguments straight to BitBlt in the same order, the same call
        /// InvalidateWaveLayer makes with fixed values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CopyLayerPixels(System.IntPtr e, int x, int y, int width, int height, System.IntPtr source, int sourceX, int sourceY, int rop)
        {
            return WindowsAPI.GDI.BitBlt(e, x, y, width, height, source, sourceX, sourceY, rop);
        }
        /// <summary>
        /// This and the similar colour getters below each return one fixed System.Drawing colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetRedColor()
        {
            return System.Drawing.Color.Red;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushTrace()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetWhiteColor()
        {
            return System.Drawing.Color.White;
        }
        /// <summary>
        /// Setting BackColor on a control raises its BackColorChanged event and repaints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlBackColor(object e, System.Drawing.Color o)
        {
            ((System.Windows.Forms.Control)e).BackColor = o;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCrossCursor()
        {
            return System.Windows.Forms.Cursors.Cross;
        }
        /// <summary>
        /// The second argument must be a Cursor, such as the one GetCrossCursor returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlCursor(object e, object o)
        {
            ((System.Windows.Forms.Control)e).Cursor = (System.Windows.Forms.Cursor)o;
        }
        /// <summary>
        /// SetStyle is protected on Control, so the cast to DrawDepth is what makes the call
        /// reachable from this static helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlStyle(object e, System.Windows.Forms.ControlStyles o, bool a)
        {
            ((DrawDepth)e).SetStyle(o, a);
        }
        /// <summary>
        /// Returns the table entry as object; callers such as PaintDepthMarkers cast the result to
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupText(int e)
        {
            return Localization.StringTable.Get(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBlackColor()
        {
            return System.Drawing.Color.Black;
        }
        /// <summary>
        /// The memory context made here has to be freed with DeleteDcHandle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.IntPtr CreateCompatibleDc(System.IntPtr e)
        {
            return WindowsAPI.GDI.CreateCompatibleDC(e);
        }
        /// <summary>
        /// The bitmap is compatible with the given context and must be freed with DeleteGdiObject
        /// after it is no longer selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CreateBitmapFor(System.IntPtr e, int width, int height)
        {
            return WindowsAPI.GDI.CreateCompatibleBitmap(e, width, height);
        }
        /// <summary>
        /// Returns the previously selected object of the same kind, which callers keep and select
        /// back, as PaintDepthMarkers does with its font and pens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SelectGdiObject(System.IntPtr e, int o)
        {
            return WindowsAPI.GDI.SelectObject(e, o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetGreenColor()
        {
            return System.Drawing.Color.Green;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetChocolateColor()
        {
            return System.Drawing.Color.Chocolate;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetGrayColor()
        {
            return System.Drawing.Color.Gray;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBlueColor()
        {
            return System.Drawing.Color.Blue;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetHotPinkColor()
        {
            return System.Drawing.Color.HotPink;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetLightGrayColor()
        {
            return System.Drawing.Color.LightGray;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetLightGreenColor()
        {
            return System.Drawing.Color.LightGreen;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetOrangeColor()
        {
            return System.Drawing.Color.Orange;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetPinkColor()
        {
            return System.Drawing.Color.Pink;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetPurpleColor()
        {
            return System.Drawing.Color.Purple;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetYellowColor()
        {
            return System.Drawing.Color.Yellow;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetPaleGreenColor()
        {
            return System.Drawing.Color.PaleGreen;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBrownColor()
        {
            return System.Drawing.Color.Brown;
        }
        /// <summary>
        /// The second argument must be of the exact handler type for the event, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPaintHandler(object e, object o)
        {
            ((System.Windows.Forms.Control)e).Paint += (System.Windows.Forms.PaintEventHandler)o;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddClientSizeChangedHandler(object e, object o)
        {
            ((System.Windows.Forms.Control)e).ClientSizeChanged += (System.EventHandler)o;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDisposedHandler(object e, object o)
        {
            ((System.ComponentModel.Component)e).Disposed += (System.EventHandler)o;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPaintGraphics(object e)
        {
            return ((System.Windows.Forms.PaintEventArgs)e).Graphics;
        }
        /// <summary>
        /// For contexts made by CreateCompatibleDc, not for ones taken from a Graphics.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DeleteDcHandle(System.IntPtr e)
        {
            return WindowsAPI.GDI.DeleteDC(e);
        }
        /// <summary>
        /// Frees pens, fonts, brushes or bitmaps by handle; it should be called only after the
        /// object is no longer selected into a context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DeleteGdiObject(int e)
        {
            return WindowsAPI.GDI.DeleteObject(e);
        }
        /// <summary>
        /// Empties the list in place, so every holder of the same list sees it cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDepthPoints(object e)
        {
            ((System.Collections.Generic.List<DrawDepth.DepthPoint>)e).Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDepthRecords(object e)
        {
            ((System.Collections.Generic.List<DrawDepth.DepthMarker>)e).Clear();
        }
        /// <summary>
        /// Reads the mark flag of a wave sample, with the argument cast to WaveData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsMarkerPoint(object e)
        {
            return ((QUADATIA.TalsaTec.SounderCollection.WaveData)e).IsMarkPoint;
        }
    }
}
