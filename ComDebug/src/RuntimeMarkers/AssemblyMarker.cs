/*
 * Holds a static initialization flag; Initialize and the static constructor have empty bodies, so
 * calling them changes nothing.
 */
using System.Runtime.CompilerServices;
using System.Security;

namespace RuntimeMarkers
{
	internal partial class AssemblyMarker
	{
		private static bool isInitialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AssemblyMarker()
		{
			cGAgFkPvnWfQyxL250m(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static AssemblyMarker()
		{
		}
	}
}
