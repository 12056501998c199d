/*
 * Resolves metadata tokens into runtime type and field handles against the first module of the
 * assembly that holds this class. The static constructor finds that module once, through small
 * cast-and-call wrappers, and caches its handle in a shared static field. Both resolve methods
 * read only that field, and the runtime runs the static constructor before any of them is used.
 */
using System;
using HCollector;
using System.Reflection;
using System.Security;
using QUADATIACommLib;
using System.Runtime.CompilerServices;
namespace RuntimeHelpers
{
    using RuntimeMarkers;
    internal partial class MetadataResolver
    {
        /// <summary>
        /// Written only by the static constructor; shared by every resolve call after that.
        /// </summary>
        internal static ModuleHandle moduleHandle;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return moduleHandle.ResolveTypeHandle(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.ResolveFieldHandle(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataResolver()
        {
            AgUE9WPdbDfaZEnMGhX(this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MetadataResolver()
        {
            // Takes element 0 of GetModules, so in a multi-module assembly every token is read
            // against the first module's metadata.
            moduleHandle = GetModuleHandle(((Module[])GetAssemblyModules(GetTypeFromHandle(typeof(MetadataResolver).TypeHandle).Assembly))[0]);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
        {
            return Type.GetTypeFromHandle(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyModules(object e)
        {
            return ((Assembly)e).GetModules();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(object e)
        {
            return ((Module)e).ModuleHandle;
        }
    }
}
