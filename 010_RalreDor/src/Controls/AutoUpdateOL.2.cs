using RalreDor.DataStruct;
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
        /// Sets the opening UI from the product name: a non-empty name starts the version check, an
        /// empty one shows the update note and marks the status as an unknown error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitUpdateInfo()
        {
            gZefEgBlWQ();
            nv3fRgJbwo.Visible = true;
            if (GlobalVar.Instance.AppUpdateInfoSys.CurwareName != "")
            {
                iRNf6guR9U.Text = GlobalVar.Instance.AppUpdateInfoSys.CurwareName;
                fjKfPg7jRo.Text = "检查是否有新更新程序版本...";
                SoEftD1P1Z.Image = Properties.Resources.symbol00;
                // The button stays disabled while the check runs so an update cannot start before
                // a result exists.
                nv3fRgJbwo.Enabled = false;
                // The timer's Tag carries the step for its tick handler to act on; 1 is cast
                // straight to that enum.
                K2TfzujjTF.Tag = (MBSwDufjauN75nfpOo)1;
                K2TfzujjTF.Start();
                GlobalVar.Instance.AppUpdateInfoSys.CurStatus.CheckResult = CheckStatus.Checking;	// 设置系统的更新状态
            }
            else
            {
                iRNf6guR9U.Text = "升级程序";
                fjKfPg7jRo.Text = GlobalVar.Instance.AppUpdateInfoSys.NoteUpdate;
                SoEftD1P1Z.Image = Properties.Resources.button_cancel_ok;
                nv3fRgJbwo.Visible = false;
                GlobalVar.Instance.AppUpdateInfoSys.CurStatus.CheckResult = CheckStatus.UnknowErr;
            }
            // Cleared here so text from an earlier run does not stay on screen.
            QcDfnCKKp0.Text = "";	// 初始化为空
            QDLfs8xfdG.Tag = ButtonType.Close;
            QDLfs8xfdG.Text = AppConfigable.AppConfigManager.Instance.GetValue("ButtonClose");
        }

        /// <summary>
        /// Starts the check thread; any earlier worker is aborted first because all three workers
        /// share one thread field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WorkThreadBody()
        {
            try
            {
                if (dpNf1Heuvx != null)
                {
                    // Abort is called before the field is replaced, so only one worker is ever
                    // tracked at a time.
                    dpNf1Heuvx.Abort();
                    dpNf1Heuvx = null;
                }

                dpNf1Heuvx = new Thread(new ThreadStart(zwMfk8QwBZ));
                // Copies the UI thread's culture so text and formatting on the worker match the
                // form's language.
                dpNf1Heuvx.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                dpNf1Heuvx.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                // A background thread does not keep the process alive after the form closes.
                dpNf1Heuvx.IsBackground = true;
                dpNf1Heuvx.Start();
            }
            catch (Exception err)
            {
                // The field is reset so the next start does not try to abort a thread that never
                // ran.
                dpNf1Heuvx = null;
                ErrorLogProvider.WriteLog(err);
                GlobalVar.Instance.AppUpdateInfoSys.CurStatus.CheckResult = CheckStatus.UnknowErr;
                DisplayCurUpdateStatus();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayCurUpdateStatus()
        {
            // Worker threads call this, and controls may only be touched on the UI thread, so the
            // call is marshalled with Invoke.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(uhkfWlE7cq));
            }
            else
            {
                iCGfCRO6iF();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartDownload()
        {
            // The status is set before the worker starts, so the worker and the display both see
            // Download.
            GlobalVar.Instance.AppUpdateInfoSys.CurStatus.CheckResult = CheckStatus.Download;
            gZefEgBlWQ();
            fjKfPg7jRo.Text = AppConfigable.AppConfigManager.Instance.GetValue("StartingUpdateTiele");
            KillProcessAndRun();
            nv3fRgJbwo.Enabled = false;
            QDLfs8xfdG.Text = AppConfigable.AppConfigManager.Instance.GetValue("ButtonCancel");
            // From here on the same button cancels instead of closing, which its click handler
            // tells apart by the Tag.
            QDLfs8xfdG.Tag = ButtonType.Cancel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void KillProcessAndRun()
        {
            try
            {
                if (dpNf1Heuvx != null)
                {
                    dpNf1Heuvx.Abort();
                    dpNf1Heuvx = null;
                }

                dpNf1Heuvx = new Thread(new ThreadStart(N9VfQwg35T));
                dpNf1Heuvx.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                dpNf1Heuvx.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                dpNf1Heuvx.IsBackground = true;

                // 开始下载
                dpNf1Heuvx.Start();
            }
            catch (Exception)
            {
                dpNf1Heuvx = null;
                GlobalVar.Instance.AppUpdateInfoSys.CurStatus.CheckResult = CheckStatus.DownloadErr;
                DisplayCurUpdateStatus();
            }
        }

        /// <summary>
        /// Returns true only when the target program is not running or was closed; a refused prompt
        /// gives UpdateCancel and a failed close gives UpdateContinue, and either returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckExit()
        {
            bool chkOk = true;
            if (IsProcessRunning(GlobalVar.Instance.AppUpdateInfoSys.CurStatus.ProcessName))
            {
                if (MessageBox.Show(AppConfigable.AppConfigManager.Instance.GetValue("UpdateStatusCaption"), AppConfigable.AppConfigManager.Instance.GetValue("UpdateStatusTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    GlobalVar.Instance.AppUpdateInfoSys.CurStatus.CheckResult = CheckStatus.UpdateCancel;
                    DisplayCurUpdateStatus();
                    chkOk = false;
                    return chkOk;
                }

                if (!CloseProcess(GlobalVar.Instance.AppUpdateInfoSys.CurStatus.ProcessName))
                {
                    GlobalVar.Instance.AppUpdateInfoSys.CurStatus.CheckResult = CheckStatus.UpdateContinue;
                    DisplayCurUpdateStatus();
                    chkOk = false;
                    return chkOk;
                }
            }

            // Updating is set only on the success path, after both checks pass.
            GlobalVar.Instance.AppUpdateInfoSys.CurStatus.CheckResult = CheckStatus.Updating;
            return chkOk;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownloadFileAndKillProcessAndRun()
        {
            try
            {
                if (dpNf1Heuvx != null)
                {
                    dpNf1Heuvx.Abort();
                    dpNf1Heuvx = null;
                }

                dpNf1Heuvx = new Thread(new ThreadStart(KTlfdwtyC1));
                dpNf1Heuvx.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                dpNf1Heuvx.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                dpNf1Heuvx.IsBackground = true;
                dpNf1Heuvx.Start();
            }
            catch (Exception)
            {
                dpNf1Heuvx = null;
                GlobalVar.Instance.AppUpdateInfoSys.CurStatus.CheckResult = CheckStatus.UpdatingErr;
                DisplayCurUpdateStatus();
            }
        }
    }
}
