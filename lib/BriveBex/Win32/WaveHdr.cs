using System;

namespace BriveBex.Win32
{
    /// <summary>
    /// The header of a wave buffer handed to the audio driver (WAVEHDR, 32 bytes): the data's address and
    /// length, the bytes recorded, the user value, flags, loops and the driver's link fields.
    /// </summary>
    public class WaveHdr
    {
        public int lpData;
        public int dwBufferLength;
        public int dwBytesRecorded;
        public int dwUser;
        public int dwFlags;
        public int dwLoops;
        public int lpNext;
        public int reserved;

        public WaveHdr(int data, int length)
        {
            lpData = data;
            dwBufferLength = length;
        }

        /// <summary>
        /// The header as the driver left it in memory.
        /// </summary>
        public WaveHdr(byte[] bytes)
        {
            lpData = BitConverter.ToInt32(bytes, 0);
            dwBufferLength = BitConverter.ToInt32(bytes, 4);
            dwBytesRecorded = BitConverter.ToInt32(bytes, 8);
            dwUser = BitConverter.ToInt32(bytes, 12);
            dwFlags = BitConverter.ToInt32(bytes, 16);
            dwLoops = BitConverter.ToInt32(bytes, 20);
            lpNext = BitConverter.ToInt32(bytes, 24);
            reserved = BitConverter.ToInt32(bytes, 28);
        }

        public byte[] ToByteArray()
        {
            byte[] bytes = new byte[32];
            int[] fields = { lpData, dwBufferLength, dwBytesRecorded, dwUser, dwFlags, dwLoops, lpNext, reserved };
            for (int i = 0; i < fields.Length; i++)
            {
                BitConverter.GetBytes(fields[i]).CopyTo(bytes, i * 4);
            }
            return bytes;
        }
    }
}
