/*
 * Turns a tide file into an array of TideData records, each a time stamp and a tide level, with
 * one reader per TideFileType chosen by ReadTideFile. Each reader splits the file into lines and
 * fields, rebuilds the date and time as text joined by a string from the string table, and parses
 * that text into TideDataTime. Every separator, prefix and format string comes from LookupString
 * by number, so how a reader behaves depends on that table. The readers differ on bad input: some
 * drop a line that fails to parse, while others return null for the whole file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
namespace TideCorrect.FunctionClass
{
  public class TideImportFunction
  {
    /// <summary>
    /// Dispatches on tideType and copies the reader's array into a new list, so the caller gets a
    /// new array. A TideFileType value with no case here gives an empty array, not null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static TideData[] ReadTideFile(string fileName, TideFileType tideType)
    {
      List<TideData> tideDataList = new List<TideData>();
      TideData[] source = (TideData[]) null;
      switch (tideType)
      {
        case TideFileType.DMY_HMS:
          source = TideImportFunction.DMYreader(fileName);
          tideDataList.AddRange((IEnumerable<TideData>) source);
          break;
        case TideFileType.CSV:
          source = TideImportFunction.UniversalReader(fileName);
          tideDataList.AddRange((IEnumerable<TideData>) source);
          break;
        case TideFileType.Caris:
          source = TideImportFunction.CarisReader(fileName);
          tideDataList.AddRange((IEnumerable<TideData>) source);
          break;
        case TideFileType.HiMAX:
          source = TideImportFunction.HiMAXReader(fileName);
          tideDataList.AddRange((IEnumerable<TideData>) source);
          break;
        case TideFileType.YMD_HMS:
          source = TideImportFunction.TideAFileReader(fileName);
          tideDataList.AddRange((IEnumerable<TideData>) source);
          break;
      }
      return tideDataList.ToArray();
    }

    /// <summary>
    /// Opens the file without first checking that it exists, so a missing file goes to the catch
    /// and gives null. A line with too few fields or an unparsable value also gives null for the
    /// whole file.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static TideData[] HiMAXReader(object a)
    {
      string[] strArray1 = default (string[]);
      TideData tideData = default (TideData);
      List<TideData> tideDataList = new List<TideData>();
      try
      {
        using (StreamReader streamReader = new StreamReader((string) a, Encoding.Default))
        {
          // When the first line equals the table string, one more line is consumed. Either way,
          // another line is then read and split before the loop, and its fields are overwritten,
          // so the data starts after it.
          if (streamReader.ReadLine() == TideImportFunction.LookupString(6846))
            streamReader.ReadLine();
          strArray1 = streamReader.ReadLine().Split(',');
          while (!streamReader.EndOfStream)
          {
            string line = streamReader.ReadLine();
            tideData = new TideData();
            strArray1 = line.Split(',');
            // The date and time come from separate fields and are joined by a table string before
            // one parse. Field 0 holds the date, field 1 the time and field 2 the level.
            tideData.TideDataTime = DateTime.Parse(string.Concat(strArray1[0], TideImportFunction.LookupString(2108), strArray1[1]));
            // The level is read as TideFile.SaveFile writes it, with a dot whatever the culture.
            tideData.Tide = double.Parse(strArray1[2], CultureInfo.InvariantCulture);
            tideDataList.Add(tideData);
          }
          return tideDataList.ToArray();
        }
      }
      catch
      {
        return (TideData[]) null;
      }
    }

    /// <summary>
    /// Reads space-separated lines whose first field is a date split on '/'. A missing file gives
    /// an empty array. Any bad line gives null for the whole file, because there is no catch for
    /// each line.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static TideData[] DMYreader(object a)
    {
      string[] strArray1 = default (string[]);
      int index = default (int);
      TideData tideData = default (TideData);
      string[] strArray2 = default (string[]), dateParts = default (string[]);
      string str1 = default (string), str2 = default (string);
      DateTime dateTime = default (DateTime);
      List<TideData> tideDataList = new List<TideData>();
      try
      {
        if (File.Exists((string) a))
        {
          strArray1 = File.ReadAllText((string) a).Split(new string[1]
          {
            TideImportFunction.LookupString(920)
          }, StringSplitOptions.RemoveEmptyEntries);
          for (index = 0; index < strArray1.Length; ++index)
          {
            tideData = new TideData();
            strArray2 = strArray1[index].Split(' ');
            // Dropping empty entries makes a run of spaces act as one separator, so "a  b" gives
            // the fields [a, b] rather than [a, "", b].
            strArray2 = strArray2.Where<string>((Func<string, bool>) (s => !string.IsNullOrEmpty(s))).ToArray<string>();
            dateParts = strArray2[0].Split('/');
            // The date is rebuilt from its parts in reverse order. For 05/03/2020 the parts are
            // [05, 03, 2020], and the text becomes the table prefix followed by 2020, 03 and 05,
            // joined by the table separator.
            str1 = string.Concat(new string[6]
            {
              TideImportFunction.LookupString(6898),
              dateParts[2],
              TideImportFunction.LookupString(6840),
              dateParts[1],
              TideImportFunction.LookupString(6840),
              dateParts[0]
            });
            // The time is parsed on its own and written back with a table format, so the final
            // parse always sees the time in one layout.
            dateTime = DateTime.Parse(strArray2[1]);
            str2 = dateTime.ToString(TideImportFunction.LookupString(6878));
            tideData.TideDataTime = DateTime.Parse(string.Concat(str1, TideImportFunction.LookupString(2108), str2));
            // double.Parse without a provider uses the current culture, unlike the invariant parse
            // in HiMAXReader.
            tideData.Tide = double.Parse(strArray2[2]);
            tideDataList.Add(tideData);
          }
        }
        return tideDataList.ToArray();
      }
      catch
      {
        return (TideData[]) null;
      }
    }

    /// <summary>
    /// Reads comma-separated lines whose date uses '-', '/' or ':' and keeps the date parts in file
    /// order. Each line has its own try, so a bad line is dropped and the others are kept. Null is
    /// returned only when reading the file itself fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static TideData[] UniversalReader(object a)
    {
      string[] dateParts = default (string[]);
      string str1 = default (string), str2 = default (string), tideText = default (string);
      DateTime dateTime = default (DateTime);
      List<TideData> tideDataList = new List<TideData>();
      try
      {
        if (File.Exists((string) a))
        {
          string[] strArray1 = File.ReadAllText((string) a).Split(new string[1]
          {
            TideImportFunction.LookupString(920)
          }, StringSplitOptions.RemoveEmptyEntries);
          for (int index = 0; index < strArray1.Length; ++index)
          {
            try
            {
              TideData tideData = new TideData();
              string[] strArray2 = strArray1[index].Split(',');
              strArray2 = strArray2.Where<string>((Func<string, bool>) (s => !string.IsNullOrEmpty(s))).ToArray<string>();
              // The checks run in this order, so a date that holds both '-' and '/' is split on
              // '-'. With none of the three characters, dateParts stays empty, indexing it below
              // throws, and the line is dropped. For example, 2020-03-05 gives [2020, 03, 05].
              dateParts = new string[0];
              if (strArray2[0].Contains<char>('-'))
                dateParts = strArray2[0].Split('-');
              else if (strArray2[0].Contains<char>('/'))
                dateParts = strArray2[0].Split('/');
              else if (strArray2[0].Contains<char>(':'))
                dateParts = strArray2[0].Split(':');
              str1 = string.Concat(new string[5]
              {
                dateParts[0],
                TideImportFunction.LookupString(6840),
                dateParts[1],
                TideImportFunction.LookupString(6840),
                dateParts[2]
              });
              dateTime = DateTime.Parse(strArray2[1]);
              str2 = dateTime.ToString(TideImportFunction.LookupString(6878));
              tideData.TideDataTime = DateTime.Parse(string.Concat(str1, TideImportFunction.LookupString(2108), str2));
              tideText = strArray2[2];
              tideData.Tide = double.Parse(tideText);
              tideDataList.Add(tideData);
            }
            catch
            {
            }
          }
        }
        return tideDataList.ToArray();
      }
      catch (Exception ex)
      {
        return (TideData[]) null;
      }
    }

    /// <summary>
    /// Reads space-separated lines whose first two fields, joined with nothing between them, must
    /// match the table format exactly. The parsed time is then written back as separate date and
    /// time texts, joined, and parsed again. A missing file gives an empty array, and any bad line
    /// gives null for the whole file.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static TideData[] TideAFileReader(object a)
    {
      string[] strArray1 = default (string[]);
      int index = default (int);
      TideData tideData = default (TideData);
      string[] strArray2 = default (string[]);
      DateTime dateTime = default (DateTime);
      string str1 = default (string), str2 = default (string);
      List<TideData> tideDataList = new List<TideData>();
      try
      {
        if (File.Exists((string) a))
        {
          strArray1 = File.ReadAllText((string) a).Split(new string[1]
          {
            TideImportFunction.LookupString(920)
          }, StringSplitOptions.RemoveEmptyEntries);
          for (index = 0; index < strArray1.Length; ++index)
          {
            tideData = new TideData();
            strArray2 = strArray1[index].Split(' ');
            strArray2 = strArray2.Where<string>((Func<string, bool>) (s => !string.IsNullOrEmpty(s))).ToArray<string>();
            // A null provider makes ParseExact use the current culture for the parts of the format
            // that depend on culture.
            dateTime = DateTime.ParseExact(string.Concat(strArray2[0], strArray2[1]), TideImportFunction.LookupString(6906), (IFormatProvider) null);
            str1 = dateTime.ToString(TideImportFunction.LookupString(2972));
            str2 = dateTime.ToString(TideImportFunction.LookupString(6878));
            tideData.TideDataTime = DateTime.Parse(string.Concat(str1, TideImportFunction.LookupString(2108), str2));
            tideData.Tide = double.Parse(strArray2[2]);
            tideDataList.Add(tideData);
          }
        }
        return tideDataList.ToArray();
      }
      catch
      {
        return (TideData[]) null;
      }
    }

    /// <summary>
    /// The loop starts at index 1, so the first line of the file is never read as data.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static TideData[] CarisReader(object a)
    {
      string str1 = default (string), str2 = default (string);
      DateTime dateTime = default (DateTime);
      List<TideData> tideDataList = new List<TideData>();
      try
      {
        if (File.Exists((string) a))
        {
          string[] strArray1 = File.ReadAllText((string) a).Split(new string[1]
          {
            TideImportFunction.LookupString(920)
          }, StringSplitOptions.RemoveEmptyEntries);
          for (int index = 1; index < strArray1.Length; ++index)
          {
            TideData tideData = new TideData();
            try
            {
              // Each line is split on two table strings at once, with empty entries dropped. Field
              // 0 is the date, field 1 the time and field 2 the level. A line that gives fewer
              // fields or fails to parse is dropped by the inner catch.
              string[] strArray2 = strArray1[index].Split(new string[2]
              {
                TideImportFunction.LookupString(2108),
                TideImportFunction.LookupString(6934)
              }, StringSplitOptions.RemoveEmptyEntries);
              // The date and the time are each parsed and reformatted on their own before being
              // joined and parsed once more, so only the table formats reach TideDataTime.
              dateTime = DateTime.Parse(strArray2[0]);
              str1 = dateTime.ToString(TideImportFunction.LookupString(2972));
              dateTime = DateTime.Parse(strArray2[1]);
              str2 = dateTime.ToString(TideImportFunction.LookupString(6878));
              tideData.TideDataTime = DateTime.Parse(string.Concat(str1, TideImportFunction.LookupString(2108), str2));
              tideData.Tide = double.Parse(strArray2[2]);
              tideDataList.Add(tideData);
            }
            catch
            {
            }
          }
        }
        return tideDataList.ToArray();
      }
      catch
      {
        return (TideData[]) null;
      }
    }

    /// <summary>
    /// Every separator, prefix and format string the readers use comes through here by a numeric id
    /// from ResourceHost.StringTable.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string LookupString(int id)
    {
      return ResourceHost.StringTable.GetString(id);
    }
  }
}
