using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Collector;
using S57FileDataBase;
using S57Reader;

namespace Mariner
{
    /// <summary>
    /// Part of the chart engine stand-in (see MapManager.cs): installs an S-63 exchange set into the chart
    /// library. The catalogue (CATALOG.031) lists the cells (.000) and updates (.001 ...); a file of a cell
    /// whose permit was imported is deciphered (Blowfish) with one of the cell's two keys and unzipped, a
    /// file of a cell without permit is taken as it is (an unenciphered cell). Each cell is read with its
    /// updates in order and installed. Data server signatures are not checked. Progress goes out through
    /// ProcessEvent: RUN first, then a Message line a step, STOP last.
    /// </summary>
    public class SetupS63Data
    {
        public delegate void ProcessEventHandle(ProcessStatus status, string tip);

        public event ProcessEventHandle ProcessEvent;

        const string CatalogueName = "CATALOG.031";

        readonly MapManager manager;
        volatile bool stopRequested;

        public SetupS63Data(MapManager manager)
        {
            this.manager = manager;
        }

        /// <summary>The exchange set in the folder or below it (the folder of its catalogue); null without one.</summary>
        public static SetupInfo SearchSetupDirectory(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return null;
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                if (string.Equals(Path.GetFileName(file), CatalogueName, StringComparison.OrdinalIgnoreCase))
                {
                    SetupInfo setup = new SetupInfo();
                    setup.Directory = Path.GetDirectoryName(file);
                    setup.CatalogueFile = file;
                    return setup;
                }
            }
            return null;
        }

        /// <summary>Installs the exchange set found in the folder, its new charts titled name (when given).</summary>
        public bool Start(string folder, string name, bool async)
        {
            SetupInfo setup = SearchSetupDirectory(folder);
            return setup != null && Start(setup, name, async);
        }

        /// <summary>
        /// Installs the exchange set; async runs it on a thread of its own and returns at once. Otherwise
        /// true when every cell was installed.
        /// </summary>
        public bool Start(SetupInfo setup, bool async)
        {
            return Start(setup, null, async);
        }

        bool Start(SetupInfo setup, string name, bool async)
        {
            stopRequested = false;
            if (!async)
                return Install(setup, name);
            Thread thread = new Thread(() => Install(setup, name));
            thread.IsBackground = true;
            thread.Start();
            return true;
        }

        /// <summary>Stops the installation after the cell being installed.</summary>
        public void Stop()
        {
            stopRequested = true;
        }

        void Raise(ProcessStatus status, string tip)
        {
            ProcessEventHandle handler = ProcessEvent;
            if (handler != null)
                handler(status, tip);
        }

        bool Install(SetupInfo setup, string name)
        {
            Raise(ProcessStatus.RUN, "");
            int installed = 0, failed = 0;
            string work = Path.Combine(Path.GetTempPath(), "S63Setup-" + Guid.NewGuid().ToString("N"));
            try
            {
                IS57Reader catalogue = new IS57Reader();
                if (!catalogue.Load(setup.CatalogueFile))
                {
                    Raise(ProcessStatus.Error, setup.CatalogueFile + ": not an S-57 catalogue");
                    return false;
                }
                foreach (KeyValuePair<string, List<string>> cell in CellFiles(catalogue.GetCatalogueInfo(), setup.Directory))
                {
                    if (stopRequested)
                    {
                        Raise(ProcessStatus.Message, "Stopped");
                        break;
                    }
                    Raise(ProcessStatus.Message, "Installing " + cell.Key);
                    string error = InstallCell(cell.Key, cell.Value, Path.Combine(work, cell.Key), name);
                    if (error == null)
                        installed++;
                    else
                        failed++;
                    Raise(error == null ? ProcessStatus.Message : ProcessStatus.Error, cell.Key + ": " + (error ?? "installed"));
                }
                Raise(ProcessStatus.Message, installed + " installed, " + failed + " failed");
            }
            finally
            {
                if (Directory.Exists(work))
                    Directory.Delete(work, true);
                Raise(ProcessStatus.STOP, "");
            }
            return failed == 0 && installed > 0 && !stopRequested;
        }

        /// <summary>The catalogue's binary files by cell: the base cell first, then the updates in order.</summary>
        static SortedDictionary<string, List<string>> CellFiles(CATD[] entries, string folder)
        {
            SortedDictionary<string, List<string>> cells = new SortedDictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (CATD entry in entries)
            {
                string file = (entry.FILE ?? "").Replace('\\', Path.DirectorySeparatorChar);
                int number;
                string extension = Path.GetExtension(file);
                if (entry.IMPL != "BIN" || extension.Length != 4 || !int.TryParse(extension.Substring(1), out number))
                    continue;
                string cell = Path.GetFileNameWithoutExtension(file);
                if (!cells.ContainsKey(cell))
                    cells[cell] = new List<string>();
                cells[cell].Add(Path.Combine(folder, file));
            }
            foreach (List<string> files in cells.Values)
                files.Sort((a, b) => string.CompareOrdinal(Path.GetExtension(a), Path.GetExtension(b)));
            return cells;
        }

        /// <summary>Deciphers, reads and installs a cell with its updates; the error, or null when installed.</summary>
        string InstallCell(string cell, List<string> files, string folder, string name)
        {
            if (Path.GetExtension(files[0]) != ".000")
                return "no base cell";
            byte[][] keys = manager.CellKeys(cell);
            Directory.CreateDirectory(folder);
            List<string> plain = new List<string>();
            foreach (string file in files)
            {
                if (!File.Exists(file))
                    return Path.GetFileName(file) + " is missing";
                string target = Path.Combine(folder, Path.GetFileName(file));
                if (keys == null)
                    File.Copy(file, target);
                else if (!Decipher(file, keys, target))
                    return Path.GetFileName(file) + " can't be deciphered with the cell permit";
                plain.Add(target);
            }
            IS57Reader reader = new IS57Reader();
            if (!reader.Load(plain[0]))
                return keys == null ? "can't be read (no cell permit?)" : "can't be read";
            for (int i = 1; i < plain.Count; i++)
                if (!reader.Update(plain[i]))
                    return Path.GetFileName(plain[i]) + " doesn't apply";
            S57FileInfo info = default(S57FileInfo);
            reader.GetFileInfo(ref info);
            ChartFileMap data = reader.GetFileData(EncViewer.ChartViewer.lookupTable);
            MapInfo map = MapManager.CovertTo(info);
            map.DataFileName = plain[0];
            map.IsShow = true;
            map.ShowRect = data.AreaRectanle;
            if (!string.IsNullOrEmpty(name))
                map.MapName = name;
            return manager.ImportChartData(data, map) ? null : "the library refused it";
        }

        /// <summary>Deciphers the file with the first key that gives a zip, and unzips its one file to target.</summary>
        static bool Decipher(string file, byte[][] keys, string target)
        {
            byte[] data = File.ReadAllBytes(file);
            if (data.Length == 0 || data.Length % 8 != 0)
                return false;
            foreach (byte[] key in keys)
            {
                byte[] plain = (byte[])data.Clone();
                new RegisterRelateLib.Blowfish(key).Decipher(plain, plain.Length);
                if (plain[0] != 'P' || plain[1] != 'K')
                    continue;
                try
                {
                    using (ZipArchive zip = new ZipArchive(new MemoryStream(plain), ZipArchiveMode.Read))
                    {
                        if (zip.Entries.Count == 0)
                            continue;
                        zip.Entries[0].ExtractToFile(target, true);
                        return true;
                    }
                }
                catch (InvalidDataException)
                {
                }
            }
            return false;
        }
    }
}
