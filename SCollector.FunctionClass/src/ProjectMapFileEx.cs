/*
 * Reads and writes two kinds of survey point files: a text result file of key=value header lines
 * followed by one comma-separated line per point, and a binary temporary file of fixed-layout
 * records after a short ASCII cookie. Each reader chooses its parsing path from the first line or
 * the leading bytes and accepts several older layouts (FORMAT_A, FORMAT_B, Res file v1, TP01)
 * beside the current one. Each writer emits only the newest layout: "Res file v1" text or "TP02"
 * binary. ReadResFileHead parses just the header, ReadResFile parses the header and the points
 * into a ResFileInfo, and the temp reader and writer exchange TempPointData arrays. The methods
 * share no state, and every one catches all exceptions and reports failure as null or false
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;

using HCollector.DataSturct;
using static HCollector.DataSturct.GPSInfo;
using static HCollector.DataSturct.SingleRecord;

namespace SCollector.FunctionClass
{
    /// <summary>
    /// 工程结果文件处理类（扩展）
    /// </summary>
    public class ProjectMapFileEx
    {
        /// <summary>
        /// 读取结果文件头
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static ResFileInfo ReadResFileHead(string filePath)
        {
            // Any failure lands in the catch and yields null, the same result as an unknown
            // version line. That includes a missing file, a header line without '=', a value that
            // bool.Parse or int.Parse rejects, or the file ending early so that ReadLine returns
            // null and Split throws.
            try
            {
                ResFileInfo Info = new ResFileInfo();

                using (StreamReader sr = new StreamReader(filePath)) 
                {
                    // The first line names the layout and is compared exactly, so a different case
                    // or trailing spaces fall through to the null branch.
                    string str = sr.ReadLine();//文件版本

                    if (str == "FORMAT_A")
                    {
                        str = sr.ReadLine();//RecordTime=

                        // Split('=')[1] keeps only the text between the first '=' and any second
                        // '='; a line with no '=' throws IndexOutOfRangeException, which is caught
                        // below.
                        Info.RecordTime = str.Split('=')[1];
                        str = sr.ReadLine();//bTideCorrect=True

                        // bool.Parse accepts "True" and "False" in any case, which covers the
                        // bool.ToString text that WriteResFile writes.
                        Info.bTideCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bDelayCorrect=True

                        Info.bDelayCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bCoordCorrect=True

                        Info.bCoordCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bHeightCorrect=True

                        Info.bHeightCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bDraftCorrect=True

                        Info.bDraftCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//EchoType=0

                        // FORMAT_A headers end at EchoType, so the velocity, PPK and point flags
                        // keep the defaults of a new ResFileInfo.
                        Info.EchoType = int.Parse(str.Split('=')[1]);
                    }
                    else if (str == "FORMAT_B" || str == "Res file v1")
                    {
                        // FORMAT_B and Res file v1 share this header handling, which can read both
                        // a short and a long header.
                        str = sr.ReadLine();//RecordTime=

                        Info.RecordTime = str.Split('=')[1];
                        str = sr.ReadLine();//bTideCorrect=True

                        Info.bTideCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bDelayCorrect=True

                        Info.bDelayCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bCoordCorrect=True

                        Info.bCoordCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bHeightCorrect=True

                        Info.bHeightCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bDraftCorrect=True

                        Info.bDraftCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bVelocityCorrect=False

                        Info.bVelocityCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//EchoType=0 或 bPPKCorrect=False

                        int echoType = 0;
                        // The eighth line after the version is either EchoType (short header) or
                        // bPPKCorrect (long header), and the int probe tells them apart.
                        // "EchoType=0" parses to 0 and ends the header, while "bPPKCorrect=False"
                        // fails int.TryParse and sends the reader on for two more lines.
                        if (int.TryParse(str.Split('=')[1], out echoType))
                        {
                            Info.EchoType = int.Parse(str.Split('=')[1]);
                        }
                        else
                        {
                            // In this path the header has ten lines after the version line, which
                            // is the layout WriteResFile produces.
                            Info.bPPKCorrect = bool.Parse(str.Split('=')[1]);
                            str = sr.ReadLine();//bPointCorrect=False

                            Info.bPointCorrect = bool.Parse(str.Split('=')[1]);
                            str = sr.ReadLine();//EchoType=0

                            Info.EchoType = int.Parse(str.Split('=')[1]);
                        }
                    }
                    else
                    {
                        // An unrecognised version returns null before anything else is read, so
                        // callers cannot tell it apart from a read error.
                        return null;
                    }
                }

                // Only header fields are filled here; Points is not set by this method.
                return Info;
            }
            catch 
            {
                return null;

            } 
        }
        /// <summary>
        /// 读取结果文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static ResFileInfo ReadResFile(string filePath)
        {
            // A parse failure on any header or point line discards the whole file and returns null
            // rather than a partial point list.
            try
            {
                ResFileInfo Info = new ResFileInfo();

                using (StreamReader sr = new StreamReader(filePath))
                {
                    // The version line selects one of three branches. Each branch reads its own
                    // header and then treats every remaining line as one point.
                    string str = sr.ReadLine();//文件版本

                    ResPointData p = null;
                    string[] strs;

                    List<ResPointData> points = new List<ResPointData>();

                    // FORMAT_A uses the same seven header lines as in ReadResFileHead.
                    if (str == "FORMAT_A")
                    {
                        str = sr.ReadLine();//RecordTime=
                        Info.RecordTime = str.Split('=')[1];
                        str = sr.ReadLine();//bTideCorrect=True
                        Info.bTideCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bDelayCorrect=True
                        Info.bDelayCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bCoordCorrect=True
                        Info.bCoordCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bHeightCorrect=True
                        Info.bHeightCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bDraftCorrect=True
                        Info.bDraftCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//EchoType=0
                        Info.EchoType = int.Parse(str.Split('=')[1]);

                        // The loop reads up to the end of the stream. A blank line among the
                        // points splits to a single empty column, int.Parse throws, and the whole
                        // read returns null.
                        while (sr.EndOfStream == false)
                        {
                            str = sr.ReadLine();
                            strs = str.Split(',');

                            p = new ResPointData();
                            // FORMAT_A point lines need at least 14 columns (0 to 13), and extra
                            // columns are ignored. A short line throws IndexOutOfRangeException.
                            p.Code = int.Parse(strs[0]);
                            // DateTime.Parse uses the current culture in all three branches.
                            p.OrgData.Time = DateTime.Parse(strs[1]);
                            // Numbers in this branch and in FORMAT_B are parsed with the current
                            // culture, unlike the Res file v1 branch, which fixes
                            // InvariantCulture.
                            p.OrgData.SampleB = double.Parse(strs[2]);
                            p.OrgData.SampleL = double.Parse(strs[3]);
                            p.OrgData.Height = double.Parse(strs[4]);
                            p.OrgData.SampleNorth = double.Parse(strs[5]);
                            p.OrgData.SampleEast = double.Parse(strs[6]);
                            p.OrgData.WaterHeight = double.Parse(strs[7]);
                            p.OrgData.SampleDepthH = double.Parse(strs[8]);
                            p.OrgData.SampleDepthL = double.Parse(strs[9]);
                            p.TideCorrect = float.Parse(strs[10]);
                            p.DelayCorrect = float.Parse(strs[11]);
                            p.HeightCorrect = float.Parse(strs[12]);
                            p.DraftCorrect = float.Parse(strs[13]);

                            points.Add(p);
                        }
                    }
                    else if (str == "FORMAT_B")
                    {
                        // In this method FORMAT_B always takes the ten-line header, including
                        // bPPKCorrect and bPointCorrect, with no EchoType probe.
                        str = sr.ReadLine();//RecordTime=
                        Info.RecordTime = str.Split('=')[1];
                        str = sr.ReadLine();//bTideCorrect=True
                        Info.bTideCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bDelayCorrect=True
                        Info.bDelayCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bCoordCorrect=True
                        Info.bCoordCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bHeightCorrect=True
                        Info.bHeightCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bDraftCorrect=True
                        Info.bDraftCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bVelocityCorrect=False
                        Info.bVelocityCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bPPKCorrect=False
                        Info.bPPKCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bPointCorrect=False
                        Info.bPointCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//EchoType=0
                        Info.EchoType = int.Parse(str.Split('=')[1]);

                        // FORMAT_B point lines need at least 15 columns (0 to 14) for the fields
                        // that are always read.
                        while (sr.EndOfStream == false)
                        {
                            str = sr.ReadLine();
                            strs = str.Split(',');

                            p = new ResPointData();
                            p.Code = int.Parse(strs[0]);
                            p.OrgData.Time = DateTime.Parse(strs[1]);
                            p.OrgData.SampleB = double.Parse(strs[2]);
                            p.OrgData.SampleL = double.Parse(strs[3]);
                            p.OrgData.Height = double.Parse(strs[4]);
                            p.OrgData.SampleNorth = double.Parse(strs[5]);
                            p.OrgData.SampleEast = double.Parse(strs[6]);
                            p.OrgData.WaterHeight = double.Parse(strs[7]);
                            p.OrgData.SampleDepthH = double.Parse(strs[8]);
                            p.OrgData.SampleDepthL = double.Parse(strs[9]);
                            p.TideCorrect = float.Parse(strs[10]);
                            p.DelayCorrect = float.Parse(strs[11]);
                            p.HeightCorrect = float.Parse(strs[12]);
                            p.DraftCorrect = float.Parse(strs[13]);
                            p.VelocityCorrect = float.Parse(strs[14]);
                            // GpsQuality is read only when the line has exactly 16 columns. A line
                            // with 15 columns, or with 17 or more, leaves it at its default.
                            if (strs.Length == 16)
                            {
                                // byte.Parse accepts 0 to 255, and the number is cast to
                                // GPSQuality without checking that it is a defined member.
                                p.OrgData.GpsQuality = (GPSQuality)byte.Parse(strs[15]);
                            }

                            points.Add(p);
                        }
                    }
                    else if (str == "Res file v1")
                    {
                        // This branch probes EchoType like ReadResFileHead does. It therefore
                        // reads both the eight-line short header and the ten-line header that
                        // WriteResFile writes.
                        str = sr.ReadLine();//RecordTime=
                        Info.RecordTime = str.Split('=')[1];
                        str = sr.ReadLine();//bTideCorrect=True
                        Info.bTideCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bDelayCorrect=True
                        Info.bDelayCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bCoordCorrect=True
                        Info.bCoordCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bHeightCorrect=True
                        Info.bHeightCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bDraftCorrect=True
                        Info.bDraftCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//bVelocityCorrect=False
                        Info.bVelocityCorrect = bool.Parse(str.Split('=')[1]);
                        str = sr.ReadLine();//EchoType=0 或 bPPKCorrect=False

                        int echoType = 0;
                        if (int.TryParse(str.Split('=')[1], out echoType))
                        {
                            Info.EchoType = int.Parse(str.Split('=')[1]);
                        }
                        else
                        {
                            Info.bPPKCorrect = bool.Parse(str.Split('=')[1]);
                            str = sr.ReadLine();//bPointCorrect=False
                            Info.bPointCorrect = bool.Parse(str.Split('=')[1]);
                            str = sr.ReadLine();//EchoType=0
                            Info.EchoType = int.Parse(str.Split('=')[1]);
                        }

                        // Res file v1 point lines need at least 18 columns in WriteResFile's
                        // order, and any columns past index 17 are ignored.
                        while (sr.EndOfStream == false)
                        {
                            str = sr.ReadLine();
                            strs = str.Split(',');

                            p = new ResPointData();
                            p.Code = int.Parse(strs[0]);
                            // Only the time still uses the current culture. Every number uses
                            // InvariantCulture to match the invariant formatting in WriteResFile,
                            // so '.' is the decimal mark whatever the machine's culture.
                            p.OrgData.Time = DateTime.Parse(strs[1]);
                            p.OrgData.SampleB = double.Parse(strs[2], CultureInfo.InvariantCulture);
                            p.OrgData.SampleL = double.Parse(strs[3], CultureInfo.InvariantCulture);
                            p.OrgData.Height = double.Parse(strs[4], CultureInfo.InvariantCulture);
                            p.OrgData.SampleNorth = double.Parse(strs[5], CultureInfo.InvariantCulture);
                            p.OrgData.SampleEast = double.Parse(strs[6], CultureInfo.InvariantCulture);
                            p.OrgData.WaterHeight = double.Parse(strs[7], CultureInfo.InvariantCulture);
                            p.OrgData.SampleDepthH = double.Parse(strs[8], CultureInfo.InvariantCulture);
                            p.OrgData.SampleDepthL = double.Parse(strs[9], CultureInfo.InvariantCulture);
                            p.TideCorrect = float.Parse(strs[10], CultureInfo.InvariantCulture);
                            p.DelayCorrect = float.Parse(strs[11], CultureInfo.InvariantCulture);
                            p.HeightCorrect = float.Parse(strs[12], CultureInfo.InvariantCulture);
                            p.DraftCorrect = float.Parse(strs[13], CultureInfo.InvariantCulture);
                            p.VelocityCorrect = float.Parse(strs[14], CultureInfo.InvariantCulture);
                            // In this layout the GPS quality column is mandatory. It holds the
                            // byte numeral that WriteResFile emits.
                            p.OrgData.GpsQuality = (GPSQuality)byte.Parse(strs[15]);
                            p.OrgData.OriginSampleH = double.Parse(strs[16], CultureInfo.InvariantCulture);
                            p.OrgData.OriginSampleL = double.Parse(strs[17], CultureInfo.InvariantCulture);

                            points.Add(p);
                        }

                        // isNew is set only for this layout; FORMAT_A and FORMAT_B results keep
                        // its default.
                        Info.isNew = true;
                    }
                    else
                    {
                        return null;
                    }

                    // Points is always an array on success. A file with a header and no point
                    // lines gives an array of length 0, not null.
                    Info.Points = points.ToArray();
                    return Info;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 保存结果文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="Info">待保存的工程信息</param>
        /// <returns>是否保存成功</returns>
        public static bool WriteResFile(string filePath, ResFileInfo Info)
        {
            // Output is always the Res file v1 layout: the version line, ten key=value lines, then
            // 18 comma-separated columns per point, exactly what ReadResFile's v1 branch parses.
            try
            {
                // StreamWriter(path) creates the file or overwrites an existing one.
                using (StreamWriter sw = new StreamWriter(filePath)) 
                {
                    // The version line must match ReadResFile's comparison exactly, so this string
                    // cannot change on its own.
                    string str = "Res file v1";
                    sw.WriteLine(str);

                    //时间
                    str = "RecordTime=" + Info.RecordTime;
                    sw.WriteLine(str);

                    //潮位改正
                    str = "bTideCorrect=" + Info.bTideCorrect.ToString();
                    sw.WriteLine(str);

                    //延时改正
                    str = "bDelayCorrect=" + Info.bDelayCorrect.ToString();
                    sw.WriteLine(str);

                    //船载机坐标改正
                    str = "bCoordCorrect=" + Info.bCoordCorrect.ToString();
                    sw.WriteLine(str);

                    //高度改正
                    str = "bHeightCorrect=" + Info.bHeightCorrect.ToString();
                    sw.WriteLine(str);

                    //吃水改正
                    str = "bDraftCorrect=" + Info.bDraftCorrect.ToString();
                    sw.WriteLine(str);

                    //声速改正
                    str = "bVelocityCorrect=" + Info.bVelocityCorrect.ToString();
                    sw.WriteLine(str);

                    //ppk改正
                    str = "bPPKCorrect=" + Info.bPPKCorrect.ToString();
                    sw.WriteLine(str);

                    // bPointCorrect sits between bPPKCorrect and EchoType. The reader's int probe
                    // fails on "bPPKCorrect=..." and so takes the ten-line path that expects these
                    // two lines.
                    str = "bPointCorrect=" + Info.bPointCorrect.ToString();
                    sw.WriteLine(str);

                    //回波类型
                    str = "EchoType=" + Info.EchoType.ToString();
                    sw.WriteLine(str);

                    StringBuilder sb = new StringBuilder();
                    // A null Info or Info.Points throws and is caught below. Lines already written
                    // stay in the file, and the method returns false.
                    int Count = Info.Points.Length;

                    for (int i = 0; i < Count; i++)
                    {
                        // Setting Length to 0 clears the builder so one instance is reused for
                        // every row.
                        sb.Length = 0;

                        sb.Append(Info.Points[i].Code.ToString());
                        sb.Append(',');

                        //时间
                        sb.Append(Units.ToDateTime(Info.Points[i].OrgData.Time));
                        sb.Append(',');

                        //样本坐标
                        sb.Append(Info.Points[i].OrgData.SampleB.ToString("F8", CultureInfo.InvariantCulture));
                        sb.Append(',');
                        // InvariantCulture always writes '.' as the decimal mark. A culture that
                        // writes ',' would split one number into two columns.
                        sb.Append(Info.Points[i].OrgData.SampleL.ToString("F8", CultureInfo.InvariantCulture));
                        sb.Append(',');
                        sb.Append(Info.Points[i].OrgData.Height.ToString("F3", CultureInfo.InvariantCulture));
                        sb.Append(',');
                        sb.Append(Info.Points[i].OrgData.SampleNorth.ToString("F3", CultureInfo.InvariantCulture));
                        sb.Append(',');
                        sb.Append(Info.Points[i].OrgData.SampleEast.ToString("F2", CultureInfo.InvariantCulture));
                        sb.Append(',');

                        //水位
                        sb.Append(Info.Points[i].OrgData.WaterHeight.ToString("F2", CultureInfo.InvariantCulture));
                        sb.Append(',');

                        //样本水深
                        sb.Append(Info.Points[i].OrgData.SampleDepthH.ToString("F2", CultureInfo.InvariantCulture));
                        sb.Append(',');
                        sb.Append(Info.Points[i].OrgData.SampleDepthL.ToString("F2", CultureInfo.InvariantCulture));
                        sb.Append(',');

                        //潮位改正
                        sb.Append(Info.Points[i].TideCorrect.ToString("F2", CultureInfo.InvariantCulture));
                        sb.Append(',');

                        //延时
                        sb.Append(Info.Points[i].DelayCorrect.ToString("F2", CultureInfo.InvariantCulture));
                        sb.Append(',');

                        //高度改正
                        sb.Append(Info.Points[i].HeightCorrect.ToString("F2", CultureInfo.InvariantCulture));
                        sb.Append(',');

                        //吃水
                        sb.Append(Info.Points[i].DraftCorrect.ToString("F2", CultureInfo.InvariantCulture));
                        sb.Append(',');

                        //声速
                        sb.Append(Info.Points[i].VelocityCorrect.ToString("F2", CultureInfo.InvariantCulture));
                        sb.Append(',');

                        //GPS状态
                        sb.Append((byte)Info.Points[i].OrgData.GpsQuality);
                        sb.Append(',');

                        //原始样本
                        sb.Append(Info.Points[i].OrgData.OriginSampleH.ToString("F2", CultureInfo.InvariantCulture));
                        sb.Append(',');
                        // The last column has no trailing comma, which gives exactly 18 fields per
                        // line.
                        sb.Append(Info.Points[i].OrgData.OriginSampleL.ToString("F2", CultureInfo.InvariantCulture));

                        // WriteLine ends each row, so reading stops cleanly at the end of the
                        // stream with no extra empty point.
                        sw.WriteLine(sb.ToString());
                    }
                    // The writer is disposed and flushed after the return value is taken. An
                    // exception during that flush is still caught and turns the result into false.
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // The exception is not inspected; any failure simply becomes false.
                return false;
            }
         
        }
        /// <summary>
        /// 读取临时文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static TempPointData[] ReadTempFile(string filePath)
        {
            // A missing file, or a record cut short so that a read hits the end of the stream,
            // throws and gives null. An unrecognised cookie gives an empty array instead.
            try
            {
                List<TempPointData> points = new List<TempPointData>();

                // FileMode.Open requires the file to exist; otherwise FileNotFoundException is
                // thrown and caught below.
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    TempPointData tp = new TempPointData();

                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // The first 4 bytes are read as the cookie; the older layouts' longer
                        // cookies, FORMAT_A, FORMAT_B and Res file v1, are read on to their end.
                        // A cookie that matches no branch gives an empty array, not null.
                        byte[] cookies = br.ReadBytes(4);
                        string head = System.Text.Encoding.ASCII.GetString(cookies);
                        if (head == "FORM" || head == "Res ")
                            cookies = cookies.Concat(br.ReadBytes(head == "FORM" ? 4 : 7)).ToArray();

                        // The cookie is compared as ASCII text. "FORMAT_A" and "FORMAT_B" are 8
                        // bytes and "Res file v1" is 11, so each comparison sees the whole cookie
                        // read above.
                        if (System.Text.Encoding.ASCII.GetString(cookies) == "FORMAT_A")
                        {
                            // The record count is a 4-byte int right after the cookie. Records
                            // follow back to back with no padding, and a count of zero or less
                            // yields no records.
                            int RecordCount = br.ReadInt32();

                            for (int j = 0; j < RecordCount; j++)
                            {
                                tp = new TempPointData();
                                // A FORMAT_A record is an int32 quality, an 8-byte time, eight
                                // doubles, two doubles narrowed to float and one bool byte: 93
                                // bytes.
                                tp.OrgData.SampleQuality = (DepthQuality)br.ReadInt32();
                                // The 8 raw bytes are decoded by DateTime.FromBinary, the inverse
                                // of the ToBinary call in WriteTempFile, which keeps the
                                // DateTimeKind with the ticks.
                                tp.OrgData.Time = DateTime.FromBinary(System.BitConverter.ToInt64(br.ReadBytes(8), 0));
                                tp.OrgData.SampleB = br.ReadDouble();
                                tp.OrgData.SampleL = br.ReadDouble();
                                tp.OrgData.Height = br.ReadDouble();
                                tp.OrgData.SampleNorth = br.ReadDouble();
                                tp.OrgData.SampleEast = br.ReadDouble();
                                tp.OrgData.WaterHeight = br.ReadDouble();
                                tp.OrgData.SampleDepthH = br.ReadDouble();
                                tp.OrgData.SampleDepthL = br.ReadDouble();
                                // The corrections are stored as doubles and narrowed to float on
                                // reading, so a stored double becomes its nearest float value.
                                tp.HighCorrect = (float)br.ReadDouble();
                                tp.LowCorrect = (float)br.ReadDouble();
                                // ReadBoolean consumes exactly one byte, and any nonzero byte
                                // reads as true.
                                tp.IsSampled = br.ReadBoolean();
                                points.Add(tp);
                            }
                        }
                        else if (System.Text.Encoding.ASCII.GetString(cookies) == "FORMAT_B")
                        {
                            // FORMAT_B adds SpeedCorrect before IsSampled, which makes a 101-byte
                            // record.
                            int RecordCount = br.ReadInt32();

                            for (int j = 0; j < RecordCount; j++)
                            {
                                tp = new TempPointData();
                                tp.OrgData.SampleQuality = (DepthQuality)br.ReadInt32();
                                tp.OrgData.Time = DateTime.FromBinary(System.BitConverter.ToInt64(br.ReadBytes(8), 0));
                                tp.OrgData.SampleB = br.ReadDouble();
                                tp.OrgData.SampleL = br.ReadDouble();
                                tp.OrgData.Height = br.ReadDouble();
                                tp.OrgData.SampleNorth = br.ReadDouble();
                                tp.OrgData.SampleEast = br.ReadDouble();
                                tp.OrgData.WaterHeight = br.ReadDouble();
                                tp.OrgData.SampleDepthH = br.ReadDouble();
                                tp.OrgData.SampleDepthL = br.ReadDouble();
                                tp.HighCorrect = (float)br.ReadDouble();
                                tp.LowCorrect = (float)br.ReadDouble();
                                tp.SpeedCorrect = (float)br.ReadDouble();
                                tp.IsSampled = br.ReadBoolean();
                                points.Add(tp);
                            }
                        }
                        else if (System.Text.Encoding.ASCII.GetString(cookies) == "Res file v1")
                        {
                            // The binary Res file v1 layout inserts an int32 RecordNumber after
                            // SampleDepthL, which makes a 105-byte record.
                            int RecordCount = br.ReadInt32();

                            for (int j = 0; j < RecordCount; j++)
                            {
                                tp = new TempPointData();
                                tp.OrgData.SampleQuality = (DepthQuality)br.ReadInt32();
                                tp.OrgData.Time = DateTime.FromBinary(System.BitConverter.ToInt64(br.ReadBytes(8), 0));
                                tp.OrgData.SampleB = br.ReadDouble();
                                tp.OrgData.SampleL = br.ReadDouble();
                                tp.OrgData.Height = br.ReadDouble();
                                tp.OrgData.SampleNorth = br.ReadDouble();
                                tp.OrgData.SampleEast = br.ReadDouble();
                                tp.OrgData.WaterHeight = br.ReadDouble();
                                tp.OrgData.SampleDepthH = br.ReadDouble();
                                tp.OrgData.SampleDepthL = br.ReadDouble();
                                tp.OrgData.RecordNumber = br.ReadInt32();
                                tp.HighCorrect = (float)br.ReadDouble();
                                tp.LowCorrect = (float)br.ReadDouble();
                                tp.SpeedCorrect = (float)br.ReadDouble();
                                tp.IsSampled = br.ReadBoolean();
                                points.Add(tp);
                            }
                        }
                        else if (System.Text.Encoding.ASCII.GetString(cookies) == "TP01")
                        {
                            // TP01 appends HeightCorrect as a double after IsSampled, which makes
                            // a 113-byte record.
                            int RecordCount = br.ReadInt32();

                            for (int j = 0; j < RecordCount; j++)
                            {
                                tp = new TempPointData();
                                tp.OrgData.SampleQuality = (DepthQuality)br.ReadInt32();
                                tp.OrgData.Time = DateTime.FromBinary(System.BitConverter.ToInt64(br.ReadBytes(8), 0));
                                tp.OrgData.SampleB = br.ReadDouble();
                                tp.OrgData.SampleL = br.ReadDouble();
                                tp.OrgData.Height = br.ReadDouble();
                                tp.OrgData.SampleNorth = br.ReadDouble();
                                tp.OrgData.SampleEast = br.ReadDouble();
                                tp.OrgData.WaterHeight = br.ReadDouble();
                                tp.OrgData.SampleDepthH = br.ReadDouble();
                                tp.OrgData.SampleDepthL = br.ReadDouble();
                                tp.OrgData.RecordNumber = br.ReadInt32();
                                tp.HighCorrect = (float)br.ReadDouble();
                                tp.LowCorrect = (float)br.ReadDouble();
                                tp.SpeedCorrect = (float)br.ReadDouble();
                                tp.IsSampled = br.ReadBoolean();
                                tp.HeightCorrect = (float)br.ReadDouble();
                                points.Add(tp);
                            }
                        }
                        else if (System.Text.Encoding.ASCII.GetString(cookies) == "TP02")
                        {
                            // TP02 is the layout WriteTempFile writes. It adds an int32 mark after
                            // HeightCorrect, for 117 bytes per record.
                            int RecordCount = br.ReadInt32();

                            for (int j = 0; j < RecordCount; j++)
                            {
                                tp = new TempPointData();
                                tp.OrgData.SampleQuality = (DepthQuality)br.ReadInt32();                         
                                tp.OrgData.Time = DateTime.FromBinary(System.BitConverter.ToInt64(br.ReadBytes(8), 0));        
                                tp.OrgData.SampleB = br.ReadDouble();
                                tp.OrgData.SampleL = br.ReadDouble();
                                tp.OrgData.Height = br.ReadDouble();
                                tp.OrgData.SampleNorth = br.ReadDouble();
                                tp.OrgData.SampleEast = br.ReadDouble();
                                tp.OrgData.WaterHeight = br.ReadDouble();
                                tp.OrgData.SampleDepthH = br.ReadDouble();
                                tp.OrgData.SampleDepthL = br.ReadDouble();
                                tp.OrgData.RecordNumber = br.ReadInt32();
                                tp.HighCorrect = (float)br.ReadDouble();
                                tp.LowCorrect = (float)br.ReadDouble();
                                tp.SpeedCorrect = (float)br.ReadDouble();
                                tp.IsSampled = br.ReadBoolean();
                                tp.HeightCorrect = (float)br.ReadDouble();
                                // The mark is kept as the decimal text of the int. A null MarkStr,
                                // which the writer saved as 0, therefore comes back as "0", not
                                // null.
                                tp.OrgData.MarkStr = br.ReadInt32().ToString();
                                points.Add(tp);
                            }
                        }
                    }
                }

                // Only RecordCount records are read, and any bytes after them are ignored.
                return points.ToArray();

            }
            catch(Exception ex)
            {
                // Any read failure returns null rather than the records parsed so far.
                return null;
            }
        }
        /// <summary>
        /// 保存临时文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public static bool WriteTempFile(string filePath, TempPointData[] points)
        {
            // The whole file is built in memory first and written in one call at the end. An
            // exception while encoding, such as a non-numeric MarkStr, returns false before the
            // file is opened and leaves any existing file unchanged.
            try
            {
                List<byte> datas = new List<byte>();

                // A null points array throws here and the method returns false.
                int RecordCount = points.Length;

                byte[] cookie = new byte[4];

                // The cookie is always "TP02", 4 ASCII bytes. The older layouts can only be read,
                // not written.
                cookie = System.Text.Encoding.ASCII.GetBytes("TP02");
                datas.AddRange(cookie);

                // The count follows as a 4-byte int, which ReadTempFile reads back with ReadInt32
                // before the records.
                datas.AddRange(System.BitConverter.GetBytes(RecordCount));

                for (int j = 0; j < RecordCount; j++)
                {
                    // The field order must mirror the TP02 branch of ReadTempFile exactly. Each
                    // record is 117 bytes, so N points make 8 + 117·N bytes; for example, 2 points
                    // give 242 bytes.
                    datas.AddRange(System.BitConverter.GetBytes((int)points[j].OrgData.SampleQuality));
                    // ToBinary packs the ticks together with the DateTimeKind into one long, which
                    // FromBinary decodes on reading.
                    datas.AddRange(System.BitConverter.GetBytes(points[j].OrgData.Time.ToBinary()));
                    datas.AddRange(System.BitConverter.GetBytes(points[j].OrgData.SampleB));
                    datas.AddRange(System.BitConverter.GetBytes(points[j].OrgData.SampleL));
                    datas.AddRange(System.BitConverter.GetBytes(points[j].OrgData.Height));
                    datas.AddRange(System.BitConverter.GetBytes(points[j].OrgData.SampleNorth));
                    datas.AddRange(System.BitConverter.GetBytes(points[j].OrgData.SampleEast));
                    datas.AddRange(System.BitConverter.GetBytes(points[j].OrgData.WaterHeight));
                    datas.AddRange(System.BitConverter.GetBytes(points[j].OrgData.SampleDepthH));
                    datas.AddRange(System.BitConverter.GetBytes(points[j].OrgData.SampleDepthL));
                    // RecordNumber is written as an int, 4 bytes, in the slot the reader's
                    // ReadInt32 expects between SampleDepthL and HighCorrect.
                    datas.AddRange(System.BitConverter.GetBytes(points[j].OrgData.RecordNumber));
                    // The float corrections are widened to double to fill the 8-byte slots.
                    // Widening is exact, so the reader's cast back to float restores the same
                    // value.
                    datas.AddRange(System.BitConverter.GetBytes((double)points[j].HighCorrect));
                    datas.AddRange(System.BitConverter.GetBytes((double)points[j].LowCorrect));
                    datas.AddRange(System.BitConverter.GetBytes((double)points[j].SpeedCorrect));
                    // GetBytes(bool) produces one byte, matching ReadBoolean on the reading side.
                    datas.AddRange(System.BitConverter.GetBytes(points[j].IsSampled));
                    datas.AddRange(System.BitConverter.GetBytes((double)points[j].HeightCorrect)); 

                    // A null mark is stored as 0, so every record keeps the full 117 bytes.
                    if (points[j].OrgData.MarkStr == null)
                    {
                        datas.AddRange(System.BitConverter.GetBytes(0));
                    }
                    else
                    {
                        // MarkStr must be the text of an int, such as "12". Any other text makes
                        // int.Parse throw, and the method returns false without writing.
                        datas.AddRange(System.BitConverter.GetBytes(int.Parse(points[j].OrgData.MarkStr)));
                    }
                }

                // FileMode.Create makes a new file or truncates an existing one before the bytes
                // are written.
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    fs.Write(datas.ToArray(), 0, datas.Count);
                }
              
                return true;
            }
            catch 
            {
                // Any failure, including creating or writing the file, is reported only as false.
                return false;
            }
        }
    }
}
