/*
 * Gives the AutoUpdateOL form a set of static one-line helpers and three small nested classes that
 * carry state for updating the form's labels and progress. Each helper takes its targets as
 * object, casts them to the needed Windows Forms, resource, patch-list or utility type, and
 * performs a single property set, event subscription or call. Every helper is marked NoInlining,
 * so each use stays a real call, and a target of the wrong type fails with InvalidCastException at
 * the cast. The nested classes hold an owner reference and the values to show; their handlers have
 * the System.EventHandler signature and write those values into the owner's controls or pass them
 * to its progress methods.
 */
namespace RalreDor.Controls
{
    using RalreDor.DataStruct;
    using RalreDor.DataStruct.Patch;
    using RalreDor.Function;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    public partial class AutoUpdateOL : Form
    {
        #region proxy methods
        /// <summary>
        /// BeginInit opens an initialization bracket on an ISupportInitialize component so it can
        /// defer work until its properties are set; each call should be matched by one
        /// EndInitControl on the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginInitControl(object a) {
            ((System.ComponentModel.ISupportInitialize)(a)).BeginInit();
        }

        /// <summary>
        /// Stops layout logic on the control until ResumeControlLayout is called on it; nested
        /// suspends need a matching number of resumes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendControlLayout(object a) {
            ((System.Windows.Forms.Control)(a)).SuspendLayout();
        }

        /// <summary>
        /// Performs the same operation as SuspendControlLayout, and is paired with
        /// ResumeFormLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuspendFormLayout(object a) {
            ((System.Windows.Forms.Control)(a)).SuspendLayout();
        }

        /// <summary>
        /// ComponentResourceManager.ApplyResources looks up resources keyed by the name m and
        /// assigns them to the matching properties of e.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyControlResources(object a, object e, object m) {
            ((System.ComponentModel.ComponentResourceManager)(a)).ApplyResources(e, ((string)(m)));
        }

        /// <summary>
        /// SystemColors.Window follows the user's current system colors rather than being a fixed
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetWindowColor() {
            return System.Drawing.SystemColors.Window;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackColor(object a, System.Drawing.Color e) {
            ((System.Windows.Forms.Control)(a)).BackColor = e;
        }

        /// <summary>
        /// Returns whatever the resource accessor produces, typed as object; SetButtonImage casts
        /// it to Image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetButtonImage() {
            return RalreDor.Properties.Resources.uByrDI7HdW();
        }

        /// <summary>
        /// A null image removes the picture from the button; any non-Image object fails at the
        /// cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImage(object a, object e) {
            ((System.Windows.Forms.ButtonBase)(a)).Image = ((System.Drawing.Image)(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object e) {
            ((System.Windows.Forms.Control)(a)).Name = ((string)(e));
        }

        /// <summary>
        /// ResourceManager.GetString returns null when no resource has the given name, so callers
        /// can receive null here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object a, object e) {
            return ((System.Resources.ResourceManager)(a)).GetString(((string)(e)));
        }

        /// <summary>
        /// Binds the text to the control within this ToolTip component; calling it again for the
        /// same control replaces the earlier text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolTipText(object a, object e, object m) {
            ((System.Windows.Forms.ToolTip)(a)).SetToolTip(((System.Windows.Forms.Control)(e)), ((string)(m)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseVisualStyleBackColor(object a, bool e) {
            ((System.Windows.Forms.ButtonBase)(a)).UseVisualStyleBackColor = e;
        }

        /// <summary>
        /// Each call adds one more subscription, so registering the same delegate twice makes it
        /// run twice per click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddClickHandler(object a, object e) {
            ((System.Windows.Forms.Control)(a)).Click += ((System.EventHandler)(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object a, bool e) {
            ((System.Windows.Forms.PictureBox)(a)).TabStop = e;
        }

        /// <summary>
        /// The handler receives a PaintEventArgs whose Graphics is valid only during that paint
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPaintHandler(object a, object e) {
            ((System.Windows.Forms.Control)(a)).Paint += ((System.Windows.Forms.PaintEventHandler)(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseLeaveHandler(object a, object e) {
            ((System.Windows.Forms.Control)(a)).MouseLeave += ((System.EventHandler)(e));
        }

        /// <summary>
        /// Performs the same MouseMove subscription as AddMouseMoveHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlMouseMoveHandler(object a, object e) {
            ((System.Windows.Forms.Control)(a)).MouseMove += ((System.Windows.Forms.MouseEventHandler)(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetControlTextColor() {
            return System.Drawing.SystemColors.ControlText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object a, System.Drawing.Color e) {
            ((System.Windows.Forms.Control)(a)).ForeColor = e;
        }

        /// <summary>
        /// Returns the live ControlCollection rather than a copy, so AddChildControl on the result
        /// changes the control's children directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildControls(object a) {
            return ((System.Windows.Forms.Control)(a)).Controls;
        }

        /// <summary>
        /// Adding a control that already has a parent moves it out of that parent's collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddChildControl(object a, object e) {
            ((System.Windows.Forms.Control.ControlCollection)(a)).Add(((System.Windows.Forms.Control)(e)));
        }

        /// <summary>
        /// A read-only text box still allows its text to be selected and copied, but not edited.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReadOnly(object a, bool e) {
            ((System.Windows.Forms.TextBoxBase)(a)).ReadOnly = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBlackColor() {
            return System.Drawing.Color.Black;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActiveLinkColor(object a, System.Drawing.Color e) {
            ((System.Windows.Forms.LinkLabel)(a)).ActiveLinkColor = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetDarkSlateGrayColor() {
            return System.Drawing.Color.DarkSlateGray;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkColor(object a, System.Drawing.Color e) {
            ((System.Windows.Forms.LinkLabel)(a)).LinkColor = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkLabelTabStop(object a, bool e) {
            ((System.Windows.Forms.LinkLabel)(a)).TabStop = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinkClickedHandler(object a, object e) {
            ((System.Windows.Forms.LinkLabel)(a)).LinkClicked += ((System.Windows.Forms.LinkLabelLinkClickedEventHandler)(e));
        }

        /// <summary>
        /// Interval is in milliseconds and must be greater than zero, otherwise the setter throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerInterval(object a, int e) {
            ((System.Windows.Forms.Timer)(a)).Interval = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTimerTickHandler(object a, object e) {
            ((System.Windows.Forms.Timer)(a)).Tick += ((System.EventHandler)(e));
        }

        /// <summary>
        /// Step is the amount that PerformStep adds to the bar's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProgressStep(object a, int e) {
            ((System.Windows.Forms.ProgressBar)(a)).Step = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode e) {
            ((System.Windows.Forms.ContainerControl)(a)).AutoScaleMode = e;
        }

        /// <summary>
        /// Returns the same live collection as GetChildControls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormControls(object a) {
            return ((System.Windows.Forms.Control)(a)).Controls;
        }

        /// <summary>
        /// DoubleBuffered is protected on Control, so it can be set only through the AutoUpdateOL
        /// type from inside this class; any other form fails at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDoubleBuffered(object a, bool e) {
            ((AutoUpdateOL)(a)).DoubleBuffered = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object a, System.Windows.Forms.FormBorderStyle e) {
            ((System.Windows.Forms.Form)(a)).FormBorderStyle = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object a, bool e) {
            ((System.Windows.Forms.Form)(a)).MaximizeBox = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinimizeBox(object a, bool e) {
            ((System.Windows.Forms.Form)(a)).MinimizeBox = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormName(object a, object e) {
            ((System.Windows.Forms.Control)(a)).Name = ((string)(e));
        }

        /// <summary>
        /// Handlers receive FormClosingEventArgs and can stop the close by setting Cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormClosingHandler(object a, object e) {
            ((System.Windows.Forms.Form)(a)).FormClosing += ((System.Windows.Forms.FormClosingEventHandler)(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object a, object e) {
            ((System.Windows.Forms.Form)(a)).Load += ((System.EventHandler)(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseDownHandler(object a, object e) {
            ((System.Windows.Forms.Control)(a)).MouseDown += ((System.Windows.Forms.MouseEventHandler)(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseMoveHandler(object a, object e) {
            ((System.Windows.Forms.Control)(a)).MouseMove += ((System.Windows.Forms.MouseEventHandler)(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseUpHandler(object a, object e) {
            ((System.Windows.Forms.Control)(a)).MouseUp += ((System.Windows.Forms.MouseEventHandler)(e));
        }

        /// <summary>
        /// Closes the bracket opened by BeginInitControl on the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitControl(object a) {
            ((System.ComponentModel.ISupportInitialize)(a)).EndInit();
        }

        /// <summary>
        /// With e true, ResumeLayout also runs any layout that was requested while layout was
        /// suspended; with false that work waits for PerformControlLayout or a later layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool e) {
            ((System.Windows.Forms.Control)(a)).ResumeLayout(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a) {
            ((System.Windows.Forms.Control)(a)).PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object a, bool e) {
            ((System.Windows.Forms.Control)(a)).ResumeLayout(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object a) {
            ((System.Windows.Forms.Control)(a)).PerformLayout();
        }

        /// <summary>
        /// Empties the list in place, so every holder of the same list instance sees it empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearPatchInfos(object a) {
            ((System.Collections.Generic.List<RalreDor.DataStruct.PatchInfo>)(a)).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNetworkConnected() {
            return RalreDor.Function.WebGetter.IsConnected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpgradeRootUrl(object a) {
            return ((RalreDor.DataStruct.UpdateInfoSys)(a)).UpgradeRootUrl;
        }

        /// <summary>
        /// Both strings are passed to WebGetter in the order given, and the bool result is
        /// WebGetter's own outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DownloadByWebClient(object a, object e) {
            return RalreDor.Function.WebGetter.DownloadFileByWebClient(((string)(a)), ((string)(e)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPatchListFilePath(object a, object e) {
            ((RalreDor.DataStruct.Patch.PatchList)(a)).FilePath = ((string)(e));
        }

        /// <summary>
        /// Searches the PatchList for the entry matching the given string, returning a MasterNode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RalreDor.DataStruct.Patch.MasterNode FindBaseNodes(object a, object e) {
            return ((RalreDor.DataStruct.Patch.PatchList)(a)).FindBaseNodesInfo(((string)(e)));
        }

        /// <summary>
        /// Performs the same kind of lookup as FindBaseNodes, but through FindPatchNodeInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RalreDor.DataStruct.Patch.MasterNode FindPatchNodes(object a, object e) {
            return ((RalreDor.DataStruct.Patch.PatchList)(a)).FindPatchNodeInfo(((string)(e)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSubNodeCount(object a) {
            return ((System.Collections.Generic.List<RalreDor.DataStruct.Patch.SubNode>)(a)).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetParentNodeCount(object a) {
            return ((System.Collections.Generic.List<RalreDor.DataStruct.Patch.ParentNode>)(a)).Count;
        }

        /// <summary>
        /// Passes the node and the two strings unchanged to InfoArrange.JudgeUsablePatch1 and
        /// returns its verdict.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsUsablePatch(RalreDor.DataStruct.Patch.ParentNode node, object a, object e) {
            return RalreDor.Function.InfoArrange.JudgeUsablePatch1(node, ((string)(a)), ((string)(e)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RalreDor.DataStruct.PatchInfo GetPatchInfo(RalreDor.DataStruct.Patch.ParentNode node) {
            return RalreDor.Function.InfoArrange.GetPatchInfoByParentNode(node);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPatchInfoCount(object a) {
            return ((System.Collections.Generic.List<RalreDor.DataStruct.PatchInfo>)(a)).Count;
        }

        /// <summary>
        /// Provides a second download route, with the same argument shape as DownloadByWebClient
        /// but going through DownloadFileByHttpWeb.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DownloadByHttpWeb(object a, object e) {
            return RalreDor.Function.WebGetter.DownloadFileByHttpWeb(((string)(a)), ((string)(e)));
        }

        /// <summary>
        /// The blockletter flag is forwarded unchanged to the hashing routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileSha1(object a, bool blockletter) {
            return RalreDor.Function.DataValidation.GetSHA1HashFromFile(((string)(a)), blockletter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object a) {
            return ((string)(a)).Length;
        }

        /// <summary>
        /// Substring takes a start index and a length; for "abcdef" with 2 and 3 it gives "cde". It
        /// throws ArgumentOutOfRangeException if e plus m exceeds the length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubstring(object a, int e, int m) {
            return ((string)(a)).Substring(e, m);
        }

        /// <summary>
        /// ToArray copies the list into a new array, so later changes to the list don't alter the
        /// returned array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PatchInfosToArray(object a) {
            return ((System.Collections.Generic.List<RalreDor.DataStruct.PatchInfo>)(a)).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPatchOrder(object a) {
            // The argument must be a PatchInfo[], such as the one PatchInfosToArray returns; a
            // List fails at the cast.
            return RalreDor.Function.InfoArrange.GetPatchOrderList(((RalreDor.DataStruct.PatchInfo[])(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UnzipPackage(object a, object e) {
            RalreDor.Function.PKGCompressor.UnzipFile(((string)(a)), ((string)(e)));
        }
        #endregion

        /// <summary>
        /// Pairs a message with the form so that ShowInfo, which matches the EventHandler
        /// signature, can later copy the message into LbUpdateInfo.
        /// </summary>
        private sealed class InfoUpdater
        {
            public AutoUpdateOL owner;
            public string info;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public InfoUpdater()
            {
                InitializeRuntime();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ShowInfo(object sender, System.EventArgs e)
            {
                // owner must be assigned before this runs, otherwise reading LbUpdateInfo throws
                // NullReferenceException.
                SetControlText(owner.LbUpdateInfo, info);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime() {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetControlText(object a, object e) {
                ((System.Windows.Forms.Control)(a)).Text = ((string)(e));
            }
        }

        /// <summary>
        /// Pairs a percentage with the form so that ShowPercent, an EventHandler-shaped method, can
        /// later hand it to the form.
        /// </summary>
        private sealed class ProgressUpdater
        {
            public AutoUpdateOL owner;
            public float percent;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ProgressUpdater()
            {
                InitializeRuntime();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ShowPercent(object sender, System.EventArgs e)
            {
                // The stored value is passed as-is; any scaling is left to SetProgress.
                owner.SetProgress(percent);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime() {
            }
        }

        private sealed partial class DownloadProgressUpdater
        {
            /// <summary>
            /// This name is matched against each PatchInfo FileName to find which patch is
            /// downloading.
            /// </summary>
            public string fileName;
            /// <summary>
            /// This is the total byte size of the current file and the divisor for its completed
            /// fraction.
            /// </summary>
            public long summaryBytes;
            /// <summary>
            /// This holds the bytes of the current file received so far, scaled by the same unit as
            /// summaryBytes when displayed.
            /// </summary>
            public long downloadedBytes;
            public AutoUpdateOL owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DownloadProgressUpdater()
            {
                InitializeRuntime();
            }

            /// <summary>
            /// Builds a status line made of the patch position and the downloaded and total sizes
            /// in a unit chosen by file size. It writes that line to LbDownloadTitle and gives the
            /// form an overall progress value in which each patch takes an equal share.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ShowDownloadProgress(object sender, System.EventArgs e)
            {
                // This stays 0 when no patch name matches fileName.
                int currentIndex = 0;
                int patchCount = GetPatchCount(((UpdateInfoSys)(GetUpdateInfo())).PatchInfos);
                float totalSize = 0f;
                for (int i = 0; i < patchCount; i++)
                {
                    // The position shown is 1-based, so a match at i = 2 gives currentIndex 3; the
                    // loop stops at the first match.
                    if (TextEquals(((UpdateInfoSys)(GetUpdateInfo())).PatchInfos[i].FileName, fileName))
                    {
                        currentIndex = i + 1;
                        break;
                    }
                }

                // Joins currentIndex and patchCount with the fixed text pieces to form the prefix
                // of the status line.
                string text = (string)(ConcatObjects(new object[] { rPuxnPjLhFry03Z0rhM(), (object)currentIndex, VZe7Kljks4W4nkGkkEa(), (object)patchCount, W0LC0hj6yhp3bkmmqdl() }));

                // The unit is chosen from summaryBytes alone, and downloadedBytes is divided by
                // the same factor so both numbers share that unit. For example, 3,221,225,472
                // total bytes is above 1,073,741,824, giving totalSize 3, and 1,610,612,736
                // downloaded bytes shows as 1.5 before formatting.
                if (this.summaryBytes > 1024 * 1024 * 1024L)
                {
                    totalSize = this.summaryBytes / 1024f / 1024f / 1024f;
                    text = (string)(ConcatTextArray(new string[] { text, (downloadedBytes / 1024f / 1024f / 1024f).ToString((string)(GetUpdaterString(6258))), (string)(GetUpdaterString(1362)), totalSize.ToString((string)(GetUpdaterString(6258))), (string)(GetUpdaterString(6270)) }));
                }
                else if (this.summaryBytes < 1024 * 1024 * 1024L && this.summaryBytes > 1024 * 1024L)
                {
                    // In this branch, 5,242,880 total bytes is divided twice by 1024 and gives 5.
                    totalSize = summaryBytes / 1024f / 1024f;
                    text = (string)(ConcatTextArray(new string[] { text, (downloadedBytes / 1024f / 1024f).ToString((string)(GetUpdaterString(6258))), (string)(GetUpdaterString(1362)), totalSize.ToString((string)(GetUpdaterString(6258))), (string)(GetUpdaterString(6278)) }));
                }
                else if (this.summaryBytes < 1024 * 1024L && this.summaryBytes > 1024L)
                {
                    // In this branch, 2,048 total bytes gives 2.
                    totalSize = this.summaryBytes / 1024f;
                    text = (string)(ConcatTextArray(new string[] { text, (downloadedBytes / 1024f).ToString((string)(GetUpdaterString(6258))), (string)(GetUpdaterString(1362)), totalSize.ToString((string)(GetUpdaterString(6258))), (string)(GetUpdaterString(6286)) }));
                }
                else
                {
                    // No scaling is applied here, and both numbers use a different format string
                    // from the scaled branches.
                    totalSize = this.summaryBytes;
                    text = (string)(ConcatTextArray(new string[] { text, this.downloadedBytes.ToString((string)(GetUpdaterString(6078))), (string)(GetUpdaterString(1362)), totalSize.ToString((string)(GetUpdaterString(6078))), (string)(GetUpdaterString(6294)) }));
                }

                // The label is written before the progress value is computed, so the text updates
                // even if the later steps produce an odd value.
                SetControlText(owner.LbDownloadTitle, text);

                float progress = 0f;
                // Each patch gets an equal share of the value read from owner.PbDownload, however
                // large the file is. For example, with 100 and 4 patches each file is worth 25.
                float stepPerPatch = GetProgressMaximum(owner.PbDownload) / (patchCount * 1f);
                // Multiplying by 1f forces float division; two longs would divide as integers and
                // give 0 until the file finished. For example, 50 of 200 bytes gives 0.25.
                float fileRatio = downloadedBytes / (summaryBytes * 1f);
                // Finished patches count as full shares, plus the fraction of the current one.
                // With a value of 100, 4 patches, currentIndex 3 and a ratio of 0.25, the result
                // is 2 * 25 + 0.25 * 25 = 56.25.
                progress = (currentIndex - 1) * stepPerPatch + fileRatio * stepPerPatch;
                owner.UpdateProgress(progress);

                // This holds only when the last patch in the list is the one reporting and its
                // bytes are all received.
                if (currentIndex == patchCount && downloadedBytes == summaryBytes)
                {
                    SetControlText(owner.LbDownloadTitle, FR5iAZj8C7X9de1cXe1());
                    // A fixed 100 is passed here rather than the value read from PbDownload.
                    owner.UpdateProgress(100f);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeRuntime() {
            }
        }
    }
}
