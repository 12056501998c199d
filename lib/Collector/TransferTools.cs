using System.Globalization;

namespace Collector
{
    public static class TransferTools
    {
        /// <summary>
        /// A number field; an empty or bad field gives 0.
        /// </summary>
        public static double StrToDouble(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>A text as a record field: one byte of length, then the text in UTF-16 (up to 127 characters).</summary>
        public static byte[] GetStringBytes(string text)
        {
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(text ?? "");
            int length = System.Math.Min(bytes.Length, 254);
            byte[] field = new byte[length + 1];
            field[0] = (byte)length;
            System.Array.Copy(bytes, 0, field, 1, length);
            return field;
        }
    }
}
