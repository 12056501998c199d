/*
 * Lets the user pick a folder of chart files and shows them in a tree, then imports each chart
 * into the MapManager on a background thread. A folder load reads an optional catalogue file
 * first, then the folder listing. In both, base files become top-level nodes and matching update
 * files become children sorted by their numeric suffix. The import thread walks that tree through
 * Invoke calls, since only the UI thread may touch the controls. It loads each base file, applies
 * its updates in order, and hands the result to the manager. The shared processStatus and
 * stopRequested fields coordinate the thread with the Import button and form closing.
 */
using System;
using System.Threading;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Collector;
using Mariner;
using S57Reader;
using S57FileDataBase;

namespace ChartENC
{
    public partial class S57Form : Form
    {
        public S57Form(MapManager manager)
        {
            this.InitializeComponent();
            this.manager = manager;
            // Starting in Finish lets the form close before any import has run, because OnClosing
            // only blocks closing while the status is something else.
            this.processStatus = Collector.ProcessStatus.Finish;
        }

        private MapManager manager;

        /// <summary>
        /// Written by the import thread: Running at its start and Finish at its very end. OnClosing
        /// and btnImport_Click read it on the UI thread to decide whether to block closing or to
        /// stop.
        /// </summary>
        private Collector.ProcessStatus processStatus;

        /// <summary>
        /// Set by the Import button while a run is active and cleared before a new thread starts.
        /// The import thread only polls it between steps, so the current file read or update always
        /// finishes before the stop takes effect.
        /// </summary>
        private bool stopRequested;

        private static string LookupString(int id)
        {
            return (string)ResourceLookup.ResourceStrings.GetEntry(id);
        }

        #region form closing event

