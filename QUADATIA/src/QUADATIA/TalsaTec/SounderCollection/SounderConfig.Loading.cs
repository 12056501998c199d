/*
 * Reads and writes the static sounder settings held in SounderConfig through an INI file.
 * LoadParam finds Setting\<settingsFileName> under a given folder and reads the model name. It
 * then fills the display, colour, port, sounder, alarm and dual-frequency settings section by
 * section in a fixed order, and finally calls LoadInstrumentSetup with the same folder. Error
 * handling differs by section: the display and colour-list reads swallow exceptions, but a bad
 * colour mode or sounder value throws out of LoadParam. SaveDFSounderConfig writes the
 * dual-frequency values in the text forms that the loaders parse.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using HCollector.FunctionClass;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// 系统参数配置类
    /// </summary>
    public static partial class SounderConfig
    {
        /// <summary>
        /// 保存双频声呐参数
        /// </summary>
        /// <param name="ini">ini文件</param>
        /// <param name="section">节名</param>
        /// <returns>true：成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveDFSounderConfig(INIClass ini, string section)
        {
            // Decimal values are written with two decimals and invariant formatting, so 2.5 is
            // stored as "2.50" with a dot whatever the machine culture. Booleans are written as
            // "True" or "False", which Convert.ToBoolean accepts on load.
            ini.WriteString(section, "ScaleRange", DFSounderSet.ShoalScale.ToString("F2", NumberFormatInfo.InvariantInfo));
            ini.WriteString(section, "ScaleVisible", DFSounderSet.IsTestScale.ToString());
            ini.WriteString(section, "SubBeamAngle", DFSounderSet.HeaveAngle.ToString());
            ini.WriteString(section, "MainScaleSpace", DFSounderSet.MainScaleSpace.ToString("F2", NumberFormatInfo.InvariantInfo));
            ini.WriteString(section, "SubScaleSpace", DFSounderSet.SubScaleSpace.ToString("F2", NumberFormatInfo.InvariantInfo));
            ini.WriteString(section, "Max", DFSounderSet.RulerRange.Max.ToString("F2", NumberFormatInfo.InvariantInfo));
            ini.WriteString(section, "Min", DFSounderSet.RulerRange.Min.ToString("F2", NumberFormatInfo.InvariantInfo));
            // Enums are stored as their integer values, which matches the loaders that cast
            // Convert.ToInt32 results back to the enum type.
            ini.WriteString(section, "ScaleUnit", ((int)DFSounderSet.RulerUnit).ToString());
            ini.WriteString(section, "VelocityFrom", ((int)DFSounderSet.VelocityFrom).ToString());
            ini.WriteString(section, "IsUseHeave", DFSounderSet.IsUseHeave.ToString());
            // No failure is signalled through the return value; the method returns true whenever
            // it gets past the writes.
            return true;
        }

        /// <summary>
        /// 加载系统参数文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>true：成功，false：失败，可能没有找到指定文件</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadParam(string filePath)
        {
            // flag stays false only on the missing-file path. Once the file is found, the method
            // returns true unless a loader throws. The colour-mode read and LoadSounderConfig have
            // no exception handling, so a parse error there leaves LoadParam as an exception.
            bool flag = false;
            string strFilePath;
            INIClass Config;
            // When the file is absent, nothing is read and the static settings keep their current
            // values.
            if (!File.Exists(Path.Combine(filePath, "Setting", settingsFileName)))
            {
                return flag;
            }
            strFilePath = Path.Combine(filePath, "Setting", settingsFileName);
            Config = new INIClass(strFilePath);
            modelName = Config.ReadString("SetUp", "Model");
            // Each loader writes straight into its static settings object. If a loader throws, the
            // sections before it stay loaded and the sections after it keep their old values.
            LoadShowConfig(Config, "ShowSet");
            LoadColorConfig(Config, "ColorSet");
            LoadPortsConfig(Config, "PortSet");
            // GpsSet, TideSet and RecordSet have no settings object in the sounder model; their loaders
            // exist nowhere, so those sections are not read.
            LoadSounderConfig(Config, "SounderSet");
            LoadAlarmConfig(Config, "AlarmSet");
            // The dual-frequency section is loaded after the single-frequency one.
            LoadDFSounderConfig(Config, "DFSounderSet");
            // What SaveParam wrote (InstrumentSetup.INI) is read back over these sections.
            LoadInstrumentSetup(filePath);
            flag = true;
            return flag;
        }

        /// <summary>
        /// 读取显示参数
        /// </summary>
        /// <param name="ini">ini文件</param>
        /// <param name="section">节名</param>
        /// <returns>true：成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool LoadShowConfig(INIClass ini, string section)
        {
            // Fields are assigned one at a time inside the try. If, for example, FormHeight fails
            // to parse, the colours and flags above it are already applied, while FormHeight and
            // everything below it keep their previous values, and the error is swallowed.
            try
            {
                // Each colour is stored as one signed ARGB integer, and Color.FromArgb(int) splits
                // it into alpha, red, green and blue bytes; -16777216 gives opaque black.
                ShowSet.GridColor = Color.FromArgb(Convert.ToInt32(ini.ReadString(section, "GridColor")));
                ShowSet.IsShowGrid = Convert.ToBoolean(ini.ReadString(section, "ShowGrid"));
                ShowSet.ScaleColor = Color.FromArgb(Convert.ToInt32(ini.ReadString(section, "ScaleColor")));
                ShowSet.ShowScale = Convert.ToBoolean(ini.ReadString(section, "ShowScale"));
                ShowSet.DepthColor = Color.FromArgb(Convert.ToInt32(ini.ReadString(section, "DepthColor")));
                ShowSet.ShowDepth = Convert.ToBoolean(ini.ReadString(section, "ShowDepth"));
                ShowSet.BottomLineColor = Color.FromArgb(Convert.ToInt32(ini.ReadString(section, "BottomColor")));
                ShowSet.IsShowBottomLine = Convert.ToBoolean(ini.ReadString(section, "ShowBottom"));
                ShowSet.MarkColor = Color.FromArgb(Convert.ToInt32(ini.ReadString(section, "MarkColor")));
                ShowSet.ShowMark = Convert.ToBoolean(ini.ReadString(section, "ShowMark"));
                ShowSet.FormHeight = Convert.ToInt32(ini.ReadString(section, "FormHeight"));
                ShowSet.FormWidth = Convert.ToInt32(ini.ReadString(section, "FormWidth"));
                ShowSet.UseSize = Convert.ToInt32(ini.ReadString(section, "UseSize"));
                ShowSet.ShowStatusBar = Convert.ToBoolean(ini.ReadString(section, "ShowStatusBar"));
                ShowSet.ZoomRate = Convert.ToDouble(ini.ReadString(section, "ZoomRate"));
                // A stored zoom of zero is replaced by 1. Any other value, including a negative
                // one, is kept as read.
                if (ShowSet.ZoomRate == 0d)
                {
                    ShowSet.ZoomRate = 1d;
                }
            }
            catch
            {
            }
            // The method returns true even when the try block stopped part-way, so callers cannot
            // tell a partial load from a full one.
            return true;
        }

        /// <summary>
        /// 读取显示配色
        /// </summary>
        /// <param name="ini">ini文件</param>
        /// <param name="section">节名</param>
        /// <returns>true：成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool LoadColorConfig(INIClass ini, string section)
        {
            // The colour mode is read outside the try, so a non-numeric ScopeMode throws out of
            // this method and out of LoadParam. Any integer is accepted and cast to ColorMode
            // without a range check.
            ColorSet.ColorName = (ColorScheme.ColorMode)Convert.ToInt32(ini.ReadString(section, "ScopeMode"));
            try
            {
                string s = (string)ini.ReadString(section, "FixedColor");
                // The value is a comma-separated list of ARGB integers. Only the first 12 entries
                // are used; any extra entries are ignored.
                string[] h = s.Split(new char[] { ',' });
                // A list with fewer than 12 entries, such as "-16777216,-65536", fails at index 2
                // and jumps to the catch.
                for (int l = 0; l < 12; l++)
                {
                    ColorSet.ColorSingal[l] = Color.FromArgb(Convert.ToInt32(h[l]));
                }
                s = (string)ini.ReadString(section, "GeneralColor");
                h = s.Split(new char[] { ',' });
                // The gradient list uses the same format, and only its first 5 entries are read.
                for (int flags = 0; flags < 5; flags++)
                {
                    ColorSet.GradientColorSingal[flags] = Color.FromArgb(Convert.ToInt32(h[flags]));
                }
            }
            catch
            {
                // A failure in either list replaces the whole scheme with a new ColorScheme. This
                // also discards the ColorName read above and any colours already copied in the
                // loops.
                ColorSet = new ColorScheme();
            }
            return true;
        }

        /// <summary>
        /// 读取声呐系统参数
        /// </summary>
        /// <param name="ini">ini文件</param>
        /// <param name="section">节名</param>
        /// <returns>true：成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool LoadSounderConfig(INIClass ini, string section)
        {
            // g is filled twice: first with Max and Min, which become RulerRange, and then with
            // GateMax and GateMin, which become ValidRange.
            Range g = default(Range);
            // Nothing in this method is guarded, so the first key that fails to parse throws and
            // the remaining SounderSet fields keep their previous values. Enum fields take
            // whatever integer is stored, whether or not it names a defined member.
            SounderSet.BedTerrain = (SounderParam.Terrain)Convert.ToInt32(ini.ReadString(section, "Terrain"));
            SounderSet.ShoalScale = Convert.ToDouble(ini.ReadString(section, "ScaleRange"));
            SounderSet.SVCPre = Convert.ToDouble(ini.ReadString(section, "VelocityRange"));
            SounderSet.FreqPre = Convert.ToInt32(ini.ReadString(section, "Frequency"));
            SounderSet.PulsePre = Convert.ToInt32(ini.ReadString(section, "PulseLength"));
            SounderSet.IsMaxPulse = Convert.ToBoolean(ini.ReadString(section, "IsMaxPulseLength"));
            SounderSet.Draft = Convert.ToDouble(ini.ReadString(section, "Draft"));
            SounderSet.SidePreLength = Convert.ToDouble(ini.ReadString(section, "SideLength"));
            SounderSet.Gain = Convert.ToInt32(ini.ReadString(section, "Gain"));
            SounderSet.Power = Convert.ToInt32(ini.ReadString(section, "Power"));
            SounderSet.LowCatch = (SounderParam.LowCatchModle)Convert.ToInt32(ini.ReadString(section, "LowCatchModle"));
            SounderSet.SounderM = (SounderModle)Convert.ToInt32(ini.ReadString(section, "Model"));
            SounderSet.PulseWidth = (SounderParam.PulseModle)Convert.ToInt32(ini.ReadString(section, "PulseWidth"));
            SounderSet.Offset = Convert.ToDouble(ini.ReadString(section, "Offset"));
            SounderSet.MinDepth = Convert.ToDouble(ini.ReadString(section, "MinDepth"));
            SounderSet.MaxDepth = Convert.ToDouble(ini.ReadString(section, "MaxDepth"));
            SounderSet.IsAutoRange = Convert.ToBoolean(ini.ReadString(section, "AutoRange"));
            SounderSet.MainScaleSpace = Convert.ToDouble(ini.ReadString(section, "MainScaleSpace"));
            SounderSet.SubScaleSpace = Convert.ToDouble(ini.ReadString(section, "SubScaleSpace"));
            g.Max = Convert.ToDouble(ini.ReadString(section, "Max"));
            g.Min = Convert.ToDouble(ini.ReadString(section, "Min"));
            SounderSet.RulerRange = g;
            // ScaleUnit is read as an integer code, the same form SaveDFSounderConfig uses for the
            // dual-frequency ScaleUnit.
            SounderSet.RulerUnit = (Unit)Convert.ToInt32(ini.ReadString(section, "ScaleUnit"));
            g.Max = Convert.ToDouble(ini.ReadString(section, "GateMax"));
            g.Min = Convert.ToDouble(ini.ReadString(section, "GateMin"));
            SounderSet.ValidRange = g;
            SounderSet.VelocityFrom = (SounderParam.VelocityChoose)Convert.ToInt32(ini.ReadString(section, "VelocityFrom"));
            SounderSet.IsUseHeave = Convert.ToBoolean(ini.ReadString(section, "IsUseHeave"));
            SounderSet.BeamAngle = Convert.ToDouble(ini.ReadString(section, "BeamAngle"));
            SounderSet.Threshold = Convert.ToDouble(ini.ReadString(section, "Threshold"));
            return true;
        }
    }
}
