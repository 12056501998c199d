/*
 * Converts DateTime values to and from text. FormatTime and FormatDate build strings by
 * concatenating date and time components with format and separator strings fetched by id from
 * ResourceHost.StringTable, and FormatDateTime joins the two results with another table string
 * between them. Parsing goes the other way: TryParseCombined splits on a space and passes the two
 * pieces to TryParseDateTime, which splits them on '-' and ':' and builds a DateTime from six
 * integers. The small internal helpers wrap single string operations and pass values as object, so
 * callers cast the results back. Any exception during parsing becomes a false return.
 */
using System;
using System.Runtime.CompilerServices;
namespace DateTimeText
{
    static class DateTimeHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatTime(DateTime value)
        {
            // Hour, minute and second share one format string (table id 6826) and are separated by
            // table id 6834.
            return (string)ConcatParts(
              new string[]
                {
                  value.Hour.ToString((string)LookupText(6826)),
                  (string)LookupText(6834),
                  value.Minute.ToString((string)LookupText(6826)),
                  (string)LookupText(6834),
                  value.Second.ToString((string)LookupText(6826))
                });
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatDate(DateTime value)
        {
            // Unlike month and day, the year is formatted with plain ToString(), so it gets no
            // table format string.
            return (string)ConcatParts(
              new string[]
                {
                  value.Year.ToString(),
                  (string)LookupText(6840),
                  value.Month.ToString((string)LookupText(6826)),
                  (string)LookupText(6840),
                  value.Day.ToString((string)LookupText(6826))
                });
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryParseDateTime(object date, object time, ref DateTime result)
        {
            string[] dateParts = default, timeParts = default;
            try
            {
                // Trim only strips the ends of each string. A null argument throws here, and the
                // catch below turns that into false.
                date = TrimText(date);
                time = TrimText(time);
                // Pieces past the third in the date or time are ignored. For example, "8:05:30"
                // becomes hour 8, minute 5, second 30.
                dateParts = (string[])SplitText(date, new char[] { '-' });
                timeParts = (string[])SplitText(time, new char[] { ':' });
                // A missing piece (index out of range), a non-numeric piece (format error) or an
                // invalid component such as month 13 throws before assignment. In that case result
                // keeps the caller's value.
                result = new DateTime(
                  ParseInt(dateParts[0]),
                  ParseInt(dateParts[1]),
                  ParseInt(dateParts[2]),
                  ParseInt(timeParts[0]),
                  ParseInt(timeParts[1]),
                  ParseInt(timeParts[2]));
            }
            catch
            {
                return false;
            }
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatDateTime(DateTime value)
        {
            // The date and time parts come from FormatDate and FormatTime, joined by table id
            // 2108.
            return (string)
              JoinDateTime(DateToText(value), LookupText(2108),
              TimeToText(value));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryParseCombined(object text, ref DateTime result)
        {
            try
            {
                // A doubled space yields an empty second piece, which TryParseDateTime rejects.
                // With no space at all, parts[1] throws and is caught below.
                var parts = (string[])SplitText(text, new char[] { ' ' });
                return TryParseDateTime(parts[0], parts[1], ref result);
            }
            catch
            {
                return false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupText(int id)
        {
            // Every table-driven string in this class goes through this lookup.
            return
              ResourceHost.StringTable.GetString(id);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatParts(object parts)
        { return string.Concat((string[])parts); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimText(object text)
        { return ((string)text).Trim(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object text, object separators)
        { return ((string)text).Split((char[])separators); }
        /// <summary>
        /// int.Parse throws on empty or non-numeric text. The parse methods rely on that exception
        /// to report failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text)
        { return int.Parse((string)text); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DateToText(DateTime value) { return FormatDate(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TimeToText(DateTime value) { return FormatTime(value); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinDateTime(object date, object separator, object time)
        { return string.Concat((string)date, (string)separator, (string)time); }
    }
}
