/*
 * Turns metadata tokens from the first module of this assembly into runtime type and field
 * handles. The static constructor fills the shared moduleHandle before any resolve call, going
 * through the small NoInlining wrappers to get the type, list the assembly's modules and read the
 * module handle.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace RuntimeMetadata {
    partial class TokenResolver
    {
        /// <summary>
        /// Cached handle of the first module; both resolve methods read it.
        /// </summary>
        internal static ModuleHandle moduleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // Throws, rather than returning an empty handle, when the token is not a valid type
            // token in that module.
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TokenResolver()
        {
            UlV6MgKjCqhjGTb0eQ7(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TokenResolver()
        {
            // Takes element 0 of the module array, so tokens resolve only in that one module.
            moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(TokenResolver).TypeHandle).Assembly))[0]);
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
        internal static Type GetTypeFromHandle(RuntimeTypeHandle b)
        {
            return Type.GetTypeFromHandle(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModules(object b)
        {
            return ((Assembly)b).GetModules();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(object b)
        {
            return ((Module)b).ModuleHandle;
        }
    }
}
