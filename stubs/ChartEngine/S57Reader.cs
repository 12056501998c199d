using System;
using System.Collections.Generic;
using System.IO;
using Collector;
using S57FileDataBase;

namespace S57Reader
{
    /// <summary>
    /// Part of the chart engine stand-in (see MapManager.cs): the S-57 reader. It reads a catalogue
    /// (CATALOG.031, CATD records) or a cell (.000) and its updates (.001, .002 ...): the data set
    /// identification (DSID: cell name, edition, update number, dates, agency), the compilation scale
    /// (DSPM) and the extent of the cell's coordinates (SG2D/SG3D of the vector records). Feature records
    /// are not read: the stand-in draws nothing.
    /// </summary>
    public class IS57Reader
    {
        Iso8211File file;
        S57FileInfo info;
        AreaRect area;
        readonly List<string> files = new List<string>();

        /// <summary>Reads a catalogue or a base cell; false when the file is missing or not ISO 8211.</summary>
        public bool Load(string path)
        {
            file = TryRead(path);
            if (file == null)
                return false;
            files.Clear();
            files.Add(path);
            info = default(S57FileInfo);
            Dictionary<string, object> dsid = file.First("DSID");
            if (dsid != null)
            {
                ReadIdentification(dsid, ref info);
                Dictionary<string, object> dspm = file.First("DSPM");
                info.Scale = (int)Iso8211File.Integer(dspm, "CSCL");
                long comf = Iso8211File.Integer(dspm, "COMF");
                area = Extent(file, comf > 0 ? comf : 10000000);
            }
            return true;
        }

        /// <summary>The file read, or null when it is missing, unreadable or not ISO 8211.</summary>
        static Iso8211File TryRead(string path)
        {
            try
            {
                return Iso8211File.Read(path);
            }
            catch (IOException) { }
            catch (InvalidDataException) { }
            catch (FormatException) { }
            catch (UnauthorizedAccessException) { }
            catch (IndexOutOfRangeException) { }
            catch (ArgumentException) { }
            return null;
        }

        static void ReadIdentification(Dictionary<string, object> dsid, ref S57FileInfo info)
        {
            info.FileName = Iso8211File.Text(dsid, "DSNM");
            info.Edition = Iso8211File.Text(dsid, "EDTN");
            info.Update = Iso8211File.Text(dsid, "UPDN");
            info.UpdateDate = Iso8211File.Text(dsid, "UADT");
            info.IssueDate = Iso8211File.Text(dsid, "ISDT");
            info.Agency = Iso8211File.Integer(dsid, "AGEN").ToString();
        }

        static AreaRect Extent(Iso8211File file, long comf)
        {
            AreaRect rect = new AreaRect();
            bool any = false;
            foreach (List<KeyValuePair<string, byte[]>> record in file.Records)
                foreach (KeyValuePair<string, byte[]> field in record)
                {
                    if (field.Key != "SG2D" && field.Key != "SG3D")
                        continue;
                    foreach (Dictionary<string, object> point in file.Decode(field.Key, field.Value))
                    {
                        double lat = (double)Iso8211File.Integer(point, "YCOO") / comf;
                        double lon = (double)Iso8211File.Integer(point, "XCOO") / comf;
                        if (!any)
                        {
                            rect.ToSouth = rect.ToNorth = lat;
                            rect.ToWest = rect.ToEast = lon;
                            any = true;
                        }
                        rect.ToSouth = Math.Min(rect.ToSouth, lat);
                        rect.ToNorth = Math.Max(rect.ToNorth, lat);
                        rect.ToWest = Math.Min(rect.ToWest, lon);
                        rect.ToEast = Math.Max(rect.ToEast, lon);
                    }
                }
            return rect;
        }

        /// <summary>The catalogue's entries (empty for a cell).</summary>
        public CATD[] GetCatalogueInfo()
        {
            List<CATD> entries = new List<CATD>();
            if (file == null)
                return entries.ToArray();
            foreach (List<KeyValuePair<string, byte[]>> record in file.Records)
                foreach (KeyValuePair<string, byte[]> field in record)
                {
                    if (field.Key != "CATD")
                        continue;
                    foreach (Dictionary<string, object> row in file.Decode(field.Key, field.Value))
                    {
                        CATD entry = new CATD();
                        entry.FILE = Iso8211File.Text(row, "FILE");
                        entry.IMPL = Iso8211File.Text(row, "IMPL");
                        entries.Add(entry);
                    }
                }
            return entries.ToArray();
        }

        /// <summary>
        /// Applies an update file to the loaded cell: it must be of the same cell and edition and carry the
        /// next update number; the cell then takes its update number and dates.
        /// </summary>
        public bool Update(string path)
        {
            if (file == null || info.FileName == null)
                return false;
            Iso8211File update = TryRead(path);
            Dictionary<string, object> dsid = update != null ? update.First("DSID") : null;
            if (dsid == null)
                return false;
            S57FileInfo next = info;
            ReadIdentification(dsid, ref next);
            int current, number;
            if (Path.GetFileNameWithoutExtension(next.FileName) != Path.GetFileNameWithoutExtension(info.FileName)
                || next.Edition != info.Edition
                || !int.TryParse(info.Update, out current) || !int.TryParse(next.Update, out number) || number != current + 1)
                return false;
            info.Update = next.Update;
            info.UpdateDate = next.UpdateDate;
            if (next.IssueDate.Length != 0)
                info.IssueDate = next.IssueDate;
            files.Add(path);
            return true;
        }

        public void GetFileInfo(ref S57FileInfo fileInfo)
        {
            fileInfo = info;
        }

        /// <summary>The cell as the chart library takes it: its files (base and applied updates) and extent.</summary>
        public ChartFileMap GetFileData(EncViewer.LookupTable lookupTable)
        {
            ChartFileMap map = new ChartFileMap();
            map.AreaRectanle = area;
            map.Files = files.ToArray();
            return map;
        }
    }

    /// <summary>A catalogue entry (CATD): a file of the exchange set and its implementation (BIN, ASC, TXT).</summary>
    public struct CATD
    {
        public string FILE;
        public string IMPL;
    }
}

namespace S57FileDataBase
{
    /// <summary>Part of the chart engine stand-in: a cell's identification as IS57Reader read it.</summary>
    public struct S57FileInfo
    {
        /// <summary>DSNM, the data set name (cell name and extension).</summary>
        public string FileName;
        public string Edition;
        public string Update;
        public string IssueDate;
        public string UpdateDate;
        /// <summary>AGEN, the producing agency's code.</summary>
        public string Agency;
        /// <summary>CSCL, the compilation scale.</summary>
        public int Scale;
    }

    /// <summary>Part of the chart engine stand-in: a read cell: its files and extent (degrees).</summary>
    public class ChartFileMap
    {
        public AreaRect AreaRectanle;
        public string[] Files = new string[0];
    }
}
