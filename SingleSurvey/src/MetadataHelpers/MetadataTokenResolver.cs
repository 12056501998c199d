/*
 * Holds the handle of the assembly's first module and turns metadata tokens into runtime type and
 * field handles through it. The static constructor fills that handle once, before any member runs.
 * It goes from the class's type handle to its Type, then its Assembly, the module array and the
 * first module's ModuleHandle, taking each step through a small non-inlined wrapper.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;

namespace MetadataHelpers
{
	internal partial class MetadataTokenResolver
	{
		internal static ModuleHandle moduleHandle;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return MetadataTokenResolver.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return MetadataTokenResolver.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
		{
            Qfg1oTK4jko9T0l2Fem(this);
            return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static MetadataTokenResolver()
		{
			// Index 0 is the manifest module, which every loaded assembly has.
			MetadataTokenResolver.moduleHandle = MetadataTokenResolver.GetModuleHandle(((object[])MetadataTokenResolver.GetModules(MetadataTokenResolver.GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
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
		internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
		{
			return Type.GetTypeFromHandle(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetModules(object e)
		{
			// The result is typed as object, and through array covariance the Module[] survives
			// the caller's cast to object[].
			return ((Assembly)e).GetModules();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ModuleHandle GetModuleHandle(object e)
		{
			return ((Module)e).ModuleHandle;
		}
	}
}
