/*
 * Extension methods for the non-generic IDictionary: a null-aware key check, get-or-add, and
 * removal of keys that are or are not in a given list. GetValue uses ContainsKeyAndValueNotNull to
 * decide whether to store the supplied value.
 */
using System;
using System.Collections.Generic;

namespace System.Collections.Generic
{
    public static class DictionaryExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ContainsKeyAndValueNotNull(this IDictionary dict, object key)
        {
            // Any exception from the indexer, such as for a null key, gives false.
            try
            {
                return dict[key] != null;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetValue(this IDictionary dict, object key, object value)
        {
            // A key that holds null is overwritten as if it were missing.
            if (!dict.ContainsKeyAndValueNotNull(key))
            {
                dict[key] = value;
            }
            // For example, if key "a" holds null and value is 5, then 5 is stored and returned. A
            // non-null existing value is returned unchanged.
            return dict[key];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RemoveFromKeys(this IDictionary dict, IEnumerable keys)
        {
            // Only keys that are present are removed, so absent keys in the list are skipped.
            foreach (var key in keys)
            {
                if (dict.Contains(key))
                {
                    dict.Remove(key);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RemoveOutsideKeys(this IDictionary dict, IEnumerable keys)
        {
            // Matching uses the keys' own Equals and GetHashCode.
            var keep = new HashSet<object>();
            foreach (var key in keys)
            {
                keep.Add(key);
            }
            // Keys are collected first and removed afterwards, because removing them while
            // enumerating Keys would invalidate the enumerator.
            var outside = new List<object>();
            foreach (var key in dict.Keys)
            {
                if (keep.Contains(key))
                {
                    continue;
                }
                outside.Add(key);
            }
            foreach (var key in outside)
            {
                dict.Remove(key);
            }
        }
    }
}
