/*
 * Resolves integer metadata tokens into runtime type and field handles within one module: the
 * first module of the assembly that declares this class. The static constructor finds that module
 * by going from the class's own type handle to its Type, then its Assembly, that assembly's module
 * array and element zero. It stores the module's handle in a shared static field that both resolve
 * methods read. The small helper methods carry out each step of that lookup as a separate
 * non-inlined call.
 */
namespace ResultView.Runtime
{
    internal partial class MetadataTokenResolver
    {
        /// <summary>
        /// Filled in once by the static constructor, which the runtime runs before any static
        /// member is first used.
        /// </summary>
        internal static System.ModuleHandle moduleHandle;
        /// <summary>
        /// Tokens are read only against the stored module, so the same number can name a different
        /// type in another module.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle ResolveTypeHandle(int token) { return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeFieldHandle ResolveFieldHandle(int token) { return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetadataTokenResolver() { InitializeInstance(this); }
        /// <summary>
        /// GetModules hands back the array typed as object, so it is cast back to object[] before
        /// element zero is taken.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static MetadataTokenResolver() { moduleHandle = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnsTrue() { return true; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnsFalse() { return false; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle e) { return System.Type.GetTypeFromHandle(e); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetModules(object e) { return ((System.Reflection.Assembly)e).GetModules(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.ModuleHandle GetModuleHandle(object e) { return ((System.Reflection.Module)e).ModuleHandle; }
    }
}
