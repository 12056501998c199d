/*
 * Initialize and the static constructor have empty bodies, so calling Initialize only makes the
 * runtime run that static constructor first; the instance constructor passes itself to one helper
 * call.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace RuntimeSupport
{
	internal partial class InitializationStub
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitializationStub()
		{
			uZpkyYCjQHdQUKFAWOm(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static InitializationStub()
		{
		}
	}
}
