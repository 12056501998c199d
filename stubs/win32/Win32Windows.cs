/*
 * Managed half of the Win32 stand-in (stubs/win32/win32stub.c) under Mono on Linux: Mono's windows are not
 * Win32 windows, so user32 SendMessage, PostMessage and SetParent aimed at a window of this process are
 * handed to Mono's own window system here. Built into Parts (Win32Stub.targets), which registers the handler
 * with the native library when it loads.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Win32Stub
{
    internal static class Win32Windows
    {
        private const int ToSend = 0, ToPost = 1, ToParent = 2;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void Handler(int how, IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, out IntPtr result);

        [DllImport("libwin32stub.so")]
        private static extern void Win32StubWindows(Handler handler);

        // Held here for as long as the library may call it.
        private static readonly Handler handler = Deliver;

        [ModuleInitializer]
        internal static void Register()
        {
            Win32StubWindows(handler);
        }

        /// <summary>
        /// Hands a message or a new parent to <paramref name="hwnd"/> when it is a managed window of this
        /// process. For SetParent, wParam is the parent, which must be one too.
        /// </summary>
        private static void Deliver(int how, IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, out IntPtr result)
        {
            result = IntPtr.Zero;
            Control window = Control.FromHandle(hwnd);
            if (window == null || how == ToParent && Control.FromHandle(wParam) == null)
                return;
            switch (how)
            {
                case ToSend:
                    // As on Windows, a message sent from another thread is handled on the window's own thread
                    // while the sender waits for the result.
                    Func<IntPtr> send = () => (IntPtr)XplatUI("SendMessage", hwnd, Msg(msg), wParam, lParam);
                    result = window.InvokeRequired ? (IntPtr)window.Invoke(send) : send();
                    break;
                case ToPost:
                    XplatUI("PostMessage", hwnd, Msg(msg), wParam, lParam);
                    break;
                case ToParent:
                    XplatUI("SetParent", hwnd, wParam);
                    break;
            }
        }

        // Mono's internal System.Windows.Forms.XplatUI: the window system its controls themselves go through.
        private static object XplatUI(string method, params object[] args)
        {
            return typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI")
                .GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null)
                .Invoke(null, args);
        }

        private static object Msg(int msg)
        {
            return Enum.ToObject(typeof(Control).Assembly.GetType("System.Windows.Forms.Msg"), msg);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    // The compiler's module initializer, which .NET Framework 4.8 does not declare.
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
