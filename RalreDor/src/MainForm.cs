/*
 * Runs a borderless main window that embeds one of four child forms, picked by a ShowType value,
 * into one of two panels. It also fetches notices on a background thread. Load shows the stored
 * states, selects the main work panel and starts the check thread. That thread downloads a
 * language-specific notice file into the cache directory, fills UpdateInfoSys.InformInfos and
 * raises startCheckInforms, which fills three read-only notice boxes on the window's thread. With
 * three or more notices, a 5-second timer slides three pages across panelPages. Child forms report
 * a new ShowType through SendWareInstalledOperaSignal, which swaps the embedded form. All of these
 * handlers are detached when the form closes.
 */
namespace RalreDor
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    using ApeFree.ApeForms.Core;
    using RalreDor.Controls;
    using RalreDor.Controls.Component;
    using RalreDor.DataStruct;
    using RalreDor.DataStruct.Inform;
    using RalreDor.DataStruct.Patch;
    using RalreDor.Function;
    using RalreDor.Properties;

    public class MainForm : Form
    {
        /// <summary>
        /// Set on a left-button press and cleared on a left-button release; while true, MouseMove
        /// moves the window with the cursor.
        /// </summary>
        private bool allowMove = false;

        /// <summary>
        /// Offset from the cursor to the window origin, captured on mouse down and added to the
        /// screen cursor position while dragging.
        /// </summary>
        private Point moveToPosition = default(Point);

        /// <summary>
        /// Hover flag for the close box; Paint uses it to pick the border colour.
        /// </summary>
        private bool pictureBoxEnter = false;

        private Thread updateCheckThread = null;

        /// <summary>
        /// Last step reported by a child form. It keeps ShowType's default value until a signal
        /// arrives, and Load displays it first.
        /// </summary>
        private ShowType ptUpdateOL;

        /// <summary>
        /// Starts at Available, so Load embeds the installed-software list into panelWorkPage.
        /// </summary>
        private ShowType stw = ShowType.Available;

        private InstalledWare installedWare = new InstalledWare();

        private AutoUpdateOL olUpdate = new AutoUpdateOL();

        private AutoUpdate autoUpdate = new AutoUpdate();

        private SorftwareListOL installedSoftwareList = new SorftwareListOL();

        /// <summary>
        /// Raised once on each exit path of the notice check, from the background thread or from
        /// StartCheck's catch; RegisterSignals hooks OnStartCheckInforms to it.
        /// </summary>
        public Action startCheckInforms = null;

        /// <summary>
        /// Pages in slide order; the array index is the page index used by PageTurning.
        /// </summary>
        private Control[] containers = default;

        /// <summary>
        /// Index of the page currently centred, kept within 0..2 by UpdateShowTurning.
        /// </summary>
        private int showTypeIndex = 0;

        private byte scrollSpeed = 15;

        private System.Windows.Forms.Timer tmrSwitchShowType;

        private System.ComponentModel.IContainer components;

        private PictureBox pictureBoxClose;

        private ToolTip toolTip1;

        private Label VersionLabel;

        private Label AppNameLabel;

        private Label InformsLabel;

        private Label AutoUpdateLabel;

        private Label SoftwareListLabel;

        private Panel panelMainWork;

        private Button buttonUpdateOK;

        private Button buttonOLUpdate;

        private Label companyLabel;

        private Panel panelPages;

        private ContainerPanel containerPanel1;

        private Panel panelWorkPage;

        private TableLayoutPanel tableLayoutPanelApp;

        private TableLayoutPanel tableLayoutPanelInformLab;

        private TableLayoutPanel tableLayoutPanelAutoUpdate;

        private InformRichBox informRichBox_Development;

        private InformRichBox informRichBox_Company;

        private InformRichBox informRichBox_App;

        /// <summary>
        /// Indexes INFORM_ARR by the current language. The same name is used as the download URL
        /// suffix and in the cache file name, so both refer to the same notice file.
        /// </summary>
        private string GetInformHeaderName()
        {
            return UpdateCommFile.INFORM_ARR[
                (UpdateInfoSys.Instance as UpdateInfoSys).CurLanguage //多语言
                ];
        }

        public MainForm()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent because it reads the designer-created panels and
            // boxes.
            this.ShowTypeTurning();
        }

        private void ShowTypeTurning()
        {
            // This order fixes which page slides in at each index: 0 holds the Development box, 1
            // the Company box, 2 the App box.
            this.containers = new Control[] {
                this.tableLayoutPanelAutoUpdate,
                this.tableLayoutPanelInformLab,
                this.tableLayoutPanelApp
            };

            this.showTypeIndex = 0;
            // Centres page 0 and parks the other pages beside it.
            this.PageTurning(this.showTypeIndex);

            this.informRichBox_Development.SetReadMode();
            this.informRichBox_Company.SetReadMode();
            this.informRichBox_App.SetReadMode();

            // The timer is created and wired here but not started; only ShowInforms starts it, and
            // only when there are at least three notices.
            if (this.tmrSwitchShowType == null)
            {
                this.tmrSwitchShowType = new System.Windows.Forms.Timer();
            }

            this.tmrSwitchShowType.Interval = 5000;
            // Subscribed once per construction and removed again in MainForm_FormClosing.
            this.tmrSwitchShowType.Tick += new EventHandler(
                this.UpdateShowTurning);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            this.VersionLabel.Text = Application.ProductVersion;
            // The version label is set and the current install checked before any child form is
            // embedded.
            InfoArrange.CheckCurrentSoftwareInfo(Application.StartupPath);
            // Handlers must be attached before the check thread starts, or its startCheckInforms
            // call would find no subscriber.
            this.RegisterSignals(true);
            // ShowTypeToTaskbarState embeds a form only for Init, UpdateOL, Update and Available;
            // any other value leaves the panel as it is.
            this.ShowTypeToTaskbarState(this.ptUpdateOL);
            this.ShowTypeToTaskbarState(this.stw);
            // Runs ButtonSwitch_Click as buttonUpdateOK, so panelMainWork starts visible and
            // panelWorkPage hidden.
            this.buttonUpdateOK.PerformClick();
            this.StartCheck();
        }

        private void UpdateShowTurning(object sender, EventArgs e)
        {
            this.showTypeIndex++;
            // Wraps after the last of the three pages, e.g. index 2 steps to 3 and resets to 0.
            if (this.showTypeIndex >= 3)
            {
                this.showTypeIndex = 0;
            }

            this.PageTurning(this.showTypeIndex);
        }

        /// <summary>
        /// Pages before pageIndex are parked left at x = -width, pages after it at the form's
        /// width, and the chosen page is centred; all share a vertically centred y. Example:
        /// panelPages 600x300 and page 500x200 give a 100x100 difference, so the current page
        /// targets (50,50) and an earlier page targets (-500,50).
        /// </summary>
        public void PageTurning(int pageIndex)
        {
            Control control;
            Point bePoint;
            Size singleSize;
            this.showTypeIndex = pageIndex;

            for (int i = 0; i < containers.Length; i++)
            {
                control = containers[i];
                singleSize = panelPages.Size - control.Size;
                if (i < pageIndex)
                {
                    bePoint = new Point(-control.Width, singleSize.Height / 2);
                }
                else if (i == pageIndex)
                {
                    bePoint = new Point(singleSize.Width / 2, singleSize.Height / 2);
                    control.LocationGradualChange(bePoint, 5);
                }
                else
                {
                    bePoint = new Point(this.Width, singleSize.Height / 2);
                }

                control.LocationGradualChange(bePoint, scrollSpeed);
            }
        }

        /// <summary>
        /// Attaches or detaches the same UpdateFinishedPackage handler on all three update-related
        /// child forms. Load calls it with true and FormClosing with false, so each handler is
        /// attached only while the form is open.
        /// </summary>
        private void RegisterSignals(bool register)
        {
            if (register)
            {
                this.installedWare.SendWareInstalledOperaSignal += UpdateFinishedPackage;
                this.autoUpdate.SendWareInstalledOperaSignal += UpdateFinishedPackage;
                this.olUpdate.SendWareInstalledOperaSignal += UpdateFinishedPackage;
                this.startCheckInforms += this.OnStartCheckInforms;
            }
            else
            {
                this.installedWare.SendWareInstalledOperaSignal -= UpdateFinishedPackage;
                this.autoUpdate.SendWareInstalledOperaSignal -= UpdateFinishedPackage;
                this.olUpdate.SendWareInstalledOperaSignal -= UpdateFinishedPackage;
                this.startCheckInforms -= this.OnStartCheckInforms;
            }
        }

        private void OnStartCheckInforms()
        {
            // startCheckInforms is raised from the background check thread. Once the window handle
            // exists, the UI work is posted to the window's thread with BeginInvoke: under Mono, Load
            // (which starts the thread) runs while the handle is still being created, and Invoke then
            // runs the call on the calling thread, whose text layout beside the window's own corrupts
            // the native heap. Before that, it runs directly on the calling thread.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new EventHandler(this.ShowInformsHandler));
            }
            else
            {
                this.ShowInforms();
            }
        }

        private void ShowInformsHandler(object sender, EventArgs e)
        {
            this.ShowInforms();
        }

        /// <summary>
        /// Reads notices from the end of InformInfos. For 1–2 notices, the last one fills all three
        /// boxes and the timer stays off. For three or more, the last three go one per box and the
        /// pages start cycling; e.g. count 5 fills the boxes from indices 4, 3 and 2. For none,
        /// every box shows LoadingComplete.
        /// </summary>
        private void ShowInforms()
        {
            UpdateInfoSys updateInfo = UpdateInfoSys.Instance as UpdateInfoSys;
            int count = updateInfo.InformInfos.Count;

            if (count > 0 && count < 3)
            {
                InfoArrange.SetInformContentStyle(updateInfo.InformInfos[count - 1], ref informRichBox_Development);
                InfoArrange.SetInformContentStyle(updateInfo.InformInfos[count - 1], ref informRichBox_Company);
                InfoArrange.SetInformContentStyle(updateInfo.InformInfos[count - 1], ref informRichBox_App);
            }
            else if (count >= 3)
            {
                InfoArrange.SetInformContentStyle(updateInfo.InformInfos[count - 1], ref informRichBox_Development);
                InfoArrange.SetInformContentStyle(updateInfo.InformInfos[count - 2], ref informRichBox_Company);
                InfoArrange.SetInformContentStyle(updateInfo.InformInfos[count - 3], ref informRichBox_App);
                tmrSwitchShowType.Start();
            }
            else
            {
                informRichBox_Development.Text = RalreDor.Properties.Resources.LoadingComplete;
                informRichBox_Company.Text = RalreDor.Properties.Resources.LoadingComplete;
                informRichBox_App.Text = RalreDor.Properties.Resources.LoadingComplete;
            }
        }

        /// <summary>
        /// Records the step, then swaps the embedded form on the window's thread. Invoke blocks the
        /// signalling thread until the swap finishes; before the handle exists, the swap runs
        /// directly on the calling thread.
        /// </summary>
        private void UpdateFinishedPackage(ShowType step)
        {
            this.ptUpdateOL = step;
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((sender, e) => this.ShowTypeToTaskbarState(step)));
            }
            else
            {
                this.ShowTypeToTaskbarState(step);
            }
        }

        /// <summary>
        /// Same marshalling pattern as UpdateFinishedPackage, but the step is stored in stw.
        /// </summary>
        private void ProgramStateToSorftwarelst(ShowType step)
        {
            this.stw = step;
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((sender, e) => this.ShowTypeToTaskbarState(step)));
            }
            else
            {
                this.ShowTypeToTaskbarState(step);
            }
        }

        /// <summary>
        /// The three install/update states share panelMainWork (index 0), while Available goes to
        /// panelWorkPage (index 1).
        /// </summary>
        private void ShowTypeToTaskbarState(ShowType step)
        {
            switch (step)
            {
                case ShowType.Init:
                    this.EmbedForm(this.installedWare, 0);
                    this.installedWare.Show();
                    break;
                case ShowType.UpdateOL:
                    this.EmbedForm(this.olUpdate, 0);
                    this.olUpdate.Show();
                    break;
                case ShowType.Update:
                    this.EmbedForm(this.autoUpdate, 0);
                    this.autoUpdate.Show();
                    break;
                case ShowType.Available:
                    this.EmbedForm(this.installedSoftwareList, 1);
                    this.installedSoftwareList.Show();
                    break;
                default:
                    break;
            }
        }

        private void EmbedForm(Form form, int panelIndex)
        {
            // A Form can only be added to another control's Controls after TopLevel is set to
            // false; WinForms throws otherwise.
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            form.StartPosition = FormStartPosition.CenterParent;

            if (panelIndex == 0)
            {
                // Clear detaches the previous child without disposing it, so the instance fields
                // can show the same form again later.
                this.panelMainWork.Controls.Clear();
                this.panelMainWork.Controls.Add(form);
            }
            else if (panelIndex == 1)
            {
                this.panelWorkPage.Controls.Clear();
                this.panelWorkPage.Controls.Add(form);
            }
        }

        private void ButtonSwitch_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null)
            {
                return;
            }

            // Buttons are matched by their Name string, so renaming them in the designer stops
            // this handler from reacting; Teal marks the active tab.
            if (button.Name.Equals("buttonUpdateOK"))
            {
                this.buttonUpdateOK.ForeColor = Color.FromKnownColor(KnownColor.Teal);
                this.buttonOLUpdate.ForeColor = Color.FromKnownColor(KnownColor.DarkSlateGray);
                this.panelMainWork.Visible = true;
                this.panelWorkPage.Visible = false;
            }

            if (button.Name.Equals("buttonOLUpdate"))
            {
                this.buttonUpdateOK.ForeColor = Color.FromKnownColor(KnownColor.DarkSlateGray);
                this.buttonOLUpdate.ForeColor = Color.FromKnownColor(KnownColor.Teal);
                this.panelMainWork.Visible = false;
                this.panelWorkPage.Visible = true;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches child-form and notice handlers so late signals from other threads no longer
            // reach this form.
            this.RegisterSignals(false);
            if (tmrSwitchShowType != null)
            {
                if (tmrSwitchShowType.Enabled)
                {
                    tmrSwitchShowType.Stop();
                }

                tmrSwitchShowType.Tick -= UpdateShowTurning;
            }
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            // 托动窗体
            if (this.allowMove)
            {
                Point point = MousePosition;
                point.Offset(moveToPosition.X, moveToPosition.Y);
                // Example: a press at (10,5) with a 4-pixel frame border gives offset (-14,-9);
                // with the cursor at screen (300,200), the window moves to (286,191).
                this.Location = point;
            }
        }

        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            // 托动窗体
            moveToPosition = default(Point);
            // The offset is reset on any button press, but only the left button sets it and
            // enables dragging; e.X and e.Y are relative to the control that raised the event.
            if (e.Button == MouseButtons.Left)
            {
                moveToPosition = new Point(
                    -e.X - SystemInformation.FrameBorderSize.Width,
                    -e.Y - SystemInformation.FrameBorderSize.Height);
                this.allowMove = true;
            }
        }

        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            // 托动窗体
            if (e.Button == MouseButtons.Left)
            {
                this.allowMove = false;
            }
        }

        private void PictureBoxCloseClick(object sender, EventArgs e)
        {
            // Exit closes every open form, which raises FormClosing and detaches the handlers.
            Application.Exit();
        }

        private void PictureBoxClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The hover image is reassigned on every mouse move over the close box, not just on
            // entry.
            pictureBoxClose.BackgroundImage = RalreDor.Properties.Resources.hover_close;
            this.pictureBoxEnter = true;
        }

        private void PictureBoxClose_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxClose.BackgroundImage = RalreDor.Properties.Resources.normal_close;
            this.pictureBoxEnter = false;
        }

        private void PictureBoxClose_Paint(object sender, PaintEventArgs e)
        {
            Pen pn = null;
            if (sender is PictureBox)
            {
                if (this.pictureBoxEnter)
                {
                    pn = new Pen(Color.FromKnownColor(KnownColor.ActiveCaption));
                }
                else
                {
                    pn = new Pen(Color.FromKnownColor(KnownColor.Window));
                }
            }

            e.Graphics.DrawRectangle(
                pn, e.ClipRectangle.X, e.ClipRectangle.Y,
                e.ClipRectangle.X + e.ClipRectangle.Width - 1,
                e.ClipRectangle.Y + e.ClipRectangle.Height - 1);
        }

        private void StartCheck()
        {
            try
            {
                if (this.updateCheckThread != null)
                {
                    // Any previous check thread is aborted before a new one replaces it.
                    this.updateCheckThread.Abort();
                    this.updateCheckThread = null;
                }

                this.updateCheckThread = new Thread(this.StartCheckThread);
                // Copies both cultures so the background thread uses the same resources and
                // formatting as the UI thread.
                this.updateCheckThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                this.updateCheckThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                // A background thread does not keep the process alive after the window closes.
                this.updateCheckThread.IsBackground = true;
                this.updateCheckThread.Start();
            }
            catch (Exception)
            {
                this.updateCheckThread = null;
                // If the thread cannot start, the notice boxes are filled right away on this (UI)
                // thread.
                if (this.startCheckInforms != null)
                {
                    this.startCheckInforms();
                }
            }
        }

        private void StartCheckThread()
        {
            // CacheDirectory is concatenated directly, so the temp file lands inside it only if
            // the path ends with a separator.
            string filePath =
                (UpdateInfoSys.Instance as UpdateInfoSys).CacheDirectory +
                "tmp" +
                this.GetInformHeaderName();

            try
            {
                (UpdateInfoSys.Instance as UpdateInfoSys).InformInfos.Clear(); // 清空

                //创建缓存目录，如果已有目录，那么先删除旧文件。
                if (Directory.Exists(
                    (UpdateInfoSys.Instance as UpdateInfoSys).CacheDirectory))
                {
                    // Deleting the stale copy makes the File.Exists check after the download
                    // reflect only this run.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                else
                {
                    Directory.CreateDirectory(
                        (UpdateInfoSys.Instance as UpdateInfoSys).CacheDirectory);
                }

                // With no connection, the list stays empty, so ShowInforms shows LoadingComplete.
                if (!WebGetter.IsConnected())
                {
                    if (this.startCheckInforms != null)
                    {
                        this.startCheckInforms();
                    }

                    return;
                }

                // The remote file is the language-specific name appended to InformRootUrl, saved
                // to filePath.
                if (!WebGetter.DownloadFileByWebClient(
                    (UpdateInfoSys.Instance as UpdateInfoSys).InformRootUrl +
                    this.GetInformHeaderName(),
                    filePath))
                {
                    if (this.startCheckInforms != null)
                    {
                        this.startCheckInforms();
                    }

                    return;
                }

                if (!File.Exists(filePath))
                {
                    if (this.startCheckInforms != null)
                    {
                        this.startCheckInforms();
                    }

                    return;
                }

                // FilePath must be set before the Find calls, which read that file. Notices are
                // collected only when the header has sub-nodes and the informs section has parent
                // nodes, and each parent node must pass JudgeNewableInfo.
                InformList ilist = new InformList();
                ilist.FilePath = filePath;
                MasterNode basePath = ilist.FindBaseNodesInfo(ilist.header.nodePath);
                MasterNode infromPath = ilist.FindInformNodeInfo(ilist.informs.nodePath);

                if (basePath.subNodes.Count > 0 && infromPath.parentNodes.Count > 0)
                {
                    foreach (ParentNode item in infromPath.parentNodes)
                    {
                        if (!InfoArrange.JudgeNewableInfo(item))
                        {
                            continue;
                        }

                        //获得节点信息
                        InformInfo info = InfoArrange.GetInformInfoByParentNode(item);
                        (UpdateInfoSys.Instance as UpdateInfoSys).InformInfos.Add(info);
                    }
                }

                // The sort runs even when nothing was added, before the UI reads the list.
                InfoArrange.SortNoticeByDate(); // 排序

                if (this.startCheckInforms != null)
                {
                    this.startCheckInforms();
                }
            }
            catch (Exception)
            {
                // A failed check still raises startCheckInforms, so the UI leaves its loading
                // state with whatever notices were collected.
                if (this.startCheckInforms != null)
                {
                    this.startCheckInforms();
                }
            }
        }

        /// <summary>
        /// Builds the designer layout. Drag handlers are attached to the form, containerPanel1 and
        /// AppNameLabel, so pressing on any of them moves the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.containerPanel1 = new RalreDor.Controls.Component.ContainerPanel();
            this.panelPages = new System.Windows.Forms.Panel();
            this.tableLayoutPanelApp = new System.Windows.Forms.TableLayoutPanel();
            this.informRichBox_App = new RalreDor.Controls.Component.InformRichBox();
            this.tableLayoutPanelAutoUpdate = new System.Windows.Forms.TableLayoutPanel();
            this.informRichBox_Development = new RalreDor.Controls.Component.InformRichBox();
            this.tableLayoutPanelInformLab = new System.Windows.Forms.TableLayoutPanel();
            this.informRichBox_Company = new RalreDor.Controls.Component.InformRichBox();
            this.panelWorkPage = new System.Windows.Forms.Panel();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.companyLabel = new System.Windows.Forms.Label();
            this.buttonOLUpdate = new System.Windows.Forms.Button();
            this.buttonUpdateOK = new System.Windows.Forms.Button();
            this.panelMainWork = new System.Windows.Forms.Panel();
            this.SoftwareListLabel = new System.Windows.Forms.Label();
            this.AutoUpdateLabel = new System.Windows.Forms.Label();
            this.AppNameLabel = new System.Windows.Forms.Label();
            this.InformsLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            this.containerPanel1.SuspendLayout();
            this.panelPages.SuspendLayout();
            this.tableLayoutPanelApp.SuspendLayout();
            this.tableLayoutPanelAutoUpdate.SuspendLayout();
            this.tableLayoutPanelInformLab.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxClose
            // 
            resources.ApplyResources(this.pictureBoxClose, "pictureBoxClose");
            this.pictureBoxClose.BackgroundImage = RalreDor.Properties.Resources.normal_close;
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxClose, resources.GetString("pictureBoxClose.ToolTip"));
            this.pictureBoxClose.Click += new System.EventHandler(this.PictureBoxCloseClick);
            this.pictureBoxClose.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBoxClose_Paint);
            this.pictureBoxClose.MouseLeave += new System.EventHandler(this.PictureBoxClose_MouseLeave);
            this.pictureBoxClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureBoxClose_MouseMove);
            // 
            // containerPanel1
            // 
            resources.ApplyResources(this.containerPanel1, "containerPanel1");
            this.containerPanel1.Controls.Add(this.panelPages);
            this.containerPanel1.Controls.Add(this.panelWorkPage);
            this.containerPanel1.Controls.Add(this.VersionLabel);
            this.containerPanel1.Controls.Add(this.companyLabel);
            this.containerPanel1.Controls.Add(this.buttonOLUpdate);
            this.containerPanel1.Controls.Add(this.buttonUpdateOK);
            this.containerPanel1.Controls.Add(this.panelMainWork);
            this.containerPanel1.Controls.Add(this.SoftwareListLabel);
            this.containerPanel1.Controls.Add(this.AutoUpdateLabel);
            this.containerPanel1.Controls.Add(this.AppNameLabel);
            this.containerPanel1.Controls.Add(this.InformsLabel);
            this.containerPanel1.Controls.Add(this.pictureBoxClose);
            this.containerPanel1.Name = "containerPanel1";
            this.toolTip1.SetToolTip(this.containerPanel1, resources.GetString("containerPanel1.ToolTip"));
            this.containerPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.containerPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.containerPanel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            // 
            // panelPages
            // 
            resources.ApplyResources(this.panelPages, "panelPages");
            this.panelPages.Controls.Add(this.tableLayoutPanelApp);
            this.panelPages.Controls.Add(this.tableLayoutPanelAutoUpdate);
            this.panelPages.Controls.Add(this.tableLayoutPanelInformLab);
            this.panelPages.Name = "panelPages";
            this.toolTip1.SetToolTip(this.panelPages, resources.GetString("panelPages.ToolTip"));
            // 
            // tableLayoutPanelApp
            // 
            resources.ApplyResources(this.tableLayoutPanelApp, "tableLayoutPanelApp");
            this.tableLayoutPanelApp.Controls.Add(this.informRichBox_App, 0, 0);
            this.tableLayoutPanelApp.Name = "tableLayoutPanelApp";
            this.toolTip1.SetToolTip(this.tableLayoutPanelApp, resources.GetString("tableLayoutPanelApp.ToolTip"));
            // 
            // informRichBox_App
            // 
            resources.ApplyResources(this.informRichBox_App, "informRichBox_App");
            this.informRichBox_App.BackColor = System.Drawing.SystemColors.Window;
            this.informRichBox_App.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.informRichBox_App.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.informRichBox_App.Name = "informRichBox_App";
            this.informRichBox_App.ReadOnly = true;
            this.informRichBox_App.TabStop = false;
            this.toolTip1.SetToolTip(this.informRichBox_App, resources.GetString("informRichBox_App.ToolTip"));
            // 
            // tableLayoutPanelAutoUpdate
            // 
            resources.ApplyResources(this.tableLayoutPanelAutoUpdate, "tableLayoutPanelAutoUpdate");
            this.tableLayoutPanelAutoUpdate.Controls.Add(this.informRichBox_Development, 1, 0);
            this.tableLayoutPanelAutoUpdate.Name = "tableLayoutPanelAutoUpdate";
            this.toolTip1.SetToolTip(this.tableLayoutPanelAutoUpdate, resources.GetString("tableLayoutPanelAutoUpdate.ToolTip"));
            // 
            // informRichBox_Development
            // 
            resources.ApplyResources(this.informRichBox_Development, "informRichBox_Development");
            this.informRichBox_Development.BackColor = System.Drawing.SystemColors.Window;
            this.informRichBox_Development.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.informRichBox_Development.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.informRichBox_Development.Name = "informRichBox_Development";
            this.informRichBox_Development.ReadOnly = true;
            this.informRichBox_Development.TabStop = false;
            this.toolTip1.SetToolTip(this.informRichBox_Development, resources.GetString("informRichBox_Development.ToolTip"));
            // 
            // tableLayoutPanelInformLab
            // 
            resources.ApplyResources(this.tableLayoutPanelInformLab, "tableLayoutPanelInformLab");
            this.tableLayoutPanelInformLab.Controls.Add(this.informRichBox_Company, 0, 0);
            this.tableLayoutPanelInformLab.Name = "tableLayoutPanelInformLab";
            this.toolTip1.SetToolTip(this.tableLayoutPanelInformLab, resources.GetString("tableLayoutPanelInformLab.ToolTip"));
            // 
            // informRichBox_Company
            // 
            resources.ApplyResources(this.informRichBox_Company, "informRichBox_Company");
            this.informRichBox_Company.BackColor = System.Drawing.SystemColors.Window;
            this.informRichBox_Company.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.informRichBox_Company.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.informRichBox_Company.Name = "informRichBox_Company";
            this.informRichBox_Company.ReadOnly = true;
            this.informRichBox_Company.TabStop = false;
            this.toolTip1.SetToolTip(this.informRichBox_Company, resources.GetString("informRichBox_Company.ToolTip"));
            // 
            // panelWorkPage
            // 
            resources.ApplyResources(this.panelWorkPage, "panelWorkPage");
            this.panelWorkPage.Name = "panelWorkPage";
            this.toolTip1.SetToolTip(this.panelWorkPage, resources.GetString("panelWorkPage.ToolTip"));
            // 
            // VersionLabel
            // 
            resources.ApplyResources(this.VersionLabel, "VersionLabel");
            this.VersionLabel.ForeColor = System.Drawing.Color.Gray;
            this.VersionLabel.Name = "VersionLabel";
            this.toolTip1.SetToolTip(this.VersionLabel, resources.GetString("VersionLabel.ToolTip"));
            // 
            // companyLabel
            // 
            resources.ApplyResources(this.companyLabel, "companyLabel");
            this.companyLabel.ForeColor = System.Drawing.Color.Gray;
            this.companyLabel.Name = "companyLabel";
            this.toolTip1.SetToolTip(this.companyLabel, resources.GetString("companyLabel.ToolTip"));
            // 
            // buttonOLUpdate
            // 
            resources.ApplyResources(this.buttonOLUpdate, "buttonOLUpdate");
            this.buttonOLUpdate.BackColor = System.Drawing.Color.Transparent;
            this.buttonOLUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOLUpdate.FlatAppearance.BorderSize = 0;
            this.buttonOLUpdate.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.buttonOLUpdate.Name = "buttonOLUpdate";
            this.toolTip1.SetToolTip(this.buttonOLUpdate, resources.GetString("buttonOLUpdate.ToolTip"));
            this.buttonOLUpdate.UseVisualStyleBackColor = false;
            this.buttonOLUpdate.Click += new System.EventHandler(this.ButtonSwitch_Click);
            // 
            // buttonUpdateOK
            // 
            resources.ApplyResources(this.buttonUpdateOK, "buttonUpdateOK");
            this.buttonUpdateOK.BackColor = System.Drawing.Color.Transparent;
            this.buttonUpdateOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonUpdateOK.FlatAppearance.BorderSize = 0;
            this.buttonUpdateOK.ForeColor = System.Drawing.Color.Teal;
            this.buttonUpdateOK.Name = "buttonUpdateOK";
            this.toolTip1.SetToolTip(this.buttonUpdateOK, resources.GetString("buttonUpdateOK.ToolTip"));
            this.buttonUpdateOK.UseVisualStyleBackColor = false;
            this.buttonUpdateOK.Click += new System.EventHandler(this.ButtonSwitch_Click);
            // 
            // panelMainWork
            // 
            resources.ApplyResources(this.panelMainWork, "panelMainWork");
            this.panelMainWork.Name = "panelMainWork";
            this.toolTip1.SetToolTip(this.panelMainWork, resources.GetString("panelMainWork.ToolTip"));
            // 
            // SoftwareListLabel
            // 
            resources.ApplyResources(this.SoftwareListLabel, "SoftwareListLabel");
            this.SoftwareListLabel.BackColor = System.Drawing.Color.DarkGray;
            this.SoftwareListLabel.Name = "SoftwareListLabel";
            this.toolTip1.SetToolTip(this.SoftwareListLabel, resources.GetString("SoftwareListLabel.ToolTip"));
            // 
            // AutoUpdateLabel
            // 
            resources.ApplyResources(this.AutoUpdateLabel, "AutoUpdateLabel");
            this.AutoUpdateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.AutoUpdateLabel.Name = "AutoUpdateLabel";
            this.toolTip1.SetToolTip(this.AutoUpdateLabel, resources.GetString("AutoUpdateLabel.ToolTip"));
            // 
            // AppNameLabel
            // 
            resources.ApplyResources(this.AppNameLabel, "AppNameLabel");
            this.AppNameLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.AppNameLabel.Name = "AppNameLabel";
            this.toolTip1.SetToolTip(this.AppNameLabel, resources.GetString("AppNameLabel.ToolTip"));
            this.AppNameLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.AppNameLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.AppNameLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            // 
            // InformsLabel
            // 
            resources.ApplyResources(this.InformsLabel, "InformsLabel");
            this.InformsLabel.BackColor = System.Drawing.Color.DarkGray;
            this.InformsLabel.Name = "InformsLabel";
            this.toolTip1.SetToolTip(this.InformsLabel, resources.GetString("InformsLabel.ToolTip"));
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.containerPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = RalreDor.Properties.Resources.MainIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            this.containerPanel1.ResumeLayout(false);
            this.containerPanel1.PerformLayout();
            this.panelPages.ResumeLayout(false);
            this.tableLayoutPanelApp.ResumeLayout(false);
            this.tableLayoutPanelAutoUpdate.ResumeLayout(false);
            this.tableLayoutPanelInformLab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns toolTip1, so disposing it also releases the tooltip.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
