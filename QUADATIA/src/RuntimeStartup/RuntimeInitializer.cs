/*
 * Initialize and the static constructor are empty; only the instance constructor does work,
 * passing the new instance to OLHPA9KsaECXslZNmOm.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using WindowAPI;
using QUADATIACore;
namespace RuntimeStartup {
    partial class RuntimeInitializer
    {
        private static bool initialized = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {
            OLHPA9KsaECXslZNmOm(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
        }
    }
}
