/*
 * Holds an empty Initialize entry point and empty static constructor, each marked NoInlining so
 * calls stay real calls.
 */
using System.Runtime.CompilerServices;

namespace Bootstrap
{
	internal partial class ModuleInitializer
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModuleInitializer()
		{
			lXrPce6nhqP7JAiHPKN(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ModuleInitializer()
		{
		}
	}
}
