using System;
using System.Runtime.InteropServices;

namespace BriveBex.Runtime.InteropServices
{
    /// <summary>
    /// Unmanaged memory for the wave buffers, from the process heap.
    /// </summary>
    internal static class MarshalEx
    {
        internal static IntPtr AllocHGlobal(int cb)
        {
            return Marshal.AllocHGlobal(cb);
        }

        internal static void FreeHGlobal(IntPtr hGlobal)
        {
            Marshal.FreeHGlobal(hGlobal);
        }
    }
}
