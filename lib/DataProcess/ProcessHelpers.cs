using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.TalsaTec.SounderCollection;
using SCollector.FunctionClass;

namespace DataProcess
{
    /// <summary>
    /// The one-line forwarders that DataProcess's sampling window, depth chart and chart drawer call by name (their
    /// files import them with "using static"); a class that declares a member of the same name uses its own.
    /// The entries under the hidden tables (tool tip, legend and message texts) return no text.
    /// </summary>
    internal static class ProcessHelpers
    {
        #region Depth chart (DepthControl) and its drawer

        internal static DateTime AddSpanToTime(DateTime time, TimeSpan span) { return time + span; }
        internal static Color BlueColor() { return Color.Blue; }
        internal static bool CheckFileExists(string path) { return File.Exists(path); }
        internal static string ConvertToUnitTime(DateTime time) { return Units.ToDateTime(time); }
        internal static bool IsAfterTime(DateTime time, DateTime other) { return time > other; }
        internal static bool IsNotAfterTime(DateTime time, DateTime other) { return time <= other; }
        internal static bool IsNotBeforeTime(DateTime time, DateTime other) { return time >= other; }
        internal static TimeSpan MillisecondsToSpan(double milliseconds) { return TimeSpan.FromMilliseconds(milliseconds); }
        internal static TimeSpan GetTimeDifference(DateTime time, DateTime other) { return time - other; }
        internal static int ParseIntText(string text) { return int.Parse(text); }
        internal static string ReadIniString(INIClass ini, string section, string key) { return ini.ReadString(section, key); }
        internal static string GetParentDirectory(string path) { return Path.GetDirectoryName(path); }
        internal static string GetProjectPath() { return HiMaxSys.CurrentProjectPath; }
        internal static bool IsSameText(string text, string other) { return text == other; }

