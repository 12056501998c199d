using System;
using System.Runtime.CompilerServices;

namespace CollectionSerialization
{
    /// <summary>
    /// Container whose children follow a four-byte tag directly. Its size is the base size plus
    /// every child's size, with no extra four bytes.
    /// </summary>
    internal class CollectionSerializer : BinaryRecords.RecordReader
    {
        public CollectionSerializer(FieldKinds.FieldKind fieldKind, System.IO.Stream stream) : base(fieldKind, stream)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override BinaryRecords.RecordReader CreateReader(FieldKinds.FieldKind fieldKind, System.IO.Stream stream)
        {
            // The new child's offset is the container start plus 4 plus the sizes of all other
            // children.
            BinaryRecords.RecordReader reader = base.CreateReader(fieldKind, stream);
            int offset = 0;
            System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator)GetListEnumerator2(children);
            try
            {
                while (MoveNextItem(enumerator))
                {
                    BinaryRecords.RecordReader child = (BinaryRecords.RecordReader)GetCurrent2(enumerator);
                    // Skips the reader just created by reference, so a child already added to the
                    // list is not counted toward its own offset. For example, with a start of 100
                    // and existing children of 12 and 20 bytes, the new reader is placed at 136.
                    if (((object)child) != ((object)reader))
                    {
                        offset += GetItemSize(child);
                    }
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
            // The offset uses the sizes the children report now. If an earlier child grows later,
            // the offsets placed after it are stale.
            SetLength(reader, recordLength + 4L + offset);
            return reader;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetLengthPrefixSize()
        {
            int size = base.GetLengthPrefixSize();
            System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator)GetListEnumerator2(children);
            try
            {
                while (MoveNextItem(enumerator))
                {
                    BinaryRecords.RecordReader child = (BinaryRecords.RecordReader)GetCurrent2(enumerator);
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
        public virtual void ReadFromStream(System.IO.Stream stream)
        {
            // Reads children back to back until ReadRecord returns null. An empty stream leaves
            // the list empty.
            BinaryRecords.RecordReader child = (BinaryRecords.RecordReader)WrapObject(stream);
            while (child != null)
            {
                AddItem(children, child);
                child = (BinaryRecords.RecordReader)WrapObject(stream);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.IO.Stream BeginPayload()
        {
            recordStart = GetPosition2(source);
            // The payload starts four bytes past the chunk start, because this container has no
            // length field.
            SetPosition(source, recordLength + 4L);
            return source;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteKind()
        {
            // Writes only the four-byte tag at the chunk start and keeps the caller's position.
            long position = GetPosition2(source);
            SetPosition(source, recordLength);
            WriteToStream(source, System.BitConverter.GetBytes(ToInt(kind)), 0, 4);
            SetPosition(source, position);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListEnumerator2(object list)
        {
            return ((System.Collections.ArrayList)list).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrent2(object enumerator)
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
        internal static void SetLength(object reader, long length)
        {
            ((BinaryRecords.RecordReader)reader).SetRecordLength(length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object WrapObject(object stream)
        {
            return BinaryRecords.RecordReader.ReadRecord(stream);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddItem(object list, object item)
        {
            return ((System.Collections.ArrayList)list).Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetPosition2(object stream)
        {
            return ((System.IO.Stream)stream).Position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPosition(object stream, long position)
        {
            ((System.IO.Stream)stream).Position = position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt(FieldKinds.FieldKind value)
        {
            return (int)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteToStream(object stream, object buffer, int offset, int count)
        {
            ((System.IO.Stream)stream).Write((byte[])buffer, offset, count);
        }
    }
}
