/*
 * Plain value struct grouping two pointers with an index, length and offset.
 */
using System;

namespace App.NativeLayout
{
    internal struct MemoryRegion
    {
        internal UIntPtr LowPointer;
        internal UIntPtr HighPointer;
        internal uint Index;
        internal uint Length;
        internal IntPtr Offset;
    }
}
