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
    }
}
