/*
 * Renders the updater window for the current update-check result and runs one-shot actions queued
 * on CheckTimer. RefreshStatusView reads CurStatus.CheckResult from the shared GetUpdateInfo()
 * object and sets the labels, buttons, logo and progress controls for that result. It also stores
 * a ButtonType in BtnOperate's tag, which records what that button will do next. OnCloseTimerTick
 * reads CheckTimer's tag to choose an action, then clears the tag and stops the timer, so each
 * arming of the timer runs its action once. RegisterEventHandlers attaches the Load handler, and
 * Dispose releases the designer components.
 */
using ApeFree.ApeForms.Core;
using RalreDor.DataStruct;
using RalreDor.Function;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RalreDor.Controls
{
    public partial class AutoUpdateOL : Form
    {
        /// <summary>
        /// Tells the check timer what its next tick does: nothing, start the version check (the
        /// value InitUpdateInfo sets), or start installing the downloaded patches.
        /// </summary>
        private enum CloseTimerAction
        {
            /// <summary>
            /// OnCloseTimerTick writes this value back after every tick, so a tick that finds None
            /// runs nothing.
            /// </summary>
            None = 0,
            Close = 1,
            Execute = 2
        }

        /// <summary>
        /// One if/else chain on CheckResult, and a status with no branch changes nothing. Each
        /// branch sets only the controls it names, so every other control keeps whatever an earlier
        /// call left. For example, the NetDisable branch does not re-enable BtnOperate after the
        /// Updating branch has disabled it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshStatusView()
        {
            // These three texts are read once and shared by the branches. defaultText is the
            // baseline value: FindANew compares the found version with it, CurIsNew starts its
            // version line from it, and several branches reset UpdateProcess or LbDownloadTitle to
            // it.
            string tailText = GetUpdaterString(5972);
            string defaultText = (string)QiI3L40igbH5tphecjv(0);
            string spacer = (string)QiI3L40igbH5tphecjv(1);
            CheckStatus status = GetUpdateInfo().CurStatus.CheckResult;

            if (status == CheckStatus.FindANew)
            {
                // The derived version, total size and notes are written back into the shared
                // update info, so GetArrangeUpdateInfo and any later reader see them. They are
                // recomputed from PatchInfos on every refresh in this state.
                GetUpdateInfo().NewwareVersion = InfoArrange.GetLastVersionInfo(GetUpdateInfo().PatchInfos);
                GetUpdateInfo().UpgradePackSize = InfoArrange.GetUpgradeFileSummarySize(GetUpdateInfo().PatchInfos);
                GetUpdateInfo().UpgradeNotes = InfoArrange.GetUpgradeNoteInfos(GetUpdateInfo().PatchInfos);

                // A usable update needs all of these: a version that differs from defaultText, a
                // total size above zero and at least one note. If any test fails, for example a
                // size of 0, downloading is disabled and the status becomes UnknowErr. The
                // recursive call then draws the UnknowErr branch, which does not call this method
                // again, so the recursion stops after one level.
                if (!TextDiffers(GetUpdateInfo().NewwareVersion, defaultText)
                    || GetUpdateInfo().UpgradePackSize <= 0L
                    || GetUpdateInfo().UpgradeNotes == null
                    || GetUpdateInfo().UpgradeNotes.Length == 0)
                {
                    SetControlEnabled(BtnDownload, false);
                    GetUpdateInfo().CurStatus.CheckResult = CheckStatus.UnknowErr;
                    ShowStatusPanel();
                    RefreshStatusView();
                    return;
                }

                SetControlText(LbTip, rXUsKZ0y2Cc1F9U7ClL());
                UpdateProcess(defaultText);
                SetControlVisible(PctLogo, false);
                SetControlEnabled(BtnDownload, true);
                ShowStatusPanel();
                SetControlText(TxtUpdateContent, GetArrangeUpdateInfo(
                    GetUpdateInfo().CurStatus.MajorVersion,
                    GetUpdateInfo().CurStatus.SecondVersion,
                    GetUpdateInfo().NewwareVersion,
                    GetUpdateInfo().UpgradePackSize,
                    GetUpdateInfo().UpgradeNotes));

                // The text must already be set here. The line index of the last character plus one
                // gives the line count. For example, 10 lines gives 9 + 1 = 10, which is more than
                // 8, so a border and a vertical scroll bar are added. 8 lines or fewer shows no
                // border and no scroll bar.
                if (GetLineFromCharIndex(TxtUpdateContent, GetTextLength(TxtUpdateContent)) + 1 > 8)
                {
                    SetTextBorderStyle(TxtUpdateContent, BorderStyle.FixedSingle);
                    SetScrollBars(TxtUpdateContent, ScrollBars.Vertical);
                }
                else
                {
                    SetTextBorderStyle(TxtUpdateContent, BorderStyle.None);
                    SetScrollBars(TxtUpdateContent, ScrollBars.None);
                }
            }
            else if (status == CheckStatus.CurIsNew)
            {
                string versionText = defaultText;
                // The version line is built as defaultText followed by the major version and the
                // second version, separated by spacers and GetUpdaterString(10280), and ended with
                // tailText. The next step appends the release time, formatted with the returned
                // format string, plus another tailText.
                versionText = (string)ConcatTextArray(new string[]
                {
                    versionText,
                    (string)QLWoVe0T5rpVTFajvJU(),
                    GetUpdateInfo().CurStatus.MajorVersion,
                    spacer,
                    GetUpdaterString(10280),
                    spacer,
                    GetUpdateInfo().CurStatus.SecondVersion,
                    tailText
                });
                versionText = ConcatTexts(versionText, LYL5U20rNJuI1Ko3tUT(),
                    GetUpdateInfo().CurStatus.ReleaseTime.ToString((string)CBPoLc0phW8oTaaCOtV()), tailText);
                SetControlText(LbTip, DB43Lk0P8EtDXchGMlF());
                SetControlText(LbVersion, versionText);

                // The history link is hidden when the history file is missing from the startup
                // path. No branch here shows the link again.
                if (!FileExists(ConcatTexts(GetStartupPath(), GetUpdaterString(1356), UpdateCommFile.HIS_UPDATE_FILE_NAME)))
                {
                    SetControlVisible(LinkHistory, false);
                }

                UpdateProcess(defaultText);
                SetControlVisible(PctLogo, false);
                SetControlVisible(BtnDownload, false);
                ShowStatusPanel();
                SetControlText(BtnOperate, scidtu0Ya2Gc9HNNTgh());
                // The OK tag tells BtnOperate's handler that no update is pending.
                SetControlTag(BtnOperate, ButtonType.OK);
            }
            else if (status == CheckStatus.NetDisable)
            {
                // The three check-failure branches differ only in the process text and the logo
                // image. All of them turn BtnOperate into a ReCheck button and hide the download
                // button.
                SetControlText(LbTip, cypJeO4Hi83xU368AdX());
                UpdateProcess((string)YvI9Zx42oW6qb9dgcOd());
                SetPictureImage(PctLogo, wn48Td4xkcUGGbffwFC());
                SetControlVisible(BtnDownload, false);
                SetControlText(BtnOperate, Kk54Hx4e6LAJV0luf8q());
                SetControlTag(BtnOperate, ButtonType.ReCheck);
            }
            else if (status == CheckStatus.ServeceErr)
            {
                SetControlText(LbTip, cypJeO4Hi83xU368AdX());
                UpdateProcess((string)ae45854a1RsWMZvYehQ());
                SetPictureImage(PctLogo, r4oBKR4JIlKKbkoEAD5());
                SetControlVisible(BtnDownload, false);
                SetControlText(BtnOperate, Kk54Hx4e6LAJV0luf8q());
                SetControlTag(BtnOperate, ButtonType.ReCheck);
            }
            else if (status == CheckStatus.UnknowErr)
            {
                SetControlText(LbTip, cypJeO4Hi83xU368AdX());
                UpdateProcess((string)ocUkcb4NxVTJ53OHELr());
                SetPictureImage(PctLogo, eZ2yHi4W4sX2F0XdCho());
                SetControlVisible(BtnDownload, false);
                SetControlText(BtnOperate, Kk54Hx4e6LAJV0luf8q());
                SetControlTag(BtnOperate, ButtonType.ReCheck);
            }
            else if (status == CheckStatus.DownloadErr)
            {
                SetControlText(LbTip, TeRJ8c4bhmXxIvLNsVy());
                SetControlVisible(BtnDownload, false);
                SetControlText(BtnOperate, Kk54Hx4e6LAJV0luf8q());
                SetControlTag(BtnOperate, ButtonType.Redownload);

                // The suffix is stripped before it is appended, so repeated refreshes in this
                // state do not stack it. A title "T" becomes "T"+suffix, and the next refresh
                // strips it back to "T" before adding it once more.
                string noteText = (string)GetControlText(LbDownloadTitle);
                if (ContainsText(noteText, XIFeLg4mOQQjRl8MM4t()))
                {
                    noteText = ReplaceText(noteText, XIFeLg4mOQQjRl8MM4t(), "");
                }
                SetControlText(LbDownloadTitle, ConcatTexts(noteText, XIFeLg4mOQQjRl8MM4t()));
            }
            else if (status == CheckStatus.ValidErr)
            {
                SetControlText(LbTip, e2699649CiI85QToHcf());
                SetControlVisible(BtnDownload, false);
                SetControlText(BtnOperate, Kk54Hx4e6LAJV0luf8q());
                SetControlTag(BtnOperate, ButtonType.Redownload);

                string noteText = (string)GetControlText(LbDownloadTitle);
                if (ContainsText(noteText, XIFeLg4mOQQjRl8MM4t()))
                {
                    noteText = ReplaceText(noteText, XIFeLg4mOQQjRl8MM4t(), "");
                }
                SetControlText(LbDownloadTitle, ConcatTexts(noteText, XIFeLg4mOQQjRl8MM4t()));
            }
            else if (status == CheckStatus.Updating)
            {
                // Disabling BtnOperate and pctDownRHClose blocks both exits while installing. The
                // UpdatingErr, UpdateCancel, UpdateContinue, Updated and ContinueUpdate branches
                // turn them back on.
                SetControlText(LbTip, sTMx5s4UJuwlurU6EHJ());
                SetControlText(LbDownloadTitle, EaIAYy4j8yU7QGO6dsB());
                SetControlEnabled(BtnOperate, false);
                SetControlEnabled(pctDownRHClose, false);
            }
            else if (status == CheckStatus.UpdatingErr)
            {
                // After a failed install, the progress label, title and bar are hidden. BtnOperate
                // becomes a Close button.
                SetControlEnabled(BtnOperate, true);
                SetControlEnabled(pctDownRHClose, true);
                SetControlText(LbTip, EfWojv4hdQUZpKWF6pf());
                SetControlText(BtnOperate, t9ZTd90aUdsB0u4qSjK());
                SetControlTag(BtnOperate, ButtonType.Close);
                SetControlText(LbDownloadTitle, defaultText);
                SetControlVisible(LbPercent, false);
                SetControlVisible(LbProgressTitle, false);
                SetControlVisible(PbDownload, false);
            }
            else if (status == CheckStatus.UpdateCancel)
            {
                SetControlText(LbTip, UP0kUe4qOtykbt47EuH());
                SetControlVisible(BtnDownload, false);
                SetControlEnabled(BtnOperate, true);
                SetControlEnabled(pctDownRHClose, true);
                SetControlText(BtnOperate, t9ZTd90aUdsB0u4qSjK());
                SetControlTag(BtnOperate, ButtonType.Close);
                SetControlText(LbDownloadTitle, defaultText);
                SetControlVisible(LbPercent, false);
                SetControlVisible(LbProgressTitle, false);
                SetControlVisible(PbDownload, false);
            }
            else if (status == CheckStatus.UpdateContinue)
            {
                SetControlEnabled(BtnOperate, true);
                SetControlEnabled(pctDownRHClose, true);
                // A message is shown on every refresh that lands in this state, not only the first
                // one.
                SetControlText(BtnOperate, S8TglD4g2bfMDv9xxRq());
                SetControlTag(BtnOperate, ButtonType.Continue);
                ShowMessage(WshXrH4Suro12HSuCpa());
            }
            else if (status == CheckStatus.Updated)
            {
                SetControlEnabled(BtnOperate, true);
                SetControlEnabled(pctDownRHClose, true);
                SetControlVisible(BtnDownload, false);
                SetControlText(BtnOperate, t9ZTd90aUdsB0u4qSjK());
                // This keeps t9ZTd90aUdsB0u4qSjK's text, as the Close branches use, but the tag is
                // Restart, so BtnOperate's handler sees a restart.
                SetControlTag(BtnOperate, ButtonType.Restart);
                SetControlText(LbTip, gJGX4x4igET5RYSxXAI());
            }
            else if (status == CheckStatus.DownloadAbort)
            {
                SetControlText(LbTip, JcQdpj404fvAuSIodD7());
                SetControlVisible(BtnDownload, false);
                SetControlText(BtnOperate, mQB4XC44vEytEgwSwAc());
                SetControlTag(BtnOperate, ButtonType.Redownload);

                // Same strip-then-append step as the download-error branches, but with the suffix
                // from U9OdNx4cum5CWnCqntk.
                string noteText = (string)GetControlText(LbDownloadTitle);
                if (ContainsText(noteText, U9OdNx4cum5CWnCqntk()))
                {
                    noteText = ReplaceText(noteText, U9OdNx4cum5CWnCqntk(), "");
                }
                SetControlText(LbDownloadTitle, ConcatTexts(noteText, U9OdNx4cum5CWnCqntk()));
            }
            else if (status == CheckStatus.ContinueUpdate)
            {
                SetControlEnabled(BtnOperate, true);
                SetControlEnabled(pctDownRHClose, true);
                SetControlVisible(BtnDownload, false);
                SetControlText(BtnOperate, S8TglD4g2bfMDv9xxRq());
                // This uses the same button text as UpdateContinue, but the tag is Restart rather
                // than Continue.
                SetControlTag(BtnOperate, ButtonType.Restart);
                SetControlText(LbTip, PftMZs4usl5ccNmDFkA());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterEventHandlers()
        {
            // The Load handler is added only while the form has no window handle yet. A call made
            // after the handle exists adds nothing.
            if (IsHandleNotCreated(this))
            {
                AddFormLoadHandler(this, new EventHandler(AutoUpdateOL_Load));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloseTimerTick(object sender, EventArgs e)
        {
            // The tag is compared through its string form against the enum member names. Either a
            // CloseTimerAction value or its name as a string therefore selects the action.
            if (TextEquals(GetTimerTag(CheckTimer).ToString(), CloseTimerAction.Close.ToString()))
            {
                WorkThreadBody();
            }
            else if (TextEquals(GetTimerTag(CheckTimer).ToString(), CloseTimerAction.Execute.ToString()))
            {
                DownloadFileAndKillProcessAndRun();
            }

            // Clearing the tag and stopping the timer makes each arming fire once. A new action
            // needs both a new tag and a restart of the timer.
            SetTimerTag(CheckTimer, CloseTimerAction.None);
            StopTimer(CheckTimer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose. base.Dispose runs
            // in both cases.
            if (disposing && components != null)
            {
                DisposeObject(components);
            }

            base.Dispose(disposing);
        }
    }
}
