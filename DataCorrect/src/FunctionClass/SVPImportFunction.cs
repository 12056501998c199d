/*
 * Reads sound velocity profiles from text files in several instrument and software formats and
 * turns them into ProfileStruct arrays. LoadSVP switches on SVPType and calls one private reader
 * per format: VPF and CARIS files may hold several profiles, and the other formats give exactly
 * one. Each reader splits the file into lines and expects fields at fixed positions. It fills
 * Name, FilePath and, where the format carries them, Time, B and L, and builds Data from
 * ProfileNodeStruct nodes. Every reader catches all exceptions and returns null, so bad input
 * never throws to the caller. Two helpers convert degree:minute:second text and year-day text for
 * the CARIS reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DataCorrect.FunctionClass
{
	public partial class SVPImportFunction
	{
		#region Methods
        /// <summary>
        /// 读取声速剖面,兼容多种格式
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public static ProfileStruct[] LoadSVP(string path, SVPType type)
        {
            // Null comes back only when something in this method itself throws. A reader that
            // fails returns null, and the code below turns that into an empty array, so callers
            // must treat both null and an empty result as nothing loaded.
            try
            {
                // Only the VPF and CARIS cases fill these two arrays; both are merged into SVPList
                // after the switch.
                ProfileStruct[] svps = null;
                ProfileStruct[] svpCariss = null;
                List<ProfileStruct> SVPList = new List<ProfileStruct>();
                // An SVPType value with no case here falls through to the merge step with both
                // arrays null and yields an empty array.
                switch (type)
                {
                    case SVPType.VPF:
                        svps = ReadVPFSVP(path);
                        break;
                    case SVPType.CarisSVP:
                        svpCariss = ReadSVPSVP(path);
                        break;
                    case SVPType.MiniSVP:
                        {
                            // The single-profile cases return at once. A null reader result (its
                            // own failure) is left out, so the caller gets an empty array rather
                            // than an array holding null.
                            ProfileStruct svp = ReadMiniSVP(path);
                            if (svp != null)
                            {
                                SVPList.Add(svp);
                            }
                        }
                        // A missing file still yields one entry here, because the reader then
                        // returns an empty ProfileStruct instead of null.
                        return SVPList.ToArray();
                    case SVPType.ValeportVP2VPD:
                        {
                            ProfileStruct svp = ReadVP2VPD(path);
                            if (svp != null)
                            {
                                SVPList.Add(svp);
                            }
                        }
                        return SVPList.ToArray();
                    case SVPType.SeaCastCSV:
                        {
                            ProfileStruct svp = ReadSeaSastCsv(path);
                            if (svp != null)
                            {
                                SVPList.Add(svp);
                            }
                        }
                        return SVPList.ToArray();
                    case SVPType.ValePortCSV:
                        {
                            ProfileStruct svp = ReadValeportCSV(path);
                            if (svp != null)
                            {
                                SVPList.Add(svp);
                            }
                        }
                        return SVPList.ToArray();
                    case SVPType.HypackVEL:
                        {
                            ProfileStruct svp = ReadVEL(path);
                            if (svp != null)
                            {
                                SVPList.Add(svp);
                            }
                        }
                        return SVPList.ToArray();
                    case SVPType.KongsbergASVP:
                        {
                            ProfileStruct svp = ReadKongsAsvp(path);
                            if (svp != null)
                            {
                                SVPList.Add(svp);
                            }
                        }
                        return SVPList.ToArray();
                }
                // VPF results come first and CARIS results second; only one of the two can be
                // non-null for a given call.
                if (svps != null)
                {
                    SVPList.AddRange(svps);
                }
                if (svpCariss != null)
                {
                    SVPList.AddRange(svpCariss);
                }
                return SVPList.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region 读VPF格式 
        /// <summary>
        /// 读VPF格式 
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static ProfileStruct[] ReadVPFSVP(object fileName)
        {
            // The text after the fourth line is cut at every "[Profile]" marker, and each piece is
            // handed to ProfileStruct.ReadProfile as one profile.
            string[] separators = new string[] { "[Profile]" };
            List<ProfileStruct> returnList = new List<ProfileStruct>();
            try
            {
                // fileName must really be a string. Any other object makes the cast throw, and the
                // catch below turns that into null.
                using (StreamReader stream = new StreamReader((string)fileName))
                {
                    string str = stream.ReadLine();
                    if (str == null)
                    {
                        return null;
                    }
                    // The header value is the text after the first '=' on line one, and the same
                    // value is passed to every ReadProfile call. A first line with no '=' throws
                    // and gives null.
                    string header = str.Split(new char[] { '=' })[1];

                    // Lines two and three must exist but their content is not used. The fourth
                    // line is skipped without a null check, since ReadToEnd on an exhausted reader
                    // just returns an empty string.
                    str = stream.ReadLine();
                    if (str == null)
                    {
                        return null;
                    }

                    str = stream.ReadLine();
                    if (str == null)
                    {
                        return null;
                    }

                    stream.ReadLine();
                    // RemoveEmptyEntries drops the empty piece that comes before a leading
                    // "[Profile]" marker, so a file that starts its body with the marker does not
                    // produce an empty section.
                    string[] strs = stream.ReadToEnd().Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    returnList.Clear();
                    for (int i = 0; i < strs.Length; i++)
                    {
                        ProfileStruct temp = new ProfileStruct();
                        // Sections whose ReadProfile returns false are dropped silently. A file
                        // whose sections all fail gives an empty array, not null.
                        if (temp.ReadProfile(strs[i], header))
                        {
                            temp.FilePath = fileName as string;
                            returnList.Add(temp);
                        }
                    }
                }
                return returnList.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion 读VPF格式

        /// <summary>
        /// 读CARIS格式
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static ProfileStruct[] ReadSVPSVP(object fileName)
        {
            // A CARIS file is a series of sections, each opened by a header line whose first
            // space-separated token is ";--" and followed by depth/value lines. The loop looks one
            // line ahead to decide when a section is complete.
            try
            {
                List<ProfileStruct> returnList = new List<ProfileStruct>();
                ProfileStruct profileStruct = null;
                // When the file does not exist, the result is an empty array rather than null.
                if (File.Exists(fileName.ToString()))
                {
                    // Lines are split on CRLF only and blank lines are removed. A file that uses
                    // bare LF endings becomes a single line, and no section is found.
                    string[] strs = File.ReadAllText(fileName.ToString()).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    List<ProfileNodeStruct> profileNodeList = null;
                    // sectionCount starts at 1 and goes up only for headers that carry a position.
                    // Names therefore run _1, _2, … over positioned sections only, and an
                    // unpositioned header reuses the current number.
                    int sectionCount = 1;
                    for (int index = 0; index < strs.Length; index++)
                    {
                        // The header fields are read from single-space positions: [1] is year-day,
                        // [2] is the time, [3] is latitude and [4] is longitude.
                        if (strs[index].Split(new char[] { ' ' })[0] == ";--")
                        {
                            profileStruct = new ProfileStruct();
                            profileNodeList = new List<ProfileNodeStruct>();
                            // ParseYearDay counts the day number from January 1, so day 1 is 1
                            // January and day 32 is 1 February of the given year.
                            DateTime date = ParseYearDay(strs[index].Split(new char[] { ' ' })[1]);
                            string temp2 = date.ToString("yyyy-MM-dd");
                            string time = strs[index].Split(new char[] { ' ' })[2];
                            string[] header = strs[index].Split(new char[] { ' ' });
                            profileStruct.FilePath = fileName as string;
                            profileStruct.Name = Path.GetFileNameWithoutExtension(fileName.ToString()) + "_" + sectionCount.ToString();
                            // The formatted date and the raw time are joined with no separator,
                            // for example "yyyy-MM-dd" followed by "HH:mm:ss". With a null
                            // provider, ParseExact uses the current culture.
                            profileStruct.Time = DateTime.ParseExact(temp2 + time, "yyyy-MM-ddHH:mm:ss", null);
                            if (header.Length >= 5)
                            {
                                string strB = header[3];
                                string strL = header[4];
                                profileStruct.L = ParseDegreeMinuteSecond(strL, ':');
                                profileStruct.B = ParseDegreeMinuteSecond(strB, ':');
                                sectionCount++;
                            }
                            continue;
                        }

                        // On the last line nextLine stays empty. Together with the check further
                        // down, this closes the final section.
                        string nextLine = "";
                        if (index + 1 < strs.Length)
                        {
                            nextLine = strs[index + 1];
                        }
                        string nextFirst = nextLine.Split(new char[] { ' ' })[0];

                        // Indices 0 to 2 never produce nodes. A ";--" header at those indices is
                        // still handled, because the header check runs first.
                        if (index <= 2)
                        {
                            continue;
                        }
                        // Only a line that is exactly ";--" counts here. A header with date fields
                        // is caught by the nextFirst test below instead.
                        if (nextLine == ";--")
                        {
                            continue;
                        }

                        // Fields are split on single tabs when the line contains a tab, and on
                        // single spaces otherwise. The first two fields must parse as float, or
                        // the whole file read returns null.
                        string[] tc = new string[0];
                        if (strs[index].Trim().Contains('\t'))
                        {
                            tc = strs[index].Trim().Split(new char[] { '\t' });
                        }
                        if (!strs[index].Trim().Contains('\t'))
                        {
                            tc = strs[index].Trim().Split(new char[] { ' ' });
                        }
                        // Lines with at most one field, such as comments or stray labels, are
                        // skipped without ending the section.
                        if (tc.Length <= 1)
                        {
                            continue;
                        }

                        // Depth and value go in as the first two constructor arguments, with zeros
                        // for the rest. A data line that appears before any header finds
                        // profileNodeList still null, which throws and makes the whole file return
                        // null.
                        ProfileNodeStruct profileNode = new ProfileNodeStruct(float.Parse(tc[0]), float.Parse(tc[1]), 0f, 0f);
                        profileNodeList.Add(profileNode);

                        // The section is finished when the next line starts a new header or there
                        // is no next line. ToArray takes a copy, and the profile is added to the
                        // result at this point.
                        if (nextFirst == ";--" || nextLine.Trim() == string.Empty)
                        {
                            profileStruct.Data = profileNodeList.ToArray();
                            returnList.Add(profileStruct);
                        }

                        // When the file has exactly one positioned section, the suffix is removed
                        // on the last line. The rename reaches the profile already added, because
                        // the list holds the same object.
                        if (index == strs.Length - 1 && sectionCount == 2)
                        {
                            profileStruct.Name = Path.GetFileNameWithoutExtension(fileName.ToString());
                        }
                    }
                }

                return returnList.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region 读VPF格式
        /// <summary>
        /// 读VPF小船格式
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static ProfileStruct ReadMiniSVP(object fileName)
        {
            try
            {
                ProfileStruct profileStruct = new ProfileStruct();
                // A missing file returns an empty ProfileStruct, not null, and LoadSVP then passes
                // that profile on to the caller.
                if (File.Exists(fileName.ToString()))
                {
                    string[] strs = File.ReadAllText(fileName.ToString()).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    string strDate = strs[0].Split(new char[] { ' ' })[1];
                    string strTime = strs[0].Split(new char[] { ' ' })[2];
                    string strB = strs[5].Split(new char[] { ' ' })[1];

                    profileStruct.Name = Path.GetFileNameWithoutExtension(fileName.ToString());
                    profileStruct.FilePath = fileName as string;
                    // The date and time are joined with no separator and parsed as day/month/year
                    // followed by hours:minutes:seconds.
                    profileStruct.Time = DateTime.ParseExact(strDate + strTime, "dd/MM/yyyyHH:mm:ss", null);
                    profileStruct.B = double.Parse(strB);

                    // Every line from index 9 on becomes a node. With exactly 9 lines Data is
                    // empty; with fewer, the array size is negative, which throws, and the reader
                    // returns null.
                    ProfileNodeStruct[] profileNodes = new ProfileNodeStruct[strs.Length - 9];
                    for (int i = 9; i < strs.Length; i++)
                    {
                        string[] strd = strs[i].Split(new char[] { '\t' });
                        // Column 0 and column 2 become the first two node values; column 1 is not
                        // read.
                        ProfileNodeStruct profileNode = new ProfileNodeStruct(float.Parse(strd[0]), float.Parse(strd[2]), 0, 0);
                        profileNodes[i - 9] = profileNode;
                    }

                    profileStruct.Data = profileNodes;
                }
                return profileStruct;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion 读VPF小船格式

        #region 读Hypark的Vel格式的SVP
        /// <summary>
        /// 读Hypark的Vel格式的SVP
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static ProfileStruct ReadVEL(object fileName)
        {
            // The first line is a header. Every later line is a space-separated node whose first
            // two fields are parsed.
            try
            {
                ProfileStruct profileStruct = new ProfileStruct();
                if (File.Exists(fileName.ToString()))
                {
                    string[] strs = File.ReadAllText(fileName.ToString()).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // Header fields come from single-space positions. When [2] is "POS", [3] is
                    // latitude, [4] is longitude, [5] is the time and [6] is the date; any other
                    // header leaves Time, B and L at their defaults.
                    string[] header = strs[0].Split(new char[] { ' ' });
                    if (header[2] == "POS")
                    {
                        string strTime = header[5];
                        string strDate = header[6];
                        string strB = header[3];
                        string strL = header[4];
                        // A five-character time is read as HH:mm and an eight-character one as
                        // HH:mm:ss. Any other length leaves Time unset while B and L are still
                        // parsed.
                        if (strTime.Length == 5)
                        {
                            profileStruct.Time = DateTime.ParseExact(strDate + strTime, "dd/MM/yyyyHH:mm", null);
                        }
                        if (strTime.Length == 8)
                        {
                            profileStruct.Time = DateTime.ParseExact(strDate + strTime, "dd/MM/yyyyHH:mm:ss", null);
                        }
                        profileStruct.B = double.Parse(strB);
                        profileStruct.L = double.Parse(strL);
                    }
                    profileStruct.Name = Path.GetFileNameWithoutExtension(fileName.ToString());
                    profileStruct.FilePath = fileName as string;

                    // The array has one slot per line after the header, so every such line must
                    // hold at least two parsable fields or the whole read returns null.
                    ProfileNodeStruct[] profileNodes = new ProfileNodeStruct[strs.Length - 1];
                    string[] strd;
                    for (int i = 1; i < strs.Length; i++)
                    {
                        strd = strs[i].Split(new char[] { ' ' });
                        ProfileNodeStruct profileNode = new ProfileNodeStruct(float.Parse(strd[0]), float.Parse(strd[1]), 0, 0);
                        profileNodes[i - 1] = profileNode;
                    }

                    profileStruct.Data = profileNodes;
                }
                return profileStruct;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion 读Hypark的Vel格式的SVP

        #region 读SeaCast csv
        /// <summary>
        /// 读SeaCast csv
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static ProfileStruct ReadSeaSastCsv(object fileName)
        {
            try
            {
                ProfileStruct profileStruct = new ProfileStruct();
                if (File.Exists(fileName.ToString()))
                {
                    // Both flags start true and are cleared below by pressure-based content.
                    // Either one being false rejects the file after a warning.
                    bool headerValid = true;
                    bool fileValid = true;
                    int dateIndex = -1;
                    int timeIndex = -1;
                    int latIndex = -1;
                    int lonIndex = -1;
                    int columnIndex2 = -1;
                    string[] strs = File.ReadAllText(fileName.ToString()).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    int count = strs.Length;

                    // Each keyword is looked up on its own, and the first line containing it wins.
                    // An index of -1 means the key is absent, and the matching field then falls
                    // back to a default later on.
                    for (int i = 0; i < count; i++)
                    {
                        if (strs[i].Contains("Date="))
                        {
                            dateIndex = i;
                            break;
                        }
                    }

                    for (int i = 0; i < count; i++)
                    {
                        if (strs[i].Contains("Time="))
                        {
                            timeIndex = i;
                            break;
                        }
                    }

                    for (int i = 0; i < count; i++)
                    {
                        if (strs[i].Contains("Latitude="))
                        {
                            latIndex = i;
                            break;
                        }
                    }

                    for (int i = 0; i < count; i++)
                    {
                        if (strs[i].Contains("Longitude="))
                        {
                            lonIndex = i;
                            break;
                        }
                    }

                    // The line after "[Data]" is taken as the column header row and the line after
                    // that as the first data row. columnIndex2 points at the data, and
                    // columnIndex2 - 1 points at the header row.
                    for (int i = 0; i < count; i++)
                    {
                        if (strs[i].Contains("[Data]"))
                        {
                            columnIndex2 = i + 2;
                            break;
                        }
                    }

                    // There is no break here, so every line is checked. Any line containing
                    // "Pressure=" marks the file invalid.
                    for (int i = 0; i < count; i++)
                    {
                        if (strs[i].Contains("Pressure="))
                        {
                            fileValid = false;
                        }
                    }

                    if (columnIndex2 != -1)
                    {
                        // If "[Data]" is the last line, this index runs past the end, throws, and
                        // the reader returns null.
                        headerValid = !strs[columnIndex2 - 1].Contains("Pressure");
                    }

                    if (!fileValid || !headerValid)
                    {
                        // This shows a modal warning with only an OK button from inside the
                        // parser, and returns null once it is dismissed with OK.
                        if (DialogResult.OK == MessageBox.Show(Properties.Resources.SVPFormatError, "Warning", MessageBoxButtons.OK))
                        {
                            return null;
                        }
                    }

                    string strDate = string.Empty;
                    if (dateIndex != -1)
                    {
                        // The value is the text after the first '=' up to the first comma, so
                        // "Latitude=12.5,deg" gives "12.5". A line with no '=' throws and the
                        // whole read returns null.
                        strDate = strs[dateIndex].Split(new char[] { '=' })[1].Split(new char[] { ',' })[0];
                    }

                    string strTime = string.Empty;
                    if (timeIndex != -1)
                    {
                        strTime = strs[timeIndex].Split(new char[] { '=' })[1].Split(new char[] { ',' })[0];
                    }

                    string strB = string.Empty;
                    if (latIndex != -1)
                    {
                        strB = strs[latIndex].Split(new char[] { '=' })[1].Split(new char[] { ',' })[0];
                    }

                    string strL = string.Empty;
                    if (lonIndex != -1)
                    {
                        strL = strs[lonIndex].Split(new char[] { '=' })[1].Split(new char[] { ',' })[0];
                    }

                    // Date and time are joined with a space and passed to ParseDateTime.
                    // Formatting to whole seconds and parsing back drops any fraction of a second.
                    // Any failure, including missing keys that leave a lone space, sets Time to
                    // the current local time.
                    try
                    {
                        DateTime dt = ParseDateTime(strDate + " " + strTime);
                        string time = dt.ToString("yyyy-MM-dd HH:mm:ss");
                        profileStruct.Time = DateTime.ParseExact(time, "yyyy-MM-dd HH:mm:ss", null);
                    }
                    catch
                    {
                        profileStruct.Time = DateTime.Now;
                    }

                    profileStruct.Name = Path.GetFileNameWithoutExtension(fileName.ToString());
                    profileStruct.FilePath = fileName as string;

                    try
                    {
                        // A latitude or longitude that is missing or cannot be parsed becomes 0
                        // instead of failing the file.
                        profileStruct.B = double.Parse(strB);
                    }
                    catch
                    {
                        profileStruct.B = 0d;
                    }

                    try
                    {
                        profileStruct.L = double.Parse(strL);
                    }
                    catch
                    {
                        profileStruct.L = 0d;
                    }

                    if (columnIndex2 != -1)
                    {
                        string[] columns = strs[columnIndex2 - 1].Split(new char[] { ',' });
                        int depthColumn = -1;
                        int speedColumn = -1;
                        int temperatureColumn = -1;
                        int salinityColumn = -1;
                        int conductivityColumn = -1;
                        int densityColumn = -1;
                        int pressureColumn = -1;
                        // These values are declared outside the row loop. A column that is absent
                        // keeps 0 for every node, and it never carries a value over from another
                        // row.
                        float depth = 0f;
                        float speed = 0f;
                        float temperature = 0f;
                        float salinity = 0f;

                        // Header cells are matched by substring through an else-if chain, so each
                        // cell claims only its first matching keyword. If several cells match the
                        // same keyword, the last one wins.
                        for (int i = 0; i < columns.Length; i++)
                        {
                            if (columns[i].Contains("Depth"))
                            {
                                depthColumn = i;
                            }
                            else if (columns[i].Contains("Sound Speed"))
                            {
                                speedColumn = i;
                            }
                            else if (columns[i].Contains("Pressure"))
                            {
                                pressureColumn = i;
                            }
                            else if (columns[i].Contains("Temperature"))
                            {
                                temperatureColumn = i;
                            }
                            else if (columns[i].Contains("Salinity"))
                            {
                                salinityColumn = i;
                            }
                            else if (columns[i].Contains("Conductivity"))
                            {
                                conductivityColumn = i;
                            }
                            else if (columns[i].Contains("Density"))
                            {
                                densityColumn = i;
                            }
                        }

                        // The array has one slot per line from the first data row to the end of
                        // the file, so every remaining line must be a full comma row. A short row
                        // throws on indexing and gives null.
                        ProfileNodeStruct[] profileNodes = new ProfileNodeStruct[strs.Length - columnIndex2];
                        for (int i = columnIndex2; i < count; i++)
                        {
                            string[] strd = strs[i].Split(new char[] { ',' });
                            if (depthColumn != -1)
                            {
                                depth = float.Parse(strd[depthColumn]);
                            }
                            if (speedColumn != -1)
                            {
                                speed = float.Parse(strd[speedColumn]);
                            }
                            if (pressureColumn != -1)
                            {
                                float.Parse(strd[pressureColumn]);
                            }
                            if (temperatureColumn != -1)
                            {
                                temperature = float.Parse(strd[temperatureColumn]);
                            }
                            if (salinityColumn != -1)
                            {
                                salinity = float.Parse(strd[salinityColumn]);
                            }
                            if (conductivityColumn != -1)
                            {
                                float.Parse(strd[conductivityColumn]);
                            }
                            if (densityColumn != -1)
                            {
                                float.Parse(strd[densityColumn]);
                            }
                            // Node arguments are depth, speed, temperature and salinity, in that
                            // order, and any value whose column is absent stays 0.
                            ProfileNodeStruct profileNode = new ProfileNodeStruct(depth, speed, temperature, salinity);
                            profileNodes[i - columnIndex2] = profileNode;
                        }

                        profileStruct.Data = profileNodes;
                    }
                }
                // A file without "[Data]" still returns a profile with its header values filled in
                // and Data left unset.
                return profileStruct;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion 读SeaCast csv

        #region 读Valeport csv
        /// <summary>
        /// 读Valeport csv
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static ProfileStruct ReadValeportCSV(object fileName)
        {
            // The first two lines are skipped as headers. No Time, B or L is read, so they keep
            // their default values.
            try
            {
                ProfileStruct profileStruct = new ProfileStruct();
                if (File.Exists(fileName.ToString()))
                {
                    string[] strs = File.ReadAllText(fileName.ToString()).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    profileStruct.Name = Path.GetFileNameWithoutExtension(fileName.ToString());
                    profileStruct.FilePath = fileName as string;

                    List<ProfileNodeStruct> profileNodeList = new List<ProfileNodeStruct>();
                    // Each row is comma-separated. Column 1 gives the first node value, column 3
                    // the second and column 2 the third. Rows with fewer than four columns throw
                    // and make the whole read return null.
                    for (int i = 2; i < strs.Length; i++)
                    {
                        string[] strd = strs[i].Split(new char[] { ',' });
                        // Rows in which any of the three used columns is empty are skipped without
                        // error, which Data's list-based building allows.
                        if (strd[1] != "" && strd[3] != "" && strd[2] != "")
                        {
                            ProfileNodeStruct profileNode = new ProfileNodeStruct(float.Parse(strd[1]), float.Parse(strd[3]), float.Parse(strd[2]), 0f);
                            profileNodeList.Add(profileNode);
                        }
                    }

                    profileStruct.Data = profileNodeList.ToArray();
                }
                return profileStruct;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion 读Valeport csv

        #region 读Kongsberg格式的ASVP
        /// <summary>
        /// 读Kongsberg格式的ASVP
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static ProfileStruct ReadKongsAsvp(object fileName)
        {
            // The first line is a space-separated header. Every later line is a node built from
            // its first two space-separated fields.
            try
            {
                ProfileStruct profileStruct = new ProfileStruct();
                if (File.Exists(fileName.ToString()))
                {
                    string[] strs = File.ReadAllText(fileName.ToString()).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] temps;

                    // Fields [5], [6] and [7] of the header are the time stamp, latitude and
                    // longitude. Fewer fields make the read throw and return null.
                    string[] strd = strs[0].Split(new char[] { ' ' });
                    string time = strd[5];
                    string strB = strd[6];
                    string strL = strd[7];
                    profileStruct.Name = Path.GetFileNameWithoutExtension(fileName.ToString());
                    profileStruct.FilePath = fileName as string;

                    // A twelve-digit stamp is read down to minutes and a fourteen-digit one down
                    // to seconds. Other lengths leave Time at its default while position and nodes
                    // are still read.
                    if (time.Length == 12)
                    {
                        profileStruct.Time = DateTime.ParseExact(time, "yyyyMMddHHmm", null);
                    }
                    if (time.Length == 14)
                    {
                        profileStruct.Time = DateTime.ParseExact(time, "yyyyMMddHHmmss", null);
                    }

                    profileStruct.B = double.Parse(strB);
                    profileStruct.L = double.Parse(strL);

                    // Every line after the header must hold two parsable fields. Blank lines were
                    // already removed by the split.
                    ProfileNodeStruct[] profileNodes = new ProfileNodeStruct[strs.Length - 1];
                    for (int i = 1; i < strs.Length; i++)
                    {
                        temps = strs[i].Split(new char[] { ' ' });
                        ProfileNodeStruct profileNode = new ProfileNodeStruct(float.Parse(temps[0]), float.Parse(temps[1]), 0, 0);
                        profileNodes[i - 1] = profileNode;
                    }

                    profileStruct.Data = profileNodes;
                }
                return profileStruct;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion 读Kongsberg格式的ASVP

        /// <summary>
        /// 度分秒字符串转换成度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        private static double ParseDegreeMinuteSecond(string text, char separator)
        {
            // Text with no separator at all returns 0, not the value it holds as plain degrees.
            double result = 0d;
            int first = text.IndexOf(separator);
            if (first < 0)
            {
                return result;
            }
            result += Convert.ToDouble(text.Substring(0, first));
            // Minutes and seconds extend the degrees away from zero, south and west too.
            double sign = text.TrimStart().StartsWith("-") ? -1d : 1d;

            // Minutes and seconds are added only when a second separator exists, so "12:30"
            // returns 12. With "-12:30:36" the result is -12 - 0.5 - 0.01 = -12.51.
            int second = text.IndexOf(separator, first + 1);
            if (second < 0)
            {
                return result;
            }
            result += sign * Convert.ToDouble(text.Substring(first + 1, second - first - 1)) / 60d;

            int length = text.Length;
            // Everything after the second separator is read as seconds, decimals included, so
            // "10:00:30.6" adds 30.6 / 3600 = 0.0085.
            result += sign * Convert.ToDouble(text.Substring(second + 1, length - second - 1)) / 3600d;
            return result;
        }

        /// <summary>
        /// 年-年积日转换成日期
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static DateTime ParseYearDay(string text)
        {
            // The text must read year, a dash, then the day of the year. Without a dash, parts[1]
            // throws, and the calling CARIS reader returns null. Day 60 is 1 March in a common
            // year and 29 February in a leap year.
            string[] parts = text.Split(new char[] { '-' });
            string year = parts[0];
            string day = parts[1];
            return new DateTime(int.Parse(year), 1, 1).AddDays((double)(int.Parse(day) - 1));
        }
         
        #endregion Methods
    }
}
