/*
 * Turns metadata tokens of this assembly into runtime type and field handles. The static
 * constructor captures the handle of the assembly's first module through small wrappers around
 * Type, Assembly and Module calls. Both resolve methods then read that one shared handle. They
 * rely on the runtime running the static constructor before any static member is first used.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal partial class TokenResolver
    {
        /// <summary>
        /// The static constructor sets this before either resolve method can read it.
        /// </summary>
        internal static ModuleHandle moduleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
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
            xwjwII6cEWlAlRl8fgd(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TokenResolver()
        {
            // GetModules hands back the Module array typed as object, so it is cast to object[]
            // and element 0, the first module, is taken.
            moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(TokenResolver).TypeHandle).Assembly))[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle o)
        {
            return Type.GetTypeFromHandle(o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetModules(object o)
        {
            return ((Assembly)o).GetModules();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ModuleHandle GetModuleHandle(object o)
        {
            return ((Module)o).ModuleHandle;
        }
    }
}
