/*
 * Sequence helpers: Slice cuts a sequence into pieces of a fixed size, Balance cuts it into a
 * fixed number of pieces, Merge joins sequences into a new list, and StartWith tests for a prefix.
 * Each piece is copied to an array, so later changes to a lazy source do not alter pieces already
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Collections.Generic
{
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// 按块大小切片
        /// </summary>
        /// <param name="blockSize">块大小(分几次取)</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<IEnumerable<T>> Slice<T>(this IEnumerable<T> data, int blockSize)
        { 
            List<IEnumerable<T>> slices = new List<IEnumerable<T>>();
            // Ceiling division: 10 items with blockSize 4 give 3 slices of 4, 4 and 2 items; a
            // blockSize of 0 throws DivideByZeroException.
            int times = data.Count() / blockSize + (data.Count() % blockSize > 0 ? 1 : 0);
            for (int i = 0; i < times; i++)
            {
                slices.Add(data.Skip(i * blockSize).Take(blockSize).ToArray());
            }
            return slices;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<IEnumerable<T>> Balance<T>(this IEnumerable<T> data, int blockCount)
        {
            List<IEnumerable<T>> slices = new List<IEnumerable<T>>();
            int times = blockCount;
            // The piece size is rounded up while the piece count stays fixed at blockCount, so the
            // last pieces can be short or empty: 5 items into 4 blocks give size 2 and pieces of
            // 2, 2, 1 and 0 items.
            int count = data.Count() / blockCount + (data.Count() % blockCount > 0 ? 1 : 0);
            for (int i = 0; i < times; i++)
            {
                slices.Add(data.Skip(i * count).Take(count).ToArray());
            }
            return slices;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<T> Merge<T>(this IEnumerable<T> data, params IEnumerable<T>[] append)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (append == null)
            {
                throw new ArgumentNullException("append");
            }
            List<T> L = new List<T>();
            if (data != null && data.Count() > 0)
            {
                L.AddRange(data);
            }

            foreach (var v in append)
            {
                // Each appended sequence must itself be non-null, or AddRange throws.
                L.AddRange(v);
            }
            return L;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool StartWith<T>(this IEnumerable<T> source, IEnumerable<T> bytes)
        {
            int c = source.Count();
            int l = bytes.Count();
            if (c < l)
            {
                return false;
            }
            // Only the first l items of source are compared, so an empty bytes sequence always
            // matches.
            return source.Take(l).SequenceEqual(bytes);
        }

    };
}
