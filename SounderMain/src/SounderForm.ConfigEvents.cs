/*
 * Keeps the form's two echo displays, echoDisplay and bottomEchoDisplay, in step with the sounder
 * configuration held in SounderConfig. SubscribeConfigEvents first pushes the current theme, ruler
 * and show, mark and color settings into both displays, then attaches change handlers so later
 * edits arrive through OnRulerChanged, OnModelChanged and OnMarkOrShowChanged. Both displays
 * receive the same values in the same order, so a setting added to one block normally needs its
 * twin in the other. The rest handles the auto-range toolbar toggle, mirrors this form's
 * visibility onto the data form, and copies the auto power, gain and threshold labels back into
 * the two auto-control sets.
 */
using System;
using System.Windows.Forms;

using HCollector.Controls;
using HCollector.DataSturct;
using SounderGraph._1.WaveImage;

using QUADATIA.TalsaTec.SounderCollection;
using static SounderMain.DFSounderForm;

namespace SounderMain
{
    public partial class SounderForm : SkinForm
    {
        #region 参数绑定

        /// <summary>
        /// 订阅配置变更事件
        /// </summary>
        private void SubscribeConfigEvents()
        {
            // Auto-ruler is cleared on SounderSet before the displays are set up;
            // RefreshEchoDisplays below then reads the ruler range and unit from that same set.
            SetSounderIsAutoRuler(SounderConfig.SounderSet, false);
            // The initial apply runs before any handler is attached, so the displays start with
            // the current settings even if no change event ever fires.
            ApplyDisplayTheme();
            RefreshEchoDisplays();
            UpdateFromSettings();
            // The color, show and mark sets all share OnMarkOrShowChanged, which rebuilds every
            // overlay setting rather than only the one that changed.
            AddSounderModelChangeHandler(SounderConfig.SounderSet, new QUADATIA.TalsaTec.SounderCollection.SounderParam.ModelChange(OnModelChanged));
            AddSounderRulerChangeHandler(SounderConfig.SounderSet, new QUADATIA.TalsaTec.SounderCollection.SounderParam.RulerChange(OnRulerChanged));
            AddColorSchemeChangeHandler(SounderConfig.ColorSet, new QUADATIA.TalsaTec.SounderCollection.ColorScheme.EventHandleColorScheme(OnMarkOrShowChanged));
            AddShowParamChangeHandler(SounderConfig.ShowSet, new QUADATIA.TalsaTec.SounderCollection.ShowParam.EventHandleShowParam(OnMarkOrShowChanged));
            AddMarkParamChangeHandler(SounderConfig.MarkSet, new QUADATIA.TalsaTec.SounderCollection.MarkParam.EventHandleMarkParam(OnMarkOrShowChanged));
            AddOutputParamChangedHandler(SounderConfig.Outputprm, new SounderCollection.DataStructs.OutputParam.OutputParamChangedHandler(Outputprm_OutputParamChanged));
            // The output handler is called once by hand so that an output setting already enabled
            // at startup is applied; otherwise it would run only after the parameter changes.
            if (IsOutputEnabled(SounderConfig.Outputprm))
            {
                Outputprm_OutputParamChanged();
            }
        }

        /// <summary>
        /// 设置图像主题
        /// </summary>
        private void ApplyDisplayTheme()
        {
            #region 高频图像
            // Both displays get the same frame direction and width, so their frames advance in
            // step.
            SetEchoFrameDirection(this.echoDisplay, WaveFrameDirection.ToLeft);
            SetEchoFrameWidth(this.echoDisplay, 1);
            // Wave background and ruler background share one theme color.
            SetEchoBackWaveColor(this.echoDisplay, GetSurveyColor(HiMaxSys.themestyle));
            SetEchoBackRulerColor(this.echoDisplay, GetSurveyColor(HiMaxSys.themestyle));
            #endregion
            #region 低频图像
            SetEchoFrameDirection(this.bottomEchoDisplay, WaveFrameDirection.ToLeft);
            SetEchoFrameWidth(this.bottomEchoDisplay, 1);
            SetEchoBackWaveColor(this.bottomEchoDisplay, GetSurveyColor(HiMaxSys.themestyle));
            SetEchoBackRulerColor(this.bottomEchoDisplay, GetSurveyColor(HiMaxSys.themestyle));
            #endregion
        }

