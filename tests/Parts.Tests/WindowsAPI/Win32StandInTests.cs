using System;
using System.Runtime.InteropServices;
using WindowsAPI;
using Xunit;

namespace Parts.Tests.WindowsAPI
{
    // WindowsAPI's wrappers through Mono's dllmap into the native stand-in for gdi32, user32 and kernel32.
    public class Win32StandInTests
    {
        [Fact]
        public void ALayerDrawsIntoAMemoryDcAndPutsBackWhatItSelected()
        {
            IntPtr screen = GDI.GetDC(IntPtr.Zero);
            IntPtr hdc = GDI.CreateCompatibleDC(screen);
            int bitmap = GDI.CreateCompatibleBitmap(screen, 200, 100);
            int oldBitmap = GDI.SelectObject(hdc, bitmap);
            int pen = GDI.CreatePen(GDI.PS_SOLID, 2, GDI.RGB(255, 0, 0));
            int oldPen = GDI.SelectObject(hdc, pen);
            int font = GDI.CreateFont(20, 0, "Arial");
            int oldFont = GDI.SelectObject(hdc, font);
            GDI.SetBkMode(hdc, GDI.TRANSPARENT);

            Assert.NotEqual(0, GDI.MoveTo(hdc, 10, 10));
            Assert.NotEqual(0, GDI.LineTo(hdc, 190, 90));
            Assert.NotEqual(0, GDI.TextOut(hdc, 10, 50, "Line 12", 7));
            var rect = new RECT();
            GDI.DrawText(hdc, "Line 12", 7, ref rect, GDI.DT_CALCRECT | GDI.DT_SINGLELINE);
            Assert.Equal(20, rect.Bottom);
            Assert.Equal(7 * 10, rect.Right);
            var info = new BITMAP();
            GDI.GetObject(bitmap, Marshal.SizeOf(info), ref info);
            Assert.Equal(200, info.bmWidth);
            Assert.Equal(100, info.bmHeight);

            Assert.Equal(font, GDI.SelectObject(hdc, oldFont));
            Assert.Equal(pen, GDI.SelectObject(hdc, oldPen));
            Assert.Equal(bitmap, GDI.SelectObject(hdc, oldBitmap));
            Assert.NotEqual(0, GDI.DeleteObject(font));
            Assert.NotEqual(0, GDI.DeleteObject(pen));
            Assert.NotEqual(0, GDI.DeleteObject(bitmap));
            Assert.NotEqual(0, GDI.DeleteDC(hdc));
            Assert.Equal(1, GDI.ReleaseDC(IntPtr.Zero, screen));
        }
    }
}
