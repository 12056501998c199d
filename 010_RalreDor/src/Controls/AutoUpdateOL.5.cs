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
        /// Tells the close timer what its next tick does: nothing, close the dialog, or run the
        /// pending action.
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
                    WTKDG7on5sDLsgYVpYX(nv3fRgJbwo, false);
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).CurStatus.CheckResult = CheckStatus.UnknowErr;
                    gZefEgBlWQ();
                    // This returns in the UnknowErr branch, which never calls this method again,
                    // so the recursion is at most one level deep.
                    RefreshStatusView();
                    return;
                }

                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, rXUsKZ0y2Cc1F9U7ClL());
                pLBf5D9L5r(defaultText);
                dVM70XoQ2ElWnEbtB0j(SoEftD1P1Z, false);
                WTKDG7on5sDLsgYVpYX(nv3fRgJbwo, true);
                gZefEgBlWQ();
                bw8NfdosDuu72IFDFFw(gqhfIfkapB, J7su1t0hViyJ0AKmkQp(
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).CurStatus.MajorVersion,
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).CurStatus.SecondVersion,
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).NewwareVersion,
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).UpgradePackSize,
                    ((UpdateInfoSys)dB1A16oqPULHi29jFBA()).UpgradeNotes));

                // The border and vertical scroll bar are added only when the measured value plus
                // one is greater than 8. For example, 7 gives 8 and no scroll bar, while 8 gives 9
                // and a scroll bar.
                if (KLv2gd0nvo0v1DiKM1m(gqhfIfkapB, Pwt7bj08uVEkqKBsxZQ(gqhfIfkapB)) + 1 > 8)
                {
                    g0xrL90zHGFYdCHOHvC(gqhfIfkapB, BorderStyle.FixedSingle);
                    cdwIdA4OfpvBeagql66(gqhfIfkapB, ScrollBars.Vertical);
                }
                else
                {
                    g0xrL90zHGFYdCHOHvC(gqhfIfkapB, BorderStyle.None);
                    cdwIdA4OfpvBeagql66(gqhfIfkapB, ScrollBars.None);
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
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, DB43Lk0P8EtDXchGMlF());
                bw8NfdosDuu72IFDFFw(TbowViOEfU, versionText);

                // The control is hidden only when the check on the path built from the history
                // update file name fails. Otherwise it keeps whatever visibility it had.
                if (!wvTqNBoXAB3J9mMENqK(pgWIghoAQ4xxEXFcqIX(dWPrOtoUMyqI2Bv8WVO(), CFiF3EojQmhM5WI1Iq4(1356), UpdateCommFile.HIS_UPDATE_FILE_NAME)))
                {
                    dVM70XoQ2ElWnEbtB0j(zeGwfbdMYy, false);
                }

                pLBf5D9L5r(defaultText);
                dVM70XoQ2ElWnEbtB0j(SoEftD1P1Z, false);
                dVM70XoQ2ElWnEbtB0j(nv3fRgJbwo, false);
                gZefEgBlWQ();
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, scidtu0Ya2Gc9HNNTgh());
                // The current version needs no further action, so the main button becomes OK.
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.OK);
            }
            else if (status == CheckStatus.NetDisable)
            {
                // NetDisable, ServeceErr and UnknowErr differ only in their message and icon. Each
                // one offers a re-check.
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, cypJeO4Hi83xU368AdX());
                pLBf5D9L5r((string)YvI9Zx42oW6qb9dgcOd());
                rEyM7Oo803OOThPh8fs(SoEftD1P1Z, wn48Td4xkcUGGbffwFC());
                dVM70XoQ2ElWnEbtB0j(nv3fRgJbwo, false);
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, Kk54Hx4e6LAJV0luf8q());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.ReCheck);
            }
            else if (status == CheckStatus.ServeceErr)
            {
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, cypJeO4Hi83xU368AdX());
                pLBf5D9L5r((string)ae45854a1RsWMZvYehQ());
                rEyM7Oo803OOThPh8fs(SoEftD1P1Z, r4oBKR4JIlKKbkoEAD5());
                dVM70XoQ2ElWnEbtB0j(nv3fRgJbwo, false);
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, Kk54Hx4e6LAJV0luf8q());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.ReCheck);
            }
            else if (status == CheckStatus.UnknowErr)
            {
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, cypJeO4Hi83xU368AdX());
                pLBf5D9L5r((string)ocUkcb4NxVTJ53OHELr());
                rEyM7Oo803OOThPh8fs(SoEftD1P1Z, eZ2yHi4W4sX2F0XdCho());
                dVM70XoQ2ElWnEbtB0j(nv3fRgJbwo, false);
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, Kk54Hx4e6LAJV0luf8q());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.ReCheck);
            }
            else if (status == CheckStatus.DownloadErr)
            {
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, TeRJ8c4bhmXxIvLNsVy());
                dVM70XoQ2ElWnEbtB0j(nv3fRgJbwo, false);
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, Kk54Hx4e6LAJV0luf8q());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.Redownload);

                // Any earlier copy of the suffix is removed before the call below adds it again.
                // This keeps repeated refreshes in this state from piling up copies in the note.
                string noteText = (string)XeA9024Mh5ijPwyUjCp(U5ZwNnUHjq);
                if (rqivZM4oBK4g4lR3Oqv(noteText, XIFeLg4mOQQjRl8MM4t()))
                {
                    noteText = (string)c312e50sgGkoEQUooYP(noteText, XIFeLg4mOQQjRl8MM4t(), "");
                }
                bw8NfdosDuu72IFDFFw(U5ZwNnUHjq, tUSKQdokEht6imitCh3(noteText, XIFeLg4mOQQjRl8MM4t()));
            }
            else if (status == CheckStatus.ValidErr)
            {
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, e2699649CiI85QToHcf());
                dVM70XoQ2ElWnEbtB0j(nv3fRgJbwo, false);
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, Kk54Hx4e6LAJV0luf8q());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.Redownload);

                // This follows the same rule as the DownloadErr branch: take out any existing
                // suffix first, then add it back.
                string noteText = (string)XeA9024Mh5ijPwyUjCp(U5ZwNnUHjq);
                if (rqivZM4oBK4g4lR3Oqv(noteText, XIFeLg4mOQQjRl8MM4t()))
                {
                    noteText = (string)c312e50sgGkoEQUooYP(noteText, XIFeLg4mOQQjRl8MM4t(), "");
                }
                bw8NfdosDuu72IFDFFw(U5ZwNnUHjq, tUSKQdokEht6imitCh3(noteText, XIFeLg4mOQQjRl8MM4t()));
            }
            else if (status == CheckStatus.Updating)
            {
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, sTMx5s4UJuwlurU6EHJ());
                bw8NfdosDuu72IFDFFw(U5ZwNnUHjq, EaIAYy4j8yU7QGO6dsB());
                // Both buttons are disabled while updating. Every later update state turns them
                // back on, so any new state reached from Updating must enable them too.
                WTKDG7on5sDLsgYVpYX(QDLfs8xfdG, false);
                WTKDG7on5sDLsgYVpYX(HXPfbFdBNk, false);
            }
            else if (status == CheckStatus.UpdatingErr)
            {
                WTKDG7on5sDLsgYVpYX(QDLfs8xfdG, true);
                WTKDG7on5sDLsgYVpYX(HXPfbFdBNk, true);
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, EfWojv4hdQUZpKWF6pf());
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, t9ZTd90aUdsB0u4qSjK());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.Close);
                bw8NfdosDuu72IFDFFw(U5ZwNnUHjq, defaultText);
                // After a failed or cancelled update these three controls are hidden. They are not
                // shown again anywhere in this method.
                dVM70XoQ2ElWnEbtB0j(nGJwr0QPiM, false);
                dVM70XoQ2ElWnEbtB0j(ALdwemqT5l, false);
                dVM70XoQ2ElWnEbtB0j(suIwHyXM6n, false);
            }
            else if (status == CheckStatus.UpdateCancel)
            {
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, UP0kUe4qOtykbt47EuH());
                dVM70XoQ2ElWnEbtB0j(nv3fRgJbwo, false);
                WTKDG7on5sDLsgYVpYX(QDLfs8xfdG, true);
                WTKDG7on5sDLsgYVpYX(HXPfbFdBNk, true);
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, t9ZTd90aUdsB0u4qSjK());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.Close);
                bw8NfdosDuu72IFDFFw(U5ZwNnUHjq, defaultText);
                dVM70XoQ2ElWnEbtB0j(nGJwr0QPiM, false);
                dVM70XoQ2ElWnEbtB0j(ALdwemqT5l, false);
                dVM70XoQ2ElWnEbtB0j(suIwHyXM6n, false);
            }
            else if (status == CheckStatus.UpdateContinue)
            {
                WTKDG7on5sDLsgYVpYX(QDLfs8xfdG, true);
                WTKDG7on5sDLsgYVpYX(HXPfbFdBNk, true);
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, S8TglD4g2bfMDv9xxRq());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.Continue);
                AL0QdloKvIZZu084pMJ(WshXrH4Suro12HSuCpa());
            }
            else if (status == CheckStatus.Updated)
            {
                WTKDG7on5sDLsgYVpYX(QDLfs8xfdG, true);
                WTKDG7on5sDLsgYVpYX(HXPfbFdBNk, true);
                dVM70XoQ2ElWnEbtB0j(nv3fRgJbwo, false);
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, t9ZTd90aUdsB0u4qSjK());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.Restart);
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, gJGX4x4igET5RYSxXAI());
            }
            else if (status == CheckStatus.DownloadAbort)
            {
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, JcQdpj404fvAuSIodD7());
                dVM70XoQ2ElWnEbtB0j(nv3fRgJbwo, false);
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, mQB4XC44vEytEgwSwAc());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.Redownload);

                // This uses the same strip-then-add pattern, but with the abort suffix instead of
                // the error suffix.
                string noteText = (string)XeA9024Mh5ijPwyUjCp(U5ZwNnUHjq);
                if (rqivZM4oBK4g4lR3Oqv(noteText, U9OdNx4cum5CWnCqntk()))
                {
                    noteText = (string)c312e50sgGkoEQUooYP(noteText, U9OdNx4cum5CWnCqntk(), "");
                }
                bw8NfdosDuu72IFDFFw(U5ZwNnUHjq, tUSKQdokEht6imitCh3(noteText, U9OdNx4cum5CWnCqntk()));
            }
            else if (status == CheckStatus.ContinueUpdate)
            {
                WTKDG7on5sDLsgYVpYX(QDLfs8xfdG, true);
                WTKDG7on5sDLsgYVpYX(HXPfbFdBNk, true);
                dVM70XoQ2ElWnEbtB0j(nv3fRgJbwo, false);
                bw8NfdosDuu72IFDFFw(QDLfs8xfdG, S8TglD4g2bfMDv9xxRq());
                qBvJtT0etjSr2RREOTs(QDLfs8xfdG, ButtonType.Restart);
                bw8NfdosDuu72IFDFFw(fjKfPg7jRo, PftMZs4usl5ccNmDFkA());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterEventHandlers()
        {
            // The handler is attached only when the check on the form passes.
            if (qbR3ZQotwfBge8xwWMA(this))
            {
                q7eQADofZBvXRvuT5Jd(this, new EventHandler(hSHfSx5IEY));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloseTimerTick(object sender, EventArgs e)
        {
            // The timer's action is matched by comparing enum names as strings, so renaming a
            // CloseTimerAction member changes which branch runs.
            if (crFjuXoEwyDopwYhwrC(e10x8g4pPGva9rqexEN(K2TfzujjTF).ToString(), CloseTimerAction.Close.ToString()))
            {
                qgNfchdqT3();
            }
            else if (crFjuXoEwyDopwYhwrC(e10x8g4pPGva9rqexEN(K2TfzujjTF).ToString(), CloseTimerAction.Execute.ToString()))
            {
                zt6fJxPqsB();
            }

            // The action is cleared after one tick, so a later tick cannot close or run the action
            // a second time.
            vxMUG7ozWjiFS1Rt3kN(K2TfzujjTF, CloseTimerAction.None);
            YxhI554CgVoYPcTHGPd(K2TfzujjTF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The field is cleaned up only when disposing from managed code and only if it was
            // set. The base disposal always runs afterward.
            if (disposing && JyRfmEOetc != null)
            {
                GLCbJcoTW1CuDT2WnhO(JyRfmEOetc);
            }

            l3ICOX4dU6J5SaudaJX(this, disposing);
        }
    }
}
