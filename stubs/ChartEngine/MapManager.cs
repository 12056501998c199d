using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Collector;
using S57FileDataBase;

namespace Mariner
{
    /// <summary>
    /// Stand-in for the vendor's electronic chart engine (Mariner, EncViewer, S57Reader/S57FileDataBase;
    /// no package serves one). It keeps a real chart library: imported cells are copied, with their applied
    /// updates, into a folder of their own under LibraryFolder, and an index file there lists each chart
    /// (title, scale, edition and update numbers, dates, agency, shown or hidden, extent). It reads S-57
    /// catalogues and cell headers (S57Reader.IS57Reader). It draws nothing: EncViewer.ChartViewer is a
    /// chart layer that stays blank, because a chart renderer is not rebuilt. S-63 cell permits are kept in the
    /// library too; SetupS63Data installs exchange sets with their cell keys.
    /// </summary>
    public class MapManager
    {
        /// <summary>The library folder: the program folder's ENC folder.</summary>
        public static string LibraryFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ENC");

        const string IndexFileName = "ChartLibrary.txt";
        const string PermitFileName = "CellPermits.txt";

        public delegate void ViewToChangedHandler(PointXY pos, int scale);
        public delegate void MapLibChangedHandler(MapInfo[] maps);

        /// <summary>Asks the view to centre on the position (degrees) at the scale.</summary>
        public event ViewToChangedHandler ViewToChangedEvent;
        /// <summary>Hands the library's charts to the view.</summary>
        public event MapLibChangedHandler MapLibChangedEvent;

        readonly object sync = new object();
        readonly List<MapInfo> maps = new List<MapInfo>();
        byte[] hardwareId;

