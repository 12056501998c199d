using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using WindowsAPI;
using Xunit;

namespace Parts.Tests.WindowsAPI
{
    // user32 messages and SetParent aimed at the program's own windows, as the sub-window containers, the
    // sounder windows and the survey container use them.
    public class OwnWindowMessageTests
    {
        private class OwnerForm : Form
        {
            // WM_HOTKEY, the sub-window closed message and ComDebug's language message.
            private static readonly int[] Watched = { 0x312, 0x720, 0x6BC };
            public readonly List<(int Msg, int WParam, int LParam, int Thread)> Seen = new List<(int, int, int, int)>();

            protected override void WndProc(ref Message m)
            {
                if (Array.IndexOf(Watched, m.Msg) >= 0)
                {
                    Seen.Add((m.Msg, m.WParam.ToInt32(), m.LParam.ToInt32(), Thread.CurrentThread.ManagedThreadId));
                    m.Result = (IntPtr)(m.Msg + 1);
                    return;
                }
                base.WndProc(ref m);
            }
        }

        // user32 SetParent as SounderMain's sounder forms and SounderSurvey's container import it; this assembly has no dllmap,
        // so it names the stand-in itself.
        [DllImport("libwin32stub.so")]
        private static extern IntPtr SetParent(IntPtr Child, IntPtr Parent);

        private static OwnerForm Show()
        {
            var form = new OwnerForm { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(400, 300) };
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void AClosedSubWindowTellsItsOwnerThroughSendMessage()
        {
            using (var owner = Show())
            {
                int result = WinAPI.SendMessage(owner.Handle, 0x720, 7, -1);

                Assert.Equal(new[] { (0x720, 7, -1, Thread.CurrentThread.ManagedThreadId) }, owner.Seen);
                Assert.Equal(0x721, result);
            }
        }

        [Fact]
        public void APostedMessageWaitsForTheOwnersLoop()
        {
            using (var owner = Show())
            {
                Assert.Equal(1, WinAPI.PostMessage(owner.Handle, 1724, 0, 0));
                Assert.Empty(owner.Seen);

                Application.DoEvents();

                Assert.Equal(new[] { (1724, 0, 0, Thread.CurrentThread.ManagedThreadId) }, owner.Seen);
            }
        }

        [Fact]
        public void AHotKeySentFromTheSounderThreadIsHandledOnTheSurveyWindowsThread()
        {
            using (var survey = Show())
            {
                int result = 0;
                var sounder = new Thread(() => result = WinAPI.SendMessage(survey.Handle, 0x312, 101, 0));
                sounder.Start();
                while (sounder.IsAlive)
                    Application.DoEvents();

                Assert.Equal(new[] { (0x312, 101, 0, Thread.CurrentThread.ManagedThreadId) }, survey.Seen);
                Assert.Equal(0x313, result);
            }
        }

        [Fact]
        public void SetParentEmbedsASubFormInAPanel()
        {
            using (var container = Show())
            {
                var panel = new Panel { Location = new Point(50, 40), Size = new Size(200, 150) };
                container.Controls.Add(panel);
                var sounder = new Form { FormBorderStyle = FormBorderStyle.None, TopLevel = false, Location = new Point(10, 20), Size = new Size(100, 80) };

                SetParent(sounder.Handle, panel.Handle);
                sounder.Show();
                Application.DoEvents();

                Point inPanel = panel.PointToScreen(new Point(10, 20));
                Assert.Equal(inPanel, sounder.PointToScreen(Point.Empty));
                sounder.Dispose();
            }
        }
    }
}
