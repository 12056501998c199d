using System;
using System.Runtime.CompilerServices;
using BriveBex.Win32;

namespace WaveFormatSerialization
{
    /// <summary>
    /// Chunk holding one WaveFormatEx structure in place of child chunks.
    /// </summary>
    internal class WaveFormatSerializer : StreamSerialization.BinarySerializer
    {
        private BriveBex.Win32.WaveFormatEx format;

        public WaveFormatSerializer(System.IO.Stream stream, BriveBex.Win32.WaveFormatEx format) : base(FieldKinds.FieldKind.WaveFormat, stream)
        {
            this.format = format;
        }

        public BriveBex.Win32.WaveFormatEx Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return format;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                format = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetLengthPrefixSize()
        {
            // Adds both format.Size and the length of the serialized bytes to the base size, on
            // top of the base 4 and any child sizes.
            return base.GetLengthPrefixSize() + format.Size + format.GetBytes().Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReadFromStream(System.IO.Stream stream)
        {
            // As in the base class, the stream is just past the tag, and recordLength becomes the
            // chunk start.
            recordLength = GetPosition4(stream) - 4L;
            byte[] buffer = new byte[4];
            ReadBytes2(stream, buffer, 0, 4);
            depth = ReadInt32At2(buffer, 0);
            // The buffer is always 18 bytes. A shorter declared length leaves the remaining bytes
            // zero, and anything beyond 18 bytes is not read.
            buffer = new byte[18];
            ReadBytes2(stream, buffer, 0, MinOf(18, depth));
            format = new BriveBex.Win32.WaveFormatEx(buffer);
            // Seeks to start + depth so the next read lines up with this chunk's own length field.
            SetPosition2(stream, recordLength + depth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetPosition4(object stream)
        {
            return ((System.IO.Stream)stream).Position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadBytes2(object stream, object buffer, int offset, int count)
        {
            return ((System.IO.Stream)stream).Read((byte[])buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadInt32At2(object buffer, int index)
        {
            return System.BitConverter.ToInt32((byte[])buffer, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int MinOf(int first, int second)
        {
            return System.Math.Min(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPosition2(object stream, long position)
        {
            ((System.IO.Stream)stream).Position = position;
        }
    }
}
