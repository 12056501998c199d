using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using RalreDor.DataStruct;
using RalreDor.Function;

namespace RalreDor.Controls
{
    /// <summary>
    /// The proxy methods of AutoUpdateOL that its obfuscated pieces (WorkThread, FilesAndProgress, PanelSwitch,
    /// StatusView) call and that the first commit lacks: one-call wrappers like those of AutoUpdateOL.Wrappers.cs,
    /// each doing the call its callers and the matching code of AutoUpdate show. The status texts, date formats and icons they fetched sat in the
    /// obfuscated Resources entries, a hidden table: those return no text and no image.
    /// </summary>
    public partial class AutoUpdateOL : Form
    {
        #region lost proxy methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetUpdaterString(int a) {
            return RalreDor.UpdaterStrings.Get(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string QiI3L40igbH5tphecjv(int a) {
            return RalreDor.UpdaterStrings.Get(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UpdateInfoSys GetUpdateInfo() {
            return UpdateInfoSys.Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetStartupPath() {
            return Application.StartupPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetArrangeUpdateInfo(string a, string e, string m, long n, string[] p) {
            return InfoArrange.GetArrangeUpdateInfo(a, e, m, n, p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSplitLine(int a) {
            return InfoArrange.GetSplitLine(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUtf8Encoding() {
            return Encoding.UTF8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] GetTextBytes(object a, object e) {
            return ((Encoding)a).GetBytes((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ConcatTexts(object a, object e) {
            return string.Concat(a, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ConcatTexts(object a, object e, object m) {
            return string.Concat(a, e, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ConcatTexts(object a, object e, object m, object n) {
            return string.Concat(a, e, m, n);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTextArray(object a) {
            return string.Concat((string[])a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ToLowerText(object a) {
            return ((string)a).ToLower();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ReplaceText(object a, object e, object m) {
            return ((string)a).Replace((string)e, (string)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsText(object a, object e) {
            return ((string)a).Contains((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWithText(object a, object e) {
            return ((string)a).StartsWith((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextDiffers(object a, object e) {
            return (string)a != (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object a, object e) {
            return (string)a == (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDirectoryName(object a) {
            return Path.GetDirectoryName((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ChangeExtension(object a, object e) {
            return Path.ChangeExtension((string)a, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object a) {
            return File.Exists((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string[] GetFileList(object a) {
            return InfoDetection.GetFileList((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsUpdateFile(object a) {
            return InfoArrange.IsUpdateFile((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyFile(object a, object e) {
            GenFileProcess.CopyFile((string)a, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyDirectory(object a, object e) {
            GenFileProcess.CopyDirectory((string)a, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFolder(object a) {
            GenFileProcess.DeleteFolder((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteFolder1(object a) {
            GenFileProcess.DeleteFolder1((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GenerateZipFileFromFolder(object a, object e) {
            PKGCompressor.GenerateZipFileFromFolder((string)a, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteErrorLog(Exception a) {
            ErrorLogProvider.WriteLog(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object a, bool e) {
            ((Control)a).Visible = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object a, bool e) {
            ((Control)a).Enabled = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlText(object a, object e) {
            ((Control)a).Text = (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object a) {
            return ((Control)a).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTag(object a, object e) {
            ((Control)a).Tag = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureImage(object a, object e) {
            ((PictureBox)a).Image = (Image)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTextBorderStyle(object a, BorderStyle e) {
            ((TextBoxBase)a).BorderStyle = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScrollBars(object a, ScrollBars e) {
            ((TextBox)a).ScrollBars = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTextLength(object a) {
            return ((TextBoxBase)a).TextLength;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLineFromCharIndex(object a, int e) {
            return ((TextBoxBase)a).GetLineFromCharIndex(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTimerTag(object a) {
            return ((Timer)a).Tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerTag(object a, object e) {
            ((Timer)a).Tag = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StopTimer(object a) {
            ((Timer)a).Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a) {
            ((IDisposable)a).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowMessage(object a) {
            MessageBox.Show((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsHandleNotCreated(object a) {
            return !((Control)a).IsHandleCreated;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormLoadHandler(object a, object e) {
            ((Form)a).Load += (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string hUXek10SSwxwMPvaf9O() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string LFgZ7x0tMJbvbFUkDkF() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string pqVSvj07VsHjrZmrZfR() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string CBPoLc0phW8oTaaCOtV() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string vPA7tj0CTNrd83GwXYq() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string rXUsKZ0y2Cc1F9U7ClL() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string DB43Lk0P8EtDXchGMlF() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string QLWoVe0T5rpVTFajvJU() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string LYL5U20rNJuI1Ko3tUT() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string cypJeO4Hi83xU368AdX() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string YvI9Zx42oW6qb9dgcOd() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Kk54Hx4e6LAJV0luf8q() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ae45854a1RsWMZvYehQ() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ocUkcb4NxVTJ53OHELr() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string TeRJ8c4bhmXxIvLNsVy() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string XIFeLg4mOQQjRl8MM4t() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string e2699649CiI85QToHcf() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string sTMx5s4UJuwlurU6EHJ() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string EaIAYy4j8yU7QGO6dsB() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string EfWojv4hdQUZpKWF6pf() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string t9ZTd90aUdsB0u4qSjK() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string UP0kUe4qOtykbt47EuH() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string S8TglD4g2bfMDv9xxRq() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string WshXrH4Suro12HSuCpa() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string gJGX4x4igET5RYSxXAI() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string JcQdpj404fvAuSIodD7() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string mQB4XC44vEytEgwSwAc() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string U9OdNx4cum5CWnCqntk() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string PftMZs4usl5ccNmDFkA() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string scidtu0Ya2Gc9HNNTgh() {
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Image wn48Td4xkcUGGbffwFC() {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Image r4oBKR4JIlKKbkoEAD5() {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Image eZ2yHi4W4sX2F0XdCho() {
            return null;
        }
        #endregion

        /// <summary>
        /// Called by the download worker once the patches are checked and the product is closed: the
        /// check timer's next tick (on the form's thread) starts the install worker. The download worker
        /// ends by itself after showing the status, so the install start must not abort it on the way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueInstall()
        {
            _thread = null;
            CheckTimer.Tag = CloseTimerAction.Execute;
            Invoke(new EventHandler(OnStartTimer));
        }
    }
}
