using System;
using System.Runtime.InteropServices;
using WindowsAPI;
using Xunit;

namespace Parts.Tests.WindowsAPI
{
    // 040's wrappers through Mono's dllmap into the native stand-in for gdi32, user32 and kernel32.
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

        [Fact]
        public void SelectObjectGivesBackThePreviousObjectOfTheSameKindInThatDc()
        {
            IntPtr hdc = GDI.CreateCompatibleDC(IntPtr.Zero);
            IntPtr other = GDI.CreateCompatibleDC(IntPtr.Zero);
            int first = GDI.CreatePen(GDI.PS_SOLID, 1, 0);
            int second = GDI.CreatePen(GDI.PS_DASH, 1, 0);
            int brush = GDI.CreateSolidBrush(GDI.RGB(0, 0, 255));
            try
            {
                Assert.NotEqual(first, second);
                Assert.Equal(GDI.GetStockObject(GDI.BLACK_PEN), GDI.SelectObject(hdc, first));
                Assert.Equal(GDI.GetStockObject(GDI.WHITE_BRUSH), GDI.SelectObject(hdc, brush));
                Assert.Equal(first, GDI.SelectObject(hdc, second));
                Assert.Equal(GDI.GetStockObject(GDI.BLACK_PEN), GDI.SelectObject(other, first));
            }
            finally
            {
                GDI.DeleteDC(hdc);
                GDI.DeleteDC(other);
                GDI.DeleteObject(first);
                GDI.DeleteObject(second);
                GDI.DeleteObject(brush);
            }
        }

        [Fact]
        public void TheClockIsReadForRealAndNeverSet()
        {
            var now = new SYSTEMTIME();
            WinAPI.GetSystemTime(ref now);
            var read = new DateTime(now.wYear, now.wMonth, now.wDay, now.wHour, now.wMinute, now.wSecond, now.wMilliseconds, DateTimeKind.Utc);
            Assert.InRange((DateTime.UtcNow - read).Duration(), TimeSpan.Zero, TimeSpan.FromSeconds(5));

            var past = now;
            past.wYear = 2001;
            Assert.Equal(0, WinAPI.SetSystemTime(ref past));
            Assert.Equal(0, WinAPI.SetLocalTime(ref past));
            Assert.False(WinAPI.ExitWindowsEx(WinAPI.EWX_SHUTDOWN, 0));
            Assert.Equal(DateTime.UtcNow.Year, now.wYear);
        }
    }
}
