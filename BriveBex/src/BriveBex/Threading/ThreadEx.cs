using System;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Diagnostics;
using BriveBex.Win32;
using NativeApis = NativeInterop.NativeApis;

namespace BriveBex.Threading
{
	/// <summary>
	/// Wraps a managed thread and keeps its own state field. Join waits on a private manual-reset
	/// event that is set when the start delegate returns or when Abort runs, not on the managed
	/// thread itself.
	/// </summary>
	public class ThreadEx
	{
		private System.Threading.Thread m_Thread;
		private System.Threading.ThreadStart m_Start;
		private IntPtr m_hThread;
		private IntPtr m_pHandle;
		private string m_Name = null;
		private ThreadState m_State = ThreadState.Unstarted;

		#region Static Thread Methods

		/// <summary>
		///		Blocks the current thread for the specified number of milliseconds.
		/// </summary>
		/// <param name="millisecondsTimeout">
		///		The number of milliseconds for which the thread is suspended.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Sleep(int millisecondsTimeout)
		{
			System.Threading.Thread.Sleep(millisecondsTimeout);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32Milliseconds(double milliseconds)
		{
			// Convert.ToInt32 rounds to the nearest integer, using banker's rounding on halves:
			// 2.5 ms becomes 2 and 3.5 ms becomes 4. It throws OverflowException for values
			// outside the Int32 range, such as TimeSpan.MaxValue.
			return System.Convert.ToInt32(milliseconds);
		}

		/// <summary>
		/// Causes the operating system to suspend the current thread for at least the specified length of time.
		/// </summary>
		/// <param name="timeout">The amount of time for which the thread is suspended.</param>
		/// <exception cref="ArgumentOutOfRangeException">Timeout is less than zero.</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Sleep(TimeSpan timeout)
		{
			// A negative TimeSpan of exactly -1 ms becomes -1. The managed Sleep treats that as an
			// infinite wait.
			ThreadEx.Sleep(ThreadEx.ToInt32Milliseconds(timeout.TotalMilliseconds));
		}

		/// <summary>
		///		Allocates an unnamed data slot on all of the threads.
		/// </summary>
		/// <returns>
		///		A LocalDataStoreSlot object used to retrieve the load factor for the current
		///		thread from the current domain's data store.
		/// </returns>
		/// <exception cref="InvalidOperationException">Too many unnamed data slots have been started.</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocalDataStoreSlot AllocateDataSlot()
		{
			return System.Threading.Thread.AllocateDataSlot();
		}

		/// <summary>
		///		Allocates a named data slot on all threads.
		/// </summary>
		/// <param name="name">
		///		The callers name for the data slot.
		/// </param>
		/// <returns>
		///		A LocalDataStoreSlot object used to retrieve the load factor for the current
		///		thread from the current domain's data store.
		/// </returns>
		/// <exception cref="InvalidOperationException">Too many unnamed data slots have been started.</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocalDataStoreSlot AllocateNamedDataSlot(string name)
		{
			return System.Threading.Thread.AllocateNamedDataSlot(name);
		}

		/// <summary>
		///		Eliminates the association between a name and the slot across all
		///		threads.
		/// </summary>
		/// <param name="name">
		///		The name of the slot to be freed.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FreeNamedDataSlot(string name)
		{
			System.Threading.Thread.FreeNamedDataSlot(name);
		}

		/// <summary>
		///		Retrieves the value from the specified slot on the current thread,
		///		for this domain.
		/// </summary>
		/// <param name="slot">
		///		The slot from which to retrieve the value.
		/// </param>
		/// <returns>
		///		The value of the slot for the current runtime.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetData(LocalDataStoreSlot slot)
		{
			return System.Threading.Thread.GetData(slot);
		}

		/// <summary>
		///		Looks up a LocalDataStoreSlot associated with given name.
		/// </summary>
		/// <param name="name">
		///		The LocalDataStoreSlot name.
		/// </param>
		/// <returns>
		///		The LocalDataStoreSlot or null if the slot has not been allocated
		///		for any thread yet.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LocalDataStoreSlot GetNamedDataSlot(string name)
		{
			return System.Threading.Thread.GetNamedDataSlot(name);
		}

		/// <summary>
		///		Sets the data in the specified slot on the currently running thread, for
		///		that thread's current domain.
		/// </summary>
		/// <param name="slot">
		///		The slot in which to set the value.
		/// </param>
		/// <param name="data">
		///		The value to be set.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetData(LocalDataStoreSlot slot, object data)
		{
			System.Threading.Thread.SetData(slot, data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetResourceMessage(int id)
		{
			return (string)ResourceStore.Strings.Get(id);
		}

		#endregion // Static Thread Methods

		#region Constructor(s)
		
		/// <summary>
		///		Initializes a new instance of the Thread class.
		/// </summary>
		/// <param name="start">
		///		A ThreadStart delegate that represents the methods to be invoked when
		///		this thread begins executing.
		/// </param>
		/// <exception cref="ArgumentNullException">start is a null reference (Nothing in Visual Basic).</exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ThreadEx(System.Threading.ThreadStart start)
		{
			if (start == null)
				throw new ArgumentNullException();

			// The event is manual-reset and starts unsignaled, so once set it stays set and every
			// later Join returns at once. The fresh GUID name keeps two instances from opening the
			// same system event.
			m_pHandle = NativeApis.CreateEvent(IntPtr.Zero, true, false, GuidEx.NewGuid().ToString());

			// Name is still null here, so this assignment cannot throw. It leaves the name free to
			// be set once by the caller.
			this.Name = null;

			m_Start = start;

			// The managed thread runs StartThread rather than the caller's delegate, so the
			// completion event and the Stopped state are set after the delegate returns.
			m_Thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.StartThread));

			m_State = ThreadState.Unstarted;
		}

		#endregion // Constructor(s)

		#region Properties
		
		/// <summary>
		///		Gets or sets a value indicating the name of the thread.
		/// </summary>
		/// <value>
		///		A string containing the name of the thread, or a null reference
		///		if no name was set.
		/// </value>
		/// <exception cref="InvalidOperationException">
		///		The name has already been set.
		/// </exception>
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Name;
			}
			// Only a non-null name counts as set. Assigning null leaves the name open, and a
			// second non-null assignment throws.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// if the user has set a name once, throw
				if (m_Name != null)
					throw new System.InvalidOperationException ("Thread name can only be set once");

