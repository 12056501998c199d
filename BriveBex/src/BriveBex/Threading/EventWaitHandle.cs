using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using NativeApis = NativeInterop.NativeApis;

namespace BriveBex.Threading
{
	/// <summary>
	/// Represents a thread synchronization event.
	/// </summary>
    public partial class EventWaitHandle : WaitHandle
	{
		/// <summary>
		/// 183 is the Win32 error code meaning the named object already existed.
		/// </summary>
		private const int ErrorAlreadyExists = 183;

		/// <summary>
        /// Opens an existing named synchronization event.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static EventWaitHandle OpenExisting(string name)
		{
            // 3 is the requested access mask. A zero handle, when no event has that name, makes
            // the private constructor throw.
            return new EventWaitHandle(NativeApis.OpenEvent(3, false, name));
		}
		
		/// <summary>
		/// Manually resets the reset object to a non-signaled state (if auto-reset, does nothing)
		/// </summary>
		/// <returns>True = success, False (check WinError for info</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Reset()
		{
			// This returns the native result without throwing. On false, the error is read from
			// the last Win32 error.
			return NativeApis.EventModify(this.Handle, NativeApis.EventFlags.Reset);
		}

		/// <summary>
		/// Manually sets the reset object to a signaled state (if manual reset, sets to non-signaled the next time it is used)
		/// </summary>
		/// <returns>True = success, False (check WinError for info</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Set()
		{
			return NativeApis.EventModify(this.Handle, NativeApis.EventFlags.Set);
		}

		/// <summary>
		/// Initializes a new instance of the EventWaitHandle class, specifying whether the wait handle is
		/// initially signaled, and whether it resets automatically or manually.
		/// </summary>
		/// <param name="initialState">True to set the initial state to signaled; or false to set the initial state to 
		/// nonsignaled.</param>
		/// <param name="mode">One of the EventResetMode values that determines whether the event resets automatically or 
		/// manually.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EventWaitHandle(bool initialState, EventResetMode mode) : this(initialState, mode, (string)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the EventWaitHandle structure, specifying whether the wait handle is initially 
		/// signaled, whether it resets automatically or manually, and the name of a synchronization event.
		/// </summary>
		/// <param name="initialState">True to set the initial state to signaled; false to set the initial state to 
		/// nonsignaled.</param>
		/// <param name="mode">One of the EventResetMode values that determines whether the event resets automatically or 
		/// manually.</param>
		/// <param name="name">The name of a system-wide synchronization event. </param>
		/// <param name="createdNew">true if a local event was created (that is, if name is null or an empty string) or the 
		/// specified named system event was created; false if the specified named system event already existed.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EventWaitHandle(bool initialState, EventResetMode mode, string name, out bool createdNew)
		{
			// A null name creates an unnamed event. With an existing name, the system opens that
			// event, and the initialState and mode arguments have no effect on it.
			IntPtr handle = NativeApis.CreateEvent(IntPtr.Zero,  mode == EventResetMode.ManualReset, initialState, name);
			
			// The last error is only read after a non-zero handle. A failed creation throws, so
			// createdNew is never assigned on that path.
			if (handle.Equals(IntPtr.Zero))
				throw new ApplicationException ("Event Wait Handle " + name);

			// This must be read right after CreateEvent, before any other native call can change
			// the last error. An unnamed event always gives true.
			createdNew = Marshal.GetLastWin32Error() == ErrorAlreadyExists ? false : true;
		
			this.Handle = handle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private EventWaitHandle(IntPtr aHandle)
		{
			if (aHandle.Equals(IntPtr.Zero))
			{
				throw new ApplicationException("The native handle is NULL.");
			}
			else
			{
				this.Handle = aHandle;
			}
		}

        /// <summary>
        /// Blocks the current thread until the current WaitHandle receives a signal.
        /// </summary>
        /// <returns>true if the current instance receives a signal. If the current instance is never 
        /// signaled, WaitOne never returns.</returns>
        /// <exception cref="System.ObjectDisposedException">The current instance has already been disposed.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool WaitOne()
        {
            return this.WaitOne(Timeout.Infinite, false);
        }

        /// <summary>
        /// Blocks the current thread until the current instance receives a signal, using a 32-bit signed integer to specify 
        /// the time interval.
        /// </summary>
        /// <param name="millisecondsTimeout">The number of milliseconds to wait, or Timeout.Infinite (-1) to wait indefinitely.</param>
        /// <param name="exitContext">Not used.</param>
        /// <returns>true if the current instance receives a signal. If the current instance is never 
        /// signaled, WaitOne never returns.</returns>
        /// <exception cref="System.ObjectDisposedException">The current instance has already been disposed.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WaitOne(int millisecondsTimeout, bool exitContext)
        {
            // Any result other than a timeout counts as signaled, so a failed wait also returns
            // true. exitContext is ignored.
            return NativeApis.WaitForSingleObject(this.Handle, millisecondsTimeout) != WaitTimeout;
        }
		
		/// <summary>
		/// Blocks the current thread until the current instance receives a signal, using a TimeSpan to specify the
        /// time interval.
		/// </summary>
		/// <param name="timeout">A TimeSpan that represents the number of milliseconds to wait, or a TimeSpan that 
        /// represents -1 milliseconds to wait indefinitely.</param>
		/// <param name="exitContext">Not used.</param>
        /// <returns>true if the current instance receives a signal. If the current instance is never 
        /// signaled, WaitOne never returns.</returns>
		/// <exception cref="System.ObjectDisposedException">The current instance has already been disposed.</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool WaitOne(TimeSpan timeout, bool exitContext)
		{
			// The cast truncates toward zero, so 1.9 ms becomes 1. Values outside the Int32 range
			// overflow silently, unlike the Convert used in ThreadEx.
			return NativeApis.WaitForSingleObject (this.Handle, (int) timeout.TotalMilliseconds) != WaitTimeout;
		}

		/// <summary>
		/// Frees all resources in use by this WaitHandle.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Close()
		{
			// Finalization is suppressed before the handle is closed, so the finalizer never runs
			// for this instance, even if CloseHandle fails.
			GC.SuppressFinalize(this);

			NativeApis.CloseHandle(this.Handle);

			// -1 marks the handle as closed. A second Close passes -1 to CloseHandle.
			this.Handle = new IntPtr(-1);
		}
	}
}
