using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Persistence
{
    /// <summary>
    /// Block record framed by an 8-byte header (a kind value, then a 4-byte payload length) in
    /// front of its payload; the header is filled in after the payload has been written.
    /// </summary>
    class LengthPrefixedBlock : StreamSerialization.BinarySerializer
    {
        public LengthPrefixedBlock(Stream stream) : base(FieldKinds.FieldKind.Block, stream)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetLengthPrefixSize()
        {
            // Adds the payload length held in depth, so callers get the header size plus the
            // payload.
            return base.GetLengthPrefixSize() + depth;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReadFromStream(Stream stream)
        {
            // Keeps the offset four bytes before the length field, which is where the block's
            // header begins.
            recordLength = GetStreamPosition(stream) - 4L;
            byte[] lengthBytes = new byte[4];
            ReadBytes3(stream, lengthBytes, 0, 4);
            depth = ReadInt32At3(lengthBytes, 0);
            // Skips the payload, leaving the stream just past this block.
            SeekTo(stream, GetStreamPosition(stream) + depth);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteFields()
        {
            long position = GetStreamPosition(source);
            // The 8 subtracted is the header reserved before the payload, e.g. recordLength 100
            // and position 120 give depth 12.
            depth = (int) (position - recordLength) - 8;
            // Writes over the reserved header, so the caller must have left that space at
            // recordLength before writing the payload.
            SeekTo(source, recordLength);
            WriteSizedBytes(BitConverter.GetBytes(GetEnumValue(kind)));
            WriteBytes(source, BitConverter.GetBytes(depth), 0, 4);
            // Returns to the end of the payload, where the stream was before the header was written.
            SeekTo(source, position);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetPayloadLength()
        {
            // Meaningful only after ReadFromStream or WriteFields has set depth.
            return depth;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamPosition(object stream)
        {
            return ((Stream)stream).Position;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadBytes3(object stream, object buffer, int offset, int count)
        {
            // Stream.Read can return fewer bytes than count.
            return ((Stream)stream).Read((byte[])buffer, offset, count);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadInt32At3(object buffer, int startIndex)
        {
            // Decodes four bytes in the machine's byte order, the same order BitConverter.GetBytes
            // writes.
            return BitConverter.ToInt32((byte[])buffer, startIndex);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SeekTo(object stream, long position)
        {
            ((Stream)stream).Position = position;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetEnumValue(FieldKinds.FieldKind value)
        {
            return (int)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteBytes(object stream, object buffer, int offset, int count)
        {
            ((Stream)stream).Write((byte[])buffer, offset, count);
        }
    }
}
