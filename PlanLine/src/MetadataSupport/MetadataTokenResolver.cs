/*
 * Turns integer metadata tokens into runtime type and field handles, resolved against the first
 * module of the assembly that declares this class. The static constructor stores that module's
 * handle in moduleHandle once, and both resolve methods read it, so the first use of the class
 * runs that setup before any token is resolved. Small NoInlining wrappers cover type lookup,
 * module listing and handle access, plus helpers that return constant true and false.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace MetadataSupport
{
	internal partial class MetadataTokenResolver
	{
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
		public MetadataTokenResolver()
		{
			obrkXRC0YDbuwpS1ZV0(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static MetadataTokenResolver()
		{
			moduleHandle = GetModuleHandle(((Module[])GetModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnsTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnsFalse()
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
			// The object argument is cast, so passing anything but an Assembly throws
			// InvalidCastException.
			return ((Assembly)e).GetModules();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ModuleHandle GetModuleHandle(object e)
		{
			return ((Module)e).ModuleHandle;
		}
	}
}
