using System.Text;

namespace Collector
{
    /// <summary>
    /// Text and bytes of the survey files and device frames (ASCII).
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
    }
}
