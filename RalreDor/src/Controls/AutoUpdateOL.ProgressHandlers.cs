using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalreDor.DataStruct;
namespace RalreDor.Controls
{
    public partial class AutoUpdateOL : Form
    {
        private sealed partial class DownloadProgressUpdater
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool eWlheDjAxyRpYLqqSMm()
            {
                return true;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool ssB5e7jXmHmK7xhFnX7()
            {
                return false;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetUpdateInfo()
            {
                return UpdateInfoSys.Instance;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetPatchCount(object a)
            {
                // Throws InvalidCastException if the argument is not a List<PatchInfo>.
                return ((List<PatchInfo>)a).Count;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool TextEquals(object a, object e)
            {
                return ((string)a).Equals((string)e);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object rPuxnPjLhFry03Z0rhM()
            {
                return global::RalreDor.Properties.Resources.fitrn6CTLF();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object VZe7Kljks4W4nkGkkEa()
            {
                return global::RalreDor.Properties.Resources.wT0rzbvPkh();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object W0LC0hj6yhp3bkmmqdl()
            {
                return global::RalreDor.Properties.Resources.V5berCB1BA();
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatObjects(object a)
            {
                // Concatenates an object array, so each element is converted with its own
                // ToString; the string[] overload below is used for pure strings.
                return string.Concat((object[])a);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetUpdaterString(int a)
            {
                return RalreDor.UpdaterStrings.Get(a);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatTextArray(object a)
            {
                return string.Concat((string[])a);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetControlText(object a, object e)
            {
                ((Control)a).Text = (string)e;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetProgressMaximum(object a)
            {
                return ((ProgressBar)a).Maximum;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FR5iAZj8C7X9de1cXe1()
            {
                return global::RalreDor.Properties.Resources.bmDr2WDIUM();
            }
        }

        private sealed class ValidateProgressUpdater
        {
            /// <summary>
            /// Back reference to the owning form, whose bar and status label are updated by ShowValidateProgress.
            /// </summary>
            public AutoUpdateOL owner;
            public int sumStep;
            public long validedNum;
            public long summaryValidNum;
            public int curStep;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ValidateProgressUpdater()
            {
                InitializeRuntime();
            }

            internal void ShowValidateProgress(object a, EventArgs e)
            {
                // Splits the bar maximum evenly across steps, so Maximum 100 with sumStep 4 gives
                // 25 per step. A sumStep of 0 yields an infinite step size.
                float stepSize = owner.PbDownload.Maximum / (sumStep * 1f);
                // Fraction of the current step already validated. With summaryValidNum 0 this is
                // NaN (0/0) or infinity, which then reaches the bar.
                float validRatio = validedNum / (summaryValidNum * 1f);
                // curStep counts from zero here: curStep 1 with 50 of 200 validated gives 1 * 25 +
                // 0.25 * 25 = 31.25.
                float progress = curStep * stepSize + validRatio * stepSize;
                owner.UpdateProgress(progress);
                // Completion is shown only on the last zero-based step once every item is
                // validated, and then the bar is forced to 100 regardless of rounding.
                if (curStep + 1 == sumStep && validedNum == summaryValidNum)
                {
                    owner.LbDownloadTitle.Text = global::RalreDor.Properties.Resources.LHmHpxg0hL();
                    owner.UpdateProgress(100f);
                }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
            }
        }

        private sealed class LogUpdater
        {
            public string saveInfo;
            public AutoUpdateOL owner;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public LogUpdater()
            {
                InitializeRuntime();
            }

            internal void ShowLog(object a, EventArgs e)
            {
                // Null or empty text leaves the previous status in place instead of blanking it.
                if (saveInfo != null && saveInfo != "")
                {
                    owner.LbDownloadTitle.Text = saveInfo;
                }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
            }
        }

        private sealed class InstallProgressUpdater
        {
            public AutoUpdateOL owner;
            /// <summary>
            /// Selects between the install formula and the per-step download formula in ShowInstallProgress.
            /// </summary>
            public bool isInstall;
            public int sumStep;
            public int curStep;
            public float percent;
            public string fileName;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public InstallProgressUpdater()
            {
                InitializeRuntime();
            }

            internal void ShowInstallProgress(object a, EventArgs e)
            {
                float progress = 0f;
                // The bar is split 30/70: downloading fills the first 30 percent and installing
                // the remaining 70.
                float downloadShare = owner.PbDownload.Maximum * 0.3f;
                float installShare = owner.PbDownload.Maximum * 0.7f;
                if (isInstall)
                {
                    owner.LbDownloadTitle.Text = global::RalreDor.Properties.Resources.CCwezDC4ZR() + fileName;
                    // Install progress starts after the full download share, so percent 40 on a
                    // maximum of 100 gives 30 + 28 = 58.
                    progress = downloadShare + installShare * (percent / 100f);
                }
                else
                {
                    // Each download step gets an equal slice of the 30 percent share; sumStep 0
                    // makes this infinite.
                    float stepShare = downloadShare / (sumStep * 1f);
                    // curStep counts from one in this branch, so step 2 of 3 at 50 percent gives 1
                    // * 10 + 0.5 * 10 = 15 on a maximum of 100.
                    progress = (curStep - 1) * stepShare + percent / 100f * stepShare;
                    owner.LbDownloadTitle.Text = global::RalreDor.Properties.Resources.bqVHTA0FYP() + curStep + global::RalreDor.Properties.Resources.QnFHUYmAXD() + sumStep + global::RalreDor.Properties.Resources.gmqHgj2EIE();
                }

                owner.SetProgress(progress);
                // Compares against the literal 100, not the bar maximum, so the finished text
                // appears only once the computed value reaches 100.
                if (progress >= 100f)
                {
                    owner.LbDownloadTitle.Text = global::RalreDor.Properties.Resources.tVqesEymir();
                }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime()
            {
            }
        }
    }
}
