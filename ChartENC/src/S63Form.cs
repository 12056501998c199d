/*
 * Windows Forms panel that imports S63 cell keys, picks a setup directory and starts or stops a
 * Mariner.SetupS63Data job for it. Button handlers feed user choices into the map manager and the
 * job. The job reports back through OnProcessEvent, which tracks the run state in _s63Status and
 * updates the controls on the UI thread. That state then governs whether Run means start or stop,
 * and whether the form may close.
 */
using System;
using Collector;
using System.Windows.Forms;

namespace ChartENC
{
    public class S63Form : Form
    {
        private Mariner.MapManager _mapManager;
        private SetupInfo _selectedSetup;
        private Mariner.SetupS63Data _s63;
        /// <summary>
        /// Starts at STOP and is changed only by OnProcessEvent, so it follows what the job reports
        /// rather than what the buttons requested.
        /// </summary>
        private ProcessStatus _s63Status = ProcessStatus.STOP;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.TextBox textBoxCellKeyFilename;
        private System.Windows.Forms.Button bt_selKey;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.TextBox textBoxSetupDirectory;
        private System.Windows.Forms.Button bt_selDir;
        private System.Windows.Forms.Button bt_run;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.Panel panelChartProduct;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TextBox textBoxProcessLog;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// InitializeComponent must run first because Label4 and toolTip1 are created there; the
        /// user permit is shown both as the label text and as its tooltip.
        /// </summary>
        public S63Form(Mariner.MapManager manager)
        {
            InitializeComponent();
            _mapManager = manager;
            Label4.Text = manager.GetUserpermit(Collector.ChartDataType.S63);
            toolTip1.SetToolTip(this.Label4, Label4.Text);
            _s63 = new Mariner.SetupS63Data(manager);
            _s63.ProcessEvent += new Mariner.SetupS63Data.ProcessEventHandle(OnProcessEvent);
        }

