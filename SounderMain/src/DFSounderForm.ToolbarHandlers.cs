/*
 * Handles the toolbar, mouse and closing events of the sounder form. The handlers share state
 * through SounderConfig's DFSounderSet, DFControlCMD0 and DFAutoControl, so a toggle here changes
 * what other code later reads from those objects. Manual catch works in two steps: checking
 * resetColorButton sets the manual flags, and the mouse handlers then turn a click height on an
 * echo display into a catch value. Range input is typed in display units and stored in hundredths,
 * in metres when the ruler unit is foot, and the boxes are rewritten from the stored range
 * whenever input is rejected.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Timers;
using HCollector.DataSturct;
using QUADATIA.TalsaTec.SounderCollection;
using SounderGraph._1.WaveImage;
using HCollector;
using System.Runtime.CompilerServices;
using RendaTo;
using static SounderMain.SounderForm;

namespace SounderMain
{
    public partial class DFSounderForm : HCollector.Controls.SkinForm
    {

#region
	[MethodImpl(MethodImplOptions.NoInlining)]
	void HandleAutoCatchClick(object e, EventArgs m)
	{
		// Turning auto catch on sets auto tracking and clears any manual catch by zeroing both
		// flags and both catch values. It also disables the manual-catch, low and high buttons so
		// they can't be used meanwhile, and resets only highEchoDisplay's cursor.
		if (GetToolButtonChecked(autoCatchButton))
		{
			SetAutoTrackRuler(SounderConfig.DFSounderSet, true);
			SetToolStripItemForeColor(autoCatchButton, GetOrangeColor());
			SetItemEnabled(lowAutoButton, false);
			SetItemEnabled(highAutoButton, false);
			SetItemEnabled(resetColorButton, false);
			SetControlCursor(highEchoDisplay, GetDefaultCursor());
			SounderConfig.DFAutoControl.IsManualCatchL = 0;
			SounderConfig.DFAutoControl.IsManualCatchH = 0;
			SounderConfig.DFAutoControl.CatchValueH = 0.0F;
			SounderConfig.DFAutoControl.CatchValueL = 0.0F;
		}
		else
		{
			// Unchecking only restores the buttons and colour. The catch values stay at the zero
			// they were given when auto catch was turned on.
			SetAutoTrackRuler(SounderConfig.DFSounderSet, false);
			SetToolStripItemForeColor(autoCatchButton, GetTextForeColor(HiMaxSys.themestyle));
			SetItemEnabled(lowAutoButton, true);
			SetItemEnabled(highAutoButton, true);
			SetItemEnabled(resetColorButton, true);
		}
	}


        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnToolStripMouseUp(object e, MouseEventArgs m)
        {
            FocusControl(toolStrip);
        }

#endregion

#region

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnFormClosing(object e, FormClosingEventArgs m)
        {
            // Command code 4 is written into DFControlCMD0 on every close, but it is sent to the
            // sounder only while the ping rate is nonzero.
            SetControlCommand(SounderConfig.DFControlCMD0, 4U);
            if (GetPingRate(SounderConfig.DFControlCMD0) != 0U)
            {
                SendDFCmdToSounder(false);
            }
        }

	[MethodImpl(MethodImplOptions.NoInlining)]
	void UpdateDisplayValues(object e, EventArgs m)
	{
		// Each toolbar field is rewritten only when it differs from DFControlCMD0. Gains are cast
		// to int before comparing, so a gain of 12.7 shows as 12 and causes no further update once
		// the label reads 12.
		if (IsStringDifferent(GetToolStripItemText(commandComboBox), GetRange(SounderConfig.DFControlCMD0).ToString()))
		{
			SetItemText(commandComboBox, GetRange(SounderConfig.DFControlCMD0).ToString());
		}
		if (AbsoluteValue(GetStatusLabelValue(channel1TopLabel) - (int)GetGainTvHigh(SounderConfig.DFControlCMD0)) > 0.0)
		{
			SetStatusValue(channel1TopLabel, (int)GetGainTvHigh(SounderConfig.DFControlCMD0));
		}
		if (AbsoluteValue(GetStatusLabelValue(autoGainLabel) - (int)GetGainTvLow(SounderConfig.DFControlCMD0)) > 0.0)
		{
			SetStatusValue(autoGainLabel, (int)GetGainTvLow(SounderConfig.DFControlCMD0));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnAutoCatchModeChanged(object e, EventArgs m)
	{
		// Checking the button marks both channels as manually caught and shows a cross cursor over
		// both displays as the click target. Unchecking zeroes both values and flags, so auto
		// catch starts from a clean state.
		if (GetToolButtonChecked(resetColorButton))
		{
			SounderConfig.DFAutoControl.IsManualCatchH = 1;
			SounderConfig.DFAutoControl.IsManualCatchL = 1;
			SetToolStripItemForeColor(resetColorButton, GetOrangeColor());
			SetItemEnabled(lowAutoButton, false);
			SetItemEnabled(highAutoButton, false);
			SetControlCursor(highEchoDisplay, GetCrossCursor());
			SetControlCursor(lowEchoDisplay, GetCrossCursor());
		}
		else
		{
			SounderConfig.DFAutoControl.CatchValueH = 0.0F;
			SounderConfig.DFAutoControl.CatchValueL = 0.0F;
			SounderConfig.DFAutoControl.IsManualCatchH = 0;
			SounderConfig.DFAutoControl.IsManualCatchL = 0;
			SetToolStripItemForeColor(resetColorButton, GetTextForeColor(HiMaxSys.themestyle));
			SetItemEnabled(lowAutoButton, true);
			SetItemEnabled(highAutoButton, true);
			SetControlCursor(highEchoDisplay, GetDefaultCursor());
			SetControlCursor(lowEchoDisplay, GetDefaultCursor());
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnHighCatchDrag(object e, MouseEventArgs m)
	{
		// Clicks are ignored unless manual catch is on.
		if (!GetToolButtonChecked(resetColorButton))
		{ return; }

		double y = 0.0;
		double h = 0.0;
		Point pt = GetMouseLocation(m);
		y = pt.Y;
		h = GetControlHeight2(highEchoDisplay);
		// Maps the click height linearly onto the ruler range, with the top of the display at Min,
		// then divides by 100 and removes the draft. For example, Min 0, Max 2000, y 150, h 300
		// and draft 50 give 0 + 0.5 × 2000 = 1000, then 10, then 10 − 0.5 = 9.5. A zero display
		// height makes the double division give infinity or NaN rather than throw.
		float threshold = (float)(GetRulerRange(SounderConfig.DFSounderSet).Min + (y / (h * 1.0) * (GetRulerRange(SounderConfig.DFSounderSet).Max - GetRulerRange(SounderConfig.DFSounderSet).Min))) / 100f;
		threshold -= (float)GetDraft2(SounderConfig.DFSounderSet) / 100.0f;
		SounderConfig.DFAutoControl.CatchValueH = threshold;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnLowCatchDrag(object e, MouseEventArgs m)
	{
		if (!GetToolButtonChecked(resetColorButton))
		{ return; }

		double y = 0.0;
		double h = 0.0;
		Point pt = GetMouseLocation(m);
		y = pt.Y;
		// The click is scaled by the height of the low-frequency display it was made on.
		h = GetControlHeight2(lowEchoDisplay);
		// Uses the same mapping as OnHighCatchDrag. The draft is subtracted in a second write to
		// the same field.
		SounderConfig.DFAutoControl.CatchValueL = (float)(GetRulerRange(SounderConfig.DFSounderSet).Min + (y / (h * 1.0) * (GetRulerRange(SounderConfig.DFSounderSet).Max - GetRulerRange(SounderConfig.DFSounderSet).Min))) / 100f;
		SounderConfig.DFAutoControl.CatchValueL -= (float)GetDraft2(SounderConfig.DFSounderSet) / 100.0f;
	}
#endregion


#region

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnZoneCorrectChanged(object e, EventArgs m)
        {
            // zoneCorrect takes the integer parsed from filePathTextBox's text.
            zoneCorrect = ParseInt(GetToolStripItemText(filePathTextBox));
        }

        #region
		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdateControlStates(object e, EventArgs m)
		{
			// In this branch the six status labels leave auto mode, and autoCatchButton and
			// ioFormButton are clicked before being disabled. Only then are the range boxes made
			// editable.
			if (GetToolButtonChecked(openButton))
			{
				SetToolStripItemForeColor(openButton, GetOrangeColor());
				SetStatusIsAuto(channel1TopLabel, false);
				SetStatusIsAuto(autoGainLabel, false);
				SetStatusIsAuto(channel1BottomLabel, false);
				SetStatusIsAuto(channel2BottomLabel, false);
				SetStatusIsAuto(channel2MiddleLabel, false);
				SetStatusIsAuto(channel2ThresholdLabel, false);
				PerformItemClick(autoCatchButton);
				PerformItemClick(ioFormButton);
				SetItemEnabled(autoCatchButton, false);
				SetItemEnabled(ioFormButton, false);
				SetItemEnabled(maxRangeTextBox, true);
				SetItemEnabled(minRangeTextBox, true);
			}
			else
			{
				// The reverse order: the two buttons are re-enabled before being clicked. Saved
				// parameters are then reloaded from the project directory and the labels refreshed
				// from them.
				SetItemEnabled(autoCatchButton, true);
				SetItemEnabled(ioFormButton, true);
				PerformItemClick(autoCatchButton);
				PerformItemClick(ioFormButton);
				SetToolStripItemForeColor(openButton, GetTextForeColor(HiMaxSys.themestyle));
				SetItemEnabled(maxRangeTextBox, false);
				SetItemEnabled(minRangeTextBox, false);
				LoadParam(GetDirectoryPath(GetCurrentProjectPath()));
				UpdateDisplayValues();
			}
		}
        #endregion

        #region 根据输入量程，更改量程数值及范围
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CommitRangeInput(object e, EventArgs m)
        {
            Range range;
            try
            {
                // Only Max is range-checked: the typed number must lie between 0 and 600 in
                // whatever unit is shown, since it is checked before any foot conversion. Min is
                // parsed without a check.
                if (IsStringDifferent(GetToolStripItemText(maxRangeTextBox), "") // 如果测量范围输入框不空
                    && (ParseFloat(GetToolStripItemText(maxRangeTextBox)) * 100.0f) >= 0.0f
                    && (ParseFloat(GetToolStripItemText(maxRangeTextBox)) * 100.0f) <= 60000.0f)
                {
                    range = new Range();
                    // Values are stored in hundredths, so a typed 12.5 m becomes 1250. If the unit
                    // is neither Meter nor foot, the new Range is applied with whatever values its
                    // constructor gives.
                    if (GetParamRulerUnit(SounderConfig.DFSounderSet) == Unit.Meter)
                    {
                        range.Max = ParseDouble(GetToolStripItemText(maxRangeTextBox)) * 100.0;
                        range.Min = ParseDouble(GetToolStripItemText(minRangeTextBox)) * 100.0;
                        if (range.Max <= range.Min)
                        {
                            // An inverted or equal range is repaired by placing Max 1000
                            // hundredths (10 units) above Min. For example, Min 20 and Max 15 give
                            // Max 3000, and the box then shows 30.
                            range.Max = range.Min + 1000.0;
                            SetItemText(maxRangeTextBox, (range.Max / 100.0).ToString((string)GetLocalizedText(850)));
                        }
                    }
                    else if (GetParamRulerUnit(SounderConfig.DFSounderSet) == Unit.foot)
                    {
                        // Feet are converted to hundredths of a metre, so 10 ft becomes 304.8. If
                        // that range is then repaired, Min 10 ft gives Max 1304.8, which shows as
                        // about 42.81 ft.
                        range.Max = ParseDouble(GetToolStripItemText(maxRangeTextBox)) * 100.0 * 0.3048;
                        range.Min = ParseDouble(GetToolStripItemText(minRangeTextBox)) * 100.0 * 0.3048;
                        if (range.Max <= range.Min)
                        {
                            range.Max = range.Min + 1000.0;
                            SetItemText(maxRangeTextBox, ((range.Max / 100.0 / 0.3048)).ToString((string)GetLocalizedText(850)));
                        }
                    }
                    SetParamRulerRange(SounderConfig.DFSounderSet, range);
                }
                else
                {
                    // Rejected input is discarded by writing the current ruler range back into
                    // both boxes.
                    SetItemText(maxRangeTextBox, (((double)GetRulerRange(SounderConfig.DFSounderSet).Max) / 100).ToString((string)GetLocalizedText(850)));
                    SetItemText(minRangeTextBox, (((double)GetRulerRange(SounderConfig.DFSounderSet).Min) / 100).ToString((string)GetLocalizedText(850)));
                }
            }
            catch
            {
                // Any exception, such as a failed parse, restores the boxes the same way instead
                // of propagating.
                SetItemText(maxRangeTextBox, (((double)GetRulerRange(SounderConfig.DFSounderSet).Max) / 100).ToString((string)GetLocalizedText(850)));
                SetItemText(minRangeTextBox, (((double)GetRulerRange(SounderConfig.DFSounderSet).Min) / 100).ToString((string)GetLocalizedText(850)));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnRangeKeyPress(object e, KeyPressEventArgs m)
        {
            // Only control characters such as backspace and digits get through. A decimal point or
            // minus sign is swallowed.
            if (!IsControlChar(GetKeyChar(m)) && !IsDigitChar(GetKeyChar(m)))
            {
                SetKeyPressHandled(m, true);
            }
        }
        #endregion

#endregion

#region

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			DisposeObject(components);
		}
		// The base form is disposed whether disposing is true or false, unlike components, which
		// is disposed only when disposing is true.
		base.Dispose(disposing);
	}


#endregion
    }
}
