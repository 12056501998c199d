/*
 * Reads one configuration section into a Hashtable the first time a setting is requested and
 * serves a boolean and an integer from it, with fixed fallbacks. Both getters call
 * EnsureInitialized, which locks the class's Type and moves cacheState from NotInitialized through
 * Initializing to Initialized, so the section is read at most once. While the configuration system
 * is itself loading, the load is skipped and the state is left as it was, so a later call tries
 * again.
 */
using BriveBex.Configuration;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SettingsCache
{
	internal class SettingCache
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal static bool GetCachedFlag()
		{
			SettingCache.EnsureInitialized();
			// A null table, from a missing section or a failed load, yields false instead of an
			// exception; a present key must hold a boxed bool or the cast throws.
			if (SettingCache.cacheTable == null)
			{
				return false;
			}
			if (!SettingCache.HasKey(SettingCache.cacheTable, GetResourceString(16946)))
			{
				return false;
			}
			return (bool)SettingCache.GetValue(SettingCache.cacheTable, GetResourceString(16946));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal static int GetCachedInt()
		{
			SettingCache.EnsureInitialized();
			// With no table or no key the result falls back to 4; a stored value must be a boxed
			// int.
			if (SettingCache.cacheTable == null)
			{
				return 4;
			}
			if (!SettingCache.HasKey(SettingCache.cacheTable, GetResourceString(16968)))
			{
				return 4;
			}
			return (int)SettingCache.GetValue(SettingCache.cacheTable, GetResourceString(16968));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Hashtable ReadSettingsTable()
		{
			return (Hashtable)SettingCache.GetConfigSection(GetResourceString(24882));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsInitializing()
		{
			return SettingCache.cacheState == InitState.Initializing;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CanInitialize()
		{
			// True only when no load is running and the configuration system is not loading, that
			// is, when Initialize would not be blocked by either check.
			return SettingCache.cacheState != InitState.Initializing && !SettingCache.CheckConfigState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			Type syncObject;
			SettingCache.LockObject(syncObject = SettingCache.ToType(typeof(SettingCache).TypeHandle));
			try
			{
				// The check runs under the lock, so threads that arrive together load the table
				// only once.
				if (SettingCache.cacheState == InitState.NotInitialized && !SettingCache.CheckConfigState())
				{
					SettingCache.cacheState = InitState.Initializing;
					try
					{
						SettingCache.cacheTable = (Hashtable)SettingCache.LoadCacheTable();
					}
					finally
					{
						// Set in finally so that a load which throws still ends as Initialized:
						// the exception propagates, cacheTable stays null, and later reads return
						// the defaults without trying again.
						SettingCache.cacheState = InitState.Initialized;
					}
				}
			}
			finally
			{
				SettingCache.UnlockObject(syncObject);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal static string CurrentKey()
		{
			return SettingCache.currentKey;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		internal static void SetCurrentKey(object a)
		{
			SettingCache.currentKey = (string)a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static SettingCache()
		{
			SettingCache.cacheState = InitState.NotInitialized;
			SettingCache.currentKey = string.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureInitialized()
		{
			SettingCache.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceString(int a)
		{
			return ResourceStore.SharedStrings.Get(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasKey(object a, object b)
		{
			return ((Hashtable)a).ContainsKey(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetValue(object a, object b)
		{
			return ((Hashtable)a)[b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetConfigSection(object a)
		{
			return ConfigurationSettings.GetConfig((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckConfigState()
		{
			return ConfigurationSettings.IsConfigurationLoading();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ToType(RuntimeTypeHandle a)
		{
			return Type.GetTypeFromHandle(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LockObject(object a)
		{
			Monitor.Enter(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCacheTable()
		{
			return SettingCache.ReadSettingsTable();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void UnlockObject(object a)
		{
			Monitor.Exit(a);
		}

		private static Hashtable cacheTable;

		private static InitState cacheState;

		private static string currentKey;
	}
}