        /// <summary>
        /// Opens the library for the hardware id (the last bytes of the dongle number); the key is kept
        /// as given. False without a hardware id or when the index can't be read.
        /// </summary>
        public bool Init(byte[] hwid, string key)
        {
            if (hwid == null || hwid.Length == 0)
                return false;
            lock (sync)
            {
                try
                {
                    maps.Clear();
                    maps.AddRange(ReadIndex());
                }
                catch (IOException)
                {
                    return false;
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (FormatException)
                {
                    return false;
                }
                hardwareId = (byte[])hwid.Clone();
            }
            return true;
        }

        /// <summary>The installed charts in library order (none before Init).</summary>
        public MapInfo[] MapsInformation
        {
            get
            {
                lock (sync)
                    return maps.ToArray();
            }
        }

        /// <summary>The hardware id as text (its bytes' characters), or "" before Init.</summary>
        public string GetHWID()
        {
            lock (sync)
                return hardwareId == null ? "" : Encoding.ASCII.GetString(hardwareId);
        }

        /// <summary>
        /// The S-63 user permit: the hardware id enciphered with the maker's manufacturer key, with the
        /// maker's manufacturer id. The stand-in has neither (they are the maker's, issued to it by the
        /// scheme administrator), so it gives no permit: "".
        /// </summary>
        public string GetUserpermit(ChartDataType type)
        {
            return "";
        }

        /// <summary>
        /// Imports the cell permits of an S-63 permit file (a permit a line, its first comma-separated field;
        /// header lines start with ':'). A permit is cell name (8), expiry date (8), the two enciphered cell
        /// keys and a check sum (16 hexadecimal digits each); it is taken when its check sum deciphers, with
        /// this hardware id, to the CRC32 of its first 48 characters. Taken permits replace earlier ones of
        /// the same cell in the library. False before Init, when the file can't be read or no permit is taken.
        /// </summary>
        public bool ImportCellKeys(string permitFile, ChartDataType type)
        {
            lock (sync)
            {
                if (hardwareId == null)
                    return false;
                Dictionary<string, string> permits = ReadPermits();
                int taken = 0;
                try
                {
                    foreach (string line in File.ReadAllLines(permitFile))
                    {
                        string permit = line.Split(',')[0].Trim();
                        if (permit.StartsWith(":") || !PermitChecks(permit))
                            continue;
                        permits[permit.Substring(0, 8).ToUpperInvariant()] = permit;
                        taken++;
                    }
                    if (taken == 0)
                        return false;
                    Directory.CreateDirectory(LibraryFolder);
                    File.WriteAllLines(Path.Combine(LibraryFolder, PermitFileName), new List<string>(permits.Values).ToArray());
                }
                catch (IOException)
                {
                    return false;
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The cell's two cell keys (5 bytes each) from its imported permit; null without one.</summary>
        internal byte[][] CellKeys(string cell)
        {
            lock (sync)
            {
                string permit;
                if (hardwareId == null || !ReadPermits().TryGetValue(cell.ToUpperInvariant(), out permit) || !PermitChecks(permit))
                    return null;
                byte[] key1 = Decipher(permit.Substring(16, 16)), key2 = Decipher(permit.Substring(32, 16));
                Array.Resize(ref key1, 5);
                Array.Resize(ref key2, 5);
                return new[] { key1, key2 };
            }
        }

        bool PermitChecks(string permit)
        {
            if (permit.Length != 64)
                return false;
            byte[] check = Decipher(permit.Substring(48, 16));
            if (check == null)
                return false;
            uint crc = RegisterRelateLib.CRC32.CalculateDigest(Encoding.ASCII.GetBytes(permit.Substring(0, 48)), 0, 48);
            return check[0] == (byte)(crc >> 24) && check[1] == (byte)(crc >> 16) && check[2] == (byte)(crc >> 8) && check[3] == (byte)crc;
        }

        /// <summary>16 hexadecimal digits deciphered (Blowfish) with the hardware id and its first byte again.</summary>
        byte[] Decipher(string hex)
        {
            byte[] data = new byte[8];
            for (int i = 0; i < 8; i++)
                if (!byte.TryParse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out data[i]))
                    return null;
            byte[] key = new byte[hardwareId.Length + 1];
            hardwareId.CopyTo(key, 0);
            key[hardwareId.Length] = hardwareId[0];
            new RegisterRelateLib.Blowfish(key).Decipher(data, 8);
            return data;
        }

        static Dictionary<string, string> ReadPermits()
        {
            Dictionary<string, string> permits = new Dictionary<string, string>();
            string path = Path.Combine(LibraryFolder, PermitFileName);
            if (File.Exists(path))
                foreach (string permit in File.ReadAllLines(path))
                    if (permit.Length == 64)
                        permits[permit.Substring(0, 8).ToUpperInvariant()] = permit;
            return permits;
        }

        /// <summary>Stores the title and shown state of the given charts (matched by data file).</summary>
        public void UpdateMaps(MapInfo[] changed)
        {
            lock (sync)
            {
                foreach (MapInfo map in changed)
                {
                    int index = IndexOf(map.DataFileName);
                    if (index >= 0)
                        maps[index] = map;
                }
                WriteIndex();
            }
        }

        /// <summary>Takes the charts out of the library and deletes their files.</summary>
        public void RemoveMaps(MapInfo[] removed)
        {
            lock (sync)
            {
                foreach (MapInfo map in removed)
                {
                    int index = IndexOf(map.DataFileName);
                    if (index < 0)
                        continue;
                    string folder = Path.GetDirectoryName(maps[index].DataFileName);
                    maps.RemoveAt(index);
                    if (IsInLibrary(folder) && Directory.Exists(folder))
                        Directory.Delete(folder, true);
                }
                WriteIndex();
            }
        }

        /// <summary>Hands the library's charts to the view (MapLibChangedEvent).</summary>
        public void UpdateToView()
        {
            MapLibChangedHandler handler = MapLibChangedEvent;
            if (handler != null)
                handler(MapsInformation);
        }

        /// <summary>Asks the view to show the whole chart: its centre, at its compilation scale.</summary>
        public void ViewChart(MapInfo map)
        {
            ViewToChangedHandler handler = ViewToChangedEvent;
            if (handler == null)
                return;
            AreaRect rect = map.ShowRect;
            handler(new PointXY((rect.ToNorth + rect.ToSouth) / 2, (rect.ToWest + rect.ToEast) / 2), map.Scale);
        }

        /// <summary>
        /// Installs a read cell: its files are copied into the library (replacing an installed chart of the
        /// same cell, whose title is kept) and the chart is listed. False before Init or when copying fails.
        /// </summary>
        public bool ImportChartData(ChartFileMap data, MapInfo map)
        {
            lock (sync)
            {
                if (hardwareId == null || data == null || data.Files.Length == 0)
                    return false;
                string cell = map.CellName;
                string folder = Path.Combine(LibraryFolder, cell);
                try
                {
                    if (Directory.Exists(folder))
                        Directory.Delete(folder, true);
                    Directory.CreateDirectory(folder);
                    foreach (string file in data.Files)
                        File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
                }
                catch (IOException)
                {
                    return false;
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                map.DataFileName = Path.Combine(folder, Path.GetFileName(data.Files[0]));
                int index = IndexOf(map.DataFileName);
                if (index >= 0)
                {
                    map.MapName = maps[index].MapName;
                    maps[index] = map;
                }
                else
                {
                    maps.Add(map);
                }
                WriteIndex();
            }
            return true;
        }

        /// <summary>A cell's identification as a library entry: the cell name is its first title.</summary>
        public static MapInfo CovertTo(S57FileInfo info)
        {
            MapInfo map = new MapInfo();
            map.MapName = Path.GetFileNameWithoutExtension(info.FileName ?? "");
            map.Scale = info.Scale;
            map.EditionNumber = info.Edition;
            map.UpdateNumber = info.Update;
            map.IssueDate = info.IssueDate;
            map.UpdateDate = info.UpdateDate;
            map.Agency = info.Agency;
            return map;
        }

        /// <summary>
        /// A cell's state as the chart update service reports it: "cell,edition,update,issue date,update
        /// date,version"; null for an empty or short answer.
        /// </summary>
        public static MapUpdateInfo GetUpdateInfo(string cellVersion)
        {
            if (string.IsNullOrEmpty(cellVersion))
                return null;
            string[] parts = cellVersion.Split(',');
            if (parts.Length < 6 || parts[0].Trim().Length == 0)
                return null;
            MapUpdateInfo info = new MapUpdateInfo();
            info.MapCode = parts[0].Trim();
            info.EditNumber = parts[1].Trim();
            info.UpdateNumber = parts[2].Trim();
            info.IssueDate = parts[3].Trim();
            info.UpdateDate = parts[4].Trim();
            info.Version = parts[5].Trim();
            return info;
        }

        int IndexOf(string dataFileName)
        {
            string cell = dataFileName == null ? "" : Path.GetFileNameWithoutExtension(dataFileName);
            for (int i = 0; i < maps.Count; i++)
                if (string.Equals(maps[i].CellName, cell, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        static bool IsInLibrary(string folder)
        {
            if (string.IsNullOrEmpty(folder))
                return false;
            string library = Path.GetFullPath(LibraryFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(folder).StartsWith(library, StringComparison.Ordinal);
        }

        // The index: one chart a line, its fields separated by tabs.
        static List<MapInfo> ReadIndex()
        {
            List<MapInfo> result = new List<MapInfo>();
            string path = Path.Combine(LibraryFolder, IndexFileName);
            if (!File.Exists(path))
                return result;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] f = line.Split('\t');
                if (f.Length < 13)
                    continue;
                MapInfo map = new MapInfo();
                map.DataFileName = Path.Combine(LibraryFolder, f[0]);
                map.MapName = f[1];
                map.Scale = int.Parse(f[2], CultureInfo.InvariantCulture);
                map.EditionNumber = f[3];
                map.UpdateNumber = f[4];
                map.IssueDate = f[5];
                map.UpdateDate = f[6];
                map.Agency = f[7];
                map.IsShow = f[8] == "1";
                map.ShowRect.ToWest = double.Parse(f[9], CultureInfo.InvariantCulture);
                map.ShowRect.ToEast = double.Parse(f[10], CultureInfo.InvariantCulture);
                map.ShowRect.ToSouth = double.Parse(f[11], CultureInfo.InvariantCulture);
                map.ShowRect.ToNorth = double.Parse(f[12], CultureInfo.InvariantCulture);
                result.Add(map);
            }
            return result;
        }

        void WriteIndex()
        {
            Directory.CreateDirectory(LibraryFolder);
            StringBuilder text = new StringBuilder();
            foreach (MapInfo map in maps)
            {
                string[] f =
                {
                    Path.Combine(map.CellName, Path.GetFileName(map.DataFileName)),
                    map.MapName, map.Scale.ToString(CultureInfo.InvariantCulture),
                    map.EditionNumber, map.UpdateNumber, map.IssueDate, map.UpdateDate, map.Agency,
                    map.IsShow ? "1" : "0",
                    map.ShowRect.ToWest.ToString("R", CultureInfo.InvariantCulture),
                    map.ShowRect.ToEast.ToString("R", CultureInfo.InvariantCulture),
                    map.ShowRect.ToSouth.ToString("R", CultureInfo.InvariantCulture),
                    map.ShowRect.ToNorth.ToString("R", CultureInfo.InvariantCulture)
                };
                for (int i = 0; i < f.Length; i++)
                    f[i] = (f[i] ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
                text.Append(string.Join("\t", f)).Append('\n');
            }
            File.WriteAllText(Path.Combine(LibraryFolder, IndexFileName), text.ToString(), Encoding.UTF8);
        }
    }
}
