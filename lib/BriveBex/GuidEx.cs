using System;

namespace BriveBex
{
    /// <summary>
    /// New random identifiers (the names of ThreadEx's private events).
    /// </summary>
    internal static class GuidEx
    {
        internal static Guid NewGuid()
        {
            return Guid.NewGuid();
        }
    }
}
