/*
 * Drives the update dialog through its phases: checking for a new version, downloading patches and
 * installing them. Each phase runs on a background thread held in the shared _thread field. Every
 * starter aborts whatever worker is still in that field before replacing it, so only one of
 * CheckForUpdate, DownloadPatches or InstallPatches is tracked at a time. Progress is recorded in
 * UpdateInfoSys.Instance.CurStatus.CheckResult, and DisplayCurUpdateStatus turns that value into
 * screen changes on the UI thread. CheckExit lets installation go ahead only once the target
 * process is no longer running.
 */
using RalreDor.DataStruct;
using RalreDor.Function;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace RalreDor.Controls
{
    public partial class AutoUpdateOL : Form
    {
        /// <summary>
        /// Prepares the dialog for a check when CurwareName is non-empty; otherwise it shows
        /// NoteUpdate, hides the download button and records UnknowErr instead of starting the
        /// timer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitUpdateInfo()
        {
            ShowStatusPanel();
            BtnDownload.Visible = true;
            if (UpdateInfoSys.Instance.CurwareName != "")
            {
                LbTitle.Text = UpdateInfoSys.Instance.CurwareName;
                LbTip.Text = "检查是否有新更新程序版本...";
                PctLogo.Image = Properties.Resources.symbol00;
                BtnDownload.Enabled = false;
                // The tag is assigned before Start so it is already in place when the timer first
                // fires.
                CheckTimer.Tag = (CloseTimerAction)1;
                CheckTimer.Start();
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.Checking;	// 设置系统的更新状态
            }
            else
            {
                LbTitle.Text = "升级程序";
                LbTip.Text = UpdateInfoSys.Instance.NoteUpdate;
                PctLogo.Image = Properties.Resources.button_cancel_ok;
                BtnDownload.Visible = false;
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UnknowErr;
            }
            LbUpdateInfo.Text = "";	// 初始化为空
            // The tag, not the text, records the button's role; StartDownload later switches it to
            // Cancel.
            BtnOperate.Tag = ButtonType.Close;
            BtnOperate.Text = Properties.Resources.ResourceManager.GetString("ButtonClose");
        }

        /// <summary>
        /// Starts the update check on a fresh worker, first discarding any worker left from an
        /// earlier phase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WorkThreadBody()
        {
            try
            {
                if (_thread != null)
                {
                    _thread.Abort();
                    _thread = null;
                }

                _thread = new Thread(new ThreadStart(CheckForUpdate));
                // Copying both cultures makes resource strings looked up on the worker come out in
                // the same language as the form.
                _thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                _thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                // As a background thread it does not keep the process alive if the dialog closes
                // mid-check.
                _thread.IsBackground = true;
                _thread.Start();
            }
            catch (Exception err)
            {
                // On a failed start, the field is cleared so a later call does not try to abort a
                // dead thread, and UnknowErr is shown after logging.
                _thread = null;
                ErrorLogProvider.WriteLog(err);
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UnknowErr;
                DisplayCurUpdateStatus();
            }
        }

        /// <summary>
        /// Callable from workers or the UI thread: off the UI thread it blocks on Invoke until
        /// OnCheckCompleted runs there, otherwise RefreshStatusView runs directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayCurUpdateStatus()
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(OnCheckCompleted));
            }
            else
            {
                RefreshStatusView();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartDownload()
        {
            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.Download;
            ShowStatusPanel();
            LbTip.Text = Properties.Resources.ResourceManager.GetString("StartingUpdateTiele");
            // The worker is started before the buttons change, so even when starting fails and
            // DownloadErr is displayed, the lines below still turn the operate button into Cancel.
            KillProcessAndRun();
            BtnDownload.Enabled = false;
            BtnOperate.Text = Properties.Resources.ResourceManager.GetString("ButtonCancel");
            BtnOperate.Tag = ButtonType.Cancel;
        }

        /// <summary>
        /// Replaces any running worker with one that runs DownloadPatches; a start failure sets
        /// DownloadErr without logging the exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void KillProcessAndRun()
        {
            try
            {
                if (_thread != null)
                {
                    _thread.Abort();
                    _thread = null;
                }

                _thread = new Thread(new ThreadStart(DownloadPatches));
                _thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                _thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                _thread.IsBackground = true;

                // 开始下载
                _thread.Start();
            }
            catch (Exception)
            {
                _thread = null;
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.DownloadErr;
                DisplayCurUpdateStatus();
            }
        }

        /// <summary>
        /// Returns true only when the process named in CurStatus.ProcessName is not running, or the
        /// user pressed OK and it was killed; CheckResult then becomes Updating. Any other prompt
        /// result gives UpdateCancel, a failed kill gives UpdateContinue, and both are displayed
        /// before returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckExit()
        {
            bool chkOk = true;
            if (ProcessManager.ProcessIsActive(UpdateInfoSys.Instance.CurStatus.ProcessName))
            {
                if (MessageBox.Show(Properties.Resources.ResourceManager.GetString("UpdateStatusCaption"), Properties.Resources.ResourceManager.GetString("UpdateStatusTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UpdateCancel;
                    DisplayCurUpdateStatus();
                    chkOk = false;
                    return chkOk;
                }

                if (!ProcessManager.KillProcessByName(UpdateInfoSys.Instance.CurStatus.ProcessName))
                {
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UpdateContinue;
                    DisplayCurUpdateStatus();
                    chkOk = false;
                    return chkOk;
                }
            }

            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.Updating;
            return chkOk;
        }

        /// <summary>
        /// Same worker pattern as the other starters but runs InstallPatches, reporting UpdatingErr
        /// if the thread cannot be started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownloadFileAndKillProcessAndRun()
        {
            try
            {
                if (_thread != null)
                {
                    _thread.Abort();
                    _thread = null;
                }

                _thread = new Thread(new ThreadStart(InstallPatches));
                _thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                _thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                _thread.IsBackground = true;
                _thread.Start();
            }
            catch (Exception)
            {
                _thread = null;
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UpdatingErr;
                DisplayCurUpdateStatus();
            }
        }
    }
}
