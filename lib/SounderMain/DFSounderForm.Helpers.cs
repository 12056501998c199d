using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using HCollector.Controls;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;
using RendaTo;
using SounderCollection._1.Controls.NewLabel;
using SounderGraph._1.WaveImage;
using static SounderMain.SounderForm;

namespace SounderMain
{
    /// <summary>
    /// The helpers and handlers DFSounderForm calls that no part holds, in the style of DFSounderForm.CallHelpers,
    /// EchoDisplayHelpers and CommandHelpers (targets passed as object and cast inside). SounderForm takes the shared ones from here.
    /// </summary>
    public partial class DFSounderForm : SkinForm
    {
        internal static string GetLocalizedText(int id) { return (string)ResourceKeys.ResourceStrings.Get(id); }
        internal static double AbsoluteValue(double value) { return Math.Abs(value); }

        internal static void SetEchoRulerLayerRect(object display, Rectangle rect) { ((EchoDisplay)display).RectLayerRuler = rect; }
        internal static void SetEchoWaveLayerRect(object display, Rectangle rect) { ((EchoDisplay)display).RectLayerWave = rect; }
        internal static void SetControlCursor(object control, object cursor) { ((Control)control).Cursor = (Cursor)cursor; }
        internal static object GetDefaultCursor() { return Cursors.Default; }
        internal static object GetCrossCursor() { return Cursors.Cross; }
        internal static Point GetMouseLocation(object args) { return ((MouseEventArgs)args).Location; }
        internal static char GetKeyChar(object args) { return ((KeyPressEventArgs)args).KeyChar; }
        internal static void SetKeyPressHandled(object args, bool value) { ((KeyPressEventArgs)args).Handled = value; }
        internal static bool IsControlChar(char c) { return char.IsControl(c); }
        internal static bool IsDigitChar(char c) { return char.IsDigit(c); }
        internal static float ParseFloat(object text) { return float.Parse((string)text); }
        internal static bool IsStringDifferent(object left, object right) { return (string)left != (string)right; }
        internal static object GetToolStripItemText(object item) { return ((ToolStripItem)item).Text; }
        internal static void SetStatusCapVisible(object label, bool value) { ((DFStautusLabel)label).EnableStatusLabel = value; }
        internal static void SetStatusLabelMaxValue(object label, double value) { ((DFStautusLabel)label).MaxValue = value; }
        internal static void SetStatusLabelMinValue(object label, double value) { ((DFStautusLabel)label).MinValue = value; }

        internal static double GetDraft2(object param) { return ((DFSounderParam)param).Draft; }
        internal static void SetAutoTrackRuler(object param, bool value) { ((DFSounderParam)param).IsAutoTrackRuler = value; }
        internal static void SetParamPresentDepthH(object param, double depth) { ((DFSounderParam)param).PresentDepthH = depth; }
        internal static void SetControlRange(object control, uint value) { ((DFControlStruct)control).Range = value; }
        internal static void SetSounderChannelModel(object control, uint value) { ((DFControlStruct)control).SounderChannelModle = value; }
        internal static void RemoveParamChangeHandler(object control, object handler) { ((DFControlStruct)control).ParamChange -= (Action)handler; }

        /// <summary>
        /// The position at a sounding's time, interpolated between the two buffered track records around it
        /// (no more than 5 s apart); false when the buffer holds no such pair.
        /// </summary>
        internal static bool GetTargetPosition(object buffer, DateTime time, ref PointBLH position)
        {
            TrackRecord before = null, after = null;
            foreach (TrackRecord record in (TrackRecord[])buffer)
            {
                if (record.Time <= time && (before == null || record.Time > before.Time))
                    before = record;
                if (record.Time >= time && (after == null || record.Time < after.Time))
                    after = record;
            }
            if (before == null || after == null || (after.Time - before.Time).TotalMilliseconds > 5000)
                return false;
            double span = (after.Time - before.Time).TotalMilliseconds;
            double f = span < 1 ? 0 : (time - before.Time).TotalMilliseconds / span;
            position = new PointBLH(before.SampleB + (after.SampleB - before.SampleB) * f,
                before.SampleL + (after.SampleL - before.SampleL) * f, before.Height + (after.Height - before.Height) * f);
            return true;
        }
    }
}