        /// <summary>
        /// 刷新标尺
        /// </summary>
        private void RefreshEchoDisplays()
        {
            #region 高频图像
            // Ruler range and unit are read from SounderSet on every call, which is why this
            // method also serves as the handler path for ruler changes.
            SetEchoShowRuler(this.echoDisplay, true);
            SetEchoRulerScaleColor(this.echoDisplay, GetTextForeColor(HiMaxSys.themestyle));
            SetEchoRulerTextColor(this.echoDisplay, GetTextForeColor(HiMaxSys.themestyle));
            SetEchoRulerRange(this.echoDisplay, GetSounderRulerRange(SounderConfig.SounderSet));
            SetEchoRulerUnit(this.echoDisplay, GetSounderRulerUnit(SounderConfig.SounderSet));
            #endregion
            #region 低频图像
            SetEchoShowRuler(this.bottomEchoDisplay, true);
            SetEchoRulerScaleColor(this.bottomEchoDisplay, GetTextForeColor(HiMaxSys.themestyle));
            SetEchoRulerTextColor(this.bottomEchoDisplay, GetTextForeColor(HiMaxSys.themestyle));
            SetEchoRulerRange(this.bottomEchoDisplay, GetSounderRulerRange(SounderConfig.SounderSet));
            SetEchoRulerUnit(this.bottomEchoDisplay, GetSounderRulerUnit(SounderConfig.SounderSet));
            #endregion
            // The ruler background is rebuilt on each display before invalidating, so the next
            // paint shows the new ruler; invalidating alone would not pick up the new range or
            // unit.
            InvokeRefreshBackMapRuler(this.echoDisplay);
            InvokeRefreshBackMapRuler(this.bottomEchoDisplay);
            InvalidateControl(this.echoDisplay);
            InvalidateControl(this.bottomEchoDisplay);
        }

