using System;
using System.Runtime.CompilerServices;

namespace StreamSerialization
{
    /// <summary>
    /// Chunk that owns nested child chunks: its size counts its own header, four more bytes and
    /// every child's full size.
    /// </summary>
    internal class BinarySerializer : BinaryRecords.RecordReader
    {
        public BinarySerializer(FieldKinds.FieldKind fieldKind, System.IO.Stream stream) : base(fieldKind, stream)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteBytes(byte[] buffer, int offset, int count)
        {
            WriteToStream(source, buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteSizedBytes(byte[] buffer)
        {
            WriteBytes(buffer, 0, buffer.Length);
            // After the bytes are written, the current position is saved in recordStart so that
            // WriteFields can jump back there.
            recordStart = GetPosition3(source);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetLengthPrefixSize()
        {
            // The extra 4 covers the type tag that follows the length in this layout, so a chunk
            // with no children still adds 4 to the base size.
            int size = base.GetLengthPrefixSize() + 4;
            // Child sizes are summed in list order. The enumerator is disposed in the finally
            // block even when a child's size call throws.
            System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator)GetListEnumerator3(children);
            try
            {
                while (MoveNextItem(enumerator))
                {
                    BinaryRecords.RecordReader child = (BinaryRecords.RecordReader)GetCurrent3(enumerator);
                    size += GetItemSize(child);
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                    DisposeEnumerator(disposable);
                }
            }
            return size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void WriteHeader()
        {
            // Computes the full size before seeking, because GetItemSize does not move the stream.
            int size = GetItemSize(this) - 8;
            long position = GetPosition3(source);
            // Patches the length at recordLength + 4, then returns to the saved position so later
            // writes continue where they were.
            SetPosition(source, recordLength + 4L);
            WriteToStream(source, System.BitConverter.GetBytes(size), 0, 4);
            SetPosition(source, position);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ReadFromStream(System.IO.Stream stream)
        {
            // Called with the stream just past the four-byte tag, so recordLength is the chunk's
            // start offset.
            recordLength = GetPosition3(stream) - 4L;
            byte[] buffer = new byte[4];
            ReadBytes(stream, buffer, 0, 4);
            depth = ReadInt32At(buffer, 0);
            // Reads children until the position is exactly start + length + 8. A child that
            // overruns this never stops the loop; a null child ends the read early.
            while (GetPosition3(stream) - recordLength != depth + 8)
            {
                BinaryRecords.RecordReader child = (BinaryRecords.RecordReader)ReadChildRecord(stream);
                if (child == null)
                {
                    return;
                }
                AddItem(children, child);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.IO.Stream BeginPayload()
        {
            // Saves the caller's position for RestorePosition, then moves to the payload eight
            // bytes past the chunk start.
            recordStart = GetPosition3(source);
            SetPosition(source, recordLength + 8L);
            return source;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RestorePosition()
        {
            SetPosition(source, recordStart);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.IO.Stream ReservePayload()
        {
            recordStart = GetPosition3(source);
            SetPosition(source, recordLength + 8L);
            return source;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void WriteFields()
        {
            // The stored length leaves out the eight header bytes, so a total size of 40 is
            // written as 32.
            int size = GetItemSize(this) - 8;
            long position = GetPosition3(source);
            SetPosition(source, recordLength);
            // Writes the tag at the chunk start. WriteSizedBytes sets recordStart to just after
            // the tag, and the next line then writes the length there.
            WriteSizedBytes(System.BitConverter.GetBytes(ToInt(kind)));
            WriteToStream(source, System.BitConverter.GetBytes(size), 0, 4);
            // Returns to the position the stream had before the header was written.
            SetPosition(source, position);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteToStream(object stream, object buffer, int offset, int count)
        {
            ((System.IO.Stream)stream).Write((byte[])buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetPosition3(object stream)
        {
            return ((System.IO.Stream)stream).Position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListEnumerator3(object list)
        {
            return ((System.Collections.ArrayList)list).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrent3(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetItemSize(object item)
        {
            return ((BinaryRecords.RecordReader)item).GetLengthPrefixSize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeEnumerator(object disposable)
        {
            ((System.IDisposable)disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPosition(object stream, long position)
        {
            ((System.IO.Stream)stream).Position = position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadBytes(object stream, object buffer, int offset, int count)
        {
            return ((System.IO.Stream)stream).Read((byte[])buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadInt32At(object buffer, int index)
        {
            return System.BitConverter.ToInt32((byte[])buffer, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadChildRecord(object stream)
        {
            return BinaryRecords.RecordReader.ReadRecord(stream);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddItem(object list, object item)
        {
            return ((System.Collections.ArrayList)list).Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt(FieldKinds.FieldKind value)
        {
            return (int)value;
        }
    }
}
