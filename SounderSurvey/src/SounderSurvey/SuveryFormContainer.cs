/*
 * Hosts the survey window, a status panel, a yaw panel and a sounder window in one docking panel,
 * and saves, loads and resets their arrangement as XML layout files. The constructor picks single-
 * or dual-frequency mode from an INI file, then FormInitialize builds the panels, starts the
 * sounder window on its own thread with its own message loop, waits until that thread signals it
 * is ready, and docks everything around the survey window. The survey window's events feed the
 * status and yaw panels and drive layout save, change, reset and reload. Each panel is registered
 * in the layout persistor's ContentFromPersist map under its type name, so
 * GetContentFromPersistString can hand the live panel back when a layout file is loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using HCameraFuction;
using SingleSurvey.Controls;
using SingleSurveyLib;
using SounderMain;
using WeifenLuo.WinFormsUI.Docking;
using QUADATIA.TalsaTec.SounderCollection;

namespace SounderSurvey
{
    public partial class SuveryFormContainer : Form
    {
        #region 调用非托管方法

        /// <summary>
        /// Re-parents one native window under another; RunSounderForm and RunDfSounderForm use it
        /// to put the sounder window, created on another thread, inside sounderPanel.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetParent(IntPtr Child, IntPtr Parent);

        #endregion

        #region 内置控件

        /// <summary>
        /// Callback given to every LoadFromXml call; built in the constructor from
        /// GetContentFromPersistString.
        /// </summary>
        private DeserializeDockContent deserializeDockContent;

        /// <summary>
        /// Dock content that wraps sounderPanel and ioPanel; it is registered under the name of
        /// typeof(DockContent).
        /// </summary>
        private DockContent sounderContent;

        /// <summary>
        /// Strip docked to the top of sounderContent; hidden until the sounder window raises
        /// DataIoFormCreate, after which it holds that window's ioForm.
        /// </summary>
        private Panel ioPanel;

        /// <summary>
        /// Fill panel that becomes the native parent of the sounder window; its SizeChanged keeps
        /// that window the same size.
        /// </summary>
        private Panel sounderPanel;

        private SounderSurveyForm surveyForm;

        private YawForm yawForm;

        private StatusInfo statusInfo;

        /// <summary>
        /// Only one of sounderForm and dfSounderForm is created, by the thread FormInitialize
        /// starts for the chosen mode, and it is assigned on that thread.
        /// </summary>
        private SounderForm sounderForm;

        private DFSounderForm dfSounderForm;

        private AlertInfo alertInfo;

        /// <summary>
        /// Set when the survey form hands a Preview over through SendDockForm.
        /// </summary>
        private Preview cameraPreview;

        #endregion

        #region 变量&属性

        /// <summary>
        /// Path of the layout file last loaded or saved; OnClosing overwrites it with the default
        /// path before saving.
        /// </summary>
        private string layoutFilePath;

        private LayoutPersistor layoutPersistor;

        /// <summary>
        /// Thread that owns the sounder window and runs its message loop.
        /// </summary>
        private Thread sounderThread;

        /// <summary>
        /// Starts unset; the sounder thread sets it once its window exists and is parented, and
        /// FormInitialize blocks on it, so the sounder form field is assigned by the time WaitOne
        /// returns.
        /// </summary>
        private AutoResetEvent sounderReady;

        /// <summary>
        /// Set by SurveyForm_FormClosing when the survey window's close is cancelled; OnClosing
        /// reads it right after calling surveyForm.Close and then clears it.
        /// </summary>
        private bool isClosingCancelled;

        private IContainer components;

        private Crom.Controls.Docking.DockContainer dockContainer;

        private DockPanel dockPanel;

        #endregion

        #region 构造，关闭，销毁

        /// <summary>
        /// 构造
        /// </summary>
        public SuveryFormContainer()
        {
            // Both panels must exist before FormInitialize, which docks them into sounderContent.
            this.ioPanel = new Panel();
            this.sounderPanel = new Panel();
            this.layoutPersistor = new LayoutPersistor();
            this.sounderReady = new AutoResetEvent(false);
            InitializeComponent();

            // The INI path is the directory of the current project path joined to a resource
            // string.
            string iniPath = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + StringResources.GetString(1862);
            if (File.Exists(iniPath))
            {
                INIClass ini = new INIClass(iniPath);
                try
                {
                    // The same key is read twice; either of two resource values selects dual
                    // frequency, any other value selects single frequency, and a throwing read
                    // also falls back to single frequency.
                    if (ini.ReadString(StringResources.GetString(1912), StringResources.GetString(1930)) == StringResources.GetString(1954)
                        || ini.ReadString(StringResources.GetString(1912), StringResources.GetString(1930)) == StringResources.GetString(1970))
                        HiMaxSys.SoftwareType = HiMaxType.DualFrequency;
                    else
                        HiMaxSys.SoftwareType = HiMaxType.SingleFrequency;
                }
                catch
                {
                    HiMaxSys.SoftwareType = HiMaxType.SingleFrequency;
                }
            }
            else
            {
                // With no INI file the mode is single frequency and the colour scheme goes back to
                // its default.
                HiMaxSys.SoftwareType = HiMaxType.SingleFrequency;
                SounderConfig.ColorSet.ColorName = ColorScheme.ColorMode.Default;
            }

            this.layoutPersistor.CurDisplay = HiMaxSys.CurrentDisplayConfig;
            this.deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            // Layout stays suspended while the panels are created and shown, and is resumed once
            // at the end of the constructor.
            this.dockPanel.SuspendLayout(true);
            this.layoutFilePath = this.layoutPersistor.GetCurrentLayoutFilePath();
            // An existing layout file gives FormInitialize(false); otherwise the current layout
            // name falls back to the default, is saved, and FormInitialize(true) runs. The flag
            // only reaches SounderSurveyForm's constructor as showAsCode.
            if (File.Exists(this.layoutFilePath))
            {
                FormInitialize(false);
            }
            else
            {
                if (this.layoutPersistor.CurDisplay.CurrentLayoutName != LayoutPersistor.DefaultFilename)
                {
                    this.layoutPersistor.CurDisplay.CurrentLayoutName = LayoutPersistor.DefaultFilename;
                    HiMaxSys.CurrentDisplayConfig.SaveParam();
                }
                FormInitialize(true);
            }
            this.dockPanel.ResumeLayout(true, true);
        }

        /// <summary>
        /// 初始化各停靠窗体
        /// </summary>
        public virtual void FormInitialize(bool showAsCode)
        {
            this.dockPanel.SuspendLayout(true);

            this.surveyForm = new SounderSurveyForm(showAsCode);
            // The survey form is 75% of the container's width, for example 738 pixels when the
            // container is 984 wide.
            this.surveyForm.Bounds = new Rectangle(200, 100, (int)(this.Size.Width * 0.75), this.Size.Height);
            this.surveyForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.surveyForm.TopLevel = false;
            this.surveyForm.ShowIcon = false;
            // These subscriptions are removed again in SurveyForm_FormClosing.
            this.surveyForm.SurveyEvent += OnSurveyEvent;
            this.surveyForm.YawEvent += OnYawEvent;
            this.surveyForm.DogEvent += OnDogEvent;
            this.surveyForm.SendDockForm += OnSendDockForm;
            this.surveyForm.LayoutSave += OnLayoutSave;
            this.surveyForm.LayoutReset += ResetLayout;
            this.surveyForm.LayoutChange += OnLayoutChange;
            this.surveyForm.LayoutShowAsXML += OnLayoutShowAsXml;
            this.surveyForm.CloseButtonVisible = false;
            this.surveyForm.CloseButton = false;
            // The survey form is shown first as the document, because every other panel is docked
            // relative to its Pane.
            this.surveyForm.Show(this.dockPanel, DockState.Document);

            this.statusInfo = new StatusInfo();
            // When the UI culture name equals a resource string the status panel is 450 pixels
            // wide instead of 350.
            if (Thread.CurrentThread.CurrentUICulture.Name == StringResources.GetString(1990))
                this.statusInfo.Bounds = new Rectangle(200, 100, 450, 400);
            else
                this.statusInfo.Bounds = new Rectangle(200, 100, 350, 400);
            this.statusInfo.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.statusInfo.TopLevel = false;
            this.statusInfo.ShowIcon = false;
            this.statusInfo.CloseButtonVisible = false;
            this.statusInfo.CloseButton = false;
            // Removing any entry under the same key first keeps Add from meeting a duplicate key
            // when FormInitialize runs again.
            if (this.layoutPersistor.ContentFromPersist.ContainsKey(typeof(StatusInfo).ToString()))
                this.layoutPersistor.ContentFromPersist.Remove(typeof(StatusInfo).ToString());
            this.layoutPersistor.ContentFromPersist.Add(typeof(StatusInfo).ToString(), this.statusInfo);

            this.yawForm = new YawForm();
            this.yawForm.Bounds = new Rectangle(200, 100, 800, 100);
            this.yawForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.yawForm.TopLevel = false;
            this.yawForm.ShowIcon = false;
            this.yawForm.CloseButton = false;
            this.yawForm.CloseButtonVisible = false;
            if (this.layoutPersistor.ContentFromPersist.ContainsKey(typeof(YawForm).ToString()))
                this.layoutPersistor.ContentFromPersist.Remove(typeof(YawForm).ToString());
            this.layoutPersistor.ContentFromPersist.Add(typeof(YawForm).ToString(), this.yawForm);

            // sounderPanel fills sounderContent while ioPanel, 33 pixels tall, sits hidden at its
            // top.
            this.sounderContent = new DockContent();
            this.sounderPanel.Dock = DockStyle.Fill;
            this.sounderPanel.Visible = true;
            this.sounderContent.Controls.Add(this.sounderPanel);
            this.ioPanel.Size = new Size(310, 33);
            this.ioPanel.Visible = false;
            this.ioPanel.Dock = DockStyle.Top;
            // Controls added later are docked first in WinForms, so ioPanel takes the top strip
            // and sounderPanel fills what remains.
            this.sounderContent.Controls.Add(this.ioPanel);
            // The width is taken from sounderContent's own current size times 0.25, not from the
            // container's.
            this.sounderContent.Bounds = new Rectangle(200, 100, (int)(this.sounderContent.Size.Width * 0.25), this.sounderContent.Size.Height);
            this.sounderContent.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.sounderContent.TopLevel = false;
            this.sounderContent.ShowIcon = false;
            this.sounderContent.CloseButtonVisible = false;
            this.sounderContent.CloseButton = false;

            Control.CheckForIllegalCrossThreadCalls = false;

            // Any mode other than SingleFrequency takes the dual-frequency path.
            if (HiMaxSys.SoftwareType != HiMaxType.SingleFrequency)
            {
                //双频测深
                this.sounderThread = new Thread(new ThreadStart(RunDfSounderForm));
                // A background thread does not keep the process alive; copying both cultures makes
                // resource lookups on the sounder thread use the same language.
                this.sounderThread.IsBackground = true;
                this.sounderThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                this.sounderThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                this.sounderThread.Start();
                // Blocks until RunDfSounderForm sets sounderReady, so dfSounderForm is assigned
                // before its Text is read below.
                this.sounderReady.WaitOne();

                this.sounderContent.Text = this.dfSounderForm.Text;
                this.sounderContent.FormClosing += DfSounderContent_FormClosing;
                // The sounder content takes 0.38 of the survey pane on the right, the status panel
                // the top 0.4 of the sounder pane, and the yaw panel the bottom 0.15 of the survey
                // pane; the single-frequency branch uses 0.25 and 0.48 instead.
                this.sounderContent.Show(this.surveyForm.Pane, DockAlignment.Right, 0.38);
                this.statusInfo.Show(this.sounderContent.Pane, DockAlignment.Top, 0.4);
                this.yawForm.Show(this.surveyForm.Pane, DockAlignment.Bottom, 0.15);
                if (this.layoutPersistor.ContentFromPersist.ContainsKey(typeof(DockContent).ToString()))
                    this.layoutPersistor.ContentFromPersist.Remove(typeof(DockContent).ToString());
                this.layoutPersistor.ContentFromPersist.Add(typeof(DockContent).ToString(), this.sounderContent);
                this.dockPanel.ResumeLayout(true, true);

                // The sounder window gets this container's handle; reading Handle here creates it
                // if it does not yet exist.
                this.dfSounderForm.ContainerHandle = this.Handle;
                this.dfSounderForm.DataIoFormCreate += OnDfDataIoFormCreate;
                this.dfSounderForm.DataIoFormClose += OnDataIoFormClose;
                // Theme changes in the survey window are forwarded to the sounder window.
                this.surveyForm.ThemeChange += this.dfSounderForm.SetTheme;
            }
            else
            {
                //单频测深
                this.sounderThread = new Thread(new ThreadStart(RunSounderForm));
                this.sounderThread.IsBackground = true;
                this.sounderThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                this.sounderThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                this.sounderThread.Start();
                this.sounderReady.WaitOne();

                this.sounderContent.Text = this.sounderForm.Text;
                this.sounderContent.FormClosing += SounderContent_FormClosing;
                this.sounderContent.Show(this.surveyForm.Pane, DockAlignment.Right, 0.25);
                this.statusInfo.Show(this.sounderContent.Pane, DockAlignment.Top, 0.48);
                this.yawForm.Show(this.surveyForm.Pane, DockAlignment.Bottom, 0.15);
                if (this.layoutPersistor.ContentFromPersist.ContainsKey(typeof(DockContent).ToString()))
                    this.layoutPersistor.ContentFromPersist.Remove(typeof(DockContent).ToString());
                this.layoutPersistor.ContentFromPersist.Add(typeof(DockContent).ToString(), this.sounderContent);
                this.dockPanel.ResumeLayout(true, true);

                this.sounderForm.ContainerHandle = this.Handle;
                this.sounderForm.DataIoFormCreate += OnSounderDataIoFormCreate;
                this.sounderForm.DataIoFormClose += OnDataIoFormClose;
                this.surveyForm.ThemeChange += this.sounderForm.SetTheme;
            }

            // Yaw and status panels follow the survey window's theme in both modes.
            this.surveyForm.ThemeChange += this.yawForm.SetTheme;
            this.surveyForm.ThemeChange += this.statusInfo.SetTheme;
            this.surveyForm.FormClosing += SurveyForm_FormClosing;
            this.surveyForm.FormClosed += SurveyForm_FormClosed;
        }

        /// <summary>
        /// Saves the layout to the default path only when both save flags are set, then closes the
        /// survey window; if its close was cancelled the container close is cancelled too,
        /// otherwise the status and yaw panels close. IsSaveLayout is cleared on each attempt, so a
        /// later close saves only after OnLayoutSave sets it again.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            this.layoutFilePath = this.layoutPersistor.GetDefautLayoutFileDir();
            if (this.layoutPersistor.IsSaveLayout && SingleSurvey.SurveyMainForm.IsSave)
            {
                this.dockPanel.SaveAsXml(this.layoutFilePath);
            }
            this.layoutPersistor.IsSaveLayout = false;
            // The survey window may already be disposed by SurveyForm_FormClosed.
            if (!this.surveyForm.IsDisposed)
            {
                this.surveyForm.Close();
            }
            if (this.isClosingCancelled)
            {
                e.Cancel = true;
            }
            else
            {
                this.statusInfo.Close();
                this.yawForm.Close();
            }
            this.isClosingCancelled = false;
            base.OnClosing(e);
        }

        /// <summary>
        /// Also reached from the sounder window through its ProcessCmd event. Arrow keys and F1 to
        /// F12 go to surveyForm.DirectionKey, whose result says whether the key was handled; Return
        /// gets the base handling, and every other key returns false without base processing.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            //方向键与功能键交给测量窗体处理
            if ((keyData >= Keys.Left && keyData <= Keys.Down) || (keyData >= Keys.F1 && keyData <= Keys.F12))
            {
                return this.surveyForm.DirectionKey(keyData);
            }
            if (keyData == Keys.Return)
            {
                return base.ProcessDialogKey(keyData);
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// dockPanel is added before dockContainer, so both fill the form with dockPanel in front.
        /// </summary>
        private void InitializeComponent()
        {
            this.dockContainer = new Crom.Controls.Docking.DockContainer();
            this.dockPanel = new DockPanel();
            this.SuspendLayout();
            // 
            // dockContainer
            // 
            this.dockContainer.BackColor = Color.FromArgb(118, 118, 118);
            this.dockContainer.Dock = DockStyle.Fill;
            this.dockContainer.Location = new Point(0, 0);
            this.dockContainer.Name = StringResources.GetString(1998);
            this.dockContainer.Size = new Size(984, 762);
            this.dockContainer.TabIndex = 0;
            // 
            // dockPanel
            // 
            // DockPanelSuite 3.1.1 has no switch that keeps a pane from floating when its caption or tab is
            // double-clicked (AllowFloatOnDoubleClick = false did that); its DockPanel needs a theme to show.
            this.dockPanel.Theme = new HCollector.Controls.DockPanelTheme();
            this.dockPanel.BackColor = SystemColors.Control;
            this.dockPanel.Dock = DockStyle.Fill;
            this.dockPanel.DockLeftPortion = 0.12;
            this.dockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            this.dockPanel.Location = new Point(0, 0);
            this.dockPanel.Name = StringResources.GetString(2016);
            this.dockPanel.Size = new Size(984, 762);
            this.dockPanel.TabIndex = 2;
            // 
            // SuveryFormContainer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 762);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.dockContainer);
            this.Name = StringResources.GetString(2038);
            this.Text = StringResources.GetString(2080);
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion

        #region 界面布局

        /// <summary>
        /// The survey form passes a form to dock here. AlertInfo and Preview are tested before the
        /// general DockContent case: each is stored, registered for layout loading under its type
        /// name, given a close button and floated at a fixed rectangle.
        /// </summary>
        private void OnSendDockForm(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            form.Bounds = new Rectangle(200, 100, 550, 450);
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.TopLevel = false;
            form.ShowIcon = false;
            this.dockPanel.SuspendLayout(true);
            if (form is AlertInfo)
            {
                this.alertInfo = (AlertInfo)form;
                if (this.layoutPersistor.ContentFromPersist.ContainsKey(typeof(AlertInfo).ToString()))
                    this.layoutPersistor.ContentFromPersist.Remove(typeof(AlertInfo).ToString());
                this.layoutPersistor.ContentFromPersist.Add(typeof(AlertInfo).ToString(), this.alertInfo);
                this.alertInfo.CloseButton = true;
                this.alertInfo.CloseButtonVisible = true;
                this.alertInfo.FormBorderStyle = FormBorderStyle.FixedSingle;
                // Showing with a rectangle floats the panel at that position and size.
                this.alertInfo.Show(this.dockPanel, new Rectangle(200, 100, 480, 320));
                this.dockPanel.ResumeLayout(true, true);
            }
            else if (form is Preview)
            {
                this.cameraPreview = (Preview)form;
                if (this.layoutPersistor.ContentFromPersist.ContainsKey(typeof(Preview).ToString()))
                    this.layoutPersistor.ContentFromPersist.Remove(typeof(Preview).ToString());
                this.layoutPersistor.ContentFromPersist.Add(typeof(Preview).ToString(), this.cameraPreview);
                this.cameraPreview.CloseButton = true;
                this.cameraPreview.CloseButtonVisible = true;
                this.cameraPreview.FormBorderStyle = FormBorderStyle.FixedSingle;
                // A UI culture name starting with a resource string gets the larger preview, 835
                // by 610 instead of 675 by 510.
                if (Thread.CurrentThread.CurrentUICulture.Name.StartsWith(StringResources.GetString(1990)))
                    this.cameraPreview.Show(this.dockPanel, new Rectangle(200, 200, 835, 610));
                else
                    this.cameraPreview.Show(this.dockPanel, new Rectangle(200, 200, 675, 510));
                this.dockPanel.ResumeLayout(true, true);
            }
            else if (form is DockContent)
            {
                DockContent content = (DockContent)form;
                content.CloseButton = true;
                content.CloseButtonVisible = true;
                content.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.dockPanel.ResumeLayout(true, true);
            }
        }

        /// <summary>
        /// Reloads the layout file at layoutFilePath. Contents are detached only when the file
        /// exists; a load that throws restores the default arrangement, deletes that file and
        /// points the current name back at the default.
        /// </summary>
        private void OnLayoutShowAsXml()
        {
            this.dockPanel.SuspendLayout(true);
            if (File.Exists(this.layoutFilePath))
            {
                CloseAllContents();
                try
                {
                    this.dockPanel.LoadFromXml(this.layoutFilePath, this.deserializeDockContent);
                }
                catch
                {
                    // ResetLayout leaves layoutFilePath unchanged, so the delete that follows
                    // removes the file that failed to load.
                    ResetLayout();
                    DeleteLayoutFile(this.layoutFilePath);
                    if (this.layoutPersistor.CurDisplay.CurrentLayoutName != LayoutPersistor.DefaultFilename)
                    {
                        this.layoutPersistor.CurDisplay.CurrentLayoutName = LayoutPersistor.DefaultFilename;
                        HiMaxSys.CurrentDisplayConfig.SaveParam();
                    }
                }
            }
            this.dockPanel.ResumeLayout(true, true);
            // No panes after loading means nothing ended up docked; the default arrangement is
            // restored, the file deleted and the user told.
            if (this.dockPanel.Panes.Count == 0)
            {
                ResetLayout();
                DeleteLayoutFile(this.layoutFilePath);
                MessageBox.Show(Properties.Resources.LayoutLoadFailed);
            }
        }

        /// <summary>
        /// File.Delete does not throw for a missing file; the current layout name then returns to
        /// the default and the display config is saved.
        /// </summary>
        private void DeleteLayoutFile(string path)
        {
            File.Delete(path);
            this.layoutPersistor.CurDisplay.CurrentLayoutName = LayoutPersistor.DefaultFilename;
            HiMaxSys.CurrentDisplayConfig.SaveParam();
        }

        /// <summary>
        /// Detaches all panels, makes layoutName current and loads its file; the display config is
        /// saved only after a successful load. A load that throws deletes the file and restores the
        /// default arrangement, and a missing file just restores it.
        /// </summary>
        private void OnLayoutChange(string layoutName)
        {
            this.dockPanel.SuspendLayout(true);
            CloseAllContents();
            this.layoutPersistor.CurDisplay.CurrentLayoutName = layoutName;
            this.layoutFilePath = this.layoutPersistor.GetCurrentLayoutFilePath();
            if (File.Exists(this.layoutFilePath))
            {
                try
                {
                    this.dockPanel.LoadFromXml(this.layoutFilePath, this.deserializeDockContent);
                    HiMaxSys.CurrentDisplayConfig.SaveParam();
                }
                catch
                {
                    DeleteLayoutFile(this.layoutFilePath);
                    ResetLayout();
                    MessageBox.Show(Properties.Resources.LayoutLoadFailed);
                }
            }
            else
            {
                ResetLayout();
            }
            this.dockPanel.ResumeLayout(true, true);
        }

        /// <summary>
        /// Maps a persist string from a layout file to the live panel registered under it, or to the
        /// survey form; any other string gets null, for which LoadFromXml puts a placeholder.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            DockContent content;
            if (this.layoutPersistor.ContentFromPersist.TryGetValue(persistString, out content))
            {
                return content;
            }
            // The survey form is not in the persistor map, so it is matched by its type name here.
            return persistString == typeof(SounderSurveyForm).ToString() ? this.surveyForm : null;
        }

        /// <summary>
        /// Setting IsSaveLayout first makes the check below depend only on SurveyMainForm.IsSave.
        /// The display config is saved even when no XML is written, and IsSaveLayout stays true, so
        /// OnClosing then also saves to the default path.
        /// </summary>
        private void OnLayoutSave(string layoutName)
        {
            this.layoutPersistor.IsSaveLayout = true;
            this.layoutFilePath = this.layoutPersistor.GetLayoutFileDir(layoutName);
            this.layoutPersistor.CurDisplay.CurrentLayoutName = layoutName;
            if (this.layoutPersistor.IsSaveLayout && SingleSurvey.SurveyMainForm.IsSave)
            {
                this.dockPanel.SaveAsXml(this.layoutFilePath);
            }
            HiMaxSys.CurrentDisplayConfig.SaveParam();
        }

        /// <summary>
        /// 恢复默认布局
        /// </summary>
        private void ResetLayout()
        {
            // Show order matters: the survey form goes back as the document first, the sounder
            // content docks to its right, the status panel above the sounder content and the yaw
            // panel below the survey form. The right-hand shares here are 0.45 and 0.3, wider than
            // the 0.38 and 0.25 FormInitialize uses.
            this.layoutPersistor.SetDefaultAsCurentLayout();
            this.dockPanel.SuspendLayout(true);
            CloseFloatingForms();
            CloseAllContents();
            if (this.surveyForm != null)
            {
                this.surveyForm.Show(this.dockPanel, DockState.Document);
            }
            if (this.sounderContent != null)
            {
                if (HiMaxSys.SoftwareType != HiMaxType.SingleFrequency)
                    this.sounderContent.Show(this.surveyForm.Pane, DockAlignment.Right, 0.45);
                else
                    this.sounderContent.Show(this.surveyForm.Pane, DockAlignment.Right, 0.3);
            }
            if (this.statusInfo != null)
            {
                if (HiMaxSys.SoftwareType != HiMaxType.SingleFrequency)
                    this.statusInfo.Show(this.sounderContent.Pane, DockAlignment.Top, 0.4);
                else
                    this.statusInfo.Show(this.sounderContent.Pane, DockAlignment.Top, 0.48);
            }
            if (this.yawForm != null)
            {
                this.yawForm.Show(this.surveyForm.Pane, DockAlignment.Bottom, 0.15);
            }
            this.dockPanel.ResumeLayout(true, true);
        }

        /// <summary>
        /// Closes the floating alert and preview panels; the fields keep their references
        /// afterwards.
        /// </summary>
        private void CloseFloatingForms()
        {
            if (this.alertInfo != null)
            {
                this.alertInfo.Close();
            }
            if (this.cameraPreview != null)
            {
                this.cameraPreview.Close();
            }
        }

        /// <summary>
        /// The survey form is detached by clearing its DockPanel; the registered panels are handled
        /// by the persistor.
        /// </summary>
        private void CloseAllContents()
        {
            if (this.surveyForm != null)
            {
                this.surveyForm.DockPanel = null;
            }
            this.layoutPersistor.CloseAllContents();
        }

        #endregion

        #region 事件

        /// <summary>
        /// Keeps the sounder window at the panel's size and at its top-left; subscribed on the
        /// sounder thread but raised wherever the panel or the sounder window resizes.
        /// </summary>
        private void SounderPanel_SizeChanged(object sender, EventArgs e)
        {
            this.sounderForm.Size = this.sounderPanel.Size;
            this.sounderForm.Location = new Point(0, 0);
        }

        private void DfSounderPanel_SizeChanged(object sender, EventArgs e)
        {
            this.dfSounderForm.Size = this.sounderPanel.Size;
            this.dfSounderForm.Location = new Point(0, 0);
        }

        /// <summary>
        /// Hides the strip; the io form stays in ioPanel's controls.
        /// </summary>
        private void OnDataIoFormClose(object sender, EventArgs e)
        {
            this.ioPanel.Visible = false;
        }

        /// <summary>
        /// A Form must have TopLevel false before it can be added to a Controls collection; it then
        /// fills ioPanel, which is shown.
        /// </summary>
        private void OnSounderDataIoFormCreate(object sender, EventArgs e)
        {
            this.sounderForm.ioForm.TopLevel = false;
            this.sounderForm.ioForm.Dock = DockStyle.Fill;
            this.ioPanel.Controls.Add(this.sounderForm.ioForm);
            this.ioPanel.Visible = true;
        }

        private void OnDfDataIoFormCreate(object sender, EventArgs e)
        {
            this.dfSounderForm.ioForm.TopLevel = false;
            this.dfSounderForm.ioForm.Dock = DockStyle.Fill;
            this.ioPanel.Controls.Add(this.dfSounderForm.ioForm);
            this.ioPanel.Visible = true;
        }

        /// <summary>
        /// Disposes the survey window if needed, then sends message 1824u with zero parameters to
        /// the owner's handle, so Owner must be set when the survey window closes.
        /// </summary>
        private void SurveyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!this.surveyForm.IsDisposed)
            {
                this.surveyForm.Dispose();
            }
            WindowsAPI.WinAPI.SendMessage(this.Owner.Handle, 1824u, 0, 0);
        }

        /// <summary>
        /// An e.Cancel already true means another handler cancelled the close; the flag is recorded
        /// for OnClosing and all subscriptions stay. Otherwise every handler the container
        /// attached, including those of whichever sounder form exists, is removed.
        /// </summary>
        private void SurveyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel)
            {
                this.isClosingCancelled = true;
                return;
            }
            if (this.surveyForm == null)
                return;

            this.surveyForm.SurveyEvent -= OnSurveyEvent;
            this.surveyForm.YawEvent -= OnYawEvent;
            this.surveyForm.DogEvent -= OnDogEvent;
            this.surveyForm.SendDockForm -= OnSendDockForm;
            this.surveyForm.ThemeChange -= this.yawForm.SetTheme;
            this.surveyForm.ThemeChange -= this.statusInfo.SetTheme;
            this.surveyForm.LayoutSave -= OnLayoutSave;
            this.surveyForm.LayoutReset -= ResetLayout;
            this.surveyForm.LayoutChange -= OnLayoutChange;
            this.surveyForm.LayoutShowAsXML -= OnLayoutShowAsXml;
            if (this.sounderForm != null)
            {
                this.surveyForm.ThemeChange -= this.sounderForm.SetTheme;
                this.sounderForm.DataIoFormCreate -= OnSounderDataIoFormCreate;
                this.sounderForm.DataIoFormClose -= OnDataIoFormClose;
            }
            if (this.dfSounderForm != null)
            {
                this.surveyForm.ThemeChange -= this.dfSounderForm.SetTheme;
                this.dfSounderForm.DataIoFormCreate -= OnDfDataIoFormCreate;
                this.dfSounderForm.DataIoFormClose -= OnDataIoFormClose;
            }
        }

        /// <summary>
        /// Forwards the survey window's dog state to the status panel.
        /// </summary>
        private void OnDogEvent(bool isEnable)
        {
            this.statusInfo.IsDogEnable = isEnable;
        }

        private void OnSurveyEvent(SingleSurveyInfo info)
        {
            this.statusInfo.SurveyInfo = info;
        }

        private void OnYawEvent(SingleSurvey.DataStruct.YawData yaw)
        {
            // Each yaw event copies all six values to the yaw panel.
            this.yawForm.BoatHeading = yaw.BoatHeading;
            this.yawForm.PLineHeading = yaw.PLineHeading;
            this.yawForm.AngleOffset = yaw.AngleOffset;
            this.yawForm.CurrentDistance = yaw.CurrentDistance;
            this.yawForm.StartDistance = yaw.StartDistance;
            this.yawForm.EndDistance = yaw.EndDistance;
        }

        private void SounderContent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the sounder content ends the sounder thread.
            if (this.sounderThread != null)
            {
                this.sounderThread.Abort();
            }
        }

        private void DfSounderContent_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.sounderThread != null)
            {
                this.sounderThread.Abort();
            }
        }

        #endregion

        #region 测深窗体线程

        /// <summary>
        /// Runs on sounderThread. Builds the borderless single-frequency sounder window, links it
        /// to the survey form both ways (SetSounderForm subscribes the survey to its depth, wave
        /// and command events), hooks resizing and key forwarding, parents it into sounderPanel and
        /// signals ready. The signal must come before Application.Run, which blocks until the
        /// window closes.
        /// </summary>
        private void RunSounderForm()
        {
            this.sounderForm = new SounderForm(65);
            this.sounderForm.FormBorderStyle = FormBorderStyle.None;
            this.sounderForm.ShowIcon = false;
            this.sounderForm.TopLevel = false;
            this.sounderForm.SendPtrForm = this.surveyForm;
            this.sounderForm.panelChanged += SounderPanel_SizeChanged;
            // Keys reaching the sounder window flow into the container's ProcessDialogKey and on
            // to surveyForm.DirectionKey, running on this thread.
            this.sounderForm.ProcessCmd += ProcessDialogKey;
            this.sounderPanel.SizeChanged += SounderPanel_SizeChanged;
            this.surveyForm.SetSounderForm = this.sounderForm;
            // Reading Handle here creates the window on this thread, so it belongs to the message
            // loop started below.
            SetParent(this.sounderForm.Handle, this.sounderPanel.Handle);
            this.sounderReady.Set();
            Application.Run(this.sounderForm);
        }

        /// <summary>
        /// Dual-frequency version of RunSounderForm: it has no panelChanged hook, and
        /// DFSetSounderForm subscribes the survey only to depth and command events.
        /// </summary>
        private void RunDfSounderForm()
        {
            this.dfSounderForm = new DFSounderForm(65);
            this.dfSounderForm.FormBorderStyle = FormBorderStyle.None;
            this.dfSounderForm.ShowIcon = false;
            this.dfSounderForm.TopLevel = false;
            this.dfSounderForm.SendPtrForm = this.surveyForm;
            this.sounderPanel.SizeChanged += DfSounderPanel_SizeChanged;
            this.dfSounderForm.ProcessCmd += ProcessDialogKey;
            this.surveyForm.DFSetSounderForm = this.dfSounderForm;
            SetParent(this.dfSounderForm.Handle, this.sounderPanel.Handle);
            this.sounderReady.Set();
            Application.Run(this.dfSounderForm);
        }

        #endregion
    }
}
