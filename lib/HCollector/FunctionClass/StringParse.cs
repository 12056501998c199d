using System.Globalization;

namespace HCollector.FunctionClass
{
    /// <summary>
    /// Lenient number parsing of sentence fields: an empty or bad field gives 0.
    /// </summary>
    public static class StringParse
    {
        public static double StrToDouble(this string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static int StrToInt32(this string text)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
