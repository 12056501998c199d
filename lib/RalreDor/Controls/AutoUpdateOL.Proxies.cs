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
    /// The proxy methods of AutoUpdateOL that its obfuscated pieces (WorkThread, FilesAndProgress,
    /// PanelSwitch, StatusView) call and that the first commit
    /// lacks: one-call wrappers like those of AutoUpdateOL.Wrappers.cs, each doing the call its callers and the
    /// matching code of AutoUpdate show. The status texts, date formats and icons they fetched sat in the
    /// obfuscated Resources entries, a hidden table: those return no text and no image.
    /// </summary>
    public partial class AutoUpdateOL : Form
    {
        #region lost proxy methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string CFiF3EojQmhM5WI1Iq4(int a) {
            return RalreDor.UpdaterStrings.Get(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string QiI3L40igbH5tphecjv(int a) {
            return RalreDor.UpdaterStrings.Get(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UpdateInfoSys dB1A16oqPULHi29jFBA() {
            return UpdateInfoSys.Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string dWPrOtoUMyqI2Bv8WVO() {
            return Application.StartupPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string J7su1t0hViyJ0AKmkQp(string a, string e, string m, long n, string[] p) {
            return InfoArrange.GetArrangeUpdateInfo(a, e, m, n, p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string hfLVXF0dNA2EGIfx5v0(int a) {
            return InfoArrange.GetSplitLine(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MxwqJG0578CuLAPB54o() {
            return Encoding.UTF8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] OPfZNY0RpFdKgMtVDlC(object a, object e) {
            return ((Encoding)a).GetBytes((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string tUSKQdokEht6imitCh3(object a, object e) {
            return string.Concat(a, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string pgWIghoAQ4xxEXFcqIX(object a, object e, object m) {
            return string.Concat(a, e, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string iE3mvSogHAqXAh3P6Ua(object a, object e, object m, object n) {
            return string.Concat(a, e, m, n);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object z0THRC0BRap7dHe068K(object a) {
            return string.Concat((string[])a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string eOJZV1ol1eE7e7tJ1vI(object a) {
            return ((string)a).ToLower();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string c312e50sgGkoEQUooYP(object a, object e, object m) {
            return ((string)a).Replace((string)e, (string)m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool rqivZM4oBK4g4lR3Oqv(object a, object e) {
            return ((string)a).Contains((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool F0iukW0QZrUMCZ6srrB(object a, object e) {
            return ((string)a).StartsWith((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool atHwdQoPn8vtoA7FErZ(object a, object e) {
            return (string)a != (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool crFjuXoEwyDopwYhwrC(object a, object e) {
            return (string)a == (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string rg9yw60wPVWD4BI6bXv(object a) {
            return Path.GetDirectoryName((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string vpafXE0XyFqR0aZpNan(object a, object e) {
            return Path.ChangeExtension((string)a, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool wvTqNBoXAB3J9mMENqK(object a) {
            return File.Exists((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string[] UVSJ0L0KQwtfQBOiVc1(object a) {
            return InfoDetection.GetFileList((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool dl4tCR0LjFOROF3GtvW(object a) {
            return InfoArrange.IsUpdateFile((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AHGniO062nqnfVqLVTc(object a, object e) {
            GenFileProcess.CopyFile((string)a, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void uOl2sx0lt7vjCV5NpKD(object a, object e) {
            GenFileProcess.CopyDirectory((string)a, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void maafEM0EwnIqPB2dC8o(object a) {
            GenFileProcess.DeleteFolder((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void s8AWsf0knMsNiTnmgRt(object a) {
            GenFileProcess.DeleteFolder1((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GA3Hg70ALgdUug6LaI8(object a, object e) {
            PKGCompressor.GenerateZipFileFromFolder((string)a, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void YGFxWn00bXGoEv2Ksop(Exception a) {
            ErrorLogProvider.WriteLog(a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void dVM70XoQ2ElWnEbtB0j(object a, bool e) {
            ((Control)a).Visible = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WTKDG7on5sDLsgYVpYX(object a, bool e) {
            ((Control)a).Enabled = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void bw8NfdosDuu72IFDFFw(object a, object e) {
            ((Control)a).Text = (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object XeA9024Mh5ijPwyUjCp(object a) {
            return ((Control)a).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void qBvJtT0etjSr2RREOTs(object a, object e) {
            ((Control)a).Tag = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void rEyM7Oo803OOThPh8fs(object a, object e) {
            ((PictureBox)a).Image = (Image)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void g0xrL90zHGFYdCHOHvC(object a, BorderStyle e) {
            ((TextBoxBase)a).BorderStyle = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void cdwIdA4OfpvBeagql66(object a, ScrollBars e) {
            ((TextBox)a).ScrollBars = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Pwt7bj08uVEkqKBsxZQ(object a) {
            return ((TextBoxBase)a).TextLength;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int KLv2gd0nvo0v1DiKM1m(object a, int e) {
            return ((TextBoxBase)a).GetLineFromCharIndex(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object e10x8g4pPGva9rqexEN(object a) {
            return ((Timer)a).Tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void vxMUG7ozWjiFS1Rt3kN(object a, object e) {
            ((Timer)a).Tag = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void YxhI554CgVoYPcTHGPd(object a) {
            ((Timer)a).Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GLCbJcoTW1CuDT2WnhO(object a) {
            ((IDisposable)a).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AL0QdloKvIZZu084pMJ(object a) {
            MessageBox.Show((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool qbR3ZQotwfBge8xwWMA(object a) {
            return !((Control)a).IsHandleCreated;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void q7eQADofZBvXRvuT5Jd(object a, object e) {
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
        private void fBGfMxsFlG()
        {
            _thread = null;
            CheckTimer.Tag = CloseTimerAction.Execute;
            Invoke(new EventHandler(OnStartTimer));
        }
    }
}
