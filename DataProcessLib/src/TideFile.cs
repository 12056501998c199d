/*
 * Loads and saves a station's tide series as a text file whose first line is a version string,
 * second line is "X,Y" coordinates, and each later line is a "date,time,value" record. ReadFile
 * fills the version, coordinates, station name and the in-memory list. WritFile writes them back
 * in the same layout. Add, AddRange, Remove and Clear edit the list between those calls. Both I/O
 * methods report any failure by returning false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using HCollector;

namespace DataProcessLib
{
    public class TideFile
    {
        /// <summary>
        /// Both stay at their current values unless the second line has at least two
        /// comma-separated fields; a field that fails to parse becomes 0.
        /// </summary>
        public double X = 0, Y = 0;
        public string StationNam = "";
        string filePath = "";
        public string FilePath
        {
            get { return filePath;}
            set {filePath = value; }
        }
        /// <summary>
        /// Replaced by the file's first line on each successful open in ReadFile.
        /// </summary>
        public string Version = "V1.0.0";
        List<TideData> dataList = new List<TideData>();
        public TideData this[int index]
        {
            get { return this.dataList[index]; }
        }
        public int DataCount
        {
            get { return this.dataList.Count; }
        }

        /// <summary>
        /// No I/O happens here; ReadFile must be called before the indexer or DataCount reflect the
        /// file.
        /// </summary>
        public TideFile(string _path)
        {
            this.FilePath = _path;
 

        }
        /// <summary>
        /// 读文件
        /// </summary>
        public bool ReadFile()
        {
            bool result = true;
            try
            {

                if (File.Exists(filePath))
                {
                    // The station name comes from the file name alone, so "Harbor.txt" gives
                    // "Harbor".
                    StationNam = Path.GetFileNameWithoutExtension(filePath);
                    // Clearing first keeps repeated reads from appending; if an exception stops
                    // the read, the list keeps the records read so far.
                    dataList.Clear();
                    using (FileStream fs = new FileStream(filePath, FileMode.Open))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            string line = sr.ReadLine();
                            this.Version = line;
                            // A file with only one line yields null here, so Split throws and
                            // ReadFile returns false with Version already replaced.
                            line = sr.ReadLine();//第二行坐标信息       
                            string[] strs = line.Split(',');
                            if (strs.Length > 1)
                            {
                                double.TryParse(strs[0], NumberStyles.Float, CultureInfo.InvariantCulture, out this.X);
                                double.TryParse(strs[1], NumberStyles.Float, CultureInfo.InvariantCulture, out this.Y);
                            }
                            while (sr.EndOfStream != true)
                            {
                                line = sr.ReadLine();
                                // Every remaining line becomes one record, including blank or
                                // malformed lines.
                                dataList.Add(getFromString(line));            
                            }
                            result = true;
                        }
                    }
                }
                else result = false;

            }
            catch
            {
                result = false;
            }
            return result;

        }
        /// <summary>
        /// 写文件
        /// </summary>
        public bool WritFile()
        {
            bool result = true;
            try
            {
                int count = dataList.Count;
                // An existing file at this path is overwritten.
                using (StreamWriter sw = new StreamWriter(this.FilePath))
                {
                    sw.WriteLine(Version);
                    // Coordinates are rounded to three decimals, so 12.34567 is saved as "12.346"
                    // and precision is lost on a round trip.
                    sw.WriteLine(this.X.ToString("#0.000", CultureInfo.InvariantCulture) + "," + this.Y.ToString("#0.000", CultureInfo.InvariantCulture));
                    if (count > 0)//如果list中有数据
                    { 
                        for (int i = 0; i < count; i++)
                        {
                            sw.WriteLine(tideDatatoString(dataList[i]));
                        }
                   }
                    result = true;
                }
                return result;
            }
            catch
            {
                return false;
            }
           


        }

        public void Add(TideData td)
        {
            dataList.Add(td);
        }
        public void AddRange(TideData[] td)
        {
            dataList.AddRange(td);
        }
        public void Clear()
        {
            dataList.Clear();
        }
        public void Remove(TideData td)
        {
            // Removes only the first matching entry and does nothing if there is none.
            dataList.Remove(td);
        }
        public override string ToString()
        {
            return this.StationNam;
        }

        private string tideDatatoString(TideData td)
        {
            string t = "";
            t = td.TideDatatime.Date.ToString("yyyy-MM-dd") + ",";
            // The time text follows the current culture's long time format, while the tide value
            // uses the invariant culture.
            t += td.TideDatatime.ToLongTimeString() + ",";
            t += td.Tide.ToString(CultureInfo.InvariantCulture);
            return t;
        }
        private TideData getFromString(string s)
        {
            
            
                TideData ts = new TideData();
                string[] strs = s.Split(',');
                // A line with fewer than three fields returns a newly constructed TideData
                // unchanged; a field that fails to parse leaves DateTime.MinValue or 0.
                if (strs.Length > 2)
                {
                    DateTime dt = new DateTime();
                    double d = 0;
                    DateTime.TryParse(strs[0] + " " + strs[1], out dt);                 
                    double.TryParse(strs[2], NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                    ts.TideDatatime = dt;
                    ts.Tide = d;
                   

                    
                }
                
            
            return ts;

        }


    }
}
