/*
 * Loads and saves one station's tide file, which holds a flag line, the station name and an X,Y
 * line, then the observations. The constructor stores the path and flag. ReadFile fills
 * StationName, X, Y and the TideData array, and SaveFile writes those same members back to the
 * path, replacing the file. Both methods catch every exception and report it only as false, so
 * callers must check the result. ResetFilePath redirects later reads and saves without touching
 * loaded data.
 */
using ResourceHost;
using System;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Text;
using System.Runtime.CompilerServices;

namespace TideCorrect.FunctionClass 
{
    public class TideFile 
    {
        //文件路径
        private string mFilePath;

        // 由于文件路径为私有成员，在构造函数中设置路径，需此函数可重置路径
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetFilePath(string path)
        {
            mFilePath = path;
        }
        
        //表格标识
        private string mFileFlag;
        //测站名称
        public string StationName;

        //测站位置的X坐标
        public double X;
        //测站位置的Y坐标
        public double Y;

        //潮位数据
        public TideData[] TideData;

        // 该属性用于返回全路径名：包含文件名
        public string FilePath
        {
            // get属性在内容数据被访问的时候调用
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mFilePath;
            }
        }

        // StationName、X、Y成员均为文件头部数据：站名、X坐标、Y坐标
        // TideData成员为数据文件中的全部潮位数据。
        // 该构造函数中有一个参数为filePath，下面ReadFile成员函数可以重复读取相应文件。
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TideFile(string filePath)
        {
            StationName = "";
            // Starts as an empty array rather than null, so Length is zero until ReadFile assigns
            // the imported data.
            TideData = new TideData[0];
            // SaveFile writes this same flag as the first line, so a saved file is recognised when
            // ReadFile reads the header itself.
            mFileFlag = "5551";
            mFilePath = filePath;
        }

        // ReadFile函数就是读取mFilePath文件，读取后文件放到和mFilePath所对应的TideFile类对象中。
        // 有四个参数，fileType表明读取数据的文件的类型
        // stationName 表示参与更新文件的测站名称
        // stationX、stationY坐标为 改动站点所对应的XY表示
        // 函数执行成功函数返回true,失败时返回false；
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ReadFile(TideFileType fileType = TideFileType.HiMAX, string stationName = "default", double stationX = 0.0, double stationY = 0.0)
        {
            string[] array = default(string[]);
            try
            {
                // Only the enum's zero value makes the header come from the file; other types take
                // name and coordinates from the arguments, and ReadTideFile alone reads the file.
                if (fileType == default(TideFileType))
                {
                    var stream = new StreamReader(mFilePath, Encoding.Default);
                    try
                    {
                        var text = stream.ReadLine();
                        if (text == mFileFlag)
                        {
                            StationName = stream.ReadLine();
                        }
                        else if (text == GetResourceString(6862))
                        {
                            StationName = Path.GetFileNameWithoutExtension(mFilePath);
                        }

                        text = stream.ReadLine();
                        // The line needs at least two comma-separated numbers with '.' as decimal
                        // point, e.g. "512300.5,3378100.25" gives X 512300.5 and Y 3378100.25. A
                        // missing line or field or a bad number throws, so ReadFile returns false,
                        // and members set earlier stay changed.
                        array = text.Split(new char[] { ',' });
                        X = double.Parse(array[0], CultureInfo.InvariantCulture);
                        Y = double.Parse(array[1], CultureInfo.InvariantCulture);
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Dispose();
                        }
                    }
                }
                else
                {
                    StationName = stationName;
                    X = stationX;
                    Y = stationY;
                }
                // Runs for every file type after the header step; a failure here also returns
                // false with StationName, X and Y already updated.
                TideData = TideImportFunction.ReadTideFile(mFilePath, fileType);
                return true;
            }
            catch
            {
                return false;
            }
        }

        // SaveFile函数保存修改的数据到mFilePath文件。
        // 函数执行成功函数返回true,失败时返回false；（考虑到输入文件的问题，故采用返回布尔值的方式而不采用弹出消息窗体的方式，以下中也有同样的表达）
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SaveFile()
        {
            int num = default(int);
            TideData tideData = default(TideData);
            string text = default(string);
            try
            {
                // Passing false overwrites any existing file instead of appending.
                var sw = new System.IO.StreamWriter(mFilePath, false, System.Text.Encoding.Default);
                try
                {
                    sw.WriteLine(mFileFlag);
                    sw.WriteLine(StationName);
                    // Both coordinates use the same resource format string and the invariant
                    // culture, matching the invariant parse in ReadFile.
                    sw.WriteLine(X.ToString(GetResourceString(2080), CultureInfo.InvariantCulture) + "," + Y.ToString(GetResourceString(2080), CultureInfo.InvariantCulture));
                    if (TideData != null)
                    {
                        for (num = 0; num < TideData.Length; num++)
                        {
                            tideData = TideData[num];
                            // Each record becomes date, time to the minute and height, e.g. height
                            // 1.25 writes "1.25". Seconds are dropped, and the date and time
                            // separators follow the current culture because no culture is passed.
                            text = string.Concat(new string[]
                            {
                            tideData.TideDataTime.Date.ToString("yyyy/MM/dd"),
                            ",",
                            tideData.TideDataTime.ToString("HH:mm"),
                            ",",
                            Convert.ToString(tideData.Tide, CultureInfo.InvariantCulture)
                            });
                            sw.WriteLine(text);
                        }
                    }
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Dispose();
                    }
                }

                return true;
            }
            catch
            {
                // Any write error, including a null element in TideData, arrives here after the
                // writer is disposed, so the file may be left partly written.
                return false;
            }
        }

        // 重载字符串方法，将测站名称返回
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return StationName;
        }

        /// <summary>
        /// Looks up a string by numeric id through StringResolver; it serves as the alternate
        /// header in ReadFile and the coordinate format in SaveFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetResourceString(int id)
        {
            return StringResolver.GetString(id);
        }
    }
}
