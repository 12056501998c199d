/*
 * Finds and kills processes by name through Process.GetProcessesByName, turning errors into null
 * or false instead of exceptions. ProcessIsActive and KillProcessByName both go through
 * GetProcess.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace RalreDor.Function
{
	public class ProcessManager
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Process[] GetProcess(string processName)
		{
			Process[] result;
			try
			{
				result = Process.GetProcessesByName(processName);
			}
			catch (Exception)
			{
				// Any failure gives null rather than an empty array, so callers must check for
				// null.
				result = null;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ProcessIsActive(string processName)
		{
			bool result;
			try
			{
				Process[] process = GetProcess(processName);
				bool flag2 = process != null;
				if (flag2)
				{
					bool flag3 = process.Length != 0;
					if (flag3)
					{
						result = true;
						return result;
					}
				}
				result = false;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool KillProcessByName(string processName)
		{
			bool result;
			try
			{
				Process[] process = GetProcess(processName);
				bool flag2 = process != null;
				if (flag2)
				{
					bool flag3 = process.Length != 0;
					if (flag3)
					{
						for (int i = 0; i < process.Length; i++)
						{
							process[i].Kill();
						}
					}
				}
				// Returns true also when no process matched; returns false if a Kill throws, and
				// processes killed before that stay killed.
				result = true;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessManager()
		{
		}
	}
}
