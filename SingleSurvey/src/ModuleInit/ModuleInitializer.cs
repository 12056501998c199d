/*
 * Declares an initializer whose Initialize method and static constructor are empty, and whose
 * instance constructor passes the new instance to RCIk3fiG9YudfOQCLHy.
 */
using ModuleInit;
using MetadataHelpers;
using System.Runtime.CompilerServices;

namespace ModuleInit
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
            RCIk3fiG9YudfOQCLHy(this);
            return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ModuleInitializer()
		{
		}
	}
}
