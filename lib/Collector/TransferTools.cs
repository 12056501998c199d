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
    }
}
