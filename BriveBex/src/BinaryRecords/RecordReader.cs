/*
 * Reads typed records from a stream and keeps a tree of child readers. ReadRecord takes a 4-byte
 * kind code at the current position and picks the matching subclass for list, marker, wave-format
 * and block kinds. That subclass then loads its contents from the same stream, and any other code
 * gives a plain RecordReader. CreateReader builds the same subclasses without loading them and
 * adds each one to the children list, which FindChild and ChildAt then search. Each small static
 * helper wraps one cast plus one call on a Stream, ArrayList, enumerator or reader.
 */
using System.Reflection;

namespace BinaryRecords
{
	[DefaultMember("Item")]
	internal partial class RecordReader
	{
		/// <summary>
		/// Kind code this reader was built for; ReadRecord, CreateReader and FindChild compare
		/// kinds through their int values.
		/// </summary>
		protected FieldKinds.FieldKind kind;
		protected int depth;
		protected bool endOfRecords;
		protected System.IO.Stream source;
		/// <summary>
		/// Child readers in the order CreateReader added them; FindChild relies on that order.
		/// </summary>
		protected System.Collections.ArrayList children;
		protected ReadStates.ReadState state;
		/// <summary>
		/// Stream position at the moment the reader was constructed.
		/// </summary>
		protected long recordStart;
		protected long recordLength;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public FieldKinds.FieldKind Kind() => kind;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public RecordReader ChildAt(int index) => GetArrayItem(children, index) as RecordReader;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RecordReader FindChild(FieldKinds.FieldKind fieldKind)
		{
			System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator)GetListEnumerator(children);
			try
			{
				while (AdvanceEnumerator(enumerator))
				{
					RecordReader child = (RecordReader)GetCurrent(enumerator);
					if (KindToInt(KindOf(child)) == KindToInt(fieldKind))
					{
						return child;
					}
				}
			}
			finally
			{
				// The enumerator is disposed only if it implements IDisposable, and this finally
				// block also runs on the early return from inside the loop.
				System.IDisposable disposable = enumerator as System.IDisposable;
				if (disposable != null) DisposeObject(disposable);
			}

			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RecordReader(FieldKinds.FieldKind fieldKind, System.IO.Stream stream)
		{
			TraceInit();
			kind = fieldKind;
			depth = 0;
			endOfRecords = false;
			source = stream;
			recordStart = GetPosition(stream);
			recordLength = GetPosition(stream);
			children = new System.Collections.ArrayList();
			state = ReadStates.ReadState.Ready;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void Flush() => IsAtEndOf(this);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool IsAtEnd() => endOfRecords;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual RecordReader CreateReader(FieldKinds.FieldKind fieldKind, System.IO.Stream stream)
		{
			RecordReader child;
			if (KindToInt(fieldKind) == KindToInt(FieldKinds.FieldKind.List))
			{
				child = new ListSerialization.ListSerializer(stream);
			}
			else if (KindToInt(fieldKind) == KindToInt(FieldKinds.FieldKind.Marker))
			{
				child = new MarkerSerialization.MarkerSerializer(stream);
			}
			else if (KindToInt(fieldKind) == KindToInt(FieldKinds.FieldKind.WaveFormat))
			{
				// The wave-format reader gets null as its second argument here and in ReadRecord.
				child = new WaveFormatSerialization.WaveFormatSerializer(stream, null);
			}
			else if (KindToInt(fieldKind) == KindToInt(FieldKinds.FieldKind.Block))
			{
				child = new Persistence.LengthPrefixedBlock(stream);
			}
			else
			{
				return null;
			}

			AddChild(children, child);
			return child;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static RecordReader ReadRecord(object stream)
		{
			if (!StreamCanRead(stream))
			{
				return null;
			}

			// Example: with Length 10, position 6 passes (6 > 6 is false) and the code occupies
			// bytes 6 to 9, while position 7 returns null.
			if (GetPosition(stream) > GetStreamLength(stream) - 4L)
			{
				return null;
			}

			byte[] buffer = new byte[4];
			ReadStream(stream, buffer, 0, 4);
			// BitConverter uses the machine's byte order. Any int is accepted here, including
			// values that match no named kind.
			FieldKinds.FieldKind fieldKind = ToKind(ReadInt(buffer, 0));

			// Each loaded subclass reads its body from the stream right after the kind code. List,
			// wave-format and block readers must be BinarySerializer instances and the marker a
			// CollectionSerializer, or the helper's cast throws InvalidCastException.
			if (KindToInt(fieldKind) == KindToInt(FieldKinds.FieldKind.List))
			{
				ListSerialization.ListSerializer list = new ListSerialization.ListSerializer((System.IO.Stream)stream);
				LoadFrom(list, stream);
				return list;
			}

			if (KindToInt(fieldKind) == KindToInt(FieldKinds.FieldKind.Marker))
			{
				MarkerSerialization.MarkerSerializer marker = new MarkerSerialization.MarkerSerializer((System.IO.Stream)stream);
				LoadMembers(marker, stream);
				return marker;
			}

			if (KindToInt(fieldKind) == KindToInt(FieldKinds.FieldKind.WaveFormat))
			{
				WaveFormatSerialization.WaveFormatSerializer waveFormat = new WaveFormatSerialization.WaveFormatSerializer(
					(System.IO.Stream)stream,
					null
				);
				LoadFrom(waveFormat, stream);
				return waveFormat;
			}

			if (KindToInt(fieldKind) == KindToInt(FieldKinds.FieldKind.Block))
			{
				Persistence.LengthPrefixedBlock block = new Persistence.LengthPrefixedBlock((System.IO.Stream)stream);
				LoadFrom(block, stream);
				return block;
			}

			// An unrecognised code still yields a reader that records that kind, with nothing read
			// past the code.
			return new RecordReader(fieldKind, (System.IO.Stream)stream);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int GetLengthPrefixSize() => 4;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetRecordLength(long length) => recordLength = length;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetArrayItem(object list, int index) => ((System.Collections.ArrayList)list)[index];
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetListEnumerator(object list) => ((System.Collections.ArrayList)list).GetEnumerator();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCurrent(object enumerator) => ((System.Collections.IEnumerator)enumerator).Current;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static FieldKinds.FieldKind KindOf(object reader) => ((RecordReader)reader).Kind();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int KindToInt(FieldKinds.FieldKind fieldKind)
		{
			return (int)fieldKind;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AdvanceEnumerator(object enumerator) => ((System.Collections.IEnumerator)enumerator).MoveNext();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable) => ((System.IDisposable)disposable).Dispose();
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void TraceInit()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long GetPosition(object stream) => ((System.IO.Stream)stream).Position;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsAtEndOf(object reader) => ((RecordReader)reader).IsAtEnd();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int AddChild(object list, object child) => ((System.Collections.ArrayList)list).Add(child);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StreamCanRead(object stream) => ((System.IO.Stream)stream).CanRead;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object stream) => ((System.IO.Stream)stream).Length;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ReadStream(object stream, object buffer, int offset, int count) => ((System.IO.Stream)stream).Read((byte[])buffer, offset, count);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ReadInt(object buffer, int startIndex)
		{
			return System.BitConverter.ToInt32((byte[])buffer, startIndex);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static FieldKinds.FieldKind ToKind(int value)
		{
			return (FieldKinds.FieldKind)value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void LoadFrom(object serializer, object stream) => ((StreamSerialization.BinarySerializer)serializer).ReadFromStream((System.IO.Stream)stream);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void LoadMembers(object serializer, object stream) => ((CollectionSerialization.CollectionSerializer)serializer).ReadFromStream((System.IO.Stream)stream);
	}
}
