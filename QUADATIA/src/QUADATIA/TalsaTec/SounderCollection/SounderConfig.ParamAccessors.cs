/*
 * Static, non-inlined accessor functions that each take a target typed only as object, cast it to
 * one parameter type and write or read one property. They reach the sounder, auto-control, DF,
 * mark, output, show and color-scheme settings without a typed reference. Each method does one
 * direct cast and one property access and keeps no state of its own, so whatever the property does
 * on get or set is its only effect. A target of the wrong type throws InvalidCastException, and a
 * null target throws NullReferenceException. Of SounderParam only LError can be written here, and
 * the show and color-scheme settings can only be read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace QUADATIA.TalsaTec.SounderCollection
{
    public static partial class SounderConfig
    {
        /// <summary>
        /// Casts the target to SounderParam and stores the double in LError, with no range check;
        /// GetLError further down reads it back. NoInlining stops the JIT from folding this body
        /// into its caller, so each accessor stays a separate call and a separate frame in stack
        /// traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLError(object target, double value)
        {
            ((SounderParam)target).LError = value;
        }

        /// <summary>
        /// Gain, Power and Threshold are written by three separate methods with no range check, so
        /// zero, negative or very large ints reach the AutoControlParam exactly as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoGain(object target, int value)
        {
            ((AutoControlParam)target).Gain = value;
        }

        /// <summary>
        /// Assigns only Power; Gain and Threshold keep whatever they held before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoPower(object target, int value)
        {
            ((AutoControlParam)target).Power = value;
        }

        /// <summary>
        /// Writes Threshold; GetAutoThreshold returns the value the property holds afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoThreshold(object target, int value)
        {
            ((AutoControlParam)target).Threshold = value;
        }

        /// <summary>
        /// The DFParams setters from here on repeat one pattern: cast the target, assign the int,
        /// validate nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataType(object target, int value)
        {
            ((DFParams)target).DataType = value;
        }

        /// <summary>
        /// Range can be written through this set of methods but not read back, because no getter
        /// here reads DFParams.Range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRange(object target, int value)
        {
            ((DFParams)target).Range = value;
        }

        /// <summary>
        /// Stores the frame rate unchanged; GetFrameRate reads the same property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFrameRate(object target, int value)
        {
            ((DFParams)target).FrameRate = value;
        }

        /// <summary>
        /// Assigns only SamplingRateL; the H value has its own setter just below, so setting both
        /// takes two calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSamplingRateL(object target, int value)
        {
            ((DFParams)target).SamplingRateL = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSamplingRateH(object target, int value)
        {
            ((DFParams)target).SamplingRateH = value;
        }

        /// <summary>
        /// SignalType is a plain int here, and nothing in these methods maps it to named cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSignalType(object target, int value)
        {
            ((DFParams)target).SignalType = value;
        }

        /// <summary>
        /// Start and end frequencies are set one at a time with no check between them. For example,
        /// StartFrequencyL 50 and EndFrequencyL 20 both pass through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartFrequencyL(object target, int value)
        {
            ((DFParams)target).StartFrequencyL = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEndFrequencyL(object target, int value)
        {
            ((DFParams)target).EndFrequencyL = value;
        }

        /// <summary>
        /// The H frequency pair mirrors the L pair and shares none of its storage in these methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartFrequencyH(object target, int value)
        {
            ((DFParams)target).StartFrequencyH = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEndFrequencyH(object target, int value)
        {
            ((DFParams)target).EndFrequencyH = value;
        }

        /// <summary>
        /// Takes the SounderParam.PulseModle type directly, so the value is assigned without
        /// conversion. The pulse-width, power and manual-gain values set from here to
        /// SetGainManualH have no getters in this set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPulseWidthModleL(object target, SounderParam.PulseModle value)
        {
            ((DFParams)target).PulseWidthModleL = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPulseWidthModleH(object target, SounderParam.PulseModle value)
        {
            ((DFParams)target).PulseWidthModleH = value;
        }

        /// <summary>
        /// Writes PowerL only; the same int applies to PowerH only through SetPowerH.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPowerL(object target, int value)
        {
            ((DFParams)target).PowerL = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPowerH(object target, int value)
        {
            ((DFParams)target).PowerH = value;
        }

        /// <summary>
        /// Manual, absorb and diffusion gains are three distinct properties per L and H side. Of
        /// these, only the absorb and diffusion values can be read back through these methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainManualL(object target, int value)
        {
            ((DFParams)target).GainManualL = value;
        }

        /// <summary>
        /// Stores GainAbsorbL; GetGainAbsorbL returns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainAbsorbL(object target, int value)
        {
            ((DFParams)target).GainAbsorbL = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainDiffusionL(object target, int value)
        {
            ((DFParams)target).GainDiffusionL = value;
        }

        /// <summary>
        /// Sets the H manual gain; the L manual gain is unaffected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainManualH(object target, int value)
        {
            ((DFParams)target).GainManualH = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainAbsorbH(object target, int value)
        {
            ((DFParams)target).GainAbsorbH = value;
        }

        /// <summary>
        /// Last of the DFParams setters; it assigns GainDiffusionH with no bounds check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGainDiffusionH(object target, int value)
        {
            ((DFParams)target).GainDiffusionH = value;
        }

        /// <summary>
        /// The MarkParam setters from here take typed bool or Color values, except SetMarkHeadText,
        /// which takes object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowMark(object target, bool value)
        {
            ((MarkParam)target).IsShowMark = value;
        }

        /// <summary>
        /// Color is a struct, so the value is copied into MarkColor. Later changes to the caller's
        /// variable do not reach the target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkColor(object target, Color value)
        {
            ((MarkParam)target).MarkColor = value;
        }

        /// <summary>
        /// The line color is stored apart from MarkColor, so each can differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkLineColor(object target, Color value)
        {
            ((MarkParam)target).MarkLineColor = value;
        }

        /// <summary>
        /// Each IsShowMark flag is set on its own. Turning one on leaves the others, including
        /// IsShowMark itself, as they were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowMarkCode(object target, bool value)
        {
            ((MarkParam)target).IsShowMarkCode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowMarkCoordinate(object target, bool value)
        {
            ((MarkParam)target).IsShowMarkCoordinate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowMarkDepth(object target, bool value)
        {
            ((MarkParam)target).IsShowMarkDepth = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowMarkHead(object target, bool value)
        {
            ((MarkParam)target).IsShowMarkHead = value;
        }

        /// <summary>
        /// Sets the time flag; GetIsShowMarkTime reads it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIsShowMarkTime(object target, bool value)
        {
            ((MarkParam)target).IsShowMarkTime = value;
        }

        /// <summary>
        /// Casts the value to string before storing it. A null value passes the cast and is stored
        /// as null. A non-string, such as a boxed int 5, throws InvalidCastException before
        /// MarkHeadText is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkHeadText(object target, object value)
        {
            ((MarkParam)target).MarkHeadText = (string)value;
        }

        /// <summary>
        /// The global:: prefix makes SounderCollection.DataStructs resolve from the root namespace
        /// instead of against the enclosing QUADATIA.TalsaTec.SounderCollection. The port name
        /// arrives as object and follows the same string-cast rules as SetMarkHeadText.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPortName(object target, object value)
        {
            ((global::SounderCollection.DataStructs.OutputParam)target).PortName = (string)value;
        }

        /// <summary>
        /// Stores the int as given; no list of allowed rates is checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaundRate(object target, int value)
        {
            ((global::SounderCollection.DataStructs.OutputParam)target).BaundRate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOutputFormat(object target, int value)
        {
            ((global::SounderCollection.DataStructs.OutputParam)target).OutputFormat = value;
        }

        /// <summary>
        /// Only assigns the flag; anything that starts or stops output on this change happens
        /// inside the property or elsewhere.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEnableOutput(object target, bool value)
        {
            ((global::SounderCollection.DataStructs.OutputParam)target).EnableOutput = value;
        }

        /// <summary>
        /// The getters below read the property at call time with no caching, so two calls can
        /// differ if the target changed in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetBottomLineColor(object target)
        {
            // Returns a copy of the Color struct, so altering the result does not change the
            // ShowParam.
            return ((ShowParam)target).BottomLineColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowBottomLine(object target)
        {
            // The show flags and colors come in pairs, such as IsShowBottomLine with
            // BottomLineColor, and each is read by its own method.
            return ((ShowParam)target).IsShowBottomLine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetHeaveLineColor(object target)
        {
            return ((ShowParam)target).HeaveLineColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowHeave(object target)
        {
            // Reads the heave flag; GetHeaveLineColor returns the matching color separately.
            return ((ShowParam)target).IsShowHeave;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetTrackGateColor(object target)
        {
            return ((ShowParam)target).TrackGateColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowTrack(object target)
        {
            // Returns IsShowTrack; TrackGateColor is read through GetTrackGateColor.
            return ((ShowParam)target).IsShowTrack;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetWaveColor(object target)
        {
            return ((ShowParam)target).WaveColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowWave(object target)
        {
            return ((ShowParam)target).IsShowWave;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetDraftColor(object target)
        {
            return ((ShowParam)target).DraftColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowDraft(object target)
        {
            return ((ShowParam)target).IsShowDraft;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetGridColor(object target)
        {
            return ((ShowParam)target).GridColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowGrid(object target)
        {
            // Reads the grid flag; GetGridColor gives its color.
            return ((ShowParam)target).IsShowGrid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsAcross(object target)
        {
            // IsAcross is the one ShowParam value here without a paired color.
            return ((ShowParam)target).IsAcross;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ColorScheme.ColorMode GetColorName(object target)
        {
            // Returns ColorName typed as ColorScheme.ColorMode, unchanged; no other ColorScheme
            // member is read by these methods.
            return ((ColorScheme)target).ColorName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDraft(object target)
        {
            // The SounderParam getters read doubles and ints without conversion. Underscored names
            // such as H_Frequency are reached by methods without the underscore, such as
            // GetHFrequency.
            return ((SounderParam)target).Draft;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetHFrequency(object target)
        {
            return ((SounderParam)target).H_Frequency;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHShallowGain(object target)
        {
            // Returns the int H_ShallowGain; the L value is read by GetLShallowGain.
            return ((SounderParam)target).H_ShallowGain;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHTVG(object target)
        {
            return ((SounderParam)target).H_TVG;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLFrequency(object target)
        {
            return ((SounderParam)target).L_Frequency;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLPenetrate(object target)
        {
            return ((SounderParam)target).L_Penetrate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLShallowGain(object target)
        {
            return ((SounderParam)target).L_ShallowGain;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetLTVG(object target)
        {
            return ((SounderParam)target).L_TVG;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SounderModle GetSounderM(object target)
        {
            // Returns the SounderModle value stored in SounderM, with no mapping.
            return ((SounderParam)target).SounderM;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDepthChangeAlarm(object target)
        {
            // Reads DepthChangeAlarm as a double; nothing here compares it with a depth.
            return ((SounderParam)target).DepthChangeAlarm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSounderVelocity(object target)
        {
            return ((SounderParam)target).SounderVelocity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsAutoRuler(object target)
        {
            // Reads the IsAutoRuler flag only.
            return ((SounderParam)target).IsAutoRuler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetHError(object target)
        {
            return ((SounderParam)target).HError;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLError(object target)
        {
            // Read side of SetLError: after SetLError(p, 0.25), this returns 0.25 as long as the
            // LError property stores the value as given.
            return ((SounderParam)target).LError;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAutoGain(object target)
        {
            // Reads Gain, the value SetAutoGain writes.
            return ((AutoControlParam)target).Gain;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAutoPower(object target)
        {
            return ((AutoControlParam)target).Power;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAutoThreshold(object target)
        {
            return ((AutoControlParam)target).Threshold;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDataType(object target)
        {
            // Returns DataType; together with SetDataType it gives a full round trip.
            return ((DFParams)target).DataType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFrameRate(object target)
        {
            return ((DFParams)target).FrameRate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSamplingRateL(object target)
        {
            // Reads the L sampling rate; the H rate comes from GetSamplingRateH.
            return ((DFParams)target).SamplingRateL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSamplingRateH(object target)
        {
            return ((DFParams)target).SamplingRateH;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSignalType(object target)
        {
            return ((DFParams)target).SignalType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStartFrequencyL(object target)
        {
            // Returns StartFrequencyL. It is not checked against EndFrequencyL, so a start above
            // the end comes back as stored.
            return ((DFParams)target).StartFrequencyL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetEndFrequencyL(object target)
        {
            return ((DFParams)target).EndFrequencyL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStartFrequencyH(object target)
        {
            return ((DFParams)target).StartFrequencyH;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetEndFrequencyH(object target)
        {
            return ((DFParams)target).EndFrequencyH;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGainAbsorbL(object target)
        {
            // Reads the L absorb gain; the L manual gain has no getter in this set.
            return ((DFParams)target).GainAbsorbL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGainDiffusionL(object target)
        {
            return ((DFParams)target).GainDiffusionL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGainAbsorbH(object target)
        {
            return ((DFParams)target).GainAbsorbH;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGainDiffusionH(object target)
        {
            return ((DFParams)target).GainDiffusionH;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMark(object target)
        {
            // The MarkParam getters read back the values written by the setters above, one
            // property each.
            return ((MarkParam)target).IsShowMark;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetMarkColor(object target)
        {
            return ((MarkParam)target).MarkColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetMarkLineColor(object target)
        {
            return ((MarkParam)target).MarkLineColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMarkCode(object target)
        {
            return ((MarkParam)target).IsShowMarkCode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMarkCoordinate(object target)
        {
            return ((MarkParam)target).IsShowMarkCoordinate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMarkDepth(object target)
        {
            return ((MarkParam)target).IsShowMarkDepth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMarkHead(object target)
        {
            return ((MarkParam)target).IsShowMarkHead;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIsShowMarkTime(object target)
        {
            return ((MarkParam)target).IsShowMarkTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMarkHeadText(object target)
        {
            // Returns the string typed as object, matching the object parameter of
            // SetMarkHeadText. A null MarkHeadText comes back as null, and a caller must cast the
            // result to string to use it as text.
            return ((MarkParam)target).MarkHeadText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPortName(object target)
        {
            // Returns PortName as object through the same global:: path as SetPortName; a null
            // name comes back as null.
            return ((global::SounderCollection.DataStructs.OutputParam)target).PortName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBaundRate(object target)
        {
            // Returns BaundRate as stored by SetBaundRate.
            return ((global::SounderCollection.DataStructs.OutputParam)target).BaundRate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetOutputFormat(object target)
        {
            return ((global::SounderCollection.DataStructs.OutputParam)target).OutputFormat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetEnableOutput(object target)
        {
            // Returns the EnableOutput flag as the OutputParam currently holds it.
            return ((global::SounderCollection.DataStructs.OutputParam)target).EnableOutput;
        }

        /// <summary>
        /// Its only statement was a call into the obfuscator's runtime, left out here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
        }
    }
}