        /// <summary>A copy of a sounding, so that renumbering one leaves the other alone.</summary>
        internal static object CloneSingleRecord(SingleRecord record)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, record);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }

        /// <summary>The control names, resource keys and number formats of the depth chart: a hidden table.</summary>
        internal static string FormatDigits(int id) { return Localization.StringTable.Get(id); }

        internal static Rectangle GetChartRect(DrawDepth drawer) { return drawer.RectChart; }
        internal static int GetRulerWidth(DrawDepth drawer) { return drawer.RulerWidth; }
        internal static double GetTScale(DrawDepth drawer) { return drawer.T_Scale; }
        internal static bool GetShowWave(DrawDepth drawer) { return drawer.IsShowWave; }
        internal static void SetShowWave(DrawDepth drawer, bool value) { drawer.IsShowWave = value; }
        internal static void SetShowLine(DrawDepth drawer, bool value) { drawer.IsShowLine = value; }
        internal static void SetDrawScale(DrawDepth drawer, double value) { drawer.T_Scale = value; }
        internal static void SetRulerRange(DrawDepth drawer, Range value) { drawer.RulerRange = value; }
        internal static void SetFrameDirection(DrawDepth drawer, DrawDepth.WaveFrameDirection value) { drawer.FrameDirection = value; }
        internal static void SetFrameWidth(DrawDepth drawer, int value) { drawer.FrameWidth = value; }
        internal static void SetRectLayerWave(DrawDepth drawer, Rectangle value) { drawer.RectLayerWave = value; }
        internal static void SetBackMapColorWave(DrawDepth drawer, Color value) { drawer.BackMapColorWave = value; }
        internal static void SetWaveColorList(DrawDepth drawer, Color[] value) { drawer.WaveColorList = value; }
        internal static void DrawWaveAtOffset(DrawDepth drawer, int offset) { drawer.DrawWave(offset); }
        internal static void InvokeRefreshWave(DrawDepth drawer) { drawer.RefreshWave(); }
        internal static void MarkMapInvalid(DrawDepth drawer) { drawer.InvalidateMap(); }
        internal static void RequestDepthRedraw(DrawDepth drawer) { drawer.ReDrawDepMap(); }
        internal static void RequestRulerRedraw(DrawDepth drawer) { drawer.RedrawRulerS(); }
        internal static void FillProcessData(DrawDepth drawer, ProcessData[] data, int index) { drawer.GetData(data, index); }
        internal static void FillWaveData(DrawDepth drawer, WaveData[] waves, int index) { drawer.GetData(waves, index); }
        internal static void FillProcessAndWaveData(DrawDepth drawer, ProcessData[] data, WaveData[] waves, int index) { drawer.GetData(data, waves, index); }

        internal static int GetControlWidth(Control control) { return control.Width; }
        internal static int ReadControlHeight(Control control) { return control.Height; }
        internal static Size GetControlSize(Control control) { return control.Size; }
        internal static bool IsHandleReady(Control control) { return control.IsHandleCreated; }
        internal static object InvokeOnControl(Control control, Delegate method) { return control.Invoke(method); }
        internal static object OpenGraphics(Control control) { return control.CreateGraphics(); }
        internal static void RepaintControl(Control control) { control.Refresh(); }
        internal static int GetScrollValue(ScrollBar scrollBar) { return scrollBar.Value; }
        internal static Color GetDefaultControlColor() { return SystemColors.Control; }
        internal static Cursor GetDepthCursor() { return Cursors.Cross; }
        internal static MouseButtons GetMouseButton(MouseEventArgs e) { return e.Button; }
        internal static Point GetMouseLocation(MouseEventArgs e) { return e.Location; }
        internal static int GetMouseX(MouseEventArgs e) { return e.X; }
        internal static int GetMouseY(MouseEventArgs e) { return e.Y; }
        internal static void SetPenDashStyle(Pen pen, DashStyle style) { pen.DashStyle = style; }
        internal static void SetPenDashPattern(Pen pen, float[] pattern) { pen.DashPattern = pattern; }
        internal static void DrawFloatRectangle(Graphics g, Pen pen, float x, float y, float width, float height) { g.DrawRectangle(pen, x, y, width, height); }
        internal static void InvokeMouseMove(DepthControl.MouseMoveEventHandle handler, DepthUpdata depth, ProcessData data, int index) { handler(depth, data, index); }

        internal static int GetProcessDataCount(List<ProcessData> list) { return list.Count; }
        internal static int GetWaveDataCount(List<WaveData> list) { return list.Count; }
        internal static WaveDataElement[] GetElementList(WaveData wave) { return wave.ElementList; }
        internal static void SetElementList(WaveData wave, WaveDataElement[] elements) { wave.ElementList = elements; }
        internal static WaveDataType GetWaveDataType(WaveData wave) { return wave.DataType; }
        internal static void SetWaveDataType(WaveData wave, WaveDataType value) { wave.DataType = value; }
        internal static int GetWaveRecordNumber(WaveData wave) { return wave.RecordNumber; }
        internal static void SetWaveRecordNumber(WaveData wave, int value) { wave.RecordNumber = value; }
        internal static int GetRecordNumber(WaveData wave) { return wave.RecordNumber; }
        internal static int GetMarkNumber(WaveData wave) { return wave.MarkNumber; }
        internal static void SetWaveDepthOutput(WaveData wave, int value) { wave.DepthOutput = value; }
        internal static void SetWaveGain(WaveData wave, int value) { wave.Gain = value; }
        internal static void SetWaveDepthValid(WaveData wave, bool value) { wave.DepthValid = value; }
        internal static int GetDraft(WaveData wave) { return wave.Draft; }
        internal static int GetHeave(WaveData wave) { return wave.Heave; }
        internal static double GetSoundVelocity(WaveData wave) { return wave.SoundVelocity; }

        internal static ColorScheme.ColorMode GetSchemeColorName(ColorScheme scheme) { return scheme.ColorName; }
        internal static ColorScheme.ColorMode GetColorMode(ColorScheme scheme) { return scheme.ColorName; }
        internal static void SetSchemeColorName(ColorScheme scheme, ColorScheme.ColorMode mode) { scheme.ColorName = mode; }
        internal static Color[] GetSchemeSignalColor(ColorScheme scheme) { return scheme.ColorSingal; }
        internal static Color[] GetGradientColor(ColorScheme scheme) { return scheme.GradientColorSingal; }

        /// <summary>The depth chart's tool tip captions (fix qualities, time, depths): a hidden table.</summary>
        internal static object GetPrimaryResource() { return ""; }
        internal static object GetSecondaryResource() { return ""; }
        internal static object GetTertiaryResource() { return ""; }
        internal static object GetQuaternaryResource() { return ""; }
        internal static object GetQuinaryResource() { return ""; }
        internal static object GetSenaryResource() { return ""; }
        internal static object GetSeptenaryResource() { return ""; }
        internal static object GetOctonaryResource() { return ""; }

        #endregion

        #region GDI drawing of the chart drawer (DrawDepth)

        internal static int MakePen(int style, int width, int color) { return WindowsAPI.GDI.CreatePen(style, width, color); }
        internal static int CreateBrush(int color) { return WindowsAPI.GDI.CreateSolidBrush(color); }
        internal static int MakeRgbValue(int r, int g, int b) { return WindowsAPI.GDI.RGB((byte)r, (byte)g, (byte)b); }
        internal static Color MakeRgbColor(int r, int g, int b) { return Color.FromArgb(r, g, b); }
        internal static int ToGdiColor(Color color) { return ColorTranslator.ToWin32(color); }
        internal static Color GetDarkBlue() { return Color.DarkBlue; }
        internal static Color GetTransparentColor() { return Color.Transparent; }
        internal static int DrawLineTo(IntPtr hdc, int x, int y) { return WindowsAPI.GDI.LineTo(hdc, x, y); }
        internal static int SetTextColorValue(IntPtr hdc, int color) { return WindowsAPI.GDI.SetTextColor(hdc, color); }
        internal static int SetBackgroundMode(IntPtr hdc, int mode) { return WindowsAPI.GDI.SetBkMode(hdc, mode); }
        internal static int WriteText(IntPtr hdc, int x, int y, string text, int length) { return WindowsAPI.GDI.TextOut(hdc, x, y, text, length); }
        internal static int GetStringByteCount(string text) { return Encoding.Default.GetByteCount(text); }
        internal static void RaiseRedraw(DrawDepth.ChartRedrawEventHandler handler, IntPtr hdc) { handler(hdc); }
        internal static double RoundValue(double value) { return Math.Round(value); }
        internal static double PowerValue(double value, double power) { return Math.Pow(value, power); }
        internal static int CountDepthPoints(List<DrawDepth.DepthPoint> points) { return points.Count; }
        internal static void RemoveSampleAt<T>(List<T> list, int index) { list.RemoveAt(index); }
        internal static object ConcatFourText(object first, object second, object third, object fourth) { return string.Concat((string)first, (string)second, (string)third, (string)fourth); }

        internal static int MoveCursorTo(IntPtr hdc, int x, int y)
        {
            WindowsAPI.POINTAPI previous = new WindowsAPI.POINTAPI();
            return WindowsAPI.GDI.MoveToEx(hdc, x, y, ref previous);
        }

        internal static int MakeFont(int height, int width, int escapement, int orientation, int weight, int italic, int underline, int strikeOut, int charSet, int outPrecision, int clipPrecision, int quality, int pitchAndFamily, object face)
        {
            return WindowsAPI.GDI.CreateFont(height, width, escapement, orientation, weight, italic, underline, strikeOut, charSet, outPrecision, clipPrecision, quality, pitchAndFamily, (string)face);
        }

        /// <summary>A ruler label from its format (from the hidden table, so empty).</summary>
        internal static string FormatText(object format, double value) { return string.Format((string)format, value); }

        /// <summary>The legend's captions: a hidden table.</summary>
        internal static object GetResourceItem1() { return ""; }
        internal static object GetResourceItem2() { return ""; }
        internal static object GetResourceItem3() { return ""; }
        internal static object GetResourceItem4() { return ""; }
        internal static object GetResourceItem5() { return ""; }
        internal static object GetResourceItem6() { return ""; }
        internal static object GetResourceItem7() { return ""; }
        internal static object GetResourceItem8() { return ""; }
        internal static object GetResourceItem9() { return ""; }
        internal static object GetResourceItem10() { return ""; }

        #endregion

        #region Sampling window (SamplingForm)

        internal static object GetErrorPositions(ProcessData[] data) { return ClassFilter.GetErrPos(data); }
        internal static object GetProcessDataList(SamplingClass sampling) { return sampling.ProcessDataList; }
        internal static void LoadSamplingFiles(SamplingClass sampling) { sampling.LoadFileList(); }
        internal static void RefreshDepthData(DepthControl control, ProcessData[] data, WaveData[] waves) { control.UpdataData(data, waves); }
        internal static void SetDepthData(DepthControl control, ProcessData[] data) { control.DepthData = data; }
        internal static void PushWaveData(DepthControl control, WaveData[] waves) { control.UpdateWave(waves); }
        internal static object ReadResultFile(object path) { return ProjectMapFileEx.ReadResFile((string)path); }
        internal static object ReadTempDataFile(string path) { return ProjectMapFileEx.ReadTempFile(path); }

        /// <summary>The message shown when a survey file can't be read: a hidden table.</summary>
        internal static object GetSamplingResource() { return ""; }

        #endregion
    }
}
