/*
 * Keeps three lists of control points, one each for the seven-parameter, grid and height-fitting
 * solvers, and moves them between memory and three comma-separated text files in one directory.
 * Load creates the directory if needed, then appends every line of each file to its list, parsed
 * by the Str2 helpers. The Set methods replace a list wholesale from an array, and each Write
 * method overwrites its file from the current list. Every write puts the name first and the
 * checked flag second, in the same field order the parsers read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static UserTools.DataStruct;
using System.IO;
using System.Windows.Forms;
namespace UserTools
{
    public class PointFiles
    {
        /// <summary>
        /// Filled by Load or SetSevenData and written out by WriteSevenData, one entry per line of
        /// SevenPoints.prm.
        /// </summary>
        private List<CalcSevenPoint> mSevenPointList;

        private List<CalcFourPoint> mFourPointList;

        private List<CalcHFixPoint> mHFixPointList;

        /// <summary>
        /// 从本地文件读取七参点数据
        /// </summary>
        public CalcSevenPoint[] SevenPointList
        {
            // ToArray builds a new array on every call, so resizing or replacing elements of the
            // returned array leaves the list unchanged.
            get { return mSevenPointList.ToArray(); }
        }
        /// <summary>
        /// 从本地文件读取网格控制点数据
        /// </summary>
        public CalcFourPoint[] FourPointList
        {
            get { return mFourPointList.ToArray(); }
        }
        /// <summary>
        /// 从本地文件读取高程拟合点数据
        /// </summary>
        public CalcHFixPoint[] HFixPointList
        {
            get { return mHFixPointList.ToArray(); }
        }

        /// <summary>
        /// Joined directly to the file names with +, so it must end in a directory separator; the
        /// constructor's default does.
        /// </summary>
        private string path;
        /// <summary>
        /// 设置或获取控制点文件储存路径
        /// </summary>
        public string DataPath
        {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// 将七参数转换方法使用的控制点赋值到本地类型中
        /// </summary>
        /// <param name="points"></param>
        public void SetSevenData(CalcSevenPoint[] points)
        {
            // The old points are dropped first, then AddRange copies the array's elements in
            // order. A null array makes AddRange throw after the Clear, so the list is left empty.
            mSevenPointList.Clear();
            //使用范围拷贝，减少循环
            mSevenPointList.AddRange(points);
        }
        /// <summary>
        /// 将网格转换方法使用的控制点赋值到本地类型中
        /// </summary>
        /// <param name="points"></param>
        public void SetFourData(CalcFourPoint[] points)
        {
            mFourPointList.Clear();
            //使用范围拷贝，减少循环
            mFourPointList.AddRange(points);
        }
        /// <summary>
        /// 将高程拟合方法使用的控制点赋值到本地类型中
        /// </summary>
        /// <param name="points"></param>
        public void SetHFixData(CalcHFixPoint[] points)
        {
            mHFixPointList.Clear();
            //使用范围拷贝，减少循环
            mHFixPointList.AddRange(points);
        }
        /// <summary>
        /// 加载三个数据文件中的数据
        /// </summary>
        public void Load()
        {
            //如果储存路径不存在，则创建该路径
            if (!Directory.Exists(path))
            {
                // The loaders open their files here with OpenOrCreate, which cannot create missing
                // folders, so the directory has to exist first.
                Directory.CreateDirectory(path);
            }
            //逐条读取七参数保存文件中的数据到本地类型中
            LoadSevenData();
            //逐条读取网格文件中的数据到本地类型中
            LoadFourData();
            //逐条读取高程拟合文件中的数据到本地类型中
            LoadHFixData();
        }
        /// <summary>
        /// 写本地文件的七参点位信息
        /// </summary>
        /// <returns>写入文件是否成功，若返回true则写入成功，否则写入失败</returns>
        public bool WriteSevenData()
        {
            try
            {
                string txt;
#warning 使用StreamWriter时，如果参数中的文件不存在，系统会的帮助创建一个
                // The StreamWriter constructor replaces any existing contents, so the file ends up
                // holding exactly the current list; an empty list leaves an empty file.
                using(StreamWriter sw = new StreamWriter(path + sevenName))
                {
                    foreach (CalcSevenPoint data in mSevenPointList)
                    {
                        //保存七参求解所需的控制点名称，是否选中，B,L,H转换前坐标，x,y,h
                        txt=data.Name + ","; txt += data.IsChecked + ","; txt += data.CalusSeven.B + ","; txt += data.CalusSeven.L + ","; txt += data.CalusSeven.H + ","; txt += data.CalusSeven.x + ","; txt += data.CalusSeven.y + ","; txt += data.CalusSeven.h;
                        sw.WriteLine(txt);
                    }
                }
                // Any exception from opening or writing, such as a missing directory, is caught
                // below and returned as false.
                return true;
            }
            catch
            {
                //发生异常表示写入数据失败，返回false
                return false;
            } 
        }

        private void LoadSevenData()
        {
            CalcSevenPoint data=new CalcSevenPoint();
            try
            {
                // OpenOrCreate makes an empty file when none exists, so the first run loads
                // nothing instead of failing.
                using(FileStream fs = new FileStream(path + sevenName, FileMode.OpenOrCreate))
                {
                    using(StreamReader sr = new StreamReader(fs))
                    {
                        while(!sr.EndOfStream)
                        {
                            string txt = sr.ReadLine();
                            // Every line is added, even blank or short ones; for those Str2Seven
                            // returns a point holding default values.
                            data = Str2Seven(txt);
                            mSevenPointList.Add(data);
                        }
                    }
                }
            }
            catch
            {}

        }
        /// <summary>
        /// 写本地文件的网格点位信息
        /// </summary>
        /// <returns>写入文件是否成功，若返回true则写入成功，否则写入失败</returns>
        public bool WriteFourData()
        {
            try
            {
                string txt;
                string fileName = path + fourName;
                // A missing file is made first and the points are then written into it.
                if (File.Exists(fileName))
                {
                    using(StreamWriter sw = new StreamWriter(fileName))
                    {
                        foreach (CalcFourPoint data in mFourPointList)
                        {
                            //保存网格求解所需的控制点名称，是否选中，DX,DY,SX,SY
                            txt=data.Name + ","; txt += data.IsChecked + ","; txt += data.CalusFour.DX + ","; txt += data.CalusFour.DY + ","; txt += data.CalusFour.SX + ","; txt += data.CalusFour.SY + ",";
                            sw.WriteLine(txt);
                        }
                    }
                }
                else
                {
                    File.Create(fileName).Dispose();
                    // The recursive call now finds the file and takes the writing branch. If
                    // File.Create throws, for example because the folder is missing, the catch
                    // returns false instead.
                    return WriteFourData();
                }
                return true;
            }
            catch
            {
                //发生异常表示写入数据失败，返回false
                return false;
            }
        }

        private void LoadFourData()
        {
            CalcFourPoint data = new CalcFourPoint();
            try
            {
                using (FileStream fs = new FileStream(path + fourName, FileMode.OpenOrCreate))
                {
                    using(StreamReader sr = new StreamReader(fs))
                    {
                        while(!sr.EndOfStream)
                        {
                            string txt = sr.ReadLine();
                            data = Str2Four(txt);
                            mFourPointList.Add(data);
                        }
                    }
                }
            }
            catch
            {}

        }
        /// <summary>
        /// 写本地文件的高程拟合点位信息
        /// </summary>
        /// <returns>写入文件是否成功，若返回true则写入成功，否则写入失败</returns>
        public bool WriteHFixData()
        {
            try
            {
                string txt;
                string fileName = path + hfixNmae;
                if (File.Exists(fileName))
                {
                    using(StreamWriter sw = new StreamWriter(fileName))
                    {
                        foreach (CalcHFixPoint data in mHFixPointList)
                        {
                            //保存高程拟合求解所需的控制点名称，是否选中，X,Y,Z,H
                            txt=data.Name + ","; txt += data.IsChecked + ","; txt += data.CalusHFix.X + ","; txt += data.CalusHFix.Y + ","; txt += data.CalusHFix.Z + ","; txt += data.CalusHFix.H + ",";
                            sw.WriteLine(txt);
                        }
                    }
                }
                else
                {
                    File.Create(fileName).Dispose();
                    // As in WriteFourData, the second call finds the newly created file and writes
                    // into it.
                    return WriteHFixData();
                }
                return true;
            }
            catch
            {
                //发生异常表示写入数据失败，返回false
                return false;
            }
        }

        private void LoadHFixData()
        {
            CalcHFixPoint data = new CalcHFixPoint();
            try
            {
                using (FileStream fs = new FileStream(path + hfixNmae, FileMode.OpenOrCreate))
                {
                    using(StreamReader sr = new StreamReader(fs))
                    {
                        while(!sr.EndOfStream)
                        {
                            string txt = sr.ReadLine();
                            data = Str2HFix(txt);
                            mHFixPointList.Add(data);
                        }
                    }
                }
            }
            catch{}

        }
#region 私有辅助函数，将字符串转换为数据结构
        /// <summary>
        /// Splits one saved line on commas. With fewer than eight fields it returns a fresh point
        /// left at its defaults; otherwise field 0 is the name, field 1 the checked flag and fields
        /// 2 to 7 are B, L, H, x, y and h. A field that TryParse cannot read becomes 0 or false,
        /// and parsing carries on.
        /// </summary>
        private CalcSevenPoint Str2Seven(string txt)
        {
            CalcSevenPoint point;
            string[] lpt = txt.Split(new char[] { ',' });
            point = new CalcSevenPoint();
            if (lpt.Length >= 8)
            {
                point.Name = lpt[0];
                double.TryParse(lpt[2], out point.CalusSeven.B);
                double.TryParse(lpt[3], out point.CalusSeven.L);
                double.TryParse(lpt[4], out point.CalusSeven.H);
                double.TryParse(lpt[5], out point.CalusSeven.x);
                double.TryParse(lpt[6], out point.CalusSeven.y);
                double.TryParse(lpt[7], out point.CalusSeven.h);
                bool.TryParse(lpt[1], out point.IsChecked);
            }
            return point;
        }

        /// <summary>
        /// Same scheme with six fields: name, flag, DX, DY, SX, SY. For example,
        /// "G1,False,1.5,2.5,1,1," gives DX 1.5, DY 2.5 and IsChecked false.
        /// </summary>
        private CalcFourPoint Str2Four(string txt)
        {
            CalcFourPoint point;
            string[] lpt = txt.Split(new char[] { ',' });
            point = new CalcFourPoint();
            if (lpt.Length >= 6)
            {
                point.Name = lpt[0];
                double.TryParse(lpt[2], out point.CalusFour.DX);
                double.TryParse(lpt[3], out point.CalusFour.DY);
                double.TryParse(lpt[4], out point.CalusFour.SX);
                double.TryParse(lpt[5], out point.CalusFour.SY);
                bool.TryParse(lpt[1], out point.IsChecked);
            }
            return point;
        }

        /// <summary>
        /// Same scheme for height-fitting points: name, flag, X, Y, Z, H. A line with fewer than
        /// six fields yields an unfilled point.
        /// </summary>
        private CalcHFixPoint Str2HFix(string txt)
        {
            CalcHFixPoint point;
            string[] lpt = txt.Split(new char[] { ',' });
            point = new CalcHFixPoint();
            if (lpt.Length >= 6)
            {
                point.Name = lpt[0];
                double.TryParse(lpt[2], out point.CalusHFix.X);
                double.TryParse(lpt[3], out point.CalusHFix.Y);
                double.TryParse(lpt[4], out point.CalusHFix.Z);
                double.TryParse(lpt[5], out point.CalusHFix.H);
                bool.TryParse(lpt[1], out point.IsChecked);
            }
            return point;
        }
#endregion
        /// <summary>
        /// 七参求解储存文件
        /// </summary>
        public const string sevenName = "SevenPoints.prm";
        /// <summary>
        /// 网格求解储存文件
        /// </summary>
        public const string fourName = @"FourPoint.prm";
        /// <summary>
        /// 高程求解储存文件
        /// </summary>
        public const string hfixNmae = @"HFixPoint.prm";
        public PointFiles()
        {
            // Default folder below the application's startup directory. The Load and Write methods
            // read path on every call, so a later change through DataPath applies from the next
            // call on.
            path = Application.StartupPath + @"\RefPremPath\PointFiles\";
            mSevenPointList = new List<CalcSevenPoint>();
            mFourPointList = new List<CalcFourPoint>();
            mHFixPointList = new List<CalcHFixPoint>();
        }
    }
}
