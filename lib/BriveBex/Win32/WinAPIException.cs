using System;
using System.Runtime.InteropServices;

namespace BriveBex.Win32
{
    /// <summary>
    /// A native call failed: the message, with the system's last error code.
    /// </summary>
    public class WinAPIException : Exception
    {
        public readonly int NativeError;

        public WinAPIException(string message) : base(message)
        {
            NativeError = Marshal.GetLastWin32Error();
        }
    }
}
