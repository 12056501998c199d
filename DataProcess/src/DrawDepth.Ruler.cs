/*
 * Renders a depth ruler and a horizontal depth scale into off-screen device contexts and copies
 * them onto the control with GDI bit blits. The ruler layer (rulerDc) and the scale layer
 * (scaleDc) are first painted by DrawRuler and DrawLabelMarks, then blitted to the control's own
 * HDC at rulerBounds and rulerRect. Each GDI pen, brush and font created here is selected into the
 * target, used, deselected by restoring the previous object, and deleted. InvalidateMap repaints
 * every layer that exists, then refreshes the control and notifies a listener.
 */
using static DataProcess.ProcessHelpers;
using System;
using System.Linq;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace DataProcess
{
    public partial class DrawDepth : PictureBox
    {
        /// <summary>
        /// Borrows the control's HDC only for this call and releases it before disposing the
        /// Graphics, because a Graphics cannot be used while its HDC is held.
        /// </summary>
        public void RedrawRulerS()
        {
            var rgn = CreateGraphics();
            var e = rgn.GetHdc();
            RedrawScale(e);
            rgn.ReleaseHdc(e);
            rgn.Dispose();
        }

        /// <summary>
        /// Uses the same acquire, draw and release pattern as RedrawRulerS, but repaints the ruler
        /// layer and copies it to the screen.
        /// </summary>
        private void RedrawFull()
        {
            var rgn = CreateGraphics();
            var e = rgn.GetHdc();
            DrawFrame(e);
            rgn.ReleaseHdc(e);
            rgn.Dispose();
        }

        /// <summary>
        /// Wave points are built before the ruler is drawn into rulerDc, and the blit comes last so
        /// it copies the freshly drawn layer.
        /// </summary>
        private void DrawFrame(IntPtr e)
        {
            BuildWavePoints();
            DrawRuler(rulerDc);
            DrawMapBitmap(e);
        }

        /// <summary>
        /// Paints the scale into its off-screen layer first, so the copy that follows never shows
        /// stale content.
        /// </summary>
        private void RedrawScale(IntPtr e)
        {
            DrawLabelMarks(scaleDc);
            DrawScaleBitmap(e);
        }

        /// <summary>
        /// Copies nothing while the ruler layer has no device context.
        /// </summary>
        private void DrawMapBitmap(IntPtr e)
        {
            if (rulerDc != IntPtr.Zero)
            {
                // SRCCOPY is the raster operation of a plain pixel copy of the off-screen
                // layer onto the target context.
                CopyLayerPixels(e, rulerBounds.Left, rulerBounds.Top, rulerBounds.Width, rulerBounds.Height, rulerDc, 0, 0, WindowsAPI.GDI.SRCCOPY);
            }
        }

        /// <summary>
        /// The scale is copied only when IsShowScale is set and the scale layer exists.
        /// </summary>
        private void DrawScaleBitmap(IntPtr e)
        {
            if (!IsShowScale)
            {
                return;
            }
            if (scaleDc != IntPtr.Zero)
            {
                CopyLayerPixels(e, rulerRect.Left, rulerRect.Top, rulerRect.Width, rulerRect.Height, scaleDc, 0, 0, WindowsAPI.GDI.SRCCOPY);
            }
        }

        /// <summary>
        /// Draws horizontal grid lines across the full client width, in the marker colour, at the y
        /// position stored in each mark's Index.
        /// </summary>
        private void DrawMarks(IntPtr e)
        {
            WindowsAPI.POINTAPI lpPoint = new WindowsAPI.POINTAPI();
            if (!showGrid)
            {
                return;
            }
            int pen = MakePen(1, 1, MakeRgbValue(markerColor.R, markerColor.G, markerColor.B));
            int oldPen = SelectGdiObject(e, pen);
            // The loop starts at 1, so the first mark never gets a grid line, and only marks whose
            // Marker is 0 are drawn.
            for (int i = 1; i < marks.Count; i++)
            {
                if ((int)marks[i].Marker != 0)
                {
                    continue;
                }
                WindowsAPI.GDI.MoveToEx(e, 0, marks[i].Index, ref lpPoint);
                DrawLineTo(e, ClientArea.Width, marks[i].Index);
            }
            SelectGdiObject(e, oldPen);
            DeleteGdiObject(pen);
        }

        /// <summary>
        /// Fills the ruler background, draws a 2-pixel border at x = 1, then draws ticks and labels
        /// from marks, with a font sized to fit the widest label.
        /// </summary>
        private void DrawRuler(IntPtr e)
        {
            BuildWavePoints();
            int brush = CreateBrush(MakeRgbValue(backColor2.R, backColor2.G, backColor2.B));
            WindowsAPI.RECT lpRect = new WindowsAPI.RECT();
            lpRect.Left = 0;
            lpRect.Top = 0;
            lpRect.Right = rulerBounds.Width;
            lpRect.Bottom = rulerBounds.Height;
            WindowsAPI.GDI.FillRect(e, ref lpRect, brush);
            DeleteGdiObject(brush);

            int borderPen = MakePen(0, 2, MakeRgbValue(gridColor2.R, gridColor2.G, gridColor2.B));
            int oldBorderPen = SelectGdiObject(e, borderPen);
            WindowsAPI.POINTAPI lpPoint = new WindowsAPI.POINTAPI();
            WindowsAPI.GDI.MoveToEx(e, 1, 0, ref lpPoint);
            DrawLineTo(e, 1, rulerBounds.Height);
            SelectGdiObject(e, oldBorderPen);
            DeleteGdiObject(borderPen);

            // The label for the range maximum is taken as the widest text and is used only to
            // measure the font size.
            string maxText = FormatText(LookupText(316), (int)valueRange.Max) + statusText;
            WindowsAPI.RECT textRect = new WindowsAPI.RECT();
            // Flag 1024 is DT_CALCRECT, so DrawText only fills textRect with the text's extent and
            // draws nothing.
            WindowsAPI.GDI.DrawText(e, maxText, maxText.Length, ref textRect, 1024);
            // Scales the text so the widest label takes 75% of the ruler width; for example, a
            // width of 80 and text 40 wide give a scale of 1.5.
            double scale = (double)(rulerBounds.Width * 0.75) / (textRect.Right - textRect.Left);
            int fontHeight = (int)Math.Round((textRect.Bottom - textRect.Top) * scale);
            // Caps the font at 2 pixels below the height of the current value; for example, a
            // range of 0 to 100 with a value of 10 on a 200-pixel ruler gives 20, so the cap is
            // 18.
            int valueHeight = (int)(currentValue / (valueRange.Max - valueRange.Min) * rulerBounds.Height);
            if (fontHeight > valueHeight - 2)
            {
                fontHeight = valueHeight - 2;
            }

            int font = MakeFont(fontHeight, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, LookupText(326));
            int oldFont = SelectGdiObject(e, font);
            int oldTextColor = SetTextColorValue(e, MakeRgbValue(textColor.R, textColor.G, textColor.B));
            // Mode 1 is GDI's transparent background mode, so labels do not paint a box over the
            // ticks beneath them.
            int oldBkMode = SetBackgroundMode(e, 1);

            for (int i = 0; i < marks.Count; i++)
            {
                int pen;
                int oldPen;
                // Marker 0 draws a 2-pixel tick to 75% of rulerWidth with a depth label at 25%, 1
                // draws a short tick to 20%, 2 draws a tick to 25%, and any other value is
                // skipped.
                switch ((int)marks[i].Marker)
                {
                    case 0:
                        pen = MakePen(0, 2, MakeRgbValue(gridColor2.R, gridColor2.G, gridColor2.B));
                        oldPen = SelectGdiObject(e, pen);
                        WindowsAPI.GDI.MoveToEx(e, 0, marks[i].Index, ref lpPoint);
                        DrawLineTo(e, (int)(rulerWidth * 0.75), marks[i].Index);
                        SelectGdiObject(e, oldPen);
                        DeleteGdiObject(pen);
                        string label = FormatText(LookupText(316), marks[i].Depth) + statusText;
                        WriteText(e, (int)(rulerWidth * 0.25), marks[i].Index, label, label.Length);
                        break;
                    case 1:
                        pen = MakePen(0, 1, MakeRgbValue(axisColor2.R, axisColor2.G, axisColor2.B));
                        oldPen = SelectGdiObject(e, pen);
                        WindowsAPI.GDI.MoveToEx(e, 0, marks[i].Index, ref lpPoint);
                        DrawLineTo(e, (int)(rulerWidth * 0.2), marks[i].Index);
                        SelectGdiObject(e, oldPen);
                        DeleteGdiObject(pen);
                        break;
                    case 2:
                        pen = MakePen(0, 1, MakeRgbValue(axisColor2.R, axisColor2.G, axisColor2.B));
                        oldPen = SelectGdiObject(e, pen);
                        WindowsAPI.GDI.MoveToEx(e, 0, marks[i].Index, ref lpPoint);
                        DrawLineTo(e, (int)(rulerWidth * 0.25), marks[i].Index);
                        SelectGdiObject(e, oldPen);
                        DeleteGdiObject(pen);
                        break;
                }
            }

            // Restores the saved DC state before deleting the font, so the font is no longer
            // selected when it is deleted.
            SetBackgroundMode(e, oldBkMode);
            SetTextColorValue(e, oldTextColor);
            SelectGdiObject(e, oldFont);
            DeleteGdiObject(font);
        }

        /// <summary>
        /// Paints the horizontal depth scale into scaleDc: a white background, a baseline at y =
        /// 30, and ticks with depth labels above it.
        /// </summary>
        private void DrawLabelMarks(IntPtr e)
        {
            int brush = CreateBrush(MakeRgbValue(255, 255, 255));
            WindowsAPI.RECT lpRect = new WindowsAPI.RECT();
            lpRect.Left = 0;
            lpRect.Top = 0;
            lpRect.Right = rulerRect.Width;
            lpRect.Bottom = rulerRect.Height;
            WindowsAPI.GDI.FillRect(e, ref lpRect, brush);
            DeleteGdiObject(brush);

            // The 4-pixel black baseline runs from x = 1 to the full width at y = 30, and every
            // tick starts from it.
            int linePen = MakePen(0, 4, MakeRgbValue(0, 0, 0));
            int oldLinePen = SelectGdiObject(e, linePen);
            WindowsAPI.POINTAPI lpPoint = new WindowsAPI.POINTAPI();
            WindowsAPI.GDI.MoveToEx(e, 1, 30, ref lpPoint);
            DrawLineTo(e, rulerRect.Width, 30);
            SelectGdiObject(e, oldLinePen);
            DeleteGdiObject(linePen);

            // Only segments whose Marker is 0 get a tick and a label, placed at the x position
            // given by Index.
            for (int i = 0; i < depthSegments.Count; i++)
            {
                if ((int)depthSegments[i].Marker != 0)
                {
                    continue;
                }
                // When SoftwareType is 1, ticks are drawn with their own 2-pixel pen up to y = 15.
                if (HiMaxSys.SoftwareType == (HiMaxType)1)
                {
                    int pen = MakePen(0, 2, MakeRgbValue(0, 0, 0));
                    int oldPen = SelectGdiObject(e, pen);
                    WindowsAPI.GDI.MoveToEx(e, depthSegments[i].Index, 30, ref lpPoint);
                    DrawLineTo(e, depthSegments[i].Index, 15);
                    SelectGdiObject(e, oldPen);
                    DeleteGdiObject(pen);
                }
                else
                {
                    // In the other branch, ticks go up to y = 12 using whatever pen is currently
                    // selected in the context.
                    WindowsAPI.GDI.MoveToEx(e, depthSegments[i].Index, 30, ref lpPoint);
                    DrawLineTo(e, depthSegments[i].Index, 12);
                }
                string label = FormatText(LookupText(316), depthSegments[i].Depth).ToString();
                // The label is shifted 5 pixels left of its tick and drawn at the top edge.
                WriteText(e, depthSegments[i].Index - 5, 0, label, label.Length);
            }

            if (HiMaxSys.SoftwareType == (HiMaxType)1)
            {
                return;
            }
            if (Samples.Length != 0 || ShowBackground)
            {
                int pen = MakePen(0, 2, MakeRgbValue(0, 0, 0));
                int oldPen = SelectGdiObject(e, pen);
                SelectGdiObject(e, oldPen);
                DeleteGdiObject(pen);
            }
        }

        /// <summary>
        /// Repaints each layer whose context exists, then refreshes the control, so the refresh
        /// shows the new content.
        /// </summary>
        public void InvalidateMap()
        {
            if (chartDc != IntPtr.Zero)
            {
                PaintContent(chartDc);
            }
            if (rulerDc != IntPtr.Zero)
            {
                DrawRuler(rulerDc);
            }
            if (scaleDc != IntPtr.Zero)
            {
                DrawLabelMarks(scaleDc);
            }
            RefreshMap();
            // The handler is given chartDc even when that context is zero.
            if (chartRedrawHandler != null)
            {
                RaiseRedraw(chartRedrawHandler, chartDc);
            }
        }
    }
}
