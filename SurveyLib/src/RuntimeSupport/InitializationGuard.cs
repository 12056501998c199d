/*
 * Declares a static initialized flag, but Initialize and the static constructor have empty bodies,
 * so the shown code sets nothing up.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
	internal partial class InitializationGuard
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitializationGuard()
		{
			RkjOGkN9xhSJUeDMAYa(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static InitializationGuard()
		{
		}
	}
}
