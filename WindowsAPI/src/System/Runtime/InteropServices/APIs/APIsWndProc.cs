/*
 * Declares user32 imports for replacing a window's procedure. The SetWindowLong overloads install
 * a managed delegate or a raw pointer and return the previous value. Callers can later pass that
 * value to CallWindowProc to forward messages, or use DefWindowProc for default handling.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System.Runtime.InteropServices.APIs
{
    public class APIsWndProc
    {
        public delegate int WndProc(System.IntPtr hWnd, int Msg, System.IntPtr WParam, System.IntPtr LParam);
        /// <summary>
        /// The window does not keep a delegate passed to native code alive, so the caller must hold
        /// a reference to it for as long as it stays installed.
        /// </summary>
        public delegate int GetWndProc(System.IntPtr hWnd, int Msg, System.IntPtr WParam, System.IntPtr LParam);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern System.IntPtr SetWindowLong(System.IntPtr window, int index, WndProc value);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern System.IntPtr SetWindowLong32(System.IntPtr window, int index, GetWndProc value);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
        private static extern System.IntPtr SetWindowLongPtr64(System.IntPtr window, int index, GetWndProc value);

        public static System.IntPtr SetWindowLong(System.IntPtr window, int index, GetWndProc value)
        {
            // IntPtr.Size is 8 in a 64-bit process, where the pointer-width SetWindowLongPtr
            // export is used; in a 32-bit process it is 4, and SetWindowLong is called instead.
            return IntPtr.Size == 8 ? SetWindowLongPtr64(window, index, value) : SetWindowLong32(window, index, value);
        }

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern System.IntPtr SetWindowLong32(IntPtr window, int index, IntPtr value);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
        private static extern System.IntPtr SetWindowLongPtr64(IntPtr window, int index, IntPtr value);

        public static System.IntPtr SetWindowLong(IntPtr window, int index, IntPtr value)
        {
            // Makes the same width-based choice as the delegate overload, but for an existing
            // pointer, such as a previously returned window procedure.
            return IntPtr.Size == 8 ? SetWindowLongPtr64(window, index, value) : SetWindowLong32(window, index, value);
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern int GetWindowLong(System.IntPtr window, int index);
        
        [DllImport("user32.dll", EntryPoint = "CallWindowProc")]
        public static extern int CallWindowProc(System.IntPtr value, System.IntPtr Handle, int Msg, System.IntPtr WParam, System.IntPtr LParam);
        
        [DllImport("user32.dll", EntryPoint = "DefWindowProc")]
        public static extern int DefWindowProc(System.IntPtr Handle, int Msg, System.IntPtr WParam, System.IntPtr LParam);

        public APIsWndProc()
        {
        }
    }
}
