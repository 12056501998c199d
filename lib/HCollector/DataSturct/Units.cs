using System;

namespace HCollector.DataSturct
{
    /// <summary>
    /// Formats values for display and for the text files the parts write.
    /// </summary>
    public static partial class Units
    {
        /// <summary>
        /// A time as "yyyy-MM-dd HH:mm:ss.fff": sortable, to the millisecond, and read back by DateTime.Parse
        /// under any culture.
        /// </summary>
        public static string ToDateTime(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
