/*
 * Declares the native Windows functions and Windows CE functions that the program calls, plus the
 * Win32 constants their arguments take. Most functions are imported twice under the same entry
 * point: once from coredll.dll with a CE suffix, and once from a desktop library (kernel32,
 * user32, imm32, winmm, msvcrt) with a PC suffix. A public static wrapper of the plain name reads
 * Environment.OSVersion.Platform on each call and forwards to the CE import on WinCE, or to the PC
 * import on every other platform. Handles travel as int, and each wrapper returns the native
 * result unchanged, so callers check return values and GetLastError themselves. A few imports,
 * such as those for privileges, shutdown, cursors, INI files and system colors, have no CE twin
 * and are public for direct use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WindowsAPI
{
	/// <summary>
	/// Keeps no instance or static state; every member used from outside is static, so an instance
	/// built with the public constructor has nothing of its own.
	/// </summary>
	public class WinAPI
	{
		/// <summary>
		/// The CE import and the PC import below it bind by EntryPoint to the same export name, and
		/// only the CreateFile wrapper picks one at run time. The handle returns as an int, where
		/// INVALID_HANDLE_VALUE (-1) marks failure.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="CreateFile")]
		private static extern int CreateFileCE(
			string lpFileName,
			uint dwDesiredAccess,
			int dwShareMode,
			int lpSecurityAttributes,
			int dwCreationDisposition,
			int dwFlagsAndAttributes,
			int hTemplateFile);

		[DllImport("kernel32.dll", EntryPoint="CreateFile")]
		private static extern int CreateFilePC(
			string lpFileName,
			uint dwDesiredAccess,
			int dwShareMode,
			int lpSecurityAttributes,
			int dwCreationDisposition,
			int dwFlagsAndAttributes,
			int hTemplateFile);

		/// <summary>
		/// Only a CE import exists for this export. On other platforms the CreateFileForMapping
		/// wrapper calls CreateFilePC with the same arguments.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="CreateFileForMapping")]
		private static extern int CreateFileForMappingCE(
			string lpFileName,
			uint dwDesiredAccess,
			int dwShareMode,
			int lpSecurityAttributes,
			int dwCreationDisposition,
			int dwFlagsAndAttributes,
			int hTemplateFile);

		/// <summary>
		/// how takes EVENT_PULSE, EVENT_RESET or EVENT_SET from the constants at the end of the
		/// class. The SetEvent and ResetEvent wrappers use this single CE export for both actions.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="EventModify")]
		private static extern int EventModifyCE(
			int hEvent,
			int how);

		/// <summary>
		/// The desktop side has one export per action, used whenever the platform is not WinCE.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="SetEvent")]
		private static extern int SetEventPC(
			int hEvent);

		[DllImport("kernel32.dll", EntryPoint="ResetEvent")]
		private static extern int ResetEventPC(
			int hEvent);

		/// <summary>
		/// dwInQueue and dwOutQueue are the byte sizes suggested to the driver for its receive and
		/// transmit queues.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="SetupComm")]
		private static extern int SetupCommCE(
			int hFile,
			int dwInQueue,
			int dwOutQueue);

		[DllImport("kernel32.dll", EntryPoint="SetupComm")]
		private static extern int SetupCommPC(
			int hFile,
			int dwInQueue,
			int dwOutQueue);

		[DllImport("coredll.dll", EntryPoint="CloseHandle")]
		private static extern int CloseHandleCE(
			int hObject);

		[DllImport("kernel32.dll", EntryPoint="CloseHandle")]
		private static extern int CloseHandlePC(
			int hObject);

		/// <summary>
		/// The struct goes by ref, so the native side reads the caller's variable in place.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="SetCommTimeouts")]
		private static extern int SetCommTimeoutsCE(
			int hFile,
			ref COMMTIMEOUTS lpCommTimeouts);

		[DllImport("kernel32.dll", EntryPoint="SetCommTimeouts")]
		private static extern int SetCommTimeoutsPC(
			int hFile,
			ref COMMTIMEOUTS lpCommTimeouts);

		/// <summary>
		/// Fills a DCB from the driver. A caller that edits only some fields and passes the result
		/// to SetCommState keeps the rest as the driver had them.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="GetCommState")]
		private static extern int GetCommStateCE(
			int nCid,
			out DCB lpDCB);

		[DllImport("kernel32.dll", EntryPoint="GetCommState")]
		private static extern int GetCommStatePC(
			int nCid,
			out DCB lpDCB);

		[DllImport("coredll.dll", EntryPoint="SetCommState")]
		private static extern int SetCommStateCE(
			int hCommDev,
			ref DCB lpDCB);

		[DllImport("kernel32.dll", EntryPoint="SetCommState")]
		private static extern int SetCommStatePC(
			int hCommDev,
			ref DCB lpDCB);

		/// <summary>
		/// dwEvtMask selects the events WaitCommEvent reports, for example EV_RXCHAR (0x0001) for a
		/// received character.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="SetCommMask")]
		private static extern int SetCommMaskCE(
			int hFile,
			int dwEvtMask);

		[DllImport("kernel32.dll", EntryPoint="SetCommMask")]
		private static extern int SetCommMaskPC(
			int hFile,
			int dwEvtMask);

		/// <summary>
		/// dwFlags is an OR of the PURGE_* constants; PURGE_TXABORT | PURGE_RXCLEAR is 0x0001 |
		/// 0x0008 = 0x0009.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="PurgeComm")]
		private static extern int PurgeCommCE(
			int hFile,
			int dwFlags);

		[DllImport("kernel32.dll", EntryPoint="PurgeComm")]
		private static extern int PurgeCommPC(
			int hFile,
			int dwFlags);

		/// <summary>
		/// Unlike the other twins, these two imports are public, so a caller may call one directly
		/// and skip the platform test in ClearCommError. lpErrors receives the error flags and
		/// lpStat the queue status.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="ClearCommError")]
		public static extern int ClearCommErrorCE(
			int hFile,
			out uint lpErrors,
			out COMSTAT lpStat);

		[DllImport("kernel32.dll", EntryPoint="ClearCommError")]
		public static extern int ClearCommErrorPC(
			int hFile,
			out uint lpErrors,
			out COMSTAT lpStat);

		/// <summary>
		/// On a handle opened with FILE_FLAG_OVERLAPPED, this call can return 0 while GetLastError
		/// gives ERROR_IO_PENDING. The events then arrive later through the OVERLAPPED, read with
		/// GetOverlappedResult or a wait on its event.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="WaitCommEvent")]
		private static extern int WaitCommEventCE(
			int hFile,
			ref uint lpEvtMask,
			ref OVERLAPPED lpOverlapped);

		[DllImport("kernel32.dll", EntryPoint="WaitCommEvent")]
		private static extern int WaitCommEventPC(
			int hFile,
			ref uint lpEvtMask,
			ref OVERLAPPED lpOverlapped);

		/// <summary>
		/// bManualReset and bInitialState are Win32 BOOLs carried as int, so 0 is false and any
		/// other value is true. A null lpName makes an unnamed event.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="CreateEvent")]
		private static extern int CreateEventCE(
			int lpEventAttributes,
			int bManualReset,
			int bInitialState,
			string lpName);

		[DllImport("kernel32.dll", EntryPoint="CreateEvent")]
		private static extern int CreateEventPC(
			int lpEventAttributes,
			int bManualReset,
			int bInitialState,
			string lpName);

		/// <summary>
		/// Reads the thread's last error straight from the native function. None of the CE/PC
		/// imports sets SetLastError, unlike the privilege imports further down, whose code is kept
		/// for Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="GetLastError")]
		private static extern int GetLastErrorCE();

		[DllImport("kernel32.dll", EntryPoint="GetLastError")]
		private static extern int GetLastErrorPC();

		/// <summary>
		/// A non-zero bWait blocks until the pending operation ends. lpNumberOfBytesTransferred
		/// receives the count moved by the finished read or write.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="GetOverlappedResult")]
		private static extern int GetOverlappedResultCE(
			int hFile,
			ref OVERLAPPED lpOverlapped,
			out uint lpNumberOfBytesTransferred,
			int bWait);

		[DllImport("kernel32.dll", EntryPoint="GetOverlappedResult")]
		private static extern int GetOverlappedResultPC(
			int hFile,
			ref OVERLAPPED lpOverlapped,
			out uint lpNumberOfBytesTransferred,
			int bWait);

		/// <summary>
		/// The return value holds the low 32 bits of the size and lpFileSizeHigh the high 32 bits.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="GetFileSize")]
		private static extern uint GetFileSizeCE(
			int hFile,
			ref uint lpFileSizeHigh);

		[DllImport("kernel32.dll", EntryPoint="GetFileSize")]
		private static extern uint GetFileSizePC(
			int hFile,
			ref uint lpFileSizeHigh);

		/// <summary>
		/// Reads into a managed array, passed as a pointer to its first byte, with an OVERLAPPED by
		/// ref for handles opened for overlapped I/O.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="ReadFile")] 
		private static extern int ReadFileCE(
			int hFile,
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] byte[] pBuffer,
			uint nNumberOfBytesToRead,
			ref uint lpNumberOfBytesRead,
			ref OVERLAPPED lpOverlapped);

		[DllImport("kernel32.dll", EntryPoint="ReadFile")] 
		private static extern int ReadFilePC(
			int hFile,
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] byte[] pBuffer,
			uint nNumberOfBytesToRead,
			ref uint lpNumberOfBytesRead,
			ref OVERLAPPED lpOverlapped);

		/// <summary>
		/// This overload takes the buffer as a raw uint address, the same type malloc returns. An
		/// int stands in for the OVERLAPPED so the wrapper can pass 0 for a plain synchronous read.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="ReadFile")]
		private static extern int ReadFileCE(
			int hFile,
			uint pBuffer,
			uint nNumberOfBytesToRead,
			ref uint lpNumberOfBytesRead,
			int lpOverlapped);

		[DllImport("kernel32.dll", EntryPoint="ReadFile")]
		private static extern int ReadFilePC(
			int hFile,
			uint pBuffer,
			uint nNumberOfBytesToRead,
			ref uint lpNumberOfBytesRead,
			int lpOverlapped);

		/// <summary>
		/// Writes from a managed array. nNumberOfBytesToWrite may be less than the array length,
		/// and lpNumberOfBytesWritten reports how many bytes went out.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="WriteFile")] 
		private static extern int WriteFileCE(
			int hFile,
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] byte[] lpBuffer,
			uint nNumberOfBytesToWrite,
			ref uint lpNumberOfBytesWritten,
			ref OVERLAPPED lpOverlapped);

		[DllImport("kernel32.dll", EntryPoint="WriteFile")] 
		private static extern int WriteFilePC(
			int hFile, 
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] byte[] lpBuffer,
			uint nNumberOfBytesToWrite,
			ref uint lpNumberOfBytesWritten,
			ref OVERLAPPED lpOverlapped);

		/// <summary>
		/// nSize is the buffer capacity the native side may fill. The return value is the length
		/// written, and 0 on failure.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="GetModuleFileName")]
		private static extern int GetModuleFileNameCE(
			int hModule,
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] byte[] lpFileName,
			int nSize);

		[DllImport("kernel32.dll", EntryPoint="GetModuleFileName")]
		private static extern int GetModuleFileNamePC(
			int hModule,
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] byte[] lpFileName,
			int nSize);

		/// <summary>
		/// All four critical-section calls must work on the same CRITICAL_SECTION variable in this
		/// order: Initialize once, then matched Enter and Leave pairs, then Delete once.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="InitializeCriticalSection")]
		private static extern void InitializeCriticalSectionCE(
			ref CRITICAL_SECTION lpCriticalSection);

		[DllImport("kernel32.dll", EntryPoint="InitializeCriticalSection")]
		private static extern void InitializeCriticalSectionPC(
			ref CRITICAL_SECTION lpCriticalSection);

		[DllImport("coredll.dll", EntryPoint="EnterCriticalSection")]
		private static extern void EnterCriticalSectionCE(
			ref CRITICAL_SECTION lpCriticalSection);

		[DllImport("kernel32.dll", EntryPoint="EnterCriticalSection")]
		private static extern void EnterCriticalSectionPC(
			ref CRITICAL_SECTION lpCriticalSection);

		[DllImport("coredll.dll", EntryPoint="LeaveCriticalSection")]
		private static extern void LeaveCriticalSectionCE(
			ref CRITICAL_SECTION lpCriticalSection);

		[DllImport("kernel32.dll", EntryPoint="LeaveCriticalSection")]
		private static extern void LeaveCriticalSectionPC(
			ref CRITICAL_SECTION lpCriticalSection);

		[DllImport("coredll.dll", EntryPoint="DeleteCriticalSection")]
		private static extern void DeleteCriticalSectionCE(
			ref CRITICAL_SECTION lpCriticalSection);

		[DllImport("kernel32.dll", EntryPoint="DeleteCriticalSection")]
		private static extern void DeleteCriticalSectionPC(
			ref CRITICAL_SECTION lpCriticalSection);

		/// <summary>
		/// Blocks the calling thread for dwMilliseconds. A value of 0 gives up the rest of its time
		/// slice.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="Sleep")]
		private static extern void SleepCE(
			int dwMilliseconds);

		[DllImport("kernel32.dll", EntryPoint="Sleep")]
		private static extern void SleepPC(
			int dwMilliseconds);

		/// <summary>
		/// Returns WAIT_OBJECT_0 (0) when the handle becomes signalled, and WAIT_TIMEOUT (258) when
		/// dwMilliseconds pass first. INFINITE (-1) waits with no limit.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="WaitForSingleObject")]
		private static extern int WaitForSingleObjectCE(
			int hHandle,
			int dwMilliseconds);

		[DllImport("kernel32.dll", EntryPoint="WaitForSingleObject")]
		private static extern int WaitForSingleObjectPC(
			int hHandle,
			int dwMilliseconds);

		/// <summary>
		/// lpBaseAddress must be the exact address that MapViewOfFile returned.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="UnmapViewOfFile")]
		private static extern int UnmapViewOfFileCE(
			IntPtr lpBaseAddress);

		[DllImport("kernel32.dll", EntryPoint="UnmapViewOfFile")]
		private static extern int UnmapViewOfFilePC(
			IntPtr lpBaseAddress);

		/// <summary>
		/// The file offset is split into two 32-bit halves; an offset of 4,294,967,296 + 4,096 is
		/// high 1, low 4,096. A dwNumberOfBytesToMap of 0 maps from the offset to the end of the
		/// mapping.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="MapViewOfFile")]
		private static extern IntPtr MapViewOfFileCE(
			int hFileMappingObject,
			int dwDesiredAccess,
			uint dwFileOffsetHigh,
			uint dwFileOffsetLow,
			int dwNumberOfBytesToMap);

		[DllImport("kernel32.dll", EntryPoint="MapViewOfFile")]
		private static extern IntPtr MapViewOfFilePC(
			int hFileMappingObject,
			int dwDesiredAccess,
			uint dwFileOffsetHigh,
			uint dwFileOffsetLow,
			int dwNumberOfBytesToMap);

		/// <summary>
		/// Bound only to kernel32.dll, with no CE import or wrapper, so callers use it directly. A
		/// dwNumberOfBytesToFlush of 0 flushes from the base address to the end of the view.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern int FlushViewOfFile(
			IntPtr lpBaseAddress,
			uint dwNumberOfBytesToFlush);

		/// <summary>
		/// hFile comes from the CreateFileForMapping wrapper. The maximum size splits into high and
		/// low halves as in MapViewOfFile. If lpName is already in use, the call returns the
		/// existing object and GetLastError gives ERROR_ALREADY_EXISTS (183).
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="CreateFileMapping")]
		private static extern int CreateFileMappingCE(
			int hFile,
			uint lpFileMappigAttributes,
			int flProtect,
			uint dwMaximumSizeHigh,
			uint dwMaximumSizeLow,
			string lpName);

		[DllImport("kernel32.dll", EntryPoint="CreateFileMapping")]
		private static extern int CreateFileMappingPC(
			int hFile,
			uint lpFileMappigAttributes,
			int flProtect,
			uint dwMaximumSizeHigh,
			uint dwMaximumSizeLow,
			string lpName);

		/// <summary>
		/// SendMessage waits until the target window has handled the message and returns its
		/// result.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="SendMessage")]
		private static extern int SendMessageCE(
			IntPtr hWnd,
			uint Msg,
			int wParam,
			int lParam);

		[DllImport("user32.dll", EntryPoint="SendMessage")]
		private static extern int SendMessagePC(
			IntPtr hWnd,
			uint Msg,
			int wParam,
			int lParam);

		/// <summary>
		/// PostMessage only queues the message and returns non-zero once it is queued, without
		/// waiting for the window.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="PostMessage")]
		private static extern int PostMessageCE(
			IntPtr hwnd,
			int wMsg,
			int wParam,
			int lParam);

		[DllImport("user32.dll", EntryPoint="PostMessage")]
		private static extern int PostMessagePC(
			IntPtr hwnd,
			int wMsg,
			int wParam,
			int lParam);

		/// <summary>
		/// Returns the window handle as an int, or 0 when no window matches. A null argument leaves
		/// that criterion open.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="FindWindow")]
		private static extern int FindWindowCE(
			string lpClassName,
			string lpWindowName);

		[DllImport("user32.dll", EntryPoint="FindWindow")]
		private static extern int FindWindowPC(
			string lpClassName,
			string lpWindowName);

		/// <summary>
		/// hWndInsertAfter takes HWND_TOP, HWND_TOPMOST or HWND_NOTOPMOST, and wFlags takes an OR
		/// of SWP_* values. SWP_NOMOVE | SWP_NOSIZE = 0x0003 changes only the Z order.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="SetWindowPos")]
		private static extern int SetWindowPosCE(
			int hwnd,
			int hWndInsertAfter,
			int x,
			int y,
			int cx,
			int cy,
			int wFlags);

		[DllImport("user32.dll", EntryPoint="SetWindowPos")]
		private static extern int SetWindowPosPC(
			int hwnd,
			int hWndInsertAfter,
			int x,
			int y,
			int cx,
			int cy,
			int wFlags);

		/// <summary>
		/// nCmdShow takes SW_HIDE (0) or SW_SHOW (5) from the constants below.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="ShowWindow")]
		private static extern int ShowWindowCE(
			int hwnd,
			int nCmdShow);

		[DllImport("user32.dll", EntryPoint="ShowWindow")]
		private static extern int ShowWindowPC(
			int hwnd,
			int nCmdShow);

		[DllImport("coredll.dll", EntryPoint="EnableWindow")]
		private static extern int EnableWindowCE(
			int hwnd,
			int fEnable);

		[DllImport("user32.dll", EntryPoint="EnableWindow")]
		private static extern int EnableWindowPC(
			int hwnd,
			int fEnable);

		/// <summary>
		/// Only the form with a Rectangle by ref is declared, for the SPI_GETWORKAREA (48) and
		/// SPI_SETWORKAREA (47) actions. fuWinIni may carry SPIF_UPDATEINIFILE.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="SystemParametersInfo")]
		private static extern int SystemParametersInfoCE(
			int uAction,
			int uParam,
			ref System.Drawing.Rectangle lpvParam,
			int fuWinIni);

		[DllImport("user32.dll", EntryPoint="SystemParametersInfo")]
		private static extern int SystemParametersInfoPC(
			int uAction,
			int uParam,
			ref System.Drawing.Rectangle lpvParam,
			int fuWinIni);

		/// <summary>
		/// The input-method imports come from coredll.dll on CE and imm32.dll elsewhere.
		/// ImmGetContext yields the himc that the other two take.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="ImmSetOpenStatus")]
		private static extern int ImmSetOpenStatusCE(
			int himc,
			int b);

		[DllImport("imm32.dll", EntryPoint="ImmSetOpenStatus")]
		private static extern int ImmSetOpenStatusPC(
			int himc,
			int b);

		[DllImport("coredll.dll", EntryPoint="ImmGetContext")]
		private static extern int ImmGetContextCE(
			int hwnd);

		[DllImport("imm32.dll", EntryPoint="ImmGetContext")]
		private static extern int ImmGetContextPC(
			int hwnd);

		[DllImport("coredll.dll", EntryPoint="ImmSetConversionStatus")]
		private static extern int ImmSetConversionStatusCE(
			int himc,
			int dw1,
			int dw2);

		[DllImport("imm32.dll", EntryPoint="ImmSetConversionStatus")]
		private static extern int ImmSetConversionStatusPC(
			int himc,
			int dw1,
			int dw2);

		/// <summary>
		/// SetSystemTime reads the SYSTEMTIME as UTC, while SetLocalTime reads the same struct as
		/// local time.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="SetSystemTime")]
		private static extern int SetSystemTimeCE(
			ref SYSTEMTIME lpSystemTime);

		[DllImport("kernel32.dll", EntryPoint="SetSystemTime")]
		private static extern int SetSystemTimePC(
			ref SYSTEMTIME lpSystemTime);

		[DllImport("coredll.dll", EntryPoint="SetLocalTime")]
		private static extern int SetLocalTimeCE(
			ref SYSTEMTIME lpSystemTime);

		[DllImport("kernel32.dll", EntryPoint="SetLocalTime")]
		private static extern int SetLocalTimePC(
			ref SYSTEMTIME lpSystemTime);

		/// <summary>
		/// Fills the caller's SYSTEMTIME with the current UTC time and returns nothing.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="GetSystemTime")]
		private static extern void GetSystemTimeCE(
			ref SYSTEMTIME lpSystemTime);

		[DllImport("kernel32.dll", EntryPoint="GetSystemTime")]
		private static extern void GetSystemTimePC(
			ref SYSTEMTIME lpSystemTime);

		/// <summary>
		/// Both time-zone calls pass the struct by ref: Set reads it and Get fills it.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="SetTimeZoneInformation")]
		private static extern int SetTimeZoneInformationCE(
			ref TIME_ZONE_INFORMATION lpTimeZoneInformation);

		[DllImport("kernel32.dll", EntryPoint="SetTimeZoneInformation")]
		private static extern int SetTimeZoneInformationPC(
			ref TIME_ZONE_INFORMATION lpTimeZoneInformation);

		[DllImport("coredll.dll", EntryPoint="GetTimeZoneInformation")]
		private static extern int GetTimeZoneInformationCE(
			ref TIME_ZONE_INFORMATION lpTimeZoneInformation);

		[DllImport("kernel32.dll", EntryPoint="GetTimeZoneInformation")]
		private static extern int GetTimeZoneInformationPC(
			ref TIME_ZONE_INFORMATION lpTimeZoneInformation);

		/// <summary>
		/// lpszName is a byte array, so the caller supplies an encoded name, or with SND_MEMORY the
		/// sound data itself. dwFlags is an OR of SND_* values.
		/// </summary>
		[DllImport("winmm.dll", EntryPoint="PlaySound")]
		private static extern int PlaySoundPC(
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] byte[] lpszName,
			int hModule,
			int dwFlags);

		[DllImport("coredll.dll", EntryPoint="PlaySound")]
		private static extern int PlaySoundCE(
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] byte[] lpszName,
			int hModule,
			int dwFlags);

		/// <summary>
		/// dwVolume holds the left channel in its low 16 bits and the right channel in its high 16
		/// bits. 0xFFFF0000 sets the right channel to full and the left to silent.
		/// </summary>
		[DllImport("winmm.dll", EntryPoint="waveOutSetVolume")]
		private static extern int waveOutSetVolumePC(
			int uDeviceID,
			uint dwVolume);

		[DllImport("coredll.dll", EntryPoint="waveOutSetVolume")]
		private static extern int waveOutSetVolumeCE(
			int uDeviceID,
			uint dwVolume);

		/// <summary>
		/// Exists only as a CE import. Its wrapper does nothing on other platforms.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="AudioUpdateFromRegistry")]
		private static extern void AudioUpdateFromRegistryCE();

		/// <summary>
		/// Returns the block address as a uint, or 0 when allocation fails.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="malloc")]
		private static extern uint mallocCE(
			uint size);

		[DllImport("msvcrt.dll", EntryPoint="malloc")]
		private static extern uint mallocPC(
			uint size);

		/// <summary>
		/// A block must go back to the same runtime that allocated it. The malloc and free wrappers
		/// test the same platform, so a pair made through them always matches.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="free")]
		private static extern void freeCE(
			uint memblock);

		[DllImport("msvcrt.dll", EntryPoint="free")]
		private static extern void freePC(
			uint memblock);
 
		/// <summary>
		/// The cursor and drive imports bind to desktop libraries only and are called directly,
		/// with no platform test.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr LoadCursorFromFile(
			string fileName);

		[DllImport("user32.dll")]
		public static extern IntPtr SetCursor(
			IntPtr cursorHandle);

		[DllImport("user32.dll")]
		public static extern uint DestroyCursor(
			IntPtr cursorHandle);

		/// <summary>
		/// lpRootPathName names a drive root such as a letter followed by a colon and backslash.
		/// The result is a drive-type code.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern int GetDriveType(
			string lpRootPathName);

		//Shutdown
		[DllImport("kernel32.dll",
			 ExactSpelling=true)]

		public static extern IntPtr GetCurrentProcess();// we need "handle" of current process

		/// <summary>
		/// acc is an OR of TOKEN_* rights; TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY is 0x20 | 0x08 =
		/// 0x28. phtok receives the token handle. With SetLastError set, a false return is
		/// explained by Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("advapi32.dll",
			 ExactSpelling=true,
			 SetLastError= true)]

		public static extern bool OpenProcessToken(
			IntPtr h, 
			int    acc, 
			ref IntPtr phtok);



		// const for TokPriv1Luid.struct
		public const int SE_PRIVILEGE_ENABLED   = 0x00000002;
		/// <summary>
		/// Access rights for the acc argument of OpenProcessToken.
		/// </summary>
		public const int TOKEN_QUERY            = 0x00000008;
		public const int TOKEN_ADJUST_PRIVILEGES= 0x00000020;
		/// <summary>
		/// The privilege name for LookupPrivilegeValue. The resulting LUID goes into
		/// TokPriv1Luid.Luid before ExitWindowsEx can shut down or reboot.
		/// </summary>
		public const string SE_SHUTDOWN_NAME    = "SeShutdownPrivilege";			
	
		// struct for certain API functions
		[StructLayout(LayoutKind.Sequential, Pack=1)]  
			public struct TokPriv1Luid
		{
			/// <summary>
			/// The number of privilege entries that follow. The layout has room for exactly one.
			/// </summary>
			public int    Count;
			/// <summary>
			/// Pack=1 starts this field at byte 4 instead of an 8-byte boundary. Count, Luid and
			/// Attr therefore sit at offsets 0, 4 and 12, and the struct is 16 bytes.
			/// </summary>
			public long   Luid;
			/// <summary>
			/// Takes SE_PRIVILEGE_ENABLED (0x2) to switch the privilege on.
			/// </summary>
			public int    Attr;
		}

		/// <summary>
		/// A null host looks the name up on the local system. pluid receives the LUID and can be
		/// the Luid field of a TokPriv1Luid.
		/// </summary>
		[DllImport("advapi32.dll",
			 SetLastError= true)]

		public static extern bool LookupPrivilegeValue(
			string host, 
			string name, 
			ref long pluid);

		// Exit flags for Windows xp/2000
		public const int EWX_LOGOFF     = 0x00000000;
		/// <summary>
		/// Choose one action, and optionally OR in EWX_FORCE or EWX_FORCEIFHUNG; EWX_REBOOT |
		/// EWX_FORCE = 0x2 | 0x4 = 0x6.
		/// </summary>
		public const int EWX_SHUTDOWN   = 0x00000001;
		public const int EWX_REBOOT     = 0x00000002;
		public const int EWX_FORCE      = 0x00000004;
		public const int EWX_POWEROFF   = 0x00000008;
		public const int EWX_FORCEIFHUNG= 0x00000010;

		/// <summary>
		/// disall false applies newst rather than disabling everything. len 0 with prev and relen
		/// as IntPtr.Zero asks for no copy of the previous state. A true return can still leave the
		/// privilege unassigned, which shows only through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("advapi32.dll",
			 ExactSpelling=true,
			 SetLastError= true)]

		public static extern bool AdjustTokenPrivileges(
			IntPtr           htok,
			bool             disall,
			ref TokPriv1Luid newst,
			int              len,
			IntPtr           prev,
			IntPtr           relen);


		/// <summary>
		/// flg takes the EWX_* flags and rea a reason code. Shutdown and reboot need the shutdown
		/// privilege enabled first, through OpenProcessToken, LookupPrivilegeValue and
		/// AdjustTokenPrivileges in that order.
		/// </summary>
		[DllImport("user32.dll",
			 ExactSpelling=true,
			 SetLastError= true)]

		public static extern bool ExitWindowsEx(
			int flg,
			int rea);

		/// <summary>
		/// Here the PC import comes before the CE one. The TerminateProcess wrapper near the end
		/// chooses between them.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="TerminateProcess")]
		private static extern int TerminateProcessPC(
			IntPtr pHandle,
			int pExitCode
			);

		[DllImport("coredll.dll", EntryPoint="TerminateProcess")]
		private static extern int TerminateProcessCE(
			IntPtr pHandle,
			int pExitCode
			);

		/// <summary>
		/// nIndex selects a display element. The result is a COLORREF with red in the low byte,
		/// green next and blue third.
		/// </summary>
		[DllImport("user32.dll", 
			CharSet = CharSet.Auto,
			SetLastError = true)]
		public static extern int GetSysColor(
			int nIndex
			);

		/// <summary>
		/// lpaElements and lpaRgbValues are parallel arrays of cElements entries each, so element i
		/// receives color i.
		/// </summary>
		[DllImport("user32.dll", 
			 CharSet     = CharSet.Auto,
			 SetLastError = true)]
		public static extern int SetSysColors(
			int cElements,
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] int[] lpaElements, 
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] int[] lpaRgbValues 
			);

        /// <summary>
        /// Writes key=val under the given section of the INI file at filePath. A null val removes
        /// the key and a null key removes the whole section.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern long WritePrivateProfileString(string section , string key , string val , string filePath);
        /// <summary>
        /// Copies the value into retVal, or def when the key is missing. size caps the characters
        /// written, so retVal needs at least that capacity. The return value is the count copied
        /// without the terminator.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileString(string section , string key , string def , System.Text.StringBuilder retVal , int size , string filePath);

		/// <summary>
		/// Copies size_t bytes forward one at a time from _Src[Src_pos] to _Dst[Dst_pos]; size_t 0
		/// copies nothing. An index past either array's length throws IndexOutOfRangeException
		/// after the earlier bytes are already copied. Within one array where Dst_pos is 1 and
		/// Src_pos is 0 with size_t 3, each step reads the byte just written, so three bytes end up
		/// equal to the old first byte.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void memcpy( byte[] _Dst, uint Dst_pos, byte[] _Src, uint Src_pos, uint size_t )
		{
			for (uint i = 0;i<size_t;i++) 
			{
				_Dst[Dst_pos+i] = _Src[Src_pos+i];
			}
		}

		/// <summary>
		/// Every wrapper repeats this platform test on each call, and any platform other than WinCE
		/// takes the desktop import. NoInlining keeps the JIT from folding the wrapper into its
		/// callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int CreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode, int lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreateFileCE(lpFileName, dwDesiredAccess, dwShareMode, lpSecurityAttributes, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile);
			else
				return CreateFilePC(lpFileName, dwDesiredAccess, dwShareMode, lpSecurityAttributes, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile);
		}

		/// <summary>
		/// On CE the handle comes from the mapping export; elsewhere it comes from plain CreateFile
		/// with the same arguments. Either way it serves as the hFile argument of
		/// CreateFileMapping.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int CreateFileForMapping(string lpFileName, uint dwDesiredAccess, int dwShareMode, int lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreateFileForMappingCE(lpFileName, dwDesiredAccess, dwShareMode, lpSecurityAttributes, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile);
			else
				return CreateFilePC(lpFileName, dwDesiredAccess, dwShareMode, lpSecurityAttributes, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile);
		}

		/// <summary>
		/// On CE the event is set through EventModify with EVENT_SET (3), since there is no
		/// separate import for that export.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetEvent(int hEvent)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return EventModifyCE(hEvent, EVENT_SET);
			else
				return SetEventPC(hEvent);
		}

		/// <summary>
		/// On CE the event is reset through EventModify with EVENT_RESET (2).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ResetEvent(int hEvent)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return EventModifyCE(hEvent, EVENT_RESET);
			else
				return ResetEventPC(hEvent);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetupComm( int hFile, int dwInQueue, int dwOutQueue )
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetupCommCE( hFile, dwInQueue, dwOutQueue );
			else
				return SetupCommPC( hFile, dwInQueue, dwOutQueue );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int CloseHandle(int hObject)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return CloseHandleCE(hObject);
			else
				return CloseHandlePC(hObject);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetCommTimeouts( int hFile, ref COMMTIMEOUTS lpCommTimeouts )
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetCommTimeoutsCE(hFile, ref lpCommTimeouts);
			else
				return SetCommTimeoutsPC(hFile, ref lpCommTimeouts);
		}

		/// <summary>
		/// lpDCB is an out parameter on both paths, so the struct the caller receives always comes
		/// from the driver.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetCommState( int nCid, out DCB lpDCB )
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetCommStateCE( nCid, out lpDCB );
			else
				return GetCommStatePC( nCid, out lpDCB );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetCommState( int hCommDev, ref DCB lpDCB )
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetCommStateCE( hCommDev, ref lpDCB );
			else
				return SetCommStatePC( hCommDev, ref lpDCB );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetCommMask( int hFile, int dwEvtMask )
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetCommMaskCE( hFile, dwEvtMask );
			else
				return SetCommMaskPC( hFile, dwEvtMask );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int PurgeComm( int hFile, int dwFlags )
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return PurgeCommCE( hFile, dwFlags );
			else
				return PurgeCommPC( hFile, dwFlags );
		}

		/// <summary>
		/// Same choice as the public CE and PC imports it forwards to, made here on the caller's
		/// behalf.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ClearCommError( int hFile, out uint lpErrors, out COMSTAT lpStat )
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return  ClearCommErrorCE( hFile, out lpErrors, out lpStat );
			else
				return  ClearCommErrorPC( hFile, out lpErrors, out lpStat );
		}

		/// <summary>
		/// lpOverlapped must stay the same variable until the pending wait finishes, since
		/// GetOverlappedResult takes it again by ref.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int WaitCommEvent(int hFile, ref uint lpEvtMask, ref OVERLAPPED lpOverlapped)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return WaitCommEventCE( hFile, ref lpEvtMask, ref lpOverlapped );
			else
				return WaitCommEventPC( hFile, ref lpEvtMask, ref lpOverlapped );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int CreateEvent(int lpEventAttributes, int bManualReset, int bInitialState, string lpName)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreateEventCE(lpEventAttributes, bManualReset, bInitialState, lpName);
			else
				return CreateEventPC(lpEventAttributes, bManualReset, bInitialState, lpName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetLastError()
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetLastErrorCE();
			else
				return GetLastErrorPC();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetOverlappedResult(int hFile, ref OVERLAPPED lpOverlapped, out uint lpNumberOfBytesTransferred, int bWait)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetOverlappedResultCE( hFile, ref lpOverlapped, out lpNumberOfBytesTransferred, bWait );
			else
				return GetOverlappedResultPC( hFile, ref lpOverlapped, out lpNumberOfBytesTransferred, bWait );
		}

		/// <summary>
		/// For a 5 GiB file (5,368,709,120 bytes) this returns 1,073,741,824 and sets
		/// lpFileSizeHigh to 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint GetFileSize( int hFile, ref uint lpFileSizeHigh )
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetFileSizeCE( hFile, ref lpFileSizeHigh );
			else
				return GetFileSizePC( hFile, ref lpFileSizeHigh );
		}

		/// <summary>
		/// Passes a local for the high half and drops it, so only the low 32 bits return; the 5 GiB
		/// file above reports 1,073,741,824.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint GetFileSize( int hFile )
		{
			uint lpFileSizeHigh = 0;;
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetFileSizeCE( hFile, ref lpFileSizeHigh );
			else
				return GetFileSizePC( hFile, ref lpFileSizeHigh );
		}

		/// <summary>
		/// The test here is written as "not WinCE" first, but the choice matches the other
		/// wrappers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ReadFile(int hFile, byte[] pBuffer, uint nNumberOfBytesToRead, ref uint lpNumberOfBytesRead, ref OVERLAPPED lpOverlapped)
		{
			if (Environment.OSVersion.Platform != PlatformID.WinCE)
			{
				return ReadFilePC( hFile, pBuffer, nNumberOfBytesToRead, ref lpNumberOfBytesRead, ref lpOverlapped );
			}
			else
			{
				return ReadFileCE( hFile, pBuffer, nNumberOfBytesToRead, ref lpNumberOfBytesRead, ref lpOverlapped );
			}
		}

		/// <summary>
		/// Passes 0 for the OVERLAPPED, so the call returns only after the read ends or fails, with
		/// lpNumberOfBytesRead holding the count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ReadFile(int hFile, uint pBuffer, uint nNumberOfBytesToRead, ref uint lpNumberOfBytesRead)
		{
			if (Environment.OSVersion.Platform != PlatformID.WinCE)
			{
				return ReadFilePC( hFile, pBuffer, nNumberOfBytesToRead, ref lpNumberOfBytesRead, 0 );
			}
			else
			{
				return ReadFileCE( hFile, pBuffer, nNumberOfBytesToRead, ref lpNumberOfBytesRead, 0 );
			}
		}

		/// <summary>
		/// lpNumberOfBytesWritten and lpOverlapped go through by ref, so the native side updates
		/// the caller's variables.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int WriteFile(int hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, ref uint lpNumberOfBytesWritten, ref OVERLAPPED lpOverlapped)
		{
			if (Environment.OSVersion.Platform != PlatformID.WinCE)
			{
				return WriteFilePC( hFile, lpBuffer, nNumberOfBytesToWrite, ref lpNumberOfBytesWritten, ref lpOverlapped );
			}
			else
			{
				return WriteFileCE( hFile, lpBuffer, nNumberOfBytesToWrite, ref lpNumberOfBytesWritten, ref lpOverlapped );
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetModuleFileName(int hModule, byte[] lpFileName, int nSize)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetModuleFileNameCE(hModule, lpFileName, nSize);
			else
				return GetModuleFileNamePC(hModule, lpFileName, nSize);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeCriticalSection(ref CRITICAL_SECTION lpCriticalSection)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				InitializeCriticalSectionCE(ref lpCriticalSection);
			else
				InitializeCriticalSectionPC(ref lpCriticalSection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EnterCriticalSection(ref CRITICAL_SECTION lpCriticalSection)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				EnterCriticalSectionCE(ref lpCriticalSection);
			else
				EnterCriticalSectionPC(ref lpCriticalSection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LeaveCriticalSection(ref CRITICAL_SECTION lpCriticalSection)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				LeaveCriticalSectionCE(ref lpCriticalSection);
			else
				LeaveCriticalSectionPC(ref lpCriticalSection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeleteCriticalSection(ref CRITICAL_SECTION lpCriticalSection)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				DeleteCriticalSectionCE(ref lpCriticalSection);
			else
				DeleteCriticalSectionPC(ref lpCriticalSection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Sleep(int dwMilliseconds)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				SleepCE(dwMilliseconds);
			else
				SleepPC(dwMilliseconds);
		}

		/// <summary>
		/// Returns the wait result unchanged, to be compared with WAIT_OBJECT_0 or WAIT_TIMEOUT.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int WaitForSingleObject(int hHandle, int dwMilliseconds)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return WaitForSingleObjectCE( hHandle, dwMilliseconds );
			else
				return WaitForSingleObjectPC( hHandle, dwMilliseconds );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int UnmapViewOfFile(IntPtr lpBaseAddress)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return UnmapViewOfFileCE( lpBaseAddress );
			else
				return UnmapViewOfFilePC( lpBaseAddress );
		}

		/// <summary>
		/// Returns IntPtr.Zero when the view cannot be mapped. Any view it returns must be released
		/// with UnmapViewOfFile.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IntPtr MapViewOfFile(int hFileMappingObject, int dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, int dwNumberOfBytesToMap)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return MapViewOfFileCE( hFileMappingObject, dwDesiredAccess, dwFileOffsetHigh, dwFileOffsetLow, dwNumberOfBytesToMap );
			else
				return MapViewOfFilePC( hFileMappingObject, dwDesiredAccess, dwFileOffsetHigh, dwFileOffsetLow, dwNumberOfBytesToMap );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int CreateFileMapping(int hFile, uint lpFileMappigAttributes, int flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return CreateFileMappingCE( hFile, lpFileMappigAttributes, flProtect, dwMaximumSizeHigh, dwMaximumSizeLow, lpName );
			else
				return CreateFileMappingPC( hFile, lpFileMappigAttributes, flProtect, dwMaximumSizeHigh, dwMaximumSizeLow, lpName );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SendMessage(IntPtr hWnd,	uint Msg, int wParam, int lParam)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return SendMessageCE( hWnd, Msg, wParam, lParam );
			else
				return SendMessagePC( hWnd, Msg, wParam, lParam );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int PostMessage(IntPtr hwnd, int wMsg, int wParam, int lParam)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return PostMessageCE( hwnd, wMsg, wParam, lParam );
			else
				return PostMessagePC( hwnd, wMsg, wParam, lParam );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int FindWindow(string lpClassName, string lpWindowName)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return FindWindowCE( lpClassName, lpWindowName );
			else
				return FindWindowPC( lpClassName, lpWindowName );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetWindowPos(int hwnd, int hWndInsertAfter, int x, int y, int cx, int cy, int wFlags)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetWindowPosCE( hwnd, hWndInsertAfter, x, y, cx, cy, wFlags );
			else
				return SetWindowPosPC( hwnd, hWndInsertAfter, x, y, cx, cy, wFlags );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ShowWindow(int hwnd, int nCmdShow)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return ShowWindowCE(hwnd, nCmdShow);
			else
				return ShowWindowPC(hwnd, nCmdShow);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int EnableWindow(int hwnd, int fEnable)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return EnableWindowCE(hwnd, fEnable);
			else
				return EnableWindowPC(hwnd, fEnable);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SystemParametersInfo(int uAction, int uParam, ref System.Drawing.Rectangle lpvParam, int fuWinIni)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return SystemParametersInfoCE( uAction, uParam, ref lpvParam, fuWinIni );
			else
				return SystemParametersInfoPC( uAction, uParam, ref lpvParam, fuWinIni );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ImmSetOpenStatus(int himc, int b)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return ImmSetOpenStatusCE( himc, b );
			else
				return ImmSetOpenStatusPC( himc, b );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ImmGetContext(int hwnd)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return ImmGetContextCE( hwnd );
			else
				return ImmGetContextPC( hwnd );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ImmSetConversionStatus(int himc, int dw1, int dw2)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return ImmSetConversionStatusCE( himc, dw1, dw2 );
			else
				return ImmSetConversionStatusPC( himc, dw1, dw2 );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetSystemTime(ref SYSTEMTIME lpSystemTime)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetSystemTimeCE(ref lpSystemTime);
			else
				return SetSystemTimePC(ref lpSystemTime);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetLocalTime(ref SYSTEMTIME lpSystemTime)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetLocalTimeCE(ref lpSystemTime);
			else
				return SetLocalTimePC(ref lpSystemTime);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetSystemTime(ref SYSTEMTIME lpSystemTime)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				GetSystemTimeCE(ref lpSystemTime);
			else
				GetSystemTimePC(ref lpSystemTime);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int SetTimeZoneInformation(ref TIME_ZONE_INFORMATION lpTimeZoneInformation)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return SetTimeZoneInformationCE(ref lpTimeZoneInformation);
			else
				return SetTimeZoneInformationPC(ref lpTimeZoneInformation);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetTimeZoneInformation(ref TIME_ZONE_INFORMATION lpTimeZoneInformation)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return GetTimeZoneInformationCE(ref lpTimeZoneInformation);
			else
				return GetTimeZoneInformationPC(ref lpTimeZoneInformation);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int PlaySound(byte[] lpszName, int hModule, int dwFlags)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return PlaySoundCE(lpszName, hModule, dwFlags);
			else
				return PlaySoundPC(lpszName, hModule, dwFlags);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int waveOutSetVolume(int uDeviceID, uint dwVolume)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return waveOutSetVolumeCE(uDeviceID, dwVolume);
			else
				return waveOutSetVolumePC(uDeviceID, dwVolume);
		}

		/// <summary>
		/// Has no desktop branch: on any platform other than WinCE the call returns without doing
		/// anything.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void  AudioUpdateFromRegistry()
		{

			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				AudioUpdateFromRegistryCE();
		}

		/// <summary>
		/// Returns 0 on failure. A non-zero result can serve as the uint buffer of the raw ReadFile
		/// overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint malloc(uint size)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return mallocCE(size);
			else
				return mallocPC(size);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void free(uint memblock)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				freeCE(memblock);
			else
				freePC(memblock);
		}

		/// <summary>
		/// handle may come from GetCurrentProcess, but that import binds only to kernel32.dll.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int TerminateProcess(System.IntPtr handle, int exitCode)
		{
			if(Environment.OSVersion.Platform == PlatformID.WinCE)
				return TerminateProcessCE(handle, exitCode);
			else
				return TerminateProcessPC(handle, exitCode);
		}

		/// <summary>
		/// Empty, because the class keeps no state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public  WinAPI()
		{
		}

		// Certain Constants given in WinBase.h not provided by C#
		public const int SND_SYNC = 0x0;
		/// <summary>
		/// PlaySound flags are ORed. SND_SYNC is 0, so leaving out SND_ASYNC plays synchronously.
		/// SND_RESOURCE (0x00040004) already contains the SND_MEMORY bit 0x4.
		/// </summary>
		public const int SND_NOWAIT = 0x00002000;
		public const int SND_NOSTOP = 0x00000010;
		public const int SND_NODEFAULT = 0x00000002;
		public const int SND_MEMORY = 0x00000004;
		public const int SND_LOOP = 0x00000008;
		public const int SND_FILENAME = 0x00020000;
		public const int SND_ASYNC = 0x0001;
		public const int SND_ALIAS = 0x00010000;
		public const int SND_RESOURCE = 0x00040004;

		/// <summary>
		/// Actions and flags for SystemParametersInfo: 48 reads the work area into the Rectangle
		/// and 47 sets it.
		/// </summary>
		public const int SPIF_UPDATEINIFILE = 1;
		public const int SPI_SETWORKAREA = 47;
		public const int SPI_GETWORKAREA = 48;

		/// <summary>
		/// nCmdShow values for ShowWindow.
		/// </summary>
		public const int SW_HIDE = 0;
		public const int SW_SHOW = 5;

		/// <summary>
		/// The path length bound in characters, the usual size for a GetModuleFileName buffer.
		/// </summary>
		public const int MAX_PATH=260;

		public const int PAGE_READONLY= 0x02;
		/// <summary>
		/// Held as uint because 0x80000000 is beyond int.MaxValue, and CreateFile takes
		/// dwDesiredAccess as uint.
		/// </summary>
		public const uint GENERIC_READ = 0x80000000;
		public const int GENERIC_WRITE = 0x40000000;
		public const int FILE_ATTRIBUTE_NORMAL = 0x80;
		/// <summary>
		/// Has the same bit value as GENERIC_WRITE, but belongs in dwFlagsAndAttributes, where it
		/// opens the handle for the OVERLAPPED forms of ReadFile, WriteFile and WaitCommEvent.
		/// </summary>
		public const int FILE_FLAG_OVERLAPPED = 0x40000000;
		/// <summary>
		/// The int that CreateFile returns on failure.
		/// </summary>
		public const int INVALID_HANDLE_VALUE = -1;
		/// <summary>
		/// This value is -1, the all-ones DWORD 0xffffffff in the int the timeouts hold.
		/// </summary>
		public const int MAXDWORD = -1 ;
		/// <summary>
		/// Event mask bit for SetCommMask and WaitCommEvent.
		/// </summary>
		public const int EV_RXCHAR = 0x0001;
		/// <summary>
		/// The PURGE_* values are distinct bits, so any of them can be ORed into one PurgeComm
		/// call.
		/// </summary>
		public const int PURGE_TXABORT = 0x0001;
		public const int PURGE_RXABORT = 0x0002 ;
		public const int PURGE_TXCLEAR = 0x0004;
		public const int PURGE_RXCLEAR = 0x0008;
		/// <summary>
		/// Given by GetLastError after an overlapped call returns 0 because the operation is still
		/// running.
		/// </summary>
		public const int ERROR_IO_PENDING = 997;
		/// <summary>
		/// This value is -1, the all-ones DWORD; a wait given it waits without end rather than
		/// timing out.
		/// </summary>
		public const int INFINITE = -1;
		/// <summary>
		/// Return values of WaitForSingleObject.
		/// </summary>
		public const int WAIT_OBJECT_0 = 0;
		public const int WAIT_TIMEOUT = 258;
		/// <summary>
		/// Message numbers from WM_USER (0x0400) up are free for a window class's own messages, for
		/// example WM_USER + 1 = 0x0401.
		/// </summary>
		public const int WM_USER = 0x0400;
		/// <summary>
		/// Both names have the value 0x0002. FILE_MAP_WRITE is the dwDesiredAccess for
		/// MapViewOfFile.
		/// </summary>
		public const int SECTION_MAP_WRITE = 0x0002;
		public const int FILE_MAP_WRITE = 0x0002;
		/// <summary>
		/// flProtect values for CreateFileMapping; a view mapped with FILE_MAP_WRITE needs
		/// PAGE_READWRITE here.
		/// </summary>
		public const int PAGE_READWRITE = 0x04;
		/// <summary>
		/// Compared with GetLastError after a named CreateFileMapping to detect that the object
		/// already existed.
		/// </summary>
		public const int ERROR_ALREADY_EXISTS = 183;
		/// <summary>
		/// Creation dispositions for CreateFile. Exactly one is passed, not ORed together.
		/// </summary>
		public const int CREATE_NEW = 1;
		public const int CREATE_ALWAYS = 2;
		public const int OPEN_EXISTING = 3;
		public const int OPEN_ALWAYS = 4;
		/// <summary>
		/// Share modes for CreateFile, ORed; 0x1 | 0x2 = 0x3 lets others read and write.
		/// </summary>
		public const int FILE_SHARE_READ = 0x00000001;
		public const int FILE_SHARE_WRITE = 0x00000002; 
		/// <summary>
		/// SetWindowPos flag bits, ORed into wFlags.
		/// </summary>
		public const int SWP_NOOWNERZORDER = 0x200;
		public const int SWP_HIDEWINDOW = 0x0080;
		public const int SWP_SHOWWINDOW = 0x0040;
		public const int SWP_NOMOVE = 0x0002;
		public const int SWP_NOSIZE = 0x0001;
		public const int SWP_NOACTIVATE = 0x0010;
		/// <summary>
		/// hWndInsertAfter values for SetWindowPos; TOPMOST (-1) and NOTOPMOST (-2) are special
		/// handle values rather than real windows.
		/// </summary>
		public const int HWND_TOP = 0;
		public const int HWND_TOPMOST = -1;
		public const int HWND_NOTOPMOST = -2;
		/// <summary>
		/// The wParam of WM_SIZE carries a SIZE_* value. Each older alias such as SIZEICONIC shares
		/// its value with the newer name.
		/// </summary>
		public const int WM_SIZE = 0x0005;
		public const int SIZE_RESTORED = 0;
		public const int SIZENORMAL = 0;
		public const int SIZE_MINIMIZED = 1;
		public const int SIZEICONIC = 1;
		public const int SIZE_MAXIMIZED = 2;
		public const int SIZEFULLSCREEN = 2;
		/// <summary>
		/// Win32 success code, equal to 0.
		/// </summary>
		public const int NO_ERROR = 0;
		/// <summary>
		/// The how values for EventModify on CE; SetEvent passes 3 and ResetEvent passes 2.
		/// </summary>
		public const int EVENT_PULSE = 1;
		public const int EVENT_RESET = 2;
		public const int EVENT_SET = 3;
	}
}
