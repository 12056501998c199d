/*
 * Initialize has an empty body, so calling it does nothing except trigger this class's static
 * initialization, and the static constructor is empty too.
 */
namespace ResultView.Runtime
{
    internal partial class RuntimeInitializer
    {
        private static bool initialized;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RuntimeInitializer() { InitializeInstance(this); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RuntimeInitializer() { }
    }
}
