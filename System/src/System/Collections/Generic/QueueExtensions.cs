/*
 * Removes items from the oldest end of a queue until at most len remain, and returns the same
 * queue so calls can be chained.
 */
using System.Collections.Generic;

namespace System.Collections.Generic
{
    public static class QueueExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Queue<T> Discard<T>(this Queue<T> queue, int len)
        {
            while (queue.Count > len)
            {
                queue.Dequeue();
            }
            return queue;
        }
    }
}
