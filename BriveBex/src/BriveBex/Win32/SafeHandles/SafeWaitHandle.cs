/*
 * Wraps an existing native wait handle, closing it through NativeApis.CloseHandle on release when
 * owned.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace BriveBex.Win32.SafeHandles
{
    public class SafeWaitHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeWaitHandle(IntPtr existingHandle, bool ownsHandle) : base(ownsHandle)
        {
            SetHandle(existingHandle);
        }

        protected override bool ReleaseHandle()
        {
            // A false result reports a failed close to the runtime.
            return NativeInterop.NativeApis.CloseHandle(base.handle);
        }
    }
}
