using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Collector;
using Mariner;
using Parts.Tests.UIComponents;
using RegisterRelateLib;
using S57FileDataBase;

namespace Parts.Tests.ChartENC
{
    /// <summary>
    /// A chart library of its own in a temporary folder for each test (restored on Dispose), the S-63
    /// permits and enciphered cells the tests hand to the chart manager, and a hand for the dialogs the
    /// windows open: each message box is closed with the answer given and its text kept; a file dialog
    /// gets the next queued file name; a folder dialog is confirmed with the folder it starts in.
    /// </summary>
    public class ChartLibrary : IDisposable
    {
        /// <summary>The hardware id (S-63 HW_ID) the tests open the library with.</summary>
        public static readonly byte[] HardwareId = Encoding.ASCII.GetBytes("12348");

        internal readonly TempFolder Temp = new TempFolder();
        readonly string savedLibrary = MapManager.LibraryFolder;
        readonly Timer dialogs;
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<string> Files = new Queue<string>();
        public DialogResult MessageAnswer = DialogResult.OK;

        public ChartLibrary()
        {
            MapManager.LibraryFolder = Temp.File("ENC");
            dialogs = UiDriver.Watch(() =>
            {
                AnswerDialogs();
                return false;
            });
        }

        public virtual void Dispose()
        {
            dialogs.Dispose();
            MapManager.LibraryFolder = savedLibrary;
            Temp.Dispose();
        }

        void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Visible)
                    continue;
                if (UiDriver.IsMessageBox(form))
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.DialogResult = MessageAnswer;
                    form.Close();
                }
                else if (form.Text == "Open" && Files.Count > 0)
                {
                    Control label = form.Controls.Cast<Control>().First(c => c.Text == "File name:");
                    form.Controls.OfType<ComboBox>().First(c => c.Top == label.Top).Text = Files.Dequeue();
                    form.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
                else if (form.Text == "Browse For Folder")
                {
                    form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
            }
        }

        /// <summary>A library opened with the tests' hardware id.</summary>
        public static MapManager Open()
        {
            MapManager manager = new MapManager();
            manager.Init(HardwareId, "");
            return manager;
        }

        /// <summary>Installs a cell read from its files (base and updates) as a chart.</summary>
        public static void Install(MapManager manager, params string[] files)
        {
            S57Reader.IS57Reader reader = new S57Reader.IS57Reader();
            reader.Load(files[0]);
            foreach (string update in files.Skip(1))
                reader.Update(update);
            S57FileInfo info = default(S57FileInfo);
            reader.GetFileInfo(ref info);
            ChartFileMap data = reader.GetFileData(EncViewer.ChartViewer.lookupTable);
            MapInfo map = MapManager.CovertTo(info);
            map.DataFileName = files[0];
            map.IsShow = true;
            map.ShowRect = data.AreaRectanle;
            manager.ImportChartData(data, map);
        }

        /// <summary>
        /// An S-63 cell permit for the hardware id: cell name, expiry date, the cell key enciphered twice (as
        /// ECK1 and ECK2) and the check sum, the CRC32 of the 48 characters before it; each enciphered with
        /// the hardware id and its first byte again.
        /// </summary>
        public static string Permit(string cell, byte[] cellKey, byte[] hardwareId)
        {
            byte[] key = hardwareId.Concat(new[] { hardwareId[0] }).ToArray();
            string eck = Hex(Encipher(cellKey.Concat(new byte[] { 3, 3, 3 }).ToArray(), key));
            string permit = cell + "20301231" + eck + eck;
            uint crc = CRC32.CalculateDigest(Encoding.ASCII.GetBytes(permit), 0, 48);
            return permit + Hex(Encipher(new byte[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc, 4, 4, 4, 4 }, key));
        }

        /// <summary>An S-63 cell file: the plain file zipped, padded to whole blocks and enciphered with the cell key.</summary>
        public static void EncipherCell(string plainFile, string target, byte[] cellKey)
        {
            MemoryStream zipped = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(zipped, ZipArchiveMode.Create, true))
            using (Stream entry = zip.CreateEntry(Path.GetFileName(plainFile)).Open())
            {
                byte[] data = File.ReadAllBytes(plainFile);
                entry.Write(data, 0, data.Length);
            }
            byte[] bytes = zipped.ToArray();
            Array.Resize(ref bytes, (bytes.Length + 7) / 8 * 8);
            File.WriteAllBytes(target, Encipher(bytes, cellKey));
        }

        static byte[] Encipher(byte[] data, byte[] key)
        {
            new Blowfish(key).Encipher(data, data.Length);
            return data;
        }

        static string Hex(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "");
        }

        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }
}
