/*
 * Resolves metadata tokens to runtime type and field handles within the first module of the
 * assembly that declares this class. The static constructor finds that module once, using the
 * small wrapper methods below, and stores its handle in moduleHandle. Both resolve methods then
 * read that shared handle.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MetadataSupport
{
	internal partial class MetadataTokenResolver
	{
		internal static ModuleHandle moduleHandle;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			// The token is looked up only in the module held by moduleHandle.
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
			kMIiSDNnoducbC9KI6R(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static MetadataTokenResolver()
		{
			// Only element 0 of the module array is used, so tokens passed to the resolve methods
			// must come from that module.
			moduleHandle = GetModuleHandle(((Module[])GetAssemblyModules(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly))[0]);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
		{
			return Type.GetTypeFromHandle(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyModules(object a)
		{
			return ((Assembly)a).GetModules();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ModuleHandle GetModuleHandle(object a)
		{
			return ((Module)a).ModuleHandle;
		}
	}
}