				m_Name = value;
			}
		}

		/// <summary>
		///		Gets a value indicating the execution status of the current Thread. 
		/// </summary>
		/// <value>
		///		True if this thread has been started and has not terminated normally
		///		or aborted; otherwise, false.
		/// </value>
		public bool IsAlive
		{
			// SuspendRequested, Suspended and WaitSleepJoin all count as alive.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// if it has never been started or has stopped, it isn't alive
				if ((m_State == ThreadState.Stopped) ||
					(m_State == ThreadState.Unstarted))
					return false;
				else
					return true;
			}
		}

		/// <summary>
		///		Gets or sets a value indicating the scheduling priority of a thread.
		/// </summary>
		/// <value>
		///		One of the ThreadPriority values.
		///		The default value is ThreadPriority.Normal.
		/// </value>
		/// <exception cref="ThreadStateException">
		///		The thread has been terminated. 
		/// </exception>
		/// <exception cref="ArgumentException">
		///		The value specified for a set operation is not a valid ThreadPriority
		///		value. 
		/// </exception>
		public System.Threading.ThreadPriority Priority
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The catch only rethrows. Any ThreadStateException reaches the caller unchanged.
				try
				{
					return m_Thread.Priority;
				}
				catch (System.Threading.ThreadStateException)
				{
					throw;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The managed thread could still accept the value, so the Stopped check relies on
				// this class's own state.
				if (m_State == ThreadState.Stopped)
					throw new System.Threading.ThreadStateException();

				try
				{
					m_Thread.Priority = value;
				}
				catch (System.Threading.ThreadStateException)
				{
					throw;
				}
			}
		}

		/// <summary>
		///		Gets or sets the native real-time scheduling priority of a thread.
		/// </summary>
		/// <value>
		///		Number from 0 (lowest) to 255 (highest)
		/// </value>
		/// <exception cref="ArgumentOutOfRangeException">
		///		The value specified for a set operation is outside 0 to 255. 
		/// </exception>
		/// <exception cref="WinAPIException">
		///		The native priority could not be set. 
		/// </exception>
		public int RealTimePriority
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// m_hThread is only assigned in Start. Before that it is IntPtr.Zero, and this
				// reads the priority of a null handle.
				int intPriority = NativeApis.GetThreadPriority(m_hThread);

				return intPriority;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The range is checked before any native call, so an out-of-range value never
				// reaches SetThreadPriority.
				if ((value > 255))
					throw new ArgumentOutOfRangeException("Priority must be between 0 and 255 inclusive");
				else if (value < 0)
					throw new ArgumentOutOfRangeException("Priority must be between 0 and 255 inclusive");

				// try to set the realtime priority of the thread
				if (NativeApis.SetThreadPriority(m_hThread, value) == false)
					throw new WinAPIException ("Unable to set RealTime Priority");

				// This is reached only after SetThreadPriority succeeded, so the new priority is
				// already in effect when the exception is thrown.
				throw new BestPracticeViolationException(GetResourceMessage(19254));
			}
		}

		/// <summary>
		///		Gets the execution status of this thread.
		/// </summary>
		/// <value>
		///		A bitwise combination of one or more ThreadState values that
		///		represents the execution status of the current thread, such as
		///		a value of ThreadState.Unstarted if this thread has not yet
		///		been started. 
		/// </value>
		public ThreadState State
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_State;
			}
		}

		#endregion // Properties

		#region Operators

		/// <summary>
		///		Returns the managed thread wrapped by a ThreadEx.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator System.Threading.Thread(ThreadEx threadEx)
		{
			// A null ThreadEx throws NullReferenceException here instead of converting to null.
			return threadEx.m_Thread;
		}

		#endregion // Operators

		#region Public Methods
		
		/// <summary>
		///		Transitions a thread from the Unstarted state to the Running state.
		/// </summary>
		/// <exception cref="ThreadStateException">
		///		The thread has already been started.
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start()
		{
			// Holding the lock keeps Suspend, Resume, Abort and Join from reading m_hThread before
			// it is assigned.
			lock(this)
			{
				ThreadState previous = m_State;
				try
				{
					// Running is written before the thread starts, so a delegate that finishes at
					// once leaves its Stopped state in place.
					m_State = ThreadState.Running;
					m_Thread.Start();
				}
				catch (System.Threading.ThreadStateException)
				{
					m_State = previous;
					throw;
				}

				// The handle is read after Start, because the private field only holds the native
				// thread once the thread is running.
				m_hThread = GetNativeHandle(m_Thread);
			}
		}

		/// <summary>
		///		Suspends the thread.
		/// </summary>
		/// <exception cref="ThreadStateException">
		///		The thread has not been started or has already stopped.
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Suspend()
		{
			if ((m_State == ThreadState.Unstarted) || (m_State == ThreadState.Stopped))
				throw new System.Threading.ThreadStateException();

			// SuspendRequested is written outside the lock. Other callers can see it while the
			// native suspend is pending, and IsAlive still reports true.
			m_State = ThreadState.SuspendRequested;

			lock (this)
			{
				// The return value of SuspendThread is ignored. A failed native call still leaves
				// the state as Suspended.
				NativeApis.SuspendThread(m_hThread);
			}

			m_State = ThreadState.Suspended;
		}

		/// <summary>
		///		Resumes a thread that has been suspended.
		/// </summary>
		/// <exception cref="ThreadStateException">
		///		The thread is not suspended.
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Resume()
		{
			// Only the Suspended state is accepted. A second Resume in a row throws instead of
			// lowering the native suspend count further.
			if (m_State != ThreadState.Suspended)
				throw new System.Threading.ThreadStateException();

			lock (this)
			{
				NativeApis.ResumeThread(m_hThread);
			}

			m_State = ThreadState.Running;
		}

		/// <summary>
		///		Terminates the thread and signals anyone waiting on it.
		/// </summary>
		/// <exception cref="BestPracticeViolationException">
		///		Always thrown once the thread has been terminated.
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Abort()
		{
			lock (this)
			{
				// The thread is killed without running its remaining code, so StartThread never
				// sets the event. Setting it here wakes anyone blocked in Join.
				NativeApis.TerminateThread(m_hThread, 0);

				NativeApis.EventModify(m_pHandle, NativeApis.EventFlags.Set);

				m_State = ThreadState.Stopped;

				// Sleep(0) gives up the rest of the time slice so that threads woken by the event
				// can run.
				System.Threading.Thread.Sleep(0);
			}

			// This is thrown every time, after the thread is already terminated and the event is
			// set. Callers must expect the exception even though the abort took effect.
			throw new BestPracticeViolationException(GetResourceMessage(19438));
		}

		/// <summary>
		///		Blocks the calling thread until a thread terminates.
		/// </summary>
		/// <exception cref="ThreadStateException">
		///		The thread has not yet been started or has already stopped.
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Join()
		{
			// -1 is passed to WaitForSingleObject as the infinite timeout.
			return Join(-1);
		}

		/// <summary>
		///		Blocks the calling thread until a thread terminates or
		///		the specified time elapses.
		/// </summary>
		/// <param name="timeout">
		///		Join waits, up to System.Timespan, for the thread to
		///		terminate. If the thread terminates within the time specified,
		///		this method returns true straight away; otherwise,
		///		it returns false after the specified time has elapsed.
		/// </param>
		/// <returns>
		///		true if the thread terminated; false if the thread has not
		///		terminated after the amount of time specified elapsed.
		/// </returns>
		/// <exception cref="ThreadStateException">
		///		The thread has not yet been started or has already stopped.
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Join(TimeSpan timeout)
		{
			return Join(ThreadEx.ToInt32Milliseconds(timeout.TotalMilliseconds));
		}

		/// <summary>
		///		Blocks the calling thread until a thread terminates or
		///		the specified time elapses.
		/// </summary>
		/// <param name="millisecondsTimeout">
		///		Join waits, up to millisecondsTimeout milliseconds, for the
		///		thread to terminate; or -1 to wait indefinitely.
		///		If the thread terminates within the time specified, this
		///		method returns true straight away; otherwise, it returns
		///		false after the specified time has elapsed.
		/// </param>
		/// <returns>
		///		true if the thread terminated; false if the thread has not
		///		terminated after the amount of time specified elapsed.
		/// </returns>
		/// <exception cref="ThreadStateException">
		///		The thread has not yet been started or has already stopped.
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Join(int millisecondsTimeout)
		{
			// Once a Join succeeds, the state is Stopped and any later Join throws instead of
			// returning true again.
			if ((m_State == ThreadState.Unstarted) || (m_State == ThreadState.Stopped))
				throw new System.Threading.ThreadStateException();

			lock (this)
			{
				// WaitSleepJoin describes the caller waiting here, not the wrapped thread. After a
				// timeout the state is left at WaitSleepJoin, and IsAlive still reports true.
				// A suspended thread keeps its Suspended state.
				if (m_State == ThreadState.Running)
					m_State = ThreadState.WaitSleepJoin;
			}
			// if the thread terminated on us, return true;
			if (NativeApis.WaitForSingleObject(m_pHandle, millisecondsTimeout) == 0)
			{
				m_State = ThreadState.Stopped;
				return true; // stopped
			}
			else
				return false;
		}
		#endregion // Public Methods

		#region Private Methods

		/// <summary>
		/// Reads the native handle of a managed thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static IntPtr GetNativeHandle(System.Threading.Thread thread)
		{
			// The name of the private field comes from the resource store. If the field is
			// missing, GetField returns null and GetValue throws NullReferenceException.
			return (IntPtr)typeof(System.Threading.Thread).GetField(GetResourceMessage(19414), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(thread);
		}
		
		/// <summary>
		/// Calls the delegate for this thread and
		/// performs thread house keeping for Exit operations
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartThread()
		{
			// If the delegate throws, the event is never set, the state stays Running, and an
			// infinite Join blocks forever.
			m_Start();

			NativeApis.EventModify(m_pHandle, NativeApis.EventFlags.Set);

			m_State = ThreadState.Stopped;

			// Sleep(0) lets the threads just released from Join run before this thread exits.
			System.Threading.Thread.Sleep(0);
		}
		#endregion // Private Methods
	}
}
