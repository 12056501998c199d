/*
 * Checks a web service for chart cells that are newer than, or missing from, the locally installed
 * charts, lists them with checkboxes, and downloads and installs the checked ones. Each button
 * starts its work on a new thread, and a second click on the same button while that work runs sets
 * an abort flag instead. The worker threads reach the controls only through Invoke and share state
 * with the UI thread through four boolean flags. CheckChartUpdate fills the list through
 * UpdatingListItem, and UpdateChart later reads the MapUpdateInfo objects stored in each item's
 * Tag.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

using Collector;
using System.Net;

namespace ChartENC
{
    public partial class CJ63Form : Form
    {
        /// <summary>
        /// Set by the worker while it runs and cleared at its end; OnClosing reads it to refuse
        /// closing.
        /// </summary>
        bool fCheckingUpdate = false;
        /// <summary>
        /// Set by a second click on the check button; the check loop tests it once per catalog
        /// entry.
        /// </summary>
        bool fCheckAbort = false;
        bool fUpdatingCharts = false;
        /// <summary>
        /// Set by a second click on the update button; the update loop tests it only between
        /// charts, so the chart in progress still finishes.
        /// </summary>
        bool fUpdateAbort = false;

        /// <summary>
        /// Supplies the installed chart list, the user permit and the target for SetupS63Data.
        /// </summary>
        Mariner.MapManager maps;

        public CJ63Form(Mariner.MapManager manager) {
            InitializeComponent();
            maps = manager;
        }

        /// <summary>
        /// Runs on a worker thread: fetches the catalog, asks for version info on every map code,
        /// and compares each cell with the installed map whose data file name matches its code.
        /// </summary>
        private void CheckChartUpdate()
        {
            List<MapUpdateInfo> updateCharts = new List<MapUpdateInfo>();
            fCheckingUpdate = true;
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(delegate(object o, EventArgs ea)
                {
                    progressBar1.Visible = true;
                    progressBar1.Value = 10;
                    updateButton.Enabled = false;
                    checkButton.Text = Properties.Resources.TvLdZxQZ6C();
                    checkBox1.Visible = false;
                }));
            }
            try
            {
                WebServiceClient collector = new WebServiceClient();
                // This local shadows the maps field, which is why the installed charts are read
                // through this.maps below.
                Collector.WebReference.MapFrame[] maps = collector.GetMapCatalog(Collector.WebReference.RiverRangeEnum.RF_NONE);
                List<string> codes = new List<string>();
                foreach (Collector.WebReference.MapFrame map in maps)
                {
                    codes.Add(map.mapcode);
                }
                // The returned array is read by the same index as the catalog, so varCells[i] is
                // taken to describe maps[i].
                string[] varCells = collector.GetCellVersionInfo2(codes.ToArray());
                Collector.MapInfo[] varMaps = this.maps.MapsInformation;
                for (int i = 0; i < maps.Length; i++)
                {
                    Collector.WebReference.MapFrame varInfo = maps[i];
                    // Breaking here still falls through to the final Invoke, so a partial result
                    // is shown.
                    if (IsHandleCreated == false || fCheckAbort == true) break;
                    // Invoke waits for the delegate to finish, so the captured i is still the
                    // current loop value when it runs.
                    Invoke(new EventHandler(delegate(object e, EventArgs ea)
                    {
                        // Integer math over the range 10 to Maximum; with Maximum 100 and 50 maps,
                        // i = 25 gives 10 + 25*90/50 = 55.
                        progressBar1.Value = 10 + (i * (progressBar1.Maximum - 10)) / maps.Length;
                    }));
                    // A null result skips the cell, so it never appears in the list.
                    MapUpdateInfo varUpdateInfo = Mariner.MapManager.GetUpdateInfo(varCells[i]);
                    if (varUpdateInfo != null)
                    {
                        varUpdateInfo.MapName = varInfo.mapname;
                        bool fOwner = false;
                        for (int j = 0; j < varMaps.Length; j++)
                        {
                            Collector.MapInfo varMap = varMaps[j];
                            // Installed charts are matched by data file name without extension, so
                            // "AB123.000" matches code "AB123".
                            if (System.IO.Path.GetFileNameWithoutExtension(varMap.DataFileName) == varUpdateInfo.MapCode)
                            {
                                int edit = 0, update = 0;
                                try
                                {
                                    // If either number fails to parse here, edit stays 0 and
                                    // update stays 0, so the cell counts as current.
                                    edit = int.Parse(varMap.EditionNumber) - int.Parse(varUpdateInfo.EditNumber);
                                    update = int.Parse(varMap.UpdateNumber) - int.Parse(varUpdateInfo.UpdateNumber);
                                }
                                catch { }
                                // Edition wins over update: local edition 3 update 5 against
                                // server 3 update 7 gives edit 0, update -2, an update; local
                                // edition 4 against server 3 gives edit 1, no update whatever the
                                // update numbers.
                                if (edit < 0 || (edit == 0 && update < 0))
                                {
                                    varUpdateInfo.HasUpdate = true;
                                    updateCharts.Add(varUpdateInfo);
                                }
                                fOwner = true;
                                break;
                            }
                        }
                        // A cell with no installed counterpart is offered as a new chart.
                        if (fOwner == false)
                        {
                            varUpdateInfo.HasUpdate = true;
                            updateCharts.Add(varUpdateInfo);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // After the message the method still resets the controls and shows whatever was
                // collected before the error.
                if (IsHandleCreated)
                {
                    Invoke(new EventHandler(delegate(object o, EventArgs d)
                    {
                        MessageBox.Show(e.Message, Properties.Resources.hO9HGYpETU(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }));
                }
            }
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(delegate(object o, EventArgs e)
                {
                    progressBar1.Visible = false;
                    updateButton.Enabled = true;
                    checkButton.Text = Properties.Resources.iZpdEcFc4k();
                    checkBox1.Visible = true;
                    UpdatingListItem(updateCharts.ToArray());
                }));
            }
            // Cleared only after the controls are reset, so the form cannot close in between.
            fCheckingUpdate = false;
        }
        
        /// <summary>
        /// Must run on the UI thread; it is only called from inside Invoke. It replaces the whole
        /// list with the given cells.
        /// </summary>
        private void UpdatingListItem(MapUpdateInfo[] e)
        {
            listView1.BeginUpdate();
            listView1.Items.Clear();
            for (int i = 0; i < e.Length; i++)
            {
                MapUpdateInfo varInfo = e[i];
                // The item text is SubItems[0] and six more are added, giving seven subitems for
                // the seven columns, so the map code fills the first column.
                ListViewItem varItem = new ListViewItem("");
                varItem.SubItems.AddRange(new string[] { "", "", "", "", "", "" });
                varItem.SubItems[0].Text = varInfo.MapCode;
                varItem.SubItems[1].Text = varInfo.MapName;
                // Column 2 holds a status text that UpdateChart later overwrites with the result
                // or the error message.
                varItem.SubItems[2].Text = Properties.Resources.L6edpHOVG5();
                varItem.SubItems[3].Text = varInfo.EditNumber;
                varItem.SubItems[4].Text = varInfo.UpdateNumber;
                varItem.SubItems[5].Text = varInfo.IssueDate;
                varItem.SubItems[6].Text = varInfo.UpdateDate;
                // UpdateChart finds an item again by comparing this reference, so the same object
                // must stay in the Tag.
                varItem.Tag = varInfo;
                listView1.Items.Add(varItem);
            }
            listView1.EndUpdate();
        }

        /// <summary>
        /// Runs on a worker thread: downloads, unzips and installs each checked chart, then colours
        /// its row green on success or red with the error text.
        /// </summary>
        private void UpdateChart()
        {
            fUpdatingCharts = true;
            MapUpdateInfo[] updateCharts = new MapUpdateInfo[0];
            if (IsHandleCreated)
            {
                // The checked items are read inside Invoke because the list belongs to the UI
                // thread; since Invoke waits, updateCharts is filled before the loop starts.
                // Without a handle it stays empty and nothing is done.
                Invoke(new EventHandler(delegate(object o, EventArgs ea)
                {
                    progressBar1.Visible = true;
                    progressBar1.Value = 10;
                    checkButton.Enabled = false;
                    updateButton.Text = Properties.Resources.lIWdV51amC();
                    checkBox1.Visible = false;
                    listView1.Enabled = false;
                    List<MapUpdateInfo> checkedCharts = new List<MapUpdateInfo>();
                    for (int n = 0; n < listView1.Items.Count; n++)
                    {
                        if (listView1.Items[n].Checked == false) continue;
                        MapUpdateInfo varChecked = listView1.Items[n].Tag as MapUpdateInfo;
                        // Charts already installed in this session have HasUpdate false and are
                        // skipped on a later run.
                        if (varChecked.HasUpdate == true)
                        {
                            checkedCharts.Add(varChecked);
                        }
                    }
                    updateCharts = checkedCharts.ToArray();
                }));
            }
            try
            {
                WebServiceClient collector = new WebServiceClient();
                for (int i = 0; i < updateCharts.Length; i++)
                {
                    if (fUpdateAbort == true) break;
                    MapUpdateInfo varInfo = updateCharts[i];
                    if (IsHandleCreated)
                    {
                        Invoke(new EventHandler(delegate(object o, EventArgs e)
                        {
                            progressBar1.Value = 10 + (((progressBar1.Maximum - 10) * i) / updateCharts.Length);
                        }));
                    }
                    try
                    {
                        string varResult = "";
                        try
                        {
                            // The returned string is used below as the download address; a failure
                            // here, including a parse failure of the version or numbers, becomes a
                            // per-chart error.
                            varResult = collector.GetCellUpdate(
                                varInfo.MapCode,
                                Single.Parse(varInfo.Version),
                                int.Parse(varInfo.EditNumber),
                                0,
                                int.Parse(varInfo.UpdateNumber),
                                maps.GetUserpermit(Collector.ChartDataType.SENC64),
                                "");
                        }
                        catch (Exception e)
                        {
                            throw new Exception(Properties.Resources.b9td5lekSn() + ResourceLookup.ResourceStrings.GetEntry(1400) + e.Message);
                        }
                        WebClient web = new WebClient();
                        string varDir = Application.StartupPath + ResourceLookup.ResourceStrings.GetEntry(1406);
                        string varUnzipDir = varDir + ResourceLookup.ResourceStrings.GetEntry(1428);
                        if (!System.IO.Directory.Exists(varDir)) System.IO.Directory.CreateDirectory(varDir);
                        // The unzip folder is emptied for every chart so files from the previous
                        // chart are not installed again.
                        if (Directory.Exists(varUnzipDir)) Directory.Delete(varUnzipDir, true);
                        System.IO.Directory.CreateDirectory(varUnzipDir);
                        string varTempFile = varDir + @"\" + varInfo.MapCode + ".zip";
                        // Rejects a map code whose zip path resolves outside the download folder,
                        // for example one containing "..\".
                        string varDirFull = Path.GetFullPath(varDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        if (!Path.GetFullPath(varTempFile).StartsWith(varDirFull, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new Exception(Properties.Resources.dG9do9tMxG() + ResourceLookup.ResourceStrings.GetEntry(1400) + varInfo.MapCode);
                        }
                        try
                        {
                            web.DownloadFile(varResult, varTempFile);
                        }
                        catch
                        {
                            // A partially written file is removed; the check that follows then
                            // throws, so the chart is reported as failed.
                            if (System.IO.File.Exists(varTempFile)) System.IO.File.Delete(varTempFile);
                            if (!System.IO.File.Exists(varTempFile)){
                                throw new Exception(Properties.Resources.dG9do9tMxG() + ResourceLookup.ResourceStrings.GetEntry(1400) + varResult);
                            }
                        }
                        compression.ZipClass.UnZipFile(varTempFile, varUnzipDir);
                        // A false result is turned into an exception so it is reported through the
                        // same red-row path as download errors.
                        if (new Mariner.SetupS63Data(maps).Start(varUnzipDir, varInfo.MapName, false))
                        {
                            varInfo.HasUpdate = false;
                            if (IsHandleCreated)
                            {
                                Invoke(new EventHandler(delegate(object o, EventArgs e)
                                {
                                    foreach (ListViewItem varItem in listView1.Items)
                                    {
                                        if (varItem.Tag == varInfo)
                                        {
                                            varItem.SubItems[2].Text = Properties.Resources.Dt8HNt0uVF();
                                            varItem.BackColor = System.Drawing.Color.Green;
                                            break;
                                        }
                                    }
                                }));
                            }
                        }
                        else
                        {
                            throw new Exception(Properties.Resources.S5tH4WJ966() + ResourceLookup.ResourceStrings.GetEntry(1400) + Properties.Resources.KiddeQF1lw());
                        }
                    }
                    catch (Exception e)
                    {
                        // The message is kept on the info object and shown in the status column.
                        varInfo.Mark = e.Message;
                        if (IsHandleCreated)
                        {
                            Invoke(new EventHandler(delegate(object o, EventArgs ea)
                            {
                                foreach (ListViewItem varItem in listView1.Items)
                                {
                                    if (varItem.Tag == varInfo)
                                    {
                                        varItem.SubItems[2].Text = varInfo.Mark;
                                        varItem.BackColor = System.Drawing.Color.Red;
                                        break;
                                    }
                                }
                            }));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Properties.Resources.hO9HGYpETU(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(delegate(object o, EventArgs e)
                {
                    progressBar1.Visible = false;
                    checkBox1.Visible = true;
                    listView1.Enabled = true;
                    checkButton.Enabled = true;
                    updateButton.Text = Properties.Resources.cT8HZZwaqY();
                }));
            }
            fUpdatingCharts = false;
        }

        /// <summary>
        /// Only Error shows a message box; the other statuses are ignored.
        /// </summary>
        private void ShowMessage(ProcessStatus e, string i)
        {
            switch (e)
            {
                case ProcessStatus.Running:
                    break;
                case ProcessStatus.Done:
                    break;
                case ProcessStatus.Message:
                    break;
                case ProcessStatus.Error:
                    if (IsHandleCreated)
                    {
                        Invoke(new EventHandler(delegate(object o, EventArgs ea)
                        {
                            MessageBox.Show(i, Properties.Resources.hO9HGYpETU(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                    break;
            }
        }

        /// <summary>
        /// Closing is cancelled while either worker runs, because the workers keep using the form's
        /// controls through Invoke.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (fCheckingUpdate == true || fUpdatingCharts == true)
            {
                e.Cancel = true;
                MessageBox.Show(Properties.Resources.lb6d0leG0W(), Properties.Resources.hO9HGYpETU(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Sets every row to the state of the header checkbox, whether it was checked or cleared.
        /// </summary>
        private void CheckAll(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.Items)
            {
                item.Checked = checkBox1.Checked;
            }
        }

        /// <summary>
        /// The check button toggles: a click during a check only requests the abort, and the flag
        /// is reset before a new thread starts.
        /// </summary>
        private void StartCheckUpdate(object sender, EventArgs e)
        {
            if (fCheckingUpdate == true)
            {
                fCheckAbort = true;
                return;
            }
            fCheckAbort = false;
            Thread t = new Thread(CheckChartUpdate);
            // The worker copies the UI thread's cultures so culture-dependent parsing, such as the
            // int.Parse and Single.Parse calls, behaves the same as on the UI thread.
            t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            t.Start();
        }

        /// <summary>
        /// Same toggle scheme as StartCheckUpdate, driving UpdateChart and its abort flag.
        /// </summary>
        private void StartUpdate(object sender, EventArgs e)
        {
            if (fUpdatingCharts == true)
            {
                fUpdateAbort = true;
                return;
            }
            fUpdateAbort = false;
            Thread t = new Thread(UpdateChart);
            t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            t.Start();
        }

    }
}
