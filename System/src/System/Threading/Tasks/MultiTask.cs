/*
 * Runs a handler over every item in parallel. Balance splits the items into threadCount groups,
 * one task is started per group, and the call blocks until all tasks finish; items within a group
 * run in order.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace System.Threading.Tasks
{
    public class MultiTask
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Run<T>(IEnumerable<T> objects, int threadCount, Action<T> handler)
        {
            List<Task> taskList = new List<Task>();
            var l = objects.Balance<T>(threadCount);
            foreach (var group in l)
            {
                taskList.Add(Task.Factory.StartNew(() =>
                {
                    foreach (var item in group)
                    {
                        handler?.Invoke(item);
                    }
                }));
            }
            // WaitAll rethrows handler exceptions, wrapped in an AggregateException, once all
            // tasks have ended.
            Task.WaitAll(taskList.ToArray());
        }
    }
}