        /// <summary>
        /// Refuses to close while the last reported state is anything other than STOP; the user
        /// must stop the job and wait for its STOP event.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_s63Status != ProcessStatus.STOP)
            {
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgProcessRunning, Properties.Resources.AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Despite its name, this is wired to bt_selKey and imports the chosen text file as S63
        /// cell keys; the file name is shown in the box even when the import reports failure.
        /// </summary>
        private void OnSelectDirectoryClick(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDlg = new System.Windows.Forms.OpenFileDialog();
            openFileDlg.Filter = Properties.Resources.OpenTxtFilter;
            if (openFileDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            if (!_mapManager.ImportCellKeys(openFileDlg.FileName, Collector.ChartDataType.S63))
            {
                System.Windows.Forms.MessageBox.Show(System.IO.Path.GetFileName(openFileDlg.FileName) + Properties.Resources.MsgFailureImportKey, Properties.Resources.AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            textBoxCellKeyFilename.Text = openFileDlg.FileName;
        }

        /// <summary>
        /// Keeps the previous _selectedSetup when the dialog is cancelled or SearchSetupDirectory
        /// returns null.
        /// </summary>
        private void OnSelectSetupClick(object sender, System.EventArgs e)
        {
            SetupInfo setup = null;
            if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            setup = Mariner.SetupS63Data.SearchSetupDirectory(folderBrowserDialog.SelectedPath);
            if (setup == null)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgConnectError);
                return;
            }
            textBoxSetupDirectory.Text = folderBrowserDialog.SelectedPath;
            _selectedSetup = setup;
        }

        /// <summary>
        /// While a job runs, this button acts as Stop: it logs a message and calls Stop, but the
        /// state only returns to STOP when the job later raises its STOP event.
        /// </summary>
        private void OnRunClick(object sender, System.EventArgs e)
        {
            if (_s63Status != ProcessStatus.STOP)
            {
                textBoxProcessLog.AppendText(Properties.Resources.MsgSelectingSetupDir + LookupString(1892));
                textBoxProcessLog.ScrollToCaret();
                _s63.Stop();
                return;
            }
            // Nothing happens until a setup directory has been accepted by OnSelectSetupClick.
            if (_selectedSetup == null)
            {
                return;
            }
            _s63.Start(_selectedSetup, true);
        }

        /// <summary>
        /// Invoke runs each UI update on the form's thread and blocks the caller until it finishes;
        /// every branch skips it when no window handle exists, since Invoke needs one.
        /// </summary>
        private void OnProcessEvent(Collector.ProcessStatus status, string tip)
        {
            System.EventHandler action = null;
            if (status == ProcessStatus.RUN)
            {
                // The RUN state is recorded before the handle check, so OnClosing and OnRunClick
                // see it even if the controls cannot yet be updated.
                _s63Status = ProcessStatus.RUN;
                if (!IsHandleCreated)
                {
                    return;
                }
                action = delegate
                {
                    bt_selDir.Enabled = false;
                    bt_selKey.Enabled = false;
                    bt_run.Text = Properties.Resources.StrStop;
                };
                Invoke(action);
                return;
            }
            if (status == ProcessStatus.STOP)
            {
                if (IsHandleCreated)
                {
                    action = delegate
                    {
                        bt_selDir.Enabled = true;
                        bt_selKey.Enabled = true;
                        bt_run.Text = Properties.Resources.StrRun;
                    };
                    Invoke(action);
                }
                // STOP is recorded only after the controls are re-enabled, so the form cannot
                // close partway through that update.
                _s63Status = ProcessStatus.STOP;
                return;
            }
            // Any status other than RUN or STOP is treated as a progress message and appended to
            // the log.
            if (!IsHandleCreated)
            {
                return;
            }
            action = delegate
            {
                textBoxProcessLog.AppendText(tip + LookupString(1892));
                textBoxProcessLog.ScrollToCaret();
            };
            Invoke(action);
        }

        /// <summary>
        /// components owns toolTip1, so disposing it releases the tooltip as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, sizes and tooltips come from the form's resources; the two path boxes and the log
        /// are read-only, so they change only through the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(S63Form));
            this.Label1 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.textBoxCellKeyFilename = new System.Windows.Forms.TextBox();
            this.bt_selKey = new System.Windows.Forms.Button();
            this.Label3 = new System.Windows.Forms.Label();
            this.textBoxSetupDirectory = new System.Windows.Forms.TextBox();
            this.bt_selDir = new System.Windows.Forms.Button();
            this.bt_run = new System.Windows.Forms.Button();
            this.Label5 = new System.Windows.Forms.Label();
            this.panelChartProduct = new System.Windows.Forms.Panel();
            this.textBoxProcessLog = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelChartProduct.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            this.toolTip1.SetToolTip(this.Label1, resources.GetString("Label1.ToolTip"));
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.Name = "Label4";
            this.toolTip1.SetToolTip(this.Label4, resources.GetString("Label4.ToolTip"));
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            this.toolTip1.SetToolTip(this.Label2, resources.GetString("Label2.ToolTip"));
            // 
            // textBoxCellKeyFilename
            // 
            resources.ApplyResources(this.textBoxCellKeyFilename, "textBoxCellKeyFilename");
            this.textBoxCellKeyFilename.Name = "textBoxCellKeyFilename";
            this.textBoxCellKeyFilename.ReadOnly = true;
            this.toolTip1.SetToolTip(this.textBoxCellKeyFilename, resources.GetString("textBoxCellKeyFilename.ToolTip"));
            // 
            // bt_selKey
            // 
            resources.ApplyResources(this.bt_selKey, "bt_selKey");
            this.bt_selKey.Name = "bt_selKey";
            this.toolTip1.SetToolTip(this.bt_selKey, resources.GetString("bt_selKey.ToolTip"));
            this.bt_selKey.UseVisualStyleBackColor = true;
            this.bt_selKey.Click += new System.EventHandler(this.OnSelectDirectoryClick);
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            this.toolTip1.SetToolTip(this.Label3, resources.GetString("Label3.ToolTip"));
            // 
            // textBoxSetupDirectory
            // 
            resources.ApplyResources(this.textBoxSetupDirectory, "textBoxSetupDirectory");
            this.textBoxSetupDirectory.Name = "textBoxSetupDirectory";
            this.textBoxSetupDirectory.ReadOnly = true;
            this.toolTip1.SetToolTip(this.textBoxSetupDirectory, resources.GetString("textBoxSetupDirectory.ToolTip"));
            // 
            // bt_selDir
            // 
            resources.ApplyResources(this.bt_selDir, "bt_selDir");
            this.bt_selDir.Name = "bt_selDir";
            this.toolTip1.SetToolTip(this.bt_selDir, resources.GetString("bt_selDir.ToolTip"));
            this.bt_selDir.UseVisualStyleBackColor = true;
            this.bt_selDir.Click += new System.EventHandler(this.OnSelectSetupClick);
            // 
            // bt_run
            // 
            resources.ApplyResources(this.bt_run, "bt_run");
            this.bt_run.Name = "bt_run";
            this.toolTip1.SetToolTip(this.bt_run, resources.GetString("bt_run.ToolTip"));
            this.bt_run.UseVisualStyleBackColor = true;
            this.bt_run.Click += new System.EventHandler(this.OnRunClick);
            // 
            // Label5
            // 
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.Name = "Label5";
            this.toolTip1.SetToolTip(this.Label5, resources.GetString("Label5.ToolTip"));
            // 
            // panelChartProduct
            // 
            resources.ApplyResources(this.panelChartProduct, "panelChartProduct");
            this.panelChartProduct.Controls.Add(this.textBoxProcessLog);
            this.panelChartProduct.Controls.Add(this.Label5);
            this.panelChartProduct.Controls.Add(this.Label1);
            this.panelChartProduct.Controls.Add(this.Label4);
            this.panelChartProduct.Controls.Add(this.bt_run);
            this.panelChartProduct.Controls.Add(this.Label2);
            this.panelChartProduct.Controls.Add(this.bt_selDir);
            this.panelChartProduct.Controls.Add(this.textBoxCellKeyFilename);
            this.panelChartProduct.Controls.Add(this.textBoxSetupDirectory);
            this.panelChartProduct.Controls.Add(this.bt_selKey);
            this.panelChartProduct.Controls.Add(this.Label3);
            this.panelChartProduct.Name = "panelChartProduct";
            this.toolTip1.SetToolTip(this.panelChartProduct, resources.GetString("panelChartProduct.ToolTip"));
            // 
            // textBoxProcessLog
            // 
            resources.ApplyResources(this.textBoxProcessLog, "textBoxProcessLog");
            this.textBoxProcessLog.Name = "textBoxProcessLog";
            this.textBoxProcessLog.ReadOnly = true;
            this.toolTip1.SetToolTip(this.textBoxProcessLog, resources.GetString("textBoxProcessLog.ToolTip"));
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // S63Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelChartProduct);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "S63Form";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panelChartProduct.ResumeLayout(false);
            this.panelChartProduct.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Resolves an id through ResourceLookup.ResourceStrings; the log code adds the result
        /// after each message.
        /// </summary>
        private static string LookupString(int id)
        {
            return ResourceLookup.ResourceStrings.GetString(id);
        }
    }
}
