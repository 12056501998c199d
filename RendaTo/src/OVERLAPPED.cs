/*
 * Mirrors the Win32 OVERLAPPED field order, with every field, the event handle included, held as a
 * 32-bit int.
 */
namespace RendaTo
{
	public struct OVERLAPPED
	{
		public int Internal;
		public int InternalHigh;
		public int Offset;
		public int OffSetHigh;
		public int hEvent;
	}
}
