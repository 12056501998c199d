using System.Text;

namespace Parts.Tests.DeviceDriver
{
    /// <summary>
    /// Builds the bytes a device sends.
    /// </summary>
    internal static class Frames
    {
        /// <summary>
        /// A sentence "$body*hh\r\n" with its XOR checksum.
        /// </summary>
        public static string Nmea(string body)
        {
            byte sum = 0;
            foreach (char c in body)
            {
                sum ^= (byte)c;
            }
            return "$" + body + "*" + sum.ToString("X2") + "\r\n";
        }

        /// <summary>
        /// The text as bytes, one byte a character (binary frames are written as \u00XX characters).
        /// </summary>
        public static byte[] Bytes(string text)
        {
            return Encoding.GetEncoding(28591).GetBytes(text);
        }
    }
}