        /// <summary>
        /// 根据显示参数更新图像
        /// </summary>
        private void UpdateFromSettings()
        {
            #region 高频图像
            // Each overlay is set as an enable flag followed by its color, read fresh from
            // MarkSet, ShowSet or ColorSet on every call.
            SetEchoMarkEnable(this.echoDisplay, GetIsShowMark(SounderConfig.MarkSet));
            SetEchoMarkColor(this.echoDisplay, GetMarkLineColor(SounderConfig.MarkSet));
            SetEchoMarkFont(this.echoDisplay, GetMarkTextFont(SounderConfig.MarkSet));
            SetEchoTrackGateLineEnable(this.echoDisplay, GetIsShowTrack(SounderConfig.ShowSet));
            SetEchoTrackGateLineColor(this.echoDisplay, GetTrackGateColor(SounderConfig.ShowSet));
            SetEchoHeaveLineEnable(this.echoDisplay, GetIsShowHeave(SounderConfig.ShowSet));
            SetEchoHeaveLineColor(this.echoDisplay, GetHeaveLineColor(SounderConfig.ShowSet));
            SetEchoBottomLineEnable(this.echoDisplay, GetIsShowBottomLine(SounderConfig.ShowSet));
            SetEchoBottomLineColor(this.echoDisplay, GetBottomLineColor(SounderConfig.ShowSet));
            // The secondary bottom line has no setting of its own: it reuses the primary
            // bottom-line flag and color, so toggling the bottom line shows or hides both.
            SetEchoBottomLineOtherEnable(this.echoDisplay, GetIsShowBottomLine(SounderConfig.ShowSet));
            SetEchoBottomLineOtherColor(this.echoDisplay, GetBottomLineColor(SounderConfig.ShowSet));
            SetEchoDraftLineEnable(this.echoDisplay, GetIsShowDraft(SounderConfig.ShowSet));
            SetEchoDraftLineColor(this.echoDisplay, GetDraftColor(SounderConfig.ShowSet));
            SetEchoRulerGridLineEnable(this.echoDisplay, GetIsShowGrid(SounderConfig.ShowSet));
            SetEchoRulerGridLineColor(this.echoDisplay, GetGridColor(SounderConfig.ShowSet));
            SetEchoWaveLineEnable(this.echoDisplay, GetIsShowWave(SounderConfig.ShowSet));
            SetEchoWaveLineColor(this.echoDisplay, GetWaveColor(SounderConfig.ShowSet));
            // ColorSet changes reach the echo colors only through this wave color list.
            SetEchoWaveColorList(this.echoDisplay, GetColorSchemeSignal(SounderConfig.ColorSet));
            #endregion
            #region 低频图像
            // The low-frequency display receives exactly the same overlay settings as the
            // high-frequency one.
            SetEchoMarkEnable(this.bottomEchoDisplay, GetIsShowMark(SounderConfig.MarkSet));
            SetEchoMarkColor(this.bottomEchoDisplay, GetMarkLineColor(SounderConfig.MarkSet));
            SetEchoMarkFont(this.bottomEchoDisplay, GetMarkTextFont(SounderConfig.MarkSet));
            SetEchoTrackGateLineEnable(this.bottomEchoDisplay, GetIsShowTrack(SounderConfig.ShowSet));
            SetEchoTrackGateLineColor(this.bottomEchoDisplay, GetTrackGateColor(SounderConfig.ShowSet));
            SetEchoHeaveLineEnable(this.bottomEchoDisplay, GetIsShowHeave(SounderConfig.ShowSet));
            SetEchoHeaveLineColor(this.bottomEchoDisplay, GetHeaveLineColor(SounderConfig.ShowSet));
            SetEchoBottomLineEnable(this.bottomEchoDisplay, GetIsShowBottomLine(SounderConfig.ShowSet));
            SetEchoBottomLineColor(this.bottomEchoDisplay, GetBottomLineColor(SounderConfig.ShowSet));
            SetEchoBottomLineOtherEnable(this.bottomEchoDisplay, GetIsShowBottomLine(SounderConfig.ShowSet));
            SetEchoBottomLineOtherColor(this.bottomEchoDisplay, GetBottomLineColor(SounderConfig.ShowSet));
            SetEchoDraftLineEnable(this.bottomEchoDisplay, GetIsShowDraft(SounderConfig.ShowSet));
            SetEchoDraftLineColor(this.bottomEchoDisplay, GetDraftColor(SounderConfig.ShowSet));
            SetEchoRulerGridLineEnable(this.bottomEchoDisplay, GetIsShowGrid(SounderConfig.ShowSet));
            SetEchoRulerGridLineColor(this.bottomEchoDisplay, GetGridColor(SounderConfig.ShowSet));
            SetEchoWaveLineEnable(this.bottomEchoDisplay, GetIsShowWave(SounderConfig.ShowSet));
            SetEchoWaveLineColor(this.bottomEchoDisplay, GetWaveColor(SounderConfig.ShowSet));
            SetEchoWaveColorList(this.bottomEchoDisplay, GetColorSchemeSignal(SounderConfig.ColorSet));
            #endregion
            // The wave velocity is cast to int, which truncates any fraction; for example 2.7
            // becomes 2. Both displays get the same speed.
            SetEchoFrameSpeed(this.echoDisplay, (int)GetWaveVelocity(SounderConfig.ShowSet));
            SetEchoFrameSpeed(this.bottomEchoDisplay, (int)GetWaveVelocity(SounderConfig.ShowSet));
            // Layout is redone last, after every display setting is in place.
            ArrangeControls();
        }

        #endregion

        #region Private方法

        /// <summary>
        /// 切换自动量程
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void OnConnectButtonClick(object e, EventArgs m)
        {
            // The button's checked state picks the mode: checked turns auto range on and locks out
            // start, power and marking.
            if (GetToolButtonChecked(connectButton))
            {
                SetAutoRange(SounderConfig.SounderSet, true);
                SetToolStripItemForeColor(connectButton, GetOrangeColor());
                SetItemEnabled(startButton, false);
                SetItemEnabled(powerButton, false);
                // Marking is both unchecked and disabled, and its pending depth state is cleared,
                // so a fixed depth such as 12.5 waiting from a mark is discarded and fixedDepth
                // becomes 0.
                SetToolButtonChecked(markButton, false);
                SetItemEnabled(markButton, false);
                isDepthPending = false;
                fixedDepth = 0;
                SetToolStripItemForeColor(markButton, GetTextForeColor(HiMaxSys.themestyle));
                // The display cursor is reset so no marking cursor remains while marking is
                // disabled.
                SetControlCursor(echoDisplay, GetDefaultCursor());
                // isDepthSynced copies isDepthPending, which was just set to false, so both flags
                // end false.
                isDepthSynced = isDepthPending;
            }
            else
            {
                // Unchecking restores manual range and re-enables the three buttons, but the mark
                // button stays unchecked and the depth state stays as it was reset above.
                SetAutoRange(SounderConfig.SounderSet, false);
                SetToolStripItemForeColor(connectButton, GetTextForeColor(HiMaxSys.themestyle));
                SetItemEnabled(startButton, true);
                SetItemEnabled(powerButton, true);
                SetItemEnabled(markButton, true);
            }
        }

