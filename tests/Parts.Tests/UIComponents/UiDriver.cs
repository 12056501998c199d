using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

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
        /// Pumps the message loop until the condition holds or the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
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
    }
}
