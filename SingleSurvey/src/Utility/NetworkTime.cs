/*
 * Sets the Windows local clock and reads the time from a remote host over TCP. GetNetworkTime
 * resolves the host, connects on port 13 and reads text until the peer closes. It parses two
 * space-separated fields into a DateTime and shifts it by the request's elapsed time, and its
 * result can be passed to SetLocalTime.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace SingleSurvey.Utility
{
	internal class NetworkTime
	{
		/// <summary>
		/// The field order mirrors the Win32 SYSTEMTIME layout of eight 16-bit values, so the
		/// struct can be passed by reference to the native call.
		/// </summary>
		private struct SystemTime
		{
			public short Year;

			public short Month;

			public short DayOfWeek;

			public short Day;

			public short Hour;

			public short Minute;

			public short Second;

			public short Milliseconds;
		}

		[DllImport("kernel32.dll", EntryPoint = "SetLocalTime")]
		private static extern bool SetLocalTimeNative(ref SystemTime time);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SetLocalTime(DateTime e)
		{
			SystemTime systemTime = default(SystemTime);
			systemTime.Year = (short)e.Year;
			systemTime.Month = (short)e.Month;
			systemTime.DayOfWeek = (short)e.DayOfWeek;
			systemTime.Day = (short)e.Day;
			systemTime.Hour = (short)e.Hour;
			systemTime.Minute = (short)e.Minute;
			systemTime.Second = (short)e.Second;
			systemTime.Milliseconds = (short)e.Millisecond;
			return SetLocalTimeNative(ref systemTime);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime FromUnixTime(long e)
		{
			DateTime result = new DateTime(1970, 1, 1);
			// The epoch date has unspecified kind, which ToLocalTime treats as UTC; for example
			// 86400 becomes midnight 2 January 1970 UTC, shown in local time.
			return result.AddSeconds(e).ToLocalTime();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetNetworkTime(object host, out DateTime time, out string error)
		{
			time = DateTime.MinValue;
			DateTime requestTime = DateTime.Now;
			int port = 13;
			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			socket.ReceiveTimeout = 2000;
			try
			{
				IPEndPoint endPoint = new IPEndPoint(Dns.GetHostEntry((string)host).AddressList[0], port);
				// The connect wait is capped at 5000 ms, while each later Receive times out after
				// 2000 ms and throws into the catch block.
				if (!socket.BeginConnect(endPoint, null, null).AsyncWaitHandle.WaitOne(5000))
				{
					error = GetString(3574) + (string)host;
					return false;
				}
				byte[] buffer = new byte[1024];
				StringBuilder stringBuilder = new StringBuilder();
				Encoding encoding = Encoding.UTF8;
				int count;
				// The loop ends only when Receive returns 0, meaning the server has closed the
				// connection.
				while ((count = socket.Receive(buffer, 0, 1024, SocketFlags.None)) > 0)
				{
					stringBuilder.Append(encoding.GetString(buffer, 0, count));
				}
				string[] parts = stringBuilder.ToString().Split(' ');
				TimeSpan elapsed = DateTime.Now - requestTime;
				// Subtracting the negated elapsed span adds it, so a 300 ms round trip moves the
				// parsed time 300 ms later.
				DateTime value = Convert.ToDateTime(parts[1] + GetString(3586) + parts[2]).Subtract(-elapsed);
				time = value.ToLocalTime();
				Console.WriteLine(GetString(3592), host, (object)value);
				error = "";
				return true;
			}
			catch (Exception ex)
			{
				error = ex.Message;
				return false;
			}
			finally
			{
				socket.Close();
			}
		}

		/// <summary>The hidden string table (bGHHbP7PL9Xu6Pe5Nw): no text.</summary>
		private static string GetString(int id)
		{
			return string.Empty;
		}
	}
}
