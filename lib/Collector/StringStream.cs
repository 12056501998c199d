using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace Collector
{
    /// <summary>
    /// Text and bytes of the survey files and device frames (ASCII), and text drawn at an angle.
    /// </summary>
    public static class StringStream
    {
        public static string GetString(byte[] bytes)
        {
            return Encoding.ASCII.GetString(bytes);
        }

        public static byte[] GetBytes(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        /// <summary>The length GDI's text calls take for a string: its bytes in the system code page.</summary>
        public static int GetByteCount(string text)
        {
            return Encoding.Default.GetByteCount(text);
        }

        /// <summary>Draws the text at the point, turned by angle degrees (clockwise on screen) about it.</summary>
        public static void DrawString(Graphics g, string text, Brush brush, Font font, PointF point, float angle, StringFormat format)
        {
            GraphicsState state = g.Save();
            g.TranslateTransform(point.X, point.Y);
            g.RotateTransform(angle);
            g.DrawString(text, font, brush, 0f, 0f, format);
            g.Restore(state);
        }
    }
}
