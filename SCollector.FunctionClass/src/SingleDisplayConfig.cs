/*
 * Loads and saves the single-mode display settings of RecordParam from and to the INI file at
 * displayFilePath. LoadParam parses each value on its own, so a missing or malformed entry only
 * resets that one property to its hard-coded default. SaveParam writes the same values back and
 * turns lists of colors and color ranges into text that LoadParam can split apart again. Every
 * name and format string comes from GetResourceString, and both overrides chain to the base
 * DisplayConfig: loading calls it last, and saving calls it first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using HCollector.DataSturct;
using HCollector.FunctionClass;
namespace SCollector.FunctionClass
{
	public class SingleDisplayConfig : DisplayConfig
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool LoadParam()
		{
			// A missing file returns false before RecordParam or base.LoadParam is touched, so
			// earlier values stay as they were.
			if (!File.Exists(displayFilePath))
			{
				return false;
			}
			INIClass iNIClass = new INIClass(displayFilePath);
			string text3 = string.Empty;
			// text2 is the first argument to every ReadString call below, so all these settings
			// are read from the same place in the file.
			string text2 = GetResourceString(420);
			text3 = iNIClass.ReadString(text2, GetResourceString(450));
			try
			{
				RecordParam.ColorMode = (RecordColorMode)Enum.Parse(typeof(RecordColorMode), text3);
			}
			catch
			{
				RecordParam.ColorMode = RecordColorMode.Single;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(472));
			try
			{
				// Tokens are separated by spaces and empty tokens are skipped, so repeated or
				// trailing spaces do no harm.
				string[] array = text3.Split(' ');
				List<Color> list = new List<Color>();
				for (int i = 0; i < array.Length; i++)
				{
					if (array[i] == string.Empty)
					{
						continue;
					}
					string[] array2 = array[i].Split(',');
					// Each token must have at least three comma-separated integers, and extra
					// parts are ignored; "255,0,0 0,0,255" gives opaque red then blue. A short or
					// non-numeric token throws, and the whole template then falls back to blue.
					list.Add(Color.FromArgb(int.Parse(array2[0]), int.Parse(array2[1]), int.Parse(array2[2])));
				}
				// Throwing here sends an empty result to the catch, so ColorsTemplate always ends
				// up with at least one color.
				if (list.Count < 1)
				{
					throw new Exception(GetResourceString(504));
				}
				RecordParam.ColorsTemplate = list.ToArray();
			}
			catch
			{
				RecordParam.ColorsTemplate = new Color[1] { Color.Blue };
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(548));
			try
			{
				RecordParam.DepthThreshold = double.Parse(text3);
			}
			catch
			{
				RecordParam.DepthThreshold = 20.0;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(580));
			try
			{
				RecordParam.MaxDepth = double.Parse(text3);
			}
			catch
			{
				RecordParam.MaxDepth = 100.0;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(600));
			try
			{
				RecordParam.MinDepth = double.Parse(text3);
			}
			catch
			{
				RecordParam.MinDepth = 5.0;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(620));
			try
			{
				RecordParam.RectSize = double.Parse(text3);
			}
			catch
			{
				RecordParam.RectSize = 2.0;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(640));
			try
			{
				RecordParam.Type = (RecordDisplayType)Enum.Parse(typeof(RecordDisplayType), text3);
			}
			catch
			{
				RecordParam.Type = RecordDisplayType.Circle;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(652));
			try
			{
				RecordParam.ShowCode = bool.Parse(text3);
			}
			catch
			{
				RecordParam.ShowCode = true;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(672));
			try
			{
				RecordParam.ShowSpace = double.Parse(text3);
			}
			catch
			{
				RecordParam.ShowSpace = 0.0;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(694));
			try
			{
				RecordParam.ShowMarkPoint = bool.Parse(text3);
			}
			catch
			{
				RecordParam.ShowMarkPoint = false;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(732));
			try
			{
				RecordParam.ShowBLHGrid = bool.Parse(text3);
			}
			catch
			{
				RecordParam.ShowBLHGrid = false;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(758));
			try
			{
				RecordParam.ShowCrossGrid = bool.Parse(text3);
			}
			catch
			{
				RecordParam.ShowCrossGrid = false;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(694));
			try
			{
				RecordParam.ShowMarkPoint = bool.Parse(text3);
			}
			catch
			{
				RecordParam.ShowMarkPoint = false;
			}
			text3 = iNIClass.ReadString(text2, GetResourceString(788));
			try
			{
				string[] array3 = text3.Split(' ');
				List<ColorTable> list2 = new List<ColorTable>();
				for (int j = 0; j < array3.Length; j++)
				{
					if (array3[j] == string.Empty)
					{
						continue;
					}
					// Each token is "Min,Max,ARGB" with the color as a signed 32-bit ARGB integer;
					// "0,10,-16776961" gives the range 0 to 10 in opaque blue.
					string[] array4 = array3[j].Split(',');
					ColorTable item = new ColorTable();
					item.Min = double.Parse(array4[0]);
					item.Max = double.Parse(array4[1]);
					item.Color = Color.FromArgb(int.Parse(array4[2]));
					list2.Add(item);
				}
				RecordParam.ColorTable = list2.ToArray();
			}
			catch
			{
				// One bad token drops the whole table, including entries parsed before it, and
				// leaves an empty array.
				RecordParam.ColorTable = new ColorTable[0];
			}
			// The base load runs only after every field above has been set, and its result becomes
			// the method's result.
			return base.LoadParam();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool SaveParam()
		{
			// If the base save fails, nothing from this class is written.
			if (!base.SaveParam())
			{
				return false;
			}
			INIClass iNIClass = new INIClass(displayFilePath);
			string text3 = string.Empty;
			string text2 = GetResourceString(420);
			iNIClass.WriteValue(text2, GetResourceString(450), RecordParam.ColorMode.ToString());
			if (RecordParam.ColorsTemplate != null)
			{
				Color[] colorsTemplate = RecordParam.ColorsTemplate;
				for (int i = 0; i < colorsTemplate.Length; i++)
				{
					Color color = colorsTemplate[i];
					// Only R, G and B are stored, so alpha is lost; LoadParam rebuilds the colors
					// as fully opaque.
					text3 = text3 + color.R + GetResourceString(364) + color.G + GetResourceString(364) + color.B;
					text3 = text3 + GetResourceString(812);
				}
			}
			iNIClass.WriteValue(text2, GetResourceString(472), text3);
			iNIClass.WriteValue(text2, GetResourceString(548), RecordParam.DepthThreshold.ToString(GetResourceString(818)));
			iNIClass.WriteValue(text2, GetResourceString(580), RecordParam.MaxDepth.ToString(GetResourceString(818)));
			iNIClass.WriteValue(text2, GetResourceString(600), RecordParam.MinDepth.ToString(GetResourceString(818)));
			iNIClass.WriteValue(text2, GetResourceString(620), RecordParam.RectSize.ToString(GetResourceString(818)));
			iNIClass.WriteValue(text2, GetResourceString(640), RecordParam.Type.ToString());
			iNIClass.WriteValue(text2, GetResourceString(652), RecordParam.ShowCode.ToString());
			iNIClass.WriteValue(text2, GetResourceString(672), RecordParam.ShowSpace.ToString(GetResourceString(818)));
			iNIClass.WriteValue(text2, GetResourceString(694), RecordParam.ShowMarkPoint.ToString());
			iNIClass.WriteValue(text2, GetResourceString(732), RecordParam.ShowBLHGrid.ToString());
			iNIClass.WriteValue(text2, GetResourceString(758), RecordParam.ShowCrossGrid.ToString());
			// text3 still holds the template string, and this reset keeps the color table from
			// being appended to it.
			text3 = string.Empty;
			if (RecordParam.ColorTable != null)
			{
				ColorTable[] colorTable = RecordParam.ColorTable;
				for (int num = 0; num < colorTable.Length; num++)
				{
					ColorTable item = colorTable[num];
					// The color is stored with ToArgb, so alpha survives a save and load, unlike
					// in ColorsTemplate.
					text3 = text3 + item.Min.ToString(GetResourceString(818)) + GetResourceString(364) + item.Max.ToString(GetResourceString(818)) + GetResourceString(364) + item.Color.ToArgb().ToString();
					text3 = text3 + GetResourceString(812);
				}
			}
			iNIClass.WriteValue(text2, GetResourceString(788), text3);
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetResourceString(int id)
		{
			return (string)ResourceHost.StringTable.GetEntry(id);
		}
	}
}
