/*
 * Holds one survey station's sound-velocity profile: a name, a time, a position in both
 * latitude/longitude and X/Y form, and a list of depth, velocity, temperature and salinity rows.
 * Rows come in through ReadProfile or the Data setter. Both paths rebuild two unmanaged double
 * arrays of depths and velocities, exposed through DepthPtr, VelocityPtr and VelocityLayer.
 * SetPosition keeps the two coordinate forms in step by deriving one from the other through
 * HiMaxSys.CurrentCoord.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using HCollector.DataSturct;

namespace DataCorrect.FunctionClass
{
	public class ProfileStruct : IStation
	{
		/// <summary>
		/// 设置调查站位坐标
		/// </summary>
		/// <param name="BN">纬度或者X坐标</param>
		/// <param name="LE">经度或者Y坐标</param>
		/// <param name="isBL">true：使用BL计算，false：使用XY计算</param>
		public void SetPosition(double BN, double LE, bool isBL)
		{
			// A (0, 0) input counts as no position: the call returns and leaves all four
			// coordinates as they were.
			if (BN == 0 && LE == 0)
			{
				return;
			}

			if (isBL)
			{
				latitude = BN;
				longitude = LE;
				// The BL pair is stored first, then coordX and coordY are filled by reference from
				// it; the else branch does the reverse.
				HiMaxSys.CurrentCoord.BLtoxy(latitude, longitude, ref coordX, ref coordY);
			}
			else
			{
				coordX = BN;
				coordY = LE;
				HiMaxSys.CurrentCoord.xytoBL(coordX, coordY, ref latitude, ref longitude);
			}
		}

		public bool ReadProfile(string content, string vertion)
		{
			try
			{
				// Empty entries are dropped, so blank lines and a trailing separator add no rows.
				string[] strLines = content.Split(new string[] { LineSeparator }, StringSplitOptions.RemoveEmptyEntries);

				// The list is cleared before parsing, so a line that throws leaves the rows parsed
				// so far in place; the buffers are not rebuilt, because CreateVelocityBuffer runs
				// only after the loop.
				dataList.Clear();

				for (int i = 0; i < strLines.Length; i++)
				{
					// Only the first four comma-separated fields are read, as depth, velocity,
					// temperature, salinity; fewer fields or a non-numeric field throws and the
					// method returns false.
					string[] data = strLines[i].Split(new char[] { ',' });

					dataList.Add(
						new ProfileNodeStruct(
							float.Parse(data[0]),
							float.Parse(data[1]),
							float.Parse(data[2]),
							float.Parse(data[3])));
				}

				CreateVelocityBuffer(dataList);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool WriteProfile(StreamWriter sw)
		{
			try
			{
				string strLine = null;
				// Header order is name, time, then B, L, N and E, each preceded by its label
				// constant.
				sw.WriteLine(Name);
				sw.WriteLine(Time.ToString());
				sw.WriteLine(string.Concat(LabelB, B.ToString()));
				sw.WriteLine(string.Concat(LabelL, L.ToString()));
				sw.WriteLine(string.Concat(LabelN, N.ToString()));
				sw.WriteLine(string.Concat(LabelE, E.ToString()));

				foreach (var v in dataList)
				{
					strLine = string.Concat(v.Depth.ToString(NumberFormat), FieldSeparator,
						v.Velocity.ToString(NumberFormat), FieldSeparator,
						v.Temperature.ToString(NumberFormat), FieldSeparator,
						v.Salinity.ToString(NumberFormat));

					sw.WriteLine(strLine);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public ProfileStruct Clone()
		{
			ProfileStruct pro = new ProfileStruct();
			pro.Name = Name;
			pro.Time = Time;
			// Position goes through SetPosition with B and L, so the copy's N and E are recomputed
			// rather than copied; a source at B = 0 and L = 0 leaves them at zero.
			pro.SetPosition(B, L, true);
			// Assigning Data rebuilds the row list and allocates fresh buffers for the copy, so
			// the copy owns its own unmanaged memory.
			pro.Data = Data;
			pro.VelocityLayer = VelocityLayer;
			return pro;
		}

		public override bool Equals(object obj)
		{
			ProfileStruct station = obj as ProfileStruct;
			// Rows are compared by count only, so equal headers with the same number of differing
			// rows compare equal; Type is not compared.
			bool result = (station != null)
				&& Name == station.Name
				&& FilePath == station.FilePath
				&& Time == station.Time
				&& B == station.B
				&& L == station.L
				&& N == station.N
				&& E == station.E
				&& Data.Length == station.Data.Length;
			return result;
		}

		public override string ToString()
		{
			return Name;
		}

		private void CreateVelocityBuffer(List<ProfileNodeStruct> lListData)
		{
			// Existing buffers are released first so each rebuild replaces the previous
			// allocation; stored pointers must come from AllocHGlobal.
			if (depthPtr != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(depthPtr);
			}
			if (velocityPtr != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(velocityPtr);
			}

			if (lListData != null && lListData.Count != 0)
			{
				List<double> lListDouble = new List<double>();
				List<double> lListVelocity = new List<double>();

				foreach (var v in lListData)
				{
					lListDouble.Add(v.Depth);
					lListVelocity.Add(v.Velocity);
				}

				double[] data1 = lListDouble.ToArray();
				double[] data2 = lListVelocity.ToArray();

				// One double per row, e.g. 3 rows give two blocks of 24 bytes and VelocityLayer 3.
				IntPtr ptr1 = Marshal.AllocHGlobal(sizeof(double) * data1.Length);
				Marshal.Copy(data1, 0, ptr1, data1.Length);
				IntPtr ptr2 = Marshal.AllocHGlobal(sizeof(double) * data2.Length);
				Marshal.Copy(data2, 0, ptr2, data2.Length);

				DepthPtr = ptr1;
				VelocityPtr = ptr2;
				VelocityLayer = data1.Length;
			}
			else
			{
				// With no rows the pointers reset to zero so the next rebuild does not free them
				// again.
				DepthPtr = IntPtr.Zero;
				VelocityPtr = IntPtr.Zero;
				VelocityLayer = 0;
			}
		}

		#region 成员属性
		/// <summary>
		/// 测站名称
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string FilePath
		{
			get { return filePath; }
			set { filePath = value; }
		}

		/// <summary>
		/// 站位时间
		/// </summary>
		public DateTime Time
		{
			get { return time; }
			set { time = value; }
		}

		/// <summary>
		/// 纬度
		/// </summary>
		public double B
		{
			get { return latitude; }
			set { latitude = value; }
		}

		/// <summary>
		/// 经度
		/// </summary>
		public double L
		{
			get { return longitude; }
			set { longitude = value; }
		}

		public double N
		{
			get { return coordX; }
			set { coordX = value; }
		}

		public double E
		{
			get { return coordY; }
			set { coordY = value; }
		}

		/// <summary>
		/// 采集数据
		/// </summary>
		public ProfileNodeStruct[] Data
		{
			get
			{
				// Returns a fresh array each call, so editing its elements leaves the stored rows
				// and buffers unchanged; write back through the setter to apply changes.
				return dataList.ToArray();
			}
			set
			{
				// A null value makes AddRange throw after the list has already been cleared.
				dataList.Clear();
				dataList.AddRange(value);
				CreateVelocityBuffer(dataList);
			}
		}

		/// <summary>
		/// 采集类型
		/// </summary>
		public int Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// 深度数据（母）
		/// </summary>
		public IntPtr DepthPtr
		{
			// The setter replaces the stored pointer without freeing the old one; the next rebuild
			// frees whatever pointer is stored then.
			get { return depthPtr; }
			set { depthPtr = value; }
		}

		/// <summary>
		/// 波速剖面数据（母）
		/// </summary>
		public IntPtr VelocityPtr
		{
			get { return velocityPtr; }
			set { velocityPtr = value; }
		}

		/// <summary>
		/// 间距（记录条数）
		/// </summary>
		public int VelocityLayer
		{
			get { return velocityLayer; }
			set { velocityLayer = value; }
		}
		#endregion

		#region 成员变量
		private const string LineSeparator = "STR_6928";
		private const string LabelB = "STR_7578";
		private const string LabelL = "STR_7586";
		private const string LabelN = "STR_7594";
		private const string LabelE = "STR_7602";
		private const string NumberFormat = "STR_898";
		private const string FieldSeparator = "STR_3006";
		private const string DefaultName = "STR_7610";

		/// <summary>
		/// 经度
		/// </summary>
		double longitude;
		/// <summary>
		/// 纬度
		/// </summary>
		double latitude;
		/// <summary>
		/// X坐标
		/// </summary>
		double coordX;
		/// <summary>
		/// Y坐标
		/// </summary>
		double coordY;
		/// <summary>
		/// 采集数据
		/// </summary>
		List<ProfileNodeStruct> dataList = new List<ProfileNodeStruct>();
		/// <summary>
		/// 测站名称
		/// </summary>
		string name = DefaultName;
		/// <summary>
		/// 测站数据路径
		/// </summary>
		string filePath = string.Empty;
		/// <summary>
		/// 站位时间
		/// </summary>
		DateTime time = (DateTime.Now);
		/// <summary>
		/// 采集类型
		/// </summary>
		int type = 1;
		/// <summary>
		/// 深度数据（母）
		/// </summary>
		IntPtr depthPtr = (IntPtr.Zero);
		/// <summary>
		/// 波速剖面数据（母）
		/// </summary>
		IntPtr velocityPtr = (IntPtr.Zero);
		/// <summary>
		/// 间距（记录条数）
		/// </summary>
		int velocityLayer;
		#endregion

		#region 构造方法
		/// <summary>
		/// A new instance starts with the default name, the current local time, type 1 and no
		/// buffers.
		/// </summary>
		public ProfileStruct()
		{
		}
		#endregion
	}
}