        protected override void OnClosing(CancelEventArgs e)
        {
            // Any status other than Finish means the import thread may still be using the form's
            // controls through Invoke, so closing is cancelled and the user is told to wait.
            if (this.processStatus != Collector.ProcessStatus.Finish)
            {
                e.Cancel = true;
                MessageBox.Show(Properties.Resources.OperateFinished_, Properties.Resources.Hint_, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            base.OnClosing(e);
        }

        #endregion
        #region load catalogue

        /// <summary>
        /// load the catalogue file and add the chart files it lists
        /// </summary>
        private bool LoadCatalogue(string filePath)
        {
            // Returns false without touching the tree if the catalogue cannot be loaded. The
            // caller ignores this result, so the folder scan that follows still runs.
            IS57Reader reader = new IS57Reader();
            if (!reader.Load(filePath))
            {
                return false;
            }
            CATD[] catalogue = (CATD[])reader.GetCatalogueInfo();
            string directory = Path.GetDirectoryName(filePath);
            // First pass adds only base files. A second pass then adds updates, because
            // AddUpdateFile rejects an update whose base node is not yet in the tree.
            for (int i = 0; i < catalogue.Length; i++)
            {
                CATD catd = catalogue[i];
                if (catd.IMPL == LookupString(1782))
                {
                    // The entry's FILE value is joined to the catalogue's directory with the
                    // separator string from LookupString(1442) to make a full path.
                    string chartFilePath = directory + LookupString(1442) + catd.FILE;
                    if (Path.GetExtension(chartFilePath) == LookupString(1792))
                    {
                        this.AddBaseFile(chartFilePath);
                    }
                }
            }
            Regex regex = new Regex(LookupString(1804));
            for (int i = 0; i < catalogue.Length; i++)
            {
                CATD catd = catalogue[i];
                if (catd.IMPL == LookupString(1782))
                {
                    string updateFilePath = directory + LookupString(1442) + catd.FILE;
                    string extension = Path.GetExtension(updateFilePath);
                    // The regex accepts update-style extensions, and the base extension is
                    // excluded so a base file is never added again as an update.
                    if (regex.IsMatch(extension) && extension != LookupString(1792))
                    {
                        this.AddUpdateFile(updateFilePath);
                    }
                }
            }
            return true;
        }
        #endregion
        #region load update file
        private bool AddUpdateFile(string filePath)
        {
            string extension = Path.GetExtension(filePath);
            string baseName = Path.GetFileNameWithoutExtension(filePath);
            if (!File.Exists(filePath))
            {
                MessageBox.Show(string.Concat(new string[]
                {
                    LookupString(1826),
                    baseName,
                    extension,
                    LookupString(1832),
                    Properties.Resources.NotExist_
                }), Properties.Resources.Hint_, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // The parent is found by key, and AddBaseFile keys base nodes by full file name. So an
            // update only attaches when a base file with the same name and exactly this base
            // extension is already listed.
            string baseKey = baseName + LookupString(1792);
            if (!this.treeFiles.Nodes.ContainsKey(baseKey))
            {
                MessageBox.Show(Properties.Resources.BaseFileMissing_ + LookupString(1826) + baseName + LookupString(1838), Properties.Resources.Hint_, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            TreeNode treeNode = this.treeFiles.Nodes[baseKey];
            string text = baseName + extension;
            // Re-adding an update that is already listed, for example one named both in the
            // catalogue and in the folder scan, counts as success and does nothing.
            if (treeNode.Nodes.ContainsKey(text))
            {
                return true;
            }
            int insertAfter = -1;
            // Finds the last child whose three-digit suffix is smaller than the new one, keeping
            // children in ascending order. For example, with children ending 001 and 003 and a new
            // extension ending 002, insertAfter becomes 0 and the node is inserted at position 1.
            // A suffix that is not numeric makes Convert.ToInt32 throw, which ends the folder load
            // in its catch.
            for (int i = 0; i < treeNode.Nodes.Count; i++)
            {
                string childText = treeNode.Nodes[i].Text;
                int childNumber = Convert.ToInt32(childText.Substring(childText.Length - 3, 3));
                int newNumber = Convert.ToInt32(extension.Substring(extension.Length - 3, 3));
                if (childNumber >= newNumber)
                {
                    break;
                }
                insertAfter = i;
            }
            // The node key and text are the file name, image 4 marks a pending update, and the Tag
            // holds the full path that the import thread reads.
            TreeNode updateNode = treeNode.Nodes.Insert(insertAfter + 1, text, text, 4);
            updateNode.Tag = filePath;
            treeNode.Expand();
            return true;
        }
        #endregion
        #region load base file
        private bool AddBaseFile(string filePath)
        {
            string text = Path.GetFileName(filePath);
            if (!File.Exists(filePath))
            {
                MessageBox.Show(LookupString(1826) + text + LookupString(1832) + Properties.Resources.NotExist_, Properties.Resources.Hint_, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Keyed by file name, so a base found both in the catalogue and in the folder listing
            // appears only once. The Tag carries the full path the import thread loads.
            if (!this.treeFiles.Nodes.ContainsKey(text))
            {
                TreeNode treeNode = this.treeFiles.Nodes.Add(text, text, 0);
                treeNode.Tag = filePath;
            }
            return true;
        }
        #endregion

        #region init
        private void btnLoadFolder_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            this.txtFolder.Text = this.folderBrowserDialog.SelectedPath;
            this.treeFiles.BeginUpdate();
            // The tree is rebuilt from scratch on each folder load, between BeginUpdate and
            // EndUpdate so it redraws only once.
            this.treeFiles.Nodes.Clear();
            try
            {
                FileInfo[] array = new DirectoryInfo(this.folderBrowserDialog.SelectedPath).GetFiles();
                for (int i = 0; i < array.Length; i++)
                {
                    FileInfo fileInfo = array[i];
                    // Only the first file whose name matches exactly is treated as the catalogue.
                    if (fileInfo.Name == LookupString(1854))
                    {
                        this.LoadCatalogue(fileInfo.FullName);
                        break;
                    }
                }
                // The folder passes run after the catalogue, so files it does not list are still
                // added. Base files again come before update files so each update can find its
                // parent.
                for (int i = 0; i < array.Length; i++)
                {
                    FileInfo fileInfo = array[i];
                    if (fileInfo.Extension == LookupString(1792))
                    {
                        this.AddBaseFile(fileInfo.FullName);
                    }
                }
                Regex regex = new Regex(LookupString(1804));
                for (int i = 0; i < array.Length; i++)
                {
                    FileInfo fileInfo = array[i];
                    // The upper-cased name check keeps the catalogue file itself out of the update
                    // list even when its extension matches the regex.
                    if (regex.IsMatch(fileInfo.Extension) && fileInfo.Extension != LookupString(1792) && fileInfo.Name.ToUpper() != LookupString(1854))
                    {
                        this.AddUpdateFile(fileInfo.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining scan, but nodes added so far are kept and the
                // tree is still finalised below.
                MessageBox.Show(ex.Message);
            }
            if (this.treeFiles.Nodes.Count != 0)
            {
                // A non-null Tag on the tree is the flag btnImport_Click checks before starting an
                // import. It is null when only the placeholder node is shown, so that node is
                // never treated as a chart.
                this.treeFiles.Tag = new object();
            }
            else
            {
                this.treeFiles.Nodes.Add(LookupString(1880), Properties.Resources.NoChartFile_, 0);
                this.treeFiles.Tag = null;
            }
            this.treeFiles.EndUpdate();
        }
        #endregion
        #region start or stop import
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (this.treeFiles.Tag == null)
            {
                return;
            }
            // The same button both starts and stops: when no run is active it starts a new thread,
            // otherwise it only sets the stop flag that the thread polls.
            if (this.processStatus != Collector.ProcessStatus.Running)
            {
                this.stopRequested = false;
                Thread thread = new Thread(new ThreadStart(this.ImportCharts));
                // The worker copies the UI thread's cultures so resource strings and formatting it
                // produces match the rest of the form.
                thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thread.Start();
            }
            else
            {
                this.stopRequested = true;
                this.txtLog.AppendText(Properties.Resources.Stopping_ + LookupString(1892));
                this.txtLog.ScrollToCaret();
            }
        }
        #endregion
        #region report progress
        private void ReportProgress(string tip, int value)
        {
            if (this.IsHandleCreated)
            {
                // Invoke blocks until the UI thread has appended the log line. It also works when
                // called from code already on the UI thread, which the import thread's delegates
                // do.
                this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                {
                    this.txtLog.AppendText(tip + LookupString(1892));
                    this.txtLog.ScrollToCaret();
                    // Values outside the bar's range, such as the -1 used for log-only messages,
                    // update the log but leave the bar as it is.
                    if (value <= this.progressBar.Maximum && value >= this.progressBar.Minimum)
                    {
                        this.progressBar.Value = value;
                    }
                }));
            }
        }

        /// <summary>
        /// Disables folder loading during an import so the tree the thread is reading cannot be
        /// cleared under it.
        /// </summary>
        private void OnImportStarted(object sender, EventArgs e)
        {
            this.lblProgress.Visible = false;
            this.progressBar.Visible = true;
            this.progressBar.Value = 0;
            this.btnImport.Text = Properties.Resources.Stop_;
            this.btnLoadFolder.Enabled = false;
        }

        private void OnImportFinished(object sender, EventArgs e)
        {
            this.lblProgress.Visible = true;
            this.progressBar.Visible = false;
            this.btnImport.Text = Properties.Resources.Start_;
            this.btnLoadFolder.Enabled = true;
        }
        #endregion
        #region import thread
        private void ImportCharts()
        {
            this.processStatus = Collector.ProcessStatus.Running;
            if (this.IsHandleCreated)
            {
                // If the form's handle does not exist, no Invoke runs, baseFilePath stays null,
                // and the loop ends at once.
                this.Invoke(new EventHandler(this.OnImportStarted));
            }
            int index = 0;
            while (true)
            {
                string baseFilePath = null;
                if (this.IsHandleCreated)
                {
                    // Invoke runs synchronously, so baseFilePath, subCount and updateFilePath
                    // assigned inside these delegates are ready when Invoke returns. A null path
                    // means the index has passed the last top-level node, which ends the loop.
                    this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                    {
                        if (index < this.treeFiles.Nodes.Count)
                        {
                            baseFilePath = (string)this.treeFiles.Nodes[index].Tag;
                        }
                    }));
                }
                if (baseFilePath == null || this.stopRequested)
                {
                    break;
                }
                string baseFileName = Path.GetFileName(baseFilePath);
                // Each chart has its own try block, so an exception from reading, updating or
                // importing one chart is shown in a message box and the loop moves on to the next
                // index.
                try
                {
                    IS57Reader s57FileDataBase = new IS57Reader();
                    this.ReportProgress(Properties.Resources.Reading_ + LookupString(1400) + baseFileName, 0);
                    if (s57FileDataBase.Load(baseFilePath))
                    {
                        S57FileInfo s57FileInfo = default(S57FileInfo);
                        s57FileDataBase.GetFileInfo(ref s57FileInfo);
                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                            {
                                this.treeFiles.Nodes[index].ImageIndex = 3;
                                this.ReportProgress(Properties.Resources.Loaded_ + LookupString(1400) + baseFileName, 30);
                            }));
                        }
                        bool sucess = true;
                        int updateIndex = 0;
                        // Applies the base node's children in tree order, which AddUpdateFile
                        // keeps in ascending suffix order, because each update builds on the
                        // previous state.
                        while (true)
                        {
                            int subCount = 0;
                            string updateFilePath = null;
                            if (this.IsHandleCreated)
                            {
                                this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                                {
                                    subCount = this.treeFiles.Nodes[index].Nodes.Count;
                                    if (updateIndex < subCount)
                                    {
                                        updateFilePath = (string)this.treeFiles.Nodes[index].Nodes[updateIndex].Tag;
                                    }
                                }));
                            }
                            if (updateFilePath == null)
                            {
                                break;
                            }
                            string updateFileName = Path.GetFileName(updateFilePath);
                            // Progress moves from 30 toward 80 across the updates using integer
                            // division. For example, with subCount 4 and updateIndex 1 it is 30 +
                            // 50 / 4 = 42.
                            this.ReportProgress(Properties.Resources.ReadingUpdate_ + LookupString(1400) + updateFileName, 30 + 50 * updateIndex / subCount);
                            if (this.stopRequested)
                            {
                                sucess = false;
                                break;
                            }
                            // A failed update stops the remaining updates for this chart and marks
                            // the whole chart as failed, so a partially updated chart is never
                            // imported.
                            if (!s57FileDataBase.Update(updateFilePath))
                            {
                                if (this.IsHandleCreated)
                                {
                                    this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                                    {
                                        TreeNode updateNode = this.treeFiles.Nodes[index].Nodes[updateIndex];
                                        updateNode.Text = updateNode.Text + LookupString(4318) + Properties.Resources.UpdateFailed_ + LookupString(4324);
                                        updateNode.ImageIndex = 1;
                                        this.ReportProgress(Properties.Resources.UpdateFailed_ + LookupString(1400) + updateFileName, -1);
                                    }));
                                }
                                sucess = false;
                                break;
                            }
                            s57FileDataBase.GetFileInfo(ref s57FileInfo);
                            if (this.IsHandleCreated)
                            {
                                this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                                {
                                    this.ReportProgress(Properties.Resources.Updated_ + LookupString(1400) + updateFileName, -1);
                                    this.treeFiles.Nodes[index].Nodes[updateIndex].ImageIndex = 3;
                                }));
                            }
                            updateIndex++;
                        }
                        if (sucess)
                        {
                            // The chart data and its final file info are read only after every
                            // update applied, and the info is converted into the map record passed
                            // to ImportChartData.
                            ChartFileMap chartFileMap = (ChartFileMap)s57FileDataBase.GetFileData(EncViewer.ChartViewer.lookupTable);
                            s57FileDataBase.GetFileInfo(ref s57FileInfo);
                            Collector.MapInfo getMap = MapManager.CovertTo(s57FileInfo);
                            getMap.DataFileName = baseFilePath;
                            getMap.IsShow = true;
                            getMap.ShowRect = chartFileMap.AreaRectanle;
                            // A stop requested during the last steps marks the chart failed (image
                            // 2) without importing it, and the outer loop then ends at its next
                            // check.
                            if (this.stopRequested)
                            {
                                if (this.IsHandleCreated)
                                {
                                    this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                                    {
                                        this.ReportProgress(Properties.Resources.ImportFailed_ + LookupString(1400) + baseFileName, -1);
                                        this.treeFiles.Nodes[index].ImageIndex = 2;
                                    }));
                                }
                            }
                            else
                            {
                                if (this.IsHandleCreated)
                                {
                                    this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                                    {
                                        this.ReportProgress(Properties.Resources.ReadFinished_ + LookupString(1400) + baseFileName, 100);
                                        this.treeFiles.Nodes[index].ImageIndex = 3;
                                    }));
                                }
                                this.manager.GetHWID();
                                // A false result is turned into an exception so the shared catch
                                // reports it, and the loop continues with the next chart.
                                if (!this.manager.ImportChartData(chartFileMap, getMap))
                                {
                                    throw new Exception(Properties.Resources.ImportFailed_);
                                }
                            }
                        }
                        else
                        {
                            if (this.IsHandleCreated)
                            {
                                this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                                {
                                    this.ReportProgress(Properties.Resources.ImportFailed_ + LookupString(1400) + baseFileName, -1);
                                    TreeNode baseNode = this.treeFiles.Nodes[index];
                                    baseNode.Text = baseNode.Text + LookupString(4318) + Properties.Resources.ImportFailed_ + LookupString(4324);
                                    baseNode.ImageIndex = 2;
                                }));
                            }
                        }
                    }
                    else
                    {
                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new EventHandler(delegate(object sender, EventArgs e)
                            {
                                // A base file that cannot be loaded gets image 1 and a suffix on
                                // its node text, and its updates are never attempted.
                                this.ReportProgress(Properties.Resources.LoadFailed_ + LookupString(1400) + baseFileName, 10);
                                TreeNode baseNode = this.treeFiles.Nodes[index];
                                baseNode.Text = baseNode.Text + LookupString(4318) + Properties.Resources.LoadFailed_ + LookupString(4324);
                                baseNode.ImageIndex = 1;
                            }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler(delegate(object sender, EventArgs es)
                        {
                            MessageBox.Show(ex.Message, Properties.Resources.Hint_, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }));
                    }
                }
                // The index advances whether the chart succeeded, failed or threw, so each
                // top-level node is visited once per run.
                index++;
            }
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(this.OnImportFinished));
            }
            // Set after the UI has been restored so that, once closing is allowed, no further
            // Invoke calls come from this thread.
            this.processStatus = Collector.ProcessStatus.Finish;
        }
        #endregion
        #region clear memory
        protected override void Dispose(bool disposing)
        {
            // The components container owns the image list created in InitializeComponent, so
            // disposing it releases that list along with the form.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
