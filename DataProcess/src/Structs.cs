using System;
using System.Runtime.InteropServices;

namespace DataProcess
{
	/// <summary>
	/// Without a StructLayout attribute a C# struct still uses sequential layout, so field order is
	/// the native field order.
	/// </summary>
	public struct WaterDepth
	{
		/// Int32
		public int Index;

		/// char[12]
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
		public string date;

		/// char[10]
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
		public string time;

		/// double
		public double Latitude;

		/// double
		public double Longitude;

		/// double
		public double Depth;

		/// double
		public double Surface;
	}
	/// <summary>
	/// Under the default ANSI charset each char marshals as one byte, so error_message takes 1024
	/// bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct kplBathymetryTc_t
	{
		public IntPtr ptr_processor;
		public int nbyte;
		/// <summary>
		/// When sending to native code the array must have at least 1024 elements; ByValTStr
		/// strings elsewhere keep one slot for the terminator, so SizeConst 12 holds 11 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public char[] error_message;
	}

	/// <summary>
	/// 鱼拖站
	/// </summary>
	public struct SurveyPointStrut
	{
		/// <summary>
		/// 测站名称
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
		public string pointName;
		/// <summary>
		/// 日期
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
		public string Date;
		/// <summary>
		/// 时间
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
		public string Time;
		/// <summary>
		/// 纬度
		/// </summary>
		public double Latitude;
		/// <summary>
		/// 经度
		/// </summary>
		public double Longitude;
		/// <summary>
		/// 水深
		/// </summary>
		public double depth;
		/// <summary>
		/// 站点水面水高
		/// </summary>
		public double surface;
		/// <summary>
		/// 平台站标志：0平台1海况站
		/// </summary>
		public int error;
	}
}
