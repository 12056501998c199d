/*
 * Holds audio bytes in unmanaged memory together with a WaveHdr describing them, so both can be
 * passed by pointer. Every constructor runs AllocateBuffers, which allocates the data block and
 * copies the bytes in. It then builds the header around the data address and length and copies the
 * header's serialized bytes into a second block. LoadHeader reads that second block back into the
 * header field, so changes made through HeaderPointer show up in Header only after it runs.
 * Dispose frees both blocks, and the pointers must not be used afterwards.
 */
using BriveBex.Runtime.InteropServices;

namespace WaveBuffers
{
	internal partial class WaveBuffer : System.IDisposable
	{
		/// <summary>
		/// Managed copy of the header. Only AllocateBuffers and LoadHeader bring it in step with
		/// the unmanaged copy.
		/// </summary>
		private BriveBex.Win32.WaveHdr header;
		private System.IntPtr dataPointer;
		/// <summary>
		/// Size in bytes of the data block, which may differ from the source array's length.
		/// </summary>
		private int bufferLength;
		/// <summary>
		/// Size of the serialized header, fixed at allocation and used for every later copy of the
		/// header block.
		/// </summary>
		private int headerLength;
		private System.IntPtr headerPointer;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WaveBuffer(byte[] data)
		{
			EnsureRuntime();
			// A null array throws here when its Length is read, before anything is allocated.
			AllocateBuffers(data, data.Length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WaveBuffer(byte[] data, int length)
		{
			EnsureRuntime();
			AllocateBuffers(data, length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WaveBuffer(int length)
		{
			EnsureRuntime();
			// Allocates length bytes with no source array, so this code writes nothing into the
			// data block.
			AllocateBuffers(null, length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void AllocateBuffers(byte[] data, int length)
		{
			bufferLength = length;
			dataPointer = AllocateUnmanaged(bufferLength);
			if (data != null)
			{
				CopyToUnmanaged(data, 0, dataPointer, bufferLength);
			}

			// The header stores the data address as a 32-bit int along with the block length.
			header = new BriveBex.Win32.WaveHdr(dataPointer.ToInt32(), bufferLength);
			// The header is serialized once here to learn its size and again below for the bytes
			// actually copied.
			headerLength = header.ToByteArray().Length;
			headerPointer = AllocateUnmanaged(headerLength);
			byte[] headerBytes = header.ToByteArray();
			CopyToUnmanaged(headerBytes, 0, headerPointer, headerLength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public System.IntPtr HeaderPointer() => headerPointer;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public System.IntPtr DataPointer() => dataPointer;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public int BufferLength() => bufferLength;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public int HeaderLength() => headerLength;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public BriveBex.Win32.WaveHdr Header() => header;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte[] CopyDataToArray()
		{
			// Returns a new managed array holding the current contents of the whole data block.
			byte[] data = new byte[bufferLength];
			CopyFromUnmanaged(dataPointer, data, 0, bufferLength);
			return data;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void LoadHeader()
		{
			// Reuses headerLength from allocation, so the header is rebuilt from exactly the span
			// of bytes first written.
			byte[] headerBytes = new byte[headerLength];
			CopyFromUnmanaged(headerPointer, headerBytes, 0, headerLength);
			header = new BriveBex.Win32.WaveHdr(headerBytes);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Each pointer is cleared once its block is freed, so a second Dispose frees nothing.
			if (dataPointer != System.IntPtr.Zero)
			{
				FreeUnmanaged(dataPointer);
				dataPointer = System.IntPtr.Zero;
			}
			if (headerPointer != System.IntPtr.Zero)
			{
				FreeUnmanaged(headerPointer);
				headerPointer = System.IntPtr.Zero;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void EnsureRuntime()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.IntPtr AllocateUnmanaged(int cb)
		{
			return MarshalEx.AllocHGlobal(cb);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CopyToUnmanaged(object source, int startIndex, System.IntPtr destination, int length)
		{
			System.Runtime.InteropServices.Marshal.Copy((byte[])source, startIndex, destination, length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CopyFromUnmanaged(System.IntPtr source, object destination, int startIndex, int length)
		{
			System.Runtime.InteropServices.Marshal.Copy(source, (byte[])destination, startIndex, length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void FreeUnmanaged(System.IntPtr hGlobal)
		{
			MarshalEx.FreeHGlobal(hGlobal);
		}
	}
}
