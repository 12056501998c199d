using System;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    /// <summary>
    /// The Windows CE kernel functions (coredll) that BriveBex's threads and event handles call: events, waits,
    /// handles and thread control.
    /// </summary>
    internal static class NativeApis
    {
        internal enum EventFlags
        {
            Pulse = 1,
            Reset = 2,
            Set = 3,
        }

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern IntPtr OpenEvent(int dwDesiredAccess, bool bInheritHandle, string lpName);

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern bool EventModify(IntPtr hEvent, EventFlags ef);

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern int WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr hObject);

        [DllImport("coredll.dll", EntryPoint = "CeGetThreadPriority", SetLastError = true)]
        internal static extern int GetThreadPriority(IntPtr hThread);

        [DllImport("coredll.dll", EntryPoint = "CeSetThreadPriority", SetLastError = true)]
        internal static extern bool SetThreadPriority(IntPtr hThread, int nPriority);

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern int SuspendThread(IntPtr hThread);

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern int ResumeThread(IntPtr hThread);

        [DllImport("coredll.dll", SetLastError = true)]
        internal static extern bool TerminateThread(IntPtr hThread, int dwExitCode);
    }
}
