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
            None = 0,
            Close = 1,
            Execute = 2
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshStatusView()
        {
            string tailText = (string)CFiF3EojQmhM5WI1Iq4(5972);
            string defaultText = (string)QiI3L40igbH5tphecjv(0);
            string spacer = (string)QiI3L40igbH5tphecjv(1);
            // The branch is picked from this snapshot. The recursive call below reads the status
            // again, which is how the rewritten value takes effect.
            CheckStatus status = ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).CurStatus.CheckResult;

            // The version, package size and notes are rebuilt from PatchInfos every time this
            // state is shown, so they always match the current patch list.
            if (status == CheckStatus.FindANew)
            {
                ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).NewwareVersion = InfoArrange.GetLastVersionInfo(((UpdateInfoSys)dB1A16oqPULHi29jFBA()).PatchInfos);
                ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).UpgradePackSize = InfoArrange.GetUpgradeFileSummarySize(((UpdateInfoSys)dB1A16oqPULHi29jFBA()).PatchInfos);
                ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).UpgradeNotes = InfoArrange.GetUpgradeNoteInfos(((UpdateInfoSys)dB1A16oqPULHi29jFBA()).PatchInfos);

                // A new version is shown only if all three values are usable: the version
                // comparison passes, the size is above zero, and the notes are non-null and
                // non-empty. If any one fails, the whole result is treated as an unknown error.
                if (!atHwdQoPn8vtoA7FErZ(((UpdateInfoSys)dB1A16oqPULHi29jFBA()).NewwareVersion, defaultText)
                    || ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).UpgradePackSize <= 0L
                    || ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).UpgradeNotes == null
                    || ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).UpgradeNotes.Length == 0)
                {
                    WTKDG7on5sDLsgYVpYX(BtnDownload, false);
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).CurStatus.CheckResult = CheckStatus.UnknowErr;
                    gZefEgBlWQ();
                    // This returns in the UnknowErr branch, which never calls this method again,
                    // so the recursion is at most one level deep.
                    RefreshStatusView();
                    return;
                }

                bw8NfdosDuu72IFDFFw(LbTip, rXUsKZ0y2Cc1F9U7ClL());
                UpdateProcess(defaultText);
                dVM70XoQ2ElWnEbtB0j(PctLogo, false);
                WTKDG7on5sDLsgYVpYX(BtnDownload, true);
                gZefEgBlWQ();
                bw8NfdosDuu72IFDFFw(TxtUpdateContent, J7su1t0hViyJ0AKmkQp(
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).CurStatus.MajorVersion,
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).CurStatus.SecondVersion,
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).NewwareVersion,
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).UpgradePackSize,
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).UpgradeNotes));

                // The border and vertical scroll bar are added only when the measured value plus
                // one is greater than 8. For example, 7 gives 8 and no scroll bar, while 8 gives 9
                // and a scroll bar.
                if (KLv2gd0nvo0v1DiKM1m(TxtUpdateContent, Pwt7bj08uVEkqKBsxZQ(TxtUpdateContent)) + 1 > 8)
                {
                    g0xrL90zHGFYdCHOHvC(TxtUpdateContent, BorderStyle.FixedSingle);
                    cdwIdA4OfpvBeagql66(TxtUpdateContent, ScrollBars.Vertical);
                }
                else
                {
                    g0xrL90zHGFYdCHOHvC(TxtUpdateContent, BorderStyle.None);
                    cdwIdA4OfpvBeagql66(TxtUpdateContent, ScrollBars.None);
                }
            }
            else if (status == CheckStatus.CurIsNew)
            {
                string versionText = defaultText;
                // The version text is built from the major and second version numbers, with the
                // separators and the tail text between them. The release time is appended in the
                // next step.
                versionText = (string)z0THRC0BRap7dHe068K(new string[]
                {
                    versionText,
                    (string)QLWoVe0T5rpVTFajvJU(),
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).CurStatus.MajorVersion,
                    spacer,
                    (string)CFiF3EojQmhM5WI1Iq4(10280),
                    spacer,
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).CurStatus.SecondVersion,
                    tailText
                });
                versionText = (string)iE3mvSogHAqXAh3P6Ua(versionText, LYL5U20rNJuI1Ko3tUT(),
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).CurStatus.ReleaseTime.ToString((string)CBPoLc0phW8oTaaCOtV()), tailText);
                bw8NfdosDuu72IFDFFw(LbTip, DB43Lk0P8EtDXchGMlF());
                bw8NfdosDuu72IFDFFw(LbVersion, versionText);

                // The control is hidden only when the check on the path built from the history
                // update file name fails. Otherwise it keeps whatever visibility it had.
                if (!wvTqNBoXAB3J9mMENqK(pgWIghoAQ4xxEXFcqIX(dWPrOtoUMyqI2Bv8WVO(), CFiF3EojQmhM5WI1Iq4(1356), UpdateCommFile.HIS_UPDATE_FILE_NAME)))
                {
                    dVM70XoQ2ElWnEbtB0j(LinkHistory, false);
                }

                UpdateProcess(defaultText);
                dVM70XoQ2ElWnEbtB0j(PctLogo, false);
                dVM70XoQ2ElWnEbtB0j(BtnDownload, false);
                gZefEgBlWQ();
                bw8NfdosDuu72IFDFFw(BtnOperate, scidtu0Ya2Gc9HNNTgh());
                // The current version needs no further action, so the main button becomes OK.
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.OK);
            }
            else if (status == CheckStatus.NetDisable)
            {
                // NetDisable, ServeceErr and UnknowErr differ only in their message and icon. Each
                // one offers a re-check.
                bw8NfdosDuu72IFDFFw(LbTip, cypJeO4Hi83xU368AdX());
                UpdateProcess((string)YvI9Zx42oW6qb9dgcOd());
                rEyM7Oo803OOThPh8fs(PctLogo, wn48Td4xkcUGGbffwFC());
                dVM70XoQ2ElWnEbtB0j(BtnDownload, false);
                bw8NfdosDuu72IFDFFw(BtnOperate, Kk54Hx4e6LAJV0luf8q());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.ReCheck);
            }
            else if (status == CheckStatus.ServeceErr)
            {
                bw8NfdosDuu72IFDFFw(LbTip, cypJeO4Hi83xU368AdX());
                UpdateProcess((string)ae45854a1RsWMZvYehQ());
                rEyM7Oo803OOThPh8fs(PctLogo, r4oBKR4JIlKKbkoEAD5());
                dVM70XoQ2ElWnEbtB0j(BtnDownload, false);
                bw8NfdosDuu72IFDFFw(BtnOperate, Kk54Hx4e6LAJV0luf8q());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.ReCheck);
            }
            else if (status == CheckStatus.UnknowErr)
            {
                bw8NfdosDuu72IFDFFw(LbTip, cypJeO4Hi83xU368AdX());
                UpdateProcess((string)ocUkcb4NxVTJ53OHELr());
                rEyM7Oo803OOThPh8fs(PctLogo, eZ2yHi4W4sX2F0XdCho());
                dVM70XoQ2ElWnEbtB0j(BtnDownload, false);
                bw8NfdosDuu72IFDFFw(BtnOperate, Kk54Hx4e6LAJV0luf8q());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.ReCheck);
            }
            else if (status == CheckStatus.DownloadErr)
            {
                bw8NfdosDuu72IFDFFw(LbTip, TeRJ8c4bhmXxIvLNsVy());
                dVM70XoQ2ElWnEbtB0j(BtnDownload, false);
                bw8NfdosDuu72IFDFFw(BtnOperate, Kk54Hx4e6LAJV0luf8q());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.Redownload);

                // Any earlier copy of the suffix is removed before the call below adds it again.
                // This keeps repeated refreshes in this state from piling up copies in the note.
                string noteText = (string)XeA9024Mh5ijPwyUjCp(LbDownloadTitle);
                if (rqivZM4oBK4g4lR3Oqv(noteText, XIFeLg4mOQQjRl8MM4t()))
                {
                    noteText = (string)c312e50sgGkoEQUooYP(noteText, XIFeLg4mOQQjRl8MM4t(), "");
                }
                bw8NfdosDuu72IFDFFw(LbDownloadTitle, tUSKQdokEht6imitCh3(noteText, XIFeLg4mOQQjRl8MM4t()));
            }
            else if (status == CheckStatus.ValidErr)
            {
                bw8NfdosDuu72IFDFFw(LbTip, e2699649CiI85QToHcf());
                dVM70XoQ2ElWnEbtB0j(BtnDownload, false);
                bw8NfdosDuu72IFDFFw(BtnOperate, Kk54Hx4e6LAJV0luf8q());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.Redownload);

                // This follows the same rule as the DownloadErr branch: take out any existing
                // suffix first, then add it back.
                string noteText = (string)XeA9024Mh5ijPwyUjCp(LbDownloadTitle);
                if (rqivZM4oBK4g4lR3Oqv(noteText, XIFeLg4mOQQjRl8MM4t()))
                {
                    noteText = (string)c312e50sgGkoEQUooYP(noteText, XIFeLg4mOQQjRl8MM4t(), "");
                }
                bw8NfdosDuu72IFDFFw(LbDownloadTitle, tUSKQdokEht6imitCh3(noteText, XIFeLg4mOQQjRl8MM4t()));
            }
            else if (status == CheckStatus.Updating)
            {
                bw8NfdosDuu72IFDFFw(LbTip, sTMx5s4UJuwlurU6EHJ());
                bw8NfdosDuu72IFDFFw(LbDownloadTitle, EaIAYy4j8yU7QGO6dsB());
                // Both buttons are disabled while updating. Every later update state turns them
                // back on, so any new state reached from Updating must enable them too.
                WTKDG7on5sDLsgYVpYX(BtnOperate, false);
                WTKDG7on5sDLsgYVpYX(pctDownRHClose, false);
            }
            else if (status == CheckStatus.UpdatingErr)
            {
                WTKDG7on5sDLsgYVpYX(BtnOperate, true);
                WTKDG7on5sDLsgYVpYX(pctDownRHClose, true);
                bw8NfdosDuu72IFDFFw(LbTip, EfWojv4hdQUZpKWF6pf());
                bw8NfdosDuu72IFDFFw(BtnOperate, t9ZTd90aUdsB0u4qSjK());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.Close);
                bw8NfdosDuu72IFDFFw(LbDownloadTitle, defaultText);
                // After a failed or cancelled update these three controls are hidden. They are not
                // shown again anywhere in this method.
                dVM70XoQ2ElWnEbtB0j(LbPercent, false);
                dVM70XoQ2ElWnEbtB0j(LbProgressTitle, false);
                dVM70XoQ2ElWnEbtB0j(PbDownload, false);
            }
            else if (status == CheckStatus.UpdateCancel)
            {
                bw8NfdosDuu72IFDFFw(LbTip, UP0kUe4qOtykbt47EuH());
                dVM70XoQ2ElWnEbtB0j(BtnDownload, false);
                WTKDG7on5sDLsgYVpYX(BtnOperate, true);
                WTKDG7on5sDLsgYVpYX(pctDownRHClose, true);
                bw8NfdosDuu72IFDFFw(BtnOperate, t9ZTd90aUdsB0u4qSjK());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.Close);
                bw8NfdosDuu72IFDFFw(LbDownloadTitle, defaultText);
                dVM70XoQ2ElWnEbtB0j(LbPercent, false);
                dVM70XoQ2ElWnEbtB0j(LbProgressTitle, false);
                dVM70XoQ2ElWnEbtB0j(PbDownload, false);
            }
            else if (status == CheckStatus.UpdateContinue)
            {
                WTKDG7on5sDLsgYVpYX(BtnOperate, true);
                WTKDG7on5sDLsgYVpYX(pctDownRHClose, true);
                bw8NfdosDuu72IFDFFw(BtnOperate, S8TglD4g2bfMDv9xxRq());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.Continue);
                AL0QdloKvIZZu084pMJ(WshXrH4Suro12HSuCpa());
            }
            else if (status == CheckStatus.Updated)
            {
                WTKDG7on5sDLsgYVpYX(BtnOperate, true);
                WTKDG7on5sDLsgYVpYX(pctDownRHClose, true);
                dVM70XoQ2ElWnEbtB0j(BtnDownload, false);
                bw8NfdosDuu72IFDFFw(BtnOperate, t9ZTd90aUdsB0u4qSjK());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.Restart);
                bw8NfdosDuu72IFDFFw(LbTip, gJGX4x4igET5RYSxXAI());
            }
            else if (status == CheckStatus.DownloadAbort)
            {
                bw8NfdosDuu72IFDFFw(LbTip, JcQdpj404fvAuSIodD7());
                dVM70XoQ2ElWnEbtB0j(BtnDownload, false);
                bw8NfdosDuu72IFDFFw(BtnOperate, mQB4XC44vEytEgwSwAc());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.Redownload);

                // This uses the same strip-then-add pattern, but with the abort suffix instead of
                // the error suffix.
                string noteText = (string)XeA9024Mh5ijPwyUjCp(LbDownloadTitle);
                if (rqivZM4oBK4g4lR3Oqv(noteText, U9OdNx4cum5CWnCqntk()))
                {
                    noteText = (string)c312e50sgGkoEQUooYP(noteText, U9OdNx4cum5CWnCqntk(), "");
                }
                bw8NfdosDuu72IFDFFw(LbDownloadTitle, tUSKQdokEht6imitCh3(noteText, U9OdNx4cum5CWnCqntk()));
            }
            else if (status == CheckStatus.ContinueUpdate)
            {
                WTKDG7on5sDLsgYVpYX(BtnOperate, true);
                WTKDG7on5sDLsgYVpYX(pctDownRHClose, true);
                dVM70XoQ2ElWnEbtB0j(BtnDownload, false);
                bw8NfdosDuu72IFDFFw(BtnOperate, S8TglD4g2bfMDv9xxRq());
                qBvJtT0etjSr2RREOTs(BtnOperate, ButtonType.Restart);
                bw8NfdosDuu72IFDFFw(LbTip, PftMZs4usl5ccNmDFkA());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterEventHandlers()
        {
            // The handler is attached only when the check on the form passes.
            if (qbR3ZQotwfBge8xwWMA(this))
            {
                q7eQADofZBvXRvuT5Jd(this, new EventHandler(AutoUpdateOL_Load));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloseTimerTick(object sender, EventArgs e)
        {
            // The timer's action is matched by comparing enum names as strings, so renaming a
            // CloseTimerAction member changes which branch runs.
            if (crFjuXoEwyDopwYhwrC(e10x8g4pPGva9rqexEN(CheckTimer).ToString(), CloseTimerAction.Close.ToString()))
            {
                WorkThreadBody();
            }
            else if (crFjuXoEwyDopwYhwrC(e10x8g4pPGva9rqexEN(CheckTimer).ToString(), CloseTimerAction.Execute.ToString()))
            {
                DownloadFileAndKillProcessAndRun();
            }

            // The action is cleared after one tick, so a later tick cannot close or run the action
            // a second time.
            vxMUG7ozWjiFS1Rt3kN(CheckTimer, CloseTimerAction.None);
            YxhI554CgVoYPcTHGPd(CheckTimer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The field is cleaned up only when disposing from managed code and only if it was
            // set. The base disposal always runs afterward.
            if (disposing && components != null)
            {
                GLCbJcoTW1CuDT2WnhO(components);
            }

            base.Dispose(disposing);
        }
    }
}
