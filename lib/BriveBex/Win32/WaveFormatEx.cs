using System;

namespace BriveBex.Win32
{
    /// <summary>
    /// A wave format (WAVEFORMATEX, 18 bytes): format tag, channels, samples and bytes a second, block
    /// alignment, bits a sample, and Size, the count of extra format bytes that follow it.
    /// </summary>
    public class WaveFormatEx
    {
        public short wFormatTag;
        public short nChannels;
        public int nSamplesPerSec;
        public int nAvgBytesPerSec;
        public short nBlockAlign;
        public short wBitsPerSample;
        public short Size;

        public WaveFormatEx(byte[] bytes)
        {
            wFormatTag = BitConverter.ToInt16(bytes, 0);
            nChannels = BitConverter.ToInt16(bytes, 2);
            nSamplesPerSec = BitConverter.ToInt32(bytes, 4);
            nAvgBytesPerSec = BitConverter.ToInt32(bytes, 8);
            nBlockAlign = BitConverter.ToInt16(bytes, 12);
            wBitsPerSample = BitConverter.ToInt16(bytes, 14);
            Size = BitConverter.ToInt16(bytes, 16);
        }

        public byte[] GetBytes()
        {
            byte[] bytes = new byte[18];
            BitConverter.GetBytes(wFormatTag).CopyTo(bytes, 0);
            BitConverter.GetBytes(nChannels).CopyTo(bytes, 2);
            BitConverter.GetBytes(nSamplesPerSec).CopyTo(bytes, 4);
            BitConverter.GetBytes(nAvgBytesPerSec).CopyTo(bytes, 8);
            BitConverter.GetBytes(nBlockAlign).CopyTo(bytes, 12);
            BitConverter.GetBytes(wBitsPerSample).CopyTo(bytes, 14);
            BitConverter.GetBytes(Size).CopyTo(bytes, 16);
            return bytes;
        }
    }
}
