/*
 * Declares three nested structs that each pair a name and a checked flag with one value type from
 * the coordinate library; the outer class holds no state.
 */
using QUADATIA.CoordLib;

namespace UserTools
{
	public class DataStruct
	{
		public DataStruct()
		{
		}

	#region 四参数计算

		/// <summary>
		/// As a struct, reading one out of a list or array yields a copy, so setting IsChecked on
		/// that copy leaves the stored element unchanged.
		/// </summary>
		public struct CalcFourPoint
		{
			public string Name;
			public bool IsChecked;
			public QUADATIACalusFour CalusFour;
		}
		
	#endregion

	#region 七参数计算

		public struct CalcSevenPoint
		{
			public string Name;
			public bool IsChecked;
			public QUADATIACalusSeven CalusSeven;
		}
		
	#endregion

	#region 定高计算

		public struct CalcHFixPoint
		{
			public string Name;
			public bool IsChecked;
			public QUADATIACalusH CalusHFix;
		}
		
	#endregion
	}
}
