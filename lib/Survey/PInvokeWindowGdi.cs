using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Survey
{
    /// <summary>The stock objects GetStockObject hands out (the values Windows gives them).</summary>
    public enum StockObject
    {
        WHITE_BRUSH = 0,
        NULL_BRUSH = 5,
        BLACK_PEN = 7,
        NULL_PEN = 8
    }

    /// <summary>
    /// gdi32 with handles as IntPtr, as the plan-line drawing of BaseForm calls it (the WindowsAPI.GDI calls
    /// take int handles).
    /// </summary>
    internal static class PInvokeWindowGdi
    {
        /// <summary>A Win32 COLORREF, 0x00BBGGRR.</summary>
        public static int COLORREF(int r, int g, int b)
        {
            return r | (g << 8) | (b << 16);
        }

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreatePen(int penStyle, int width, int color);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateSolidBrush(int color);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr gdiObject);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr gdiObject);

        [DllImport("gdi32.dll")]
        private static extern IntPtr GetStockObject(int index);

        public static IntPtr GetStockObject(StockObject index)
        {
            return GetStockObject((int)index);
        }

        [DllImport("gdi32.dll", EntryPoint = "MoveToEx")]
        private static extern bool MoveToEx(IntPtr hdc, int x, int y, IntPtr previous);

        public static bool MoveToEx(IntPtr hdc, int x, int y)
        {
            return MoveToEx(hdc, x, y, IntPtr.Zero);
        }

        [DllImport("gdi32.dll")]
        public static extern bool LineTo(IntPtr hdc, int x, int y);

        [DllImport("gdi32.dll")]
        public static extern bool Ellipse(IntPtr hdc, int left, int top, int right, int bottom);

        [DllImport("gdi32.dll")]
        public static extern bool Polyline(IntPtr hdc, Point[] points, int count);
    }
}
