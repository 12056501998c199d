/*
 * Turns one text line of a mark record into a MarkStruct holding a number and a time. The
 * static-pressure parser splits on spaces and picks the time field by token count. The
 * echo-overlay parser first checks a comma-separated prefix against a resource string, then reads
 * its second field the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATIA.TalsaTec.SounderCollection;
using SounderMain._1;
 
namespace Lookup
{
    class MarkLineParser
    {
		/// <summary>
		/// 提取静压法校准记录
		/// </summary>
		/// <param name="tempStr"></param>
		/// <returns></returns>
		public MarkStruct ParseStaticPressureMark(string tempStr)
		{
			MarkStruct mark12 = new MarkStruct();
			List<string> stringArray = new List<string>();
			string[] strArray = tempStr.Split(' ');
			for (int i = 0; i < strArray.Length; i++)
			{
				if (strArray[i] != "")
				{
					stringArray.Add(strArray[i]);
				}
			}
			// Five tokens put the time third, four put it second; any other count returns the
			// struct unset.
			if (stringArray.Count == 5)
			{
				mark12.Number = Convert.ToInt32(stringArray[0]);
				mark12.Time = stringArray[2];
			}
			else if (stringArray.Count == 4)
			{
				mark12.Number = Convert.ToInt32(stringArray[0]);
				mark12.Time = stringArray[1];
			}
			return mark12;
		}
		
		/// <summary>
		/// 提取回声信号叠加方式打标
		/// </summary>
		/// <param name="tempStr"></param>
		/// <returns></returns>
		public MarkStruct ParseEchoOverlayMark(string tempStr)
		{
			MarkStruct mark12 = new MarkStruct();
			string[] strArray = tempStr.Split(new char[] { ',' });
			List<string> stringArray = new List<string>();
			// A prefix that does not match returns the struct unset.
			if (strArray[0] != LookupString(2058))
			{
				return mark12;
			}
			string[] strArray2 = strArray[1].Split(new char[] { ' ' });
			for (int i = 0; i < strArray2.Length; i++)
			{
				if (strArray2[i] != "")
				{
					stringArray.Add(strArray2[i]);
				}
			}
			mark12.Number = Convert.ToInt32(stringArray[0]);
			mark12.Time = stringArray[2];
			return mark12;
		}

		/// <summary>
		/// Reads a string from the ResourceKeys table by its index.
		/// </summary>
		internal static string LookupString(int index)
		{
			return (string)ResourceKeys.ResourceStrings.Get(index);
		}
	}
}
