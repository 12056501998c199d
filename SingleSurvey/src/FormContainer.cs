/*
 * Hosts a docking workspace that arranges the survey main form, a status panel and a yaw panel,
 * and saves, loads and resets that arrangement as XML layout files. The constructor checks for the
 * current layout file and builds the panels through AddToShow, which registers the status and yaw
 * panels by type name in the persistor's ContentFromPersist map and subscribes to the survey
 * form's events. FormHandler looks up names read back from a layout file in that map, so windows
 * must be registered before LoadFromXml runs. Survey, yaw and theme events from the survey form
 * update the two side panels. Its layout commands drive ResetLayout, LoadLayout, Save_Rename and
 * layout switching. Closing saves the layout when enabled and removes the handlers the survey form
 * raises.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using HCameraFuction;
using System.Runtime.CompilerServices;


namespace SingleSurvey
{
    public partial class FormContainer : Form
    {
        /// <summary>
        /// Layout XML path that LoadLayout reads and the save paths write. Save_Rename, layout
        /// switching and OnClosing replace it.
        /// </summary>
        string LayoutFilePath;
        /// <summary>
        /// Wraps FormHandler and is passed to LoadFromXml, which uses it to turn each persist
        /// string in the file back into a live window.
        /// </summary>
        DeserializeDockContent m_deserializeDockContent;
        SurveyMainForm frmSurveyMainForm;
        Controls.YawForm frmYawForm;
        Controls.StatusInfo statInfo;
        /// <summary>
        /// The alert and preview windows are set only when the survey form hands them over through
        /// SendDockForm, so they stay null until then; CloseFloatForms checks for that.
        /// </summary>
        Controls.AlertInfo alert;
        private Preview framePre;
        private LayoutPersistor LayoutFilePersist;
        /// <summary>
        /// Set when the survey form's own close was cancelled. OnClosing then cancels the
        /// container's close as well and clears the flag.
        /// </summary>
        private bool show;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public  FormContainer()
        {
            this.LayoutFilePersist = new LayoutPersistor();
            InitializeComponent();
            // Replaces the Inherit scaling mode that the designer code sets.
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.dockPanel.DocumentStyle = DocumentStyle.DockingSdi;
            this.LayoutFilePersist.CurDisplay = HiMaxSys.CurrentDisplayConfig;
            m_deserializeDockContent = new DeserializeDockContent(FormHandler);

            // Suspended around the whole build so the docking changes are laid out once, when
            // ResumeLayout runs at the end.
            this.dockPanel.SuspendLayout(true);
            LayoutFilePath = this.LayoutFilePersist.GetCurrentLayoutFilePath();
            // The constructor does not read the layout file. It only chooses the flag passed to
            // the survey form; loading happens in LoadLayout or on a layout change.
            if (File.Exists(LayoutFilePath))
            {
                this.AddToShow(false);
            }
            else
            {
                // With no layout file, a non-default current name is set back to the default and
                // the display config is saved, so the stored name stops pointing at a file that
                // does not exist.
                if (this.LayoutFilePersist.CurDisplay.CurrentLayoutName != LayoutPersistor.DefaultFilename)
                {
                    this.LayoutFilePersist.CurDisplay.CurrentLayoutName = LayoutPersistor.DefaultFilename;
                    HiMaxSys.CurrentDisplayConfig.SaveParam();
                }
                this.AddToShow(true);
            }
            this.dockPanel.ResumeLayout(true, true);
        }
        #region //AddToShow===================================2015/11/17
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddToShow(bool show)
        {
            this.dockPanel.SuspendLayout(true);

            this.frmSurveyMainForm = new SurveyMainForm(show);
            this.frmSurveyMainForm.Bounds = new Rectangle(200, 100, 515, 450);

            //类形窗口设置
            this.frmSurveyMainForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            // TopLevel must be false before Show so the form can be hosted inside the dock panel
            // instead of as its own window.
            this.frmSurveyMainForm.TopLevel = false;
            this.frmSurveyMainForm.ShowIcon = false;

            this.frmSurveyMainForm.SurveyEvent += new SurveyMainForm.SurveyEventHandler(this.statInfo_SurveyInfo);
            this.frmSurveyMainForm.YawEvent += new SurveyMainForm.YawEventHandler(this.frmSurveyMainForm_YawEvent);
            this.frmSurveyMainForm.DogEvent += new SurveyMainForm.DogEventHandler(this.statInfo_HaveDogEvent);
            this.frmSurveyMainForm.LayoutSave += new Action<string>(Save_Rename);
            this.frmSurveyMainForm.LayoutReset += new Action(ResetLayout);
            this.frmSurveyMainForm.LayoutChange += new Action<string>(frmSurveyMainForm_LayoutChange);
            this.frmSurveyMainForm.LayoutShowAsXML += new SurveyMainForm.LayoutShowAsXMLEventHandler(this.LoadLayout);

            // The main document hides its close button, so the user cannot close it from its tab.
            this.frmSurveyMainForm.CloseButton = false;
            this.frmSurveyMainForm.CloseButtonVisible = false;
            ////窗口添加
            this.frmSurveyMainForm.Show(dockPanel, DockState.Document);       //添加文档

            this.statInfo = new Controls.StatusInfo();
            // The status panel gets a width of 650 instead of 450 when the UI culture name is
            // empty and the software type is not SingleSurvey.
            if (Thread.CurrentThread.CurrentUICulture.Name == "" && HiMaxSys.SoftwareType != HiMaxType.SingleSurvey)
                this.statInfo.Bounds = new Rectangle(200, 100, 650, 490);
            else
                this.statInfo.Bounds = new Rectangle(200, 100, 450, 490);
            this.statInfo.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.statInfo.TopLevel = false;
            this.statInfo.ShowIcon = false;
            this.statInfo.CloseButton = false;
            this.statInfo.CloseButtonVisible = false;
            // Docks the status panel to the right of the main form's pane, taking a quarter of its
            // width.
            this.statInfo.Show(frmSurveyMainForm.Pane, DockAlignment.Right, 0.25);
            // Removing any earlier entry before Add leaves this instance as the only one under the
            // type name, so FormHandler returns the window that exists now.
            if (LayoutFilePersist.ContentFromPersist.ContainsKey(typeof(Controls.StatusInfo).ToString()))
                LayoutFilePersist.ContentFromPersist.Remove(typeof(Controls.StatusInfo).ToString());
            LayoutFilePersist.ContentFromPersist.Add(typeof(Controls.StatusInfo).ToString(), this.statInfo);

            this.frmYawForm = new Controls.YawForm();
            this.frmYawForm.Bounds = new Rectangle(200, 100, 800, 100);
            this.frmYawForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.frmYawForm.TopLevel = false;
            this.frmYawForm.ShowIcon = false;
            this.frmYawForm.CloseButton = false;
            this.frmYawForm.CloseButtonVisible = false;
            // The first Show attaches the window to the panel. The second splits it below the main
            // form's pane at 0.15 of its height.
            this.frmYawForm.Show(dockPanel);
            this.frmYawForm.Show(frmSurveyMainForm.Pane, DockAlignment.Bottom, 0.15);
            if (LayoutFilePersist.ContentFromPersist.ContainsKey(typeof(Controls.YawForm).ToString()))
                LayoutFilePersist.ContentFromPersist.Remove(typeof(Controls.YawForm).ToString());
            LayoutFilePersist.ContentFromPersist.Add(typeof(Controls.YawForm).ToString(), this.frmYawForm);

            this.dockPanel.ResumeLayout(true, true);

            //统一主题控制
            this.frmSurveyMainForm.ThemeChange += new SurveyMainForm.MyOwn(this.frmYawForm.SetTheme);
            this.frmSurveyMainForm.ThemeChange += new SurveyMainForm.MyOwn(statInfo.SetTheme);

            // Windows the survey form creates later arrive through SendDockForm and are docked by
            // frmSurveyMainForm_ReceiveImage.
            this.frmSurveyMainForm.SendDockForm += new EventHandler(this.frmSurveyMainForm_ReceiveImage);
            this.frmSurveyMainForm.FormClosing += new FormClosingEventHandler(this.frmSurveyMainForm_FormClosing);
            this.frmSurveyMainForm.FormClosed += new FormClosedEventHandler(this.frmSurveyMainForm_FormClosed);
        }
        #endregion
        #region //frmSurveyMainForm_ReceiveImage===================================2015/12/22
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmSurveyMainForm_ReceiveImage(Object sender, EventArgs e)
        {
            // The cast assumes the sender is a Form; any other sender throws InvalidCastException
            // before layout is suspended.
            Form form = (Form)sender;
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.TopLevel = false;
            form.ShowIcon = false;
            this.dockPanel.SuspendLayout(true);

            // Alert and preview windows are registered under their type name so a saved layout can
            // restore them. They float at a fixed origin with their own size and can be closed.
            // Each branch resumes layout before returning, keeping suspend and resume paired.
            if (form is Controls.AlertInfo)
            {
                this.alert = (Controls.AlertInfo)form;
                if (LayoutFilePersist.ContentFromPersist.ContainsKey(typeof(Controls.AlertInfo).ToString()))
                    LayoutFilePersist.ContentFromPersist.Remove(typeof(Controls.AlertInfo).ToString());
                LayoutFilePersist.ContentFromPersist.Add(typeof(Controls.AlertInfo).ToString(), this.alert);
                this.alert.CloseButton = true;
                this.alert.CloseButtonVisible = true;
                this.alert.FormBorderStyle = FormBorderStyle.FixedSingle;
                // Example: a 300×200 alert floats with its corner at (200,100) and a size of
                // 300×200.
                this.alert.Show(this.dockPanel, new Rectangle(200, 100, this.alert.Size.Width, this.alert.Size.Height));
                this.dockPanel.ResumeLayout(true, true);
                return;
            }

            if (form is Preview)
            {
                this.framePre = (Preview)form;
                if (LayoutFilePersist.ContentFromPersist.ContainsKey(typeof(Preview).ToString()))
                    LayoutFilePersist.ContentFromPersist.Remove(typeof(Preview).ToString());
                LayoutFilePersist.ContentFromPersist.Add(typeof(Preview).ToString(), this.framePre);
                this.framePre.CloseButton = true;
                this.framePre.CloseButtonVisible = true;
                this.framePre.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.framePre.Show(dockPanel, new Rectangle(200, 200, this.framePre.Width, this.framePre.Height));
                this.dockPanel.ResumeLayout(true, true);
                return;
            }
            else if (!(form is DockContent))
            {
                this.dockPanel.ResumeLayout(true, true);
                return;
            }

            // Any other DockContent is made closable but not shown here.
            DockContent content = (DockContent)form;
            content.CloseButton = true;
            content.CloseButtonVisible = true;
            content.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.dockPanel.ResumeLayout(true, true);
        }
        #endregion//frmSurveyMainForm_ReceiveImage

        #region //FormHandler
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDockContent FormHandler(string persistString)
        {
            DockContent content;
            // The status, yaw, alert and preview windows are found by type name, so loading a
            // layout reuses the existing instances instead of creating new ones.
            if (LayoutFilePersist.ContentFromPersist.TryGetValue(persistString, out content))
                return content;
            // The survey form is not registered in ContentFromPersist; any other persist string
            // gets null, and LoadFromXml puts a placeholder in its place.
            return persistString == typeof(SurveyMainForm).ToString() ? this.frmSurveyMainForm : null;
        }
        #endregion

        #region //ResetLayout===================================2015/11/18
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetLayout()
        {
            // The default becomes the current layout first. Floating windows are then closed, all
            // windows are detached, and the three panels are docked again with the same
            // proportions AddToShow uses.
            LayoutFilePersist.SetDefaultAsCurentLayout();
            this.dockPanel.SuspendLayout(true);
            this.CloseFloatForms();
            this.CloseAllContents();
            this.frmSurveyMainForm.Show(dockPanel, DockState.Document);
            this.statInfo.Show(this.frmSurveyMainForm.Pane, DockAlignment.Right, 0.25);
            this.frmYawForm.Show(this.frmSurveyMainForm.Pane, DockAlignment.Bottom, 0.15);
            this.dockPanel.ResumeLayout(true, true);
        }
        #endregion
        #region //CloseFloatForms
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseFloatForms()
        {
            if (this.alert != null)
                this.alert.Close();
            if (this.framePre != null)
                this.framePre.Close();
        }
        #endregion
        #region //CloseAllContents
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseAllContents()
        {
            // The main form is not in ContentFromPersist, so it is detached here by clearing its
            // DockPanel. The persistor detaches the registered windows.
            if (this.frmSurveyMainForm != null)
                this.frmSurveyMainForm.DockPanel = null;
            LayoutFilePersist.CloseAllContents();
        }
        #endregion
        #region //LoadLayout===================================2015/11/18
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadLayout()
        {
            dockPanel.SuspendLayout(true);
            // If the file is missing, nothing is loaded, but the pane check below still runs and
            // rebuilds the default layout when no panes exist.
            if (File.Exists(this.LayoutFilePath))
            {
                // Windows are detached first so LoadFromXml can place each one again.
                this.CloseAllContents();
                try
                {
                    this.dockPanel.LoadFromXml(this.LayoutFilePath, this.m_deserializeDockContent);//读取设置的布局文件
                }
                catch
                {
                    // On a failed load, the default arrangement is rebuilt, the bad file is
                    // deleted by SaveLayout, and the current name is made the default.
                    this.ResetLayout();
                    this.SaveLayout(this.LayoutFilePath);

                    if (LayoutFilePersist.CurDisplay.CurrentLayoutName != LayoutPersistor.DefaultFilename)
                    {
                        LayoutFilePersist.CurDisplay.CurrentLayoutName = LayoutPersistor.DefaultFilename;
                        HiMaxSys.CurrentDisplayConfig.SaveParam();
                    }
                }
            }
            this.dockPanel.ResumeLayout(true, true);

            // No panes after resuming means nothing was docked. The default layout is rebuilt, the
            // file is deleted and the user is told that loading failed.
            if (this.dockPanel.Panes.Count == 0)
            {
                this.ResetLayout();
                this.SaveLayout(this.LayoutFilePath);
                MessageBox.Show(Properties.Resources.LayoutLoadFailed);
            }
        }
        #endregion
        #region //SaveLayout===================================2015/11/18
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveLayout(string filePath)
        {
            // Deletes the file instead of writing one, then records the default name in the
            // display config. File.Delete does not throw when the file is already absent.
            File.Delete(filePath);
            LayoutFilePersist.CurDisplay.CurrentLayoutName = LayoutPersistor.DefaultFilename;
            HiMaxSys.CurrentDisplayConfig.SaveParam();
        }
        #endregion
        #region//Save_Rename===================================2015/11/19
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Save_Rename(string s)
        {
            // IsSaveLayout is set to true first, so the test below depends only on
            // SurveyMainForm.IsSave. The flag stays true for OnClosing.
            LayoutFilePersist.IsSaveLayout = true;
            // The path comes from the name given. The XML is written only when IsSave is set, but
            // the new name is saved to the config either way.
            LayoutFilePath = LayoutFilePersist.GetLayoutFileDir(s);
            LayoutFilePersist.CurDisplay.CurrentLayoutName = s;
            if (LayoutFilePersist.IsSaveLayout && SurveyMainForm.IsSave)
                dockPanel.SaveAsXml(LayoutFilePath);
            HiMaxSys.CurrentDisplayConfig.SaveParam();
        }
        #endregion//
        #region //frmSurveyMainForm_LayoutChange===================================2015/11/18
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmSurveyMainForm_LayoutChange(string name)
        {
            this.dockPanel.SuspendLayout(true);
            // Windows are detached before the file's existence is checked. If the file is missing,
            // no load is tried and the config is not saved.
            this.CloseAllContents();
            LayoutFilePersist.CurDisplay.CurrentLayoutName = name;
            LayoutFilePath = LayoutFilePersist.GetCurrentLayoutFilePath();
            //加载布局文件
            if (File.Exists(this.LayoutFilePath))
            {
                try
                {
                    this.dockPanel.LoadFromXml(this.LayoutFilePath, this.m_deserializeDockContent);//读取设置的布局文件
                    HiMaxSys.CurrentDisplayConfig.SaveParam();
                }
                catch
                {
                    // On failure, the new path's file is deleted, the default name is set, the
                    // default arrangement is rebuilt and a message is shown.
                    this.SaveLayout(LayoutFilePath);
                    this.ResetLayout();
                    MessageBox.Show(Properties.Resources.LayoutLoadFailed);
                }
            }
            this.dockPanel.ResumeLayout(true, true);
        }
        #endregion
        #region //frmSurveyMainForm_FormClosing  frmSurveyMainForm_FormClosed
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmSurveyMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If another handler already cancelled the close, the flag tells OnClosing to cancel
            // the container's close too. The handlers stay attached because the survey form
            // remains open.
            if (e.Cancel)
            {
                this.show = true;
                return;
            }
            // Removing with new delegate instances works because delegates compare equal by target
            // and method.
            this.frmSurveyMainForm.SurveyEvent -= new SurveyMainForm.SurveyEventHandler(this.statInfo_SurveyInfo);
            this.frmSurveyMainForm.YawEvent -= new SurveyMainForm.YawEventHandler(this.frmSurveyMainForm_YawEvent);
            this.frmSurveyMainForm.DogEvent -= new SurveyMainForm.DogEventHandler(this.statInfo_HaveDogEvent);
            this.frmSurveyMainForm.SendDockForm -= new EventHandler(this.frmSurveyMainForm_ReceiveImage);
            this.frmSurveyMainForm.ThemeChange -= new SurveyMainForm.MyOwn(this.frmYawForm.SetTheme);
            this.frmSurveyMainForm.ThemeChange -= new SurveyMainForm.MyOwn(statInfo.SetTheme);
            this.frmSurveyMainForm.LayoutSave -= new Action<string>(Save_Rename);
            this.frmSurveyMainForm.LayoutReset -= new Action(ResetLayout);
            this.frmSurveyMainForm.LayoutChange -= new Action<string>(frmSurveyMainForm_LayoutChange);
            this.frmSurveyMainForm.LayoutShowAsXML -= new SurveyMainForm.LayoutShowAsXMLEventHandler(this.LoadLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmSurveyMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!this.frmSurveyMainForm.IsDisposed)
                this.frmSurveyMainForm.Dispose();
            // After the survey form is disposed, message 0x720 is sent to the owner window's
            // handle.
            WindowsAPI.WinAPI.SendMessage(this.Owner.Handle, 0x720, 0, 0);
        }
        #endregion
        #region //SetDog%% SetStat  RudderExchange===================================2015/12/9
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void statInfo_HaveDogEvent(bool enable)
        {
            this.statInfo.IsDogEnable = enable;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void statInfo_SurveyInfo(SingleSurveyLib.SingleSurveyInfo surinfo)
        {
            this.statInfo.SurveyInfo = surinfo;           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmSurveyMainForm_YawEvent(SingleSurvey.DataStruct.YawData data)
        {
            ////偏航距离
            this.frmYawForm.StartDistance = data.StartDistance;
            this.frmYawForm.CurrentDistance = data.CurrentDistance;
            this.frmYawForm.EndDistance = data.EndDistance;
            this.frmYawForm.BoatHeading = data.BoatHeading;
            this.frmYawForm.PLineHeading = data.PLineHeading;
            this.frmYawForm.AngleOffset = data.AngleOffset;
        }
        #endregion
        #region//重绘===================================2015/11/16
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClosing(CancelEventArgs e)
        {
            // The layout is saved to the default layout path, not to the path of any named layout
            // set through Save_Rename.
            this.LayoutFilePath = this.LayoutFilePersist.GetDefautLayoutFileDir();

            //保存布局
            if (this.LayoutFilePersist.IsSaveLayout && SurveyMainForm.IsSave)
            {
                this.dockPanel.SaveAsXml(this.LayoutFilePath);
            }
            // Cleared whether or not a save happened, so a later close saves only if Save_Rename
            // sets it again.
            this.LayoutFilePersist.IsSaveLayout = false;

            // Closing the survey form runs frmSurveyMainForm_FormClosing, which may set the show
            // flag checked below.
            if (!this.frmSurveyMainForm.IsDisposed)
                frmSurveyMainForm.Close();

            // A cancelled survey-form close cancels this close. Otherwise the side panels are
            // closed with the container.
            if (this.show)
            {
                e.Cancel = true;
            }
            else
            {
                statInfo.Close();
                frmYawForm.Close();
            }
            // Reset so the next close attempt starts without a stale cancel.
            this.show = false;

            base.OnClosing(e);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