        /// <summary>
        /// 同步数据窗体的显示状态
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void OpenDataIOForm(object e, EventArgs m)
        {
            // Nothing happens when no data form exists or its window handle has not been created
            // yet.
            if (ioForm == null || !IsControlHandleCreated(ioForm)) return;
            // The data form takes this form's current visibility, so hiding this form hides it
            // too.
            SetControlVisible(ioForm, GetControlVisible(this));
        }

        /// <summary>
        /// 保存自动增益、门限、功率设置
        /// </summary>
        private void SaveAutoControlSettings()
        {
            // During playback the labels are not written back, so the stored auto-control settings
            // stay unchanged.
            if (CurrentSounderStatus == SounderCollection._3.FunctionClass.SounderStatus.PlayingBack) return;
            // Auto flags are stored before values; each label value is cast to int, truncating any
            // fraction.
            SounderConfig.H_AutoControl.IsAutoPower = IsLabelAuto(autoPowerLabel);
            SounderConfig.H_AutoControl.IsAutoGain = IsLabelAuto(autoGainLabel);
            SounderConfig.H_AutoControl.IsAutoThreshold = IsLabelAuto(autoThresholdLabel);
            SetAutoPower(SounderConfig.H_AutoControl, (int)GetLabelValue(autoPowerLabel));
            SetAutoGain(SounderConfig.H_AutoControl, (int)GetLabelValue(autoGainLabel));
            SetAutoThreshold(SounderConfig.H_AutoControl, (int)GetLabelValue(autoThresholdLabel));
            // The low-frequency block reads the same three settings from its own labels:
            // bottomThirdLabel feeds power, bottomSecondLabel feeds gain and bottomFirstLabel feeds
            // threshold, in that order.
            SounderConfig.L_AutoControl.IsAutoPower = IsLabelAuto(bottomThirdLabel);
            SounderConfig.L_AutoControl.IsAutoGain = IsLabelAuto(bottomSecondLabel);
            SounderConfig.L_AutoControl.IsAutoThreshold = IsLabelAuto(bottomFirstLabel);
            // The low-frequency values go through the same int truncation as the high-frequency
            // ones.
            SetAutoPower(SounderConfig.L_AutoControl, (int)GetLabelValue(bottomThirdLabel));
            SetAutoGain(SounderConfig.L_AutoControl, (int)GetLabelValue(bottomSecondLabel));
            SetAutoThreshold(SounderConfig.L_AutoControl, (int)GetLabelValue(bottomFirstLabel));
        }

        #endregion

        #region 参数变更
        /// <summary>
        /// A ruler change only redoes ruler range, unit, colors and background; overlay settings
        /// are left untouched.
        /// </summary>
        private void OnRulerChanged()
        {
            RefreshEchoDisplays();
        }

        private void OnModelChanged()
        {
            // If the form's window does not exist yet, the model change is dropped rather than
            // forwarded.
            if (IsControlHandleCreated(this))
            {
                // The refresh goes through InvokeOnControl on the form instead of calling
                // OnRefreshRequested directly.
                InvokeOnControl(this, new EventHandler(OnRefreshRequested));
            }
        }

        /// <summary>
        /// Any of the color, show or mark events triggers a full UpdateFromSettings on both
        /// displays, including the final ArrangeControls.
        /// </summary>
        private void OnMarkOrShowChanged()
        {
            UpdateFromSettings();
        }
        #endregion
    }
}
