using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit.Sdk;
using Timer = System.Windows.Forms.Timer;

namespace Parts.Tests.UIComponents
{
    /// <summary>
    /// Shows a control on a form and hands it window messages (keys, clicks, scrolling) the way the window
    /// system would.
    /// </summary>
    internal static class UiDriver
    {
        public const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_CHAR = 0x102, WM_HSCROLL = 0x114, WM_VSCROLL = 0x115,
            WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202, WM_LBUTTONDBLCLK = 0x203, MK_LBUTTON = 1;

        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        public static Form Host(Control control, int width = 300, int height = 300)
        {
            var form = new Form { ClientSize = new Size(width, height), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            form.Controls.Add(control);
            form.Show();
            form.Activate();
            Application.DoEvents();
            return form;
        }

        public static void Send(Control control, int msg, int wParam = 0, int lParam = 0)
        {
            WndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam) });
        }

        public static void Key(Control control, Keys key)
        {
            Send(control, WM_KEYDOWN, (int)key);
            Send(control, WM_KEYUP, (int)key);
        }

        /// <summary>
        /// Moves the mouse to a point of the control and clicks the left button there.
        /// </summary>
        public static void Click(Control control, int x, int y)
        {
            int point = x | (y << 16);
            Send(control, WM_MOUSEMOVE, 0, point);
            Send(control, WM_LBUTTONDOWN, MK_LBUTTON, point);
            Send(control, WM_LBUTTONUP, 0, point);
            Application.DoEvents();
        }

        public static void DoubleClick(Control control, int x, int y)
        {
            int point = x | (y << 16);
            Click(control, x, y);
            Send(control, WM_LBUTTONDBLCLK, MK_LBUTTON, point);
            Send(control, WM_LBUTTONUP, 0, point);
            Application.DoEvents();
        }

        /// <summary>
        /// Types each character into the control that has the focus at that moment.
        /// </summary>
        public static void Type(Form form, string text)
        {
            foreach (char c in text)
            {
                Send(Focused(form), WM_CHAR, c);
                Application.DoEvents();
            }
        }

        public static Control Focused(Control root)
        {
            if (root.Focused)
                return root;
            return root.Controls.Cast<Control>().Select(Focused).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// Until disposed, what a BackgroundWorker of this thread's windows reports comes back to this thread, as in
        /// the program. Mono's own context posts to the thread that made the first control of the process (a test
        /// may run a program's Main on a thread of its own, and the classes run in a random order): there the
        /// worker's end never reached the test's window. A control made meanwhile would put Mono's context back
        /// (AutoInstall), so that is off until then.
        /// </summary>
        public static IDisposable PostsToThisThread()
        {
            return new ThisThread();
        }

        private sealed class ThisThread : SynchronizationContext, IDisposable
        {
            private readonly SynchronizationContext previous = SynchronizationContext.Current;
            private readonly Control target = new Control();

            public ThisThread()
            {
                target.CreateControl();
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SetSynchronizationContext(this);
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                target.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                target.Invoke(d, state);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }

            public void Dispose()
            {
                WindowsFormsSynchronizationContext.AutoInstall = true;
                SetSynchronizationContext(previous);
                target.Dispose();
            }
        }

        /// <summary>
        /// Pumps the message loop until the condition holds or the time is up (generous: the machine may be loaded).
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        private static readonly List<Timer> watches = new List<Timer>();

        /// <summary>
        /// Calls act on each tick of a 30 ms timer of the window loop (it runs while a modal dialog blocks the
        /// test's code) until act returns true or the timer is disposed. A watch a test leaves running is
        /// disposed before the next test starts, so it never acts on another test's dialog.
        /// </summary>
        public static Timer Watch(Func<bool> act)
        {
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                // Stopped while act runs: a dialog act opens runs a loop of its own.
                timer.Stop();
                if (act())
                    timer.Dispose();
                else if (watches.Contains(timer))
                    timer.Start();
            };
            timer.Disposed += (s, e) => watches.Remove(timer);
            watches.Add(timer);
            timer.Start();
            return timer;
        }

        /// <summary>Acts on the next visible window of type T (that matches) once it shows, as the user would.</summary>
        public static void WhenShown<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            Watch(() =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form != null)
                    act(form);
                return form != null;
            });
        }

        public static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        /// <summary>Mono's own file dialog window.</summary>
        public static bool IsFileDialog(Form form)
        {
            return form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm";
        }

        /// <summary>
        /// Before each test: the watches and windows the last test left behind (alive when it ended and still
        /// after its class was disposed) go, so that none of them answers or stands in for this test's windows;
        /// what this test's class made in its constructor stays. Mono's file dialogs start in an empty folder of
        /// their own: they would start where the last one of any process left off (~/.mono/mwf_config); in a
        /// deleted test folder a dialog turns its Open or Save down with a message box, and among pictures (the
        /// temporary folder) its thumbnail maker can deadlock the Save. An exception in a window's message
        /// handling is written out, as a program's handler would: without a handler Mono ends the window loop
        /// (Application.Exit), which closes the windows of whatever test runs next.
        /// </summary>
        [AttributeUsage(AttributeTargets.Assembly)]
        public sealed class FreshStart : BeforeAfterTestAttribute
        {
            private static IDisposable[] leftovers = new IDisposable[0];

            [ThreadStatic]
            private static bool handled;

            public override void Before(MethodInfo test)
            {
                if (!handled)
                {
                    handled = true;
                    Application.ThreadException += (s, e) => Console.Error.WriteLine("Window message handling threw: " + e.Exception);
                }
                foreach (IDisposable leftover in leftovers)
                    leftover.Dispose();
                leftovers = new IDisposable[0];
                Type config = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
                config.GetMethod("RemoveClassValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[] { "FileDialog", "FileNames" });
                string start = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "parts-tests-dialogs")).FullName;
                config.GetMethod("SetValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[] { "FileDialog", "LastFolder", start });
            }

            public override void After(MethodInfo test)
            {
                leftovers = watches.Cast<IDisposable>().Concat(Application.OpenForms.Cast<Form>()).ToArray();
            }
        }
    }
}
