/*
 * Keeps two echo displays, high and low, in step with the shared sounder configuration. The four
 * range handlers each step both displays, write the high display's ruler range back into
 * DFSounderSet, and show that range's min and max in two text boxes. InitializeEventHandlers
 * applies style, rulers and display settings once, then subscribes to configuration callbacks.
 * After that, ruler changes re-run RefreshEchoDisplays, and color, show or mark changes re-run
 * RebuildUiState. Model events are passed to BeginInvokeDelegate only once the form's handle
 * exists, and both displays receive the same settings in the same order.
 */
using System;
using System.Windows.Forms;
using HCollector;
using SounderGraph._1;
using HCollector.Controls;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.DataSturct;
using SounderGraph._1.WaveImage;
using SounderCollection.DataStructs;
using static SounderMain.SounderForm;

namespace SounderMain
{
    public partial class DFSounderForm : SkinForm
    {
        /// <summary>
        /// Both displays are stepped, but only the high display's resulting range is stored, so the
        /// configuration follows the high display. If the two displays end up with different
        /// ranges, the low one keeps its own until the configuration range is applied to it again.
        /// </summary>
        private void HandleSounderRangeUpdate(object e, EventArgs m)
        {
            InvokeGearUp(this.highEchoDisplay);
            InvokeGearUp(this.lowEchoDisplay);

            // The range is written back before the text boxes are filled, so they show the value
            // just stored rather than the previous configuration range.
            SetParamRulerRange(SounderConfig.DFSounderSet, GetEchoRulerRange(this.highEchoDisplay));

            // The stored value is divided by 100.0 before display, so a Min of 1250 shows as 12.5,
            // formatted with the localized format string.
            SetItemText(this.minRangeTextBox, (GetRulerRange(SounderConfig.DFSounderSet).Min / 100.0).ToString((string)GetLocalizedText(850)));
            SetItemText(this.maxRangeTextBox, (GetRulerRange(SounderConfig.DFSounderSet).Max / 100.0).ToString((string)GetLocalizedText(850)));
        }

        /// <summary>
        /// Same write-back and text box update as the handler above; only the step applied to the
        /// displays differs.
        /// </summary>
        private void HandleSounderRangeReset(object e, EventArgs m)
        {
            InvokeGearDown(this.highEchoDisplay);
            InvokeGearDown(this.lowEchoDisplay);

            SetParamRulerRange(SounderConfig.DFSounderSet, GetEchoRulerRange(this.highEchoDisplay));

            SetItemText(this.minRangeTextBox, (GetRulerRange(SounderConfig.DFSounderSet).Min / 100.0).ToString((string)GetLocalizedText(850)));
            SetItemText(this.maxRangeTextBox, (GetRulerRange(SounderConfig.DFSounderSet).Max / 100.0).ToString((string)GetLocalizedText(850)));
        }

        /// <summary>
        /// Ruler step instead of gear step; the stored range still comes from the high display
        /// alone.
        /// </summary>
        private void HandleSounderRangeSync(object e, EventArgs m)
        {
            InvokeRulerDown(this.highEchoDisplay);
            InvokeRulerDown(this.lowEchoDisplay);

            SetParamRulerRange(SounderConfig.DFSounderSet, GetEchoRulerRange(this.highEchoDisplay));

            SetItemText(this.minRangeTextBox, (GetRulerRange(SounderConfig.DFSounderSet).Min / 100.0).ToString((string)GetLocalizedText(850)));
            SetItemText(this.maxRangeTextBox, (GetRulerRange(SounderConfig.DFSounderSet).Max / 100.0).ToString((string)GetLocalizedText(850)));
        }

        /// <summary>
        /// Mirror of the sync handler with the opposite ruler step; write-back and display are
        /// unchanged.
        /// </summary>
        private void HandleSounderRangeRefresh(object e, EventArgs m)
        {
            InvokeRulerUp(this.highEchoDisplay);
            InvokeRulerUp(this.lowEchoDisplay);

            SetParamRulerRange(SounderConfig.DFSounderSet, GetEchoRulerRange(this.highEchoDisplay));

            SetItemText(this.minRangeTextBox, (GetRulerRange(SounderConfig.DFSounderSet).Min / 100.0).ToString((string)GetLocalizedText(850)));
            SetItemText(this.maxRangeTextBox, (GetRulerRange(SounderConfig.DFSounderSet).Max / 100.0).ToString((string)GetLocalizedText(850)));
        }

        #region 声纳事件绑定

        /// <summary>
        /// Current settings are applied before any handler is attached, so the displays reflect the
        /// configuration even if no change event ever fires.
        /// </summary>
        private void InitializeEventHandlers()
        {
            ApplyThemeStyle();
            RefreshEchoDisplays();
            RebuildUiState();

                DFSounderParam df = SounderConfig.DFSounderSet;
                // The existing OnModerlEvent value is passed in with the new handler and the
                // result is assigned back.
                df.OnModerlEvent = (Action)CombineDelegates(df.OnModerlEvent, new Action(SubscribeModelEvent));
                AddRulerChangeHandler(df, new DFSounderParam.RulerChange(OnRulerChanged));

                ColorScheme cs = SounderConfig.ColorSet;
                // Color, show and mark settings all route to the same OnSettingsChanged, so a
                // change in any one of them rebuilds every setting on both displays.
                AddColorSchemeChangeHandler(cs, new ColorScheme.EventHandleColorScheme(OnSettingsChanged));

                ShowParam sp = SounderConfig.ShowSet;
                AddShowParamChangeHandler(sp, new ShowParam.EventHandleShowParam(OnSettingsChanged));

                MarkParam mp = SounderConfig.MarkSet;
                AddMarkParamChangeHandler(mp, new MarkParam.EventHandleMarkParam(OnSettingsChanged));

                AddOutputParamChangedHandler(SounderConfig.Outputprm, new OutputParam.OutputParamChangedHandler(Outputprm_OutputParamChanged));

                // Runs the output handler once at startup when output is already enabled, instead
                // of waiting for a change event.
                if (IsOutputEnabled(SounderConfig.Outputprm))
                    Outputprm_OutputParamChanged();
        }

        /// <summary>
        /// 量程修改值
        /// </summary>
        private void OnRulerChanged()
        {
            // A ruler change redraws only ruler range, unit and colors; marks, lines and wave
            // colors are left as they were.
            RefreshEchoDisplays();
        }

        private void SubscribeModelEvent()
        {
            // When the window handle does not exist yet, the model event is skipped, not deferred,
            // so events raised before the form is shown have no effect here.
            if (IsControlHandleCreated(this))
            {
                BeginInvokeDelegate(this, new EventHandler(HandleModelEvent));
            }
        }

        private void OnSettingsChanged()
        {
            RebuildUiState();
        }
    
        #endregion

        //**************************************************DFSounderForm*************************************************//

        #region UIParams
        //--------------------------------------------------------------------------
        /// <summary>
        /// 更新画图控件色彩
        /// </summary>
        private void ApplyThemeStyle()
        {
            // Both displays scroll to the left with frame width 1, and their wave and ruler
            // backgrounds use the same survey color taken from the current theme.
            SetEchoFrameDirection(this.highEchoDisplay, WaveFrameDirection.ToLeft);
            SetEchoFrameWidth(this.highEchoDisplay, 1);
            SetEchoBackWaveColor(this.highEchoDisplay, GetSurveyColor(HiMaxSys.themestyle));
            SetEchoBackRulerColor(this.highEchoDisplay, GetSurveyColor(HiMaxSys.themestyle));

            SetEchoFrameDirection(this.lowEchoDisplay, WaveFrameDirection.ToLeft);
            SetEchoFrameWidth(this.lowEchoDisplay, 1);
            SetEchoBackWaveColor(this.lowEchoDisplay, GetSurveyColor(HiMaxSys.themestyle));
            SetEchoBackRulerColor(this.lowEchoDisplay, GetSurveyColor(HiMaxSys.themestyle));
        }

        /// <summary>
        /// 更新标尺位置
        /// </summary>
        private void RefreshEchoDisplays()
        {
            // Range and unit come from DFSounderSet for both displays, so they always share one
            // scale after this runs.
            SetEchoShowRuler(this.highEchoDisplay, true);
            SetEchoRulerScaleColor(this.highEchoDisplay, GetTextForeColor(HiMaxSys.themestyle));
            SetEchoRulerTextColor(this.highEchoDisplay, GetTextForeColor(HiMaxSys.themestyle));
            SetEchoRulerRange(this.highEchoDisplay, GetRulerRange(SounderConfig.DFSounderSet));
            SetEchoRulerUnit(this.highEchoDisplay, GetParamRulerUnit(SounderConfig.DFSounderSet));

            SetEchoShowRuler(this.lowEchoDisplay, true);
            SetEchoRulerScaleColor(this.lowEchoDisplay, GetTextForeColor(HiMaxSys.themestyle));
            SetEchoRulerTextColor(this.lowEchoDisplay, GetTextForeColor(HiMaxSys.themestyle));
            SetEchoRulerRange(this.lowEchoDisplay, GetRulerRange(SounderConfig.DFSounderSet));
            SetEchoRulerUnit(this.lowEchoDisplay, GetParamRulerUnit(SounderConfig.DFSounderSet));

            // The back-map ruler is refreshed only after range and unit are set, then both
            // controls are invalidated to request a repaint with the new values.
            InvokeRefreshBackMapRuler(this.highEchoDisplay);
            InvokeRefreshBackMapRuler(this.lowEchoDisplay);

            InvalidateControl(this.highEchoDisplay);
            InvalidateControl(this.lowEchoDisplay);
        }

        /// <summary>
        /// 更新回波参数
        /// </summary>
        private void RebuildUiState()
        {
           // Mark settings come from MarkSet; every other line setting below comes from ShowSet.
           SetEchoMarkEnable(this.highEchoDisplay, GetIsShowMark(SounderConfig.MarkSet));

           SetEchoMarkColor(this.highEchoDisplay, GetMarkLineColor(SounderConfig.MarkSet));

           SetEchoMarkFont(this.highEchoDisplay, GetMarkTextFont(SounderConfig.MarkSet));

           SetEchoTrackGateLineEnable(this.highEchoDisplay, GetIsShowTrack(SounderConfig.ShowSet));

           SetEchoTrackGateLineColor(this.highEchoDisplay, GetTrackGateColor(SounderConfig.ShowSet));

           SetEchoHeaveLineEnable(this.highEchoDisplay, GetIsShowHeave(SounderConfig.ShowSet));

           SetEchoHeaveLineColor(this.highEchoDisplay, GetHeaveLineColor(SounderConfig.ShowSet));

           SetEchoBottomLineEnable(this.highEchoDisplay, GetIsShowBottomLine(SounderConfig.ShowSet));

           SetEchoBottomLineColor(this.highEchoDisplay, GetBottomLineColor(SounderConfig.ShowSet));

           // The second bottom line reuses the main bottom line's show flag and color, so this
           // method cannot toggle or color the two separately.
           SetEchoBottomLineOtherEnable(this.highEchoDisplay, GetIsShowBottomLine(SounderConfig.ShowSet));

           SetEchoBottomLineOtherColor(this.highEchoDisplay, GetBottomLineColor(SounderConfig.ShowSet));

           SetEchoDraftLineEnable(this.highEchoDisplay, GetIsShowDraft(SounderConfig.ShowSet));

           SetEchoDraftLineColor(this.highEchoDisplay, GetDraftColor(SounderConfig.ShowSet));

           SetEchoRulerGridLineEnable(this.highEchoDisplay, GetIsShowGrid(SounderConfig.ShowSet));

           SetEchoRulerGridLineColor(this.highEchoDisplay, GetGridColor(SounderConfig.ShowSet));

           SetEchoWaveLineEnable(this.highEchoDisplay, GetIsShowWave(SounderConfig.ShowSet));

           SetEchoWaveLineColor(this.highEchoDisplay, GetWaveColor(SounderConfig.ShowSet));

           // Colors2 mode takes its color list from BuildColorGradient; every other mode uses the
           // scheme's own signal list.
           if (GetColorSchemeName(SounderConfig.ColorSet) == ColorScheme.ColorMode.Colors2)
           {
                SetEchoWaveColorList(this.highEchoDisplay, BuildColorGradient());
           }
           else
           {
                SetEchoWaveColorList(this.highEchoDisplay, GetColorSchemeSignal(SounderConfig.ColorSet));
           }

           // Repeats the high display's settings for the low display, in the same order and from
           // the same sources.
           SetEchoMarkEnable(this.lowEchoDisplay, GetIsShowMark(SounderConfig.MarkSet));

           SetEchoMarkColor(this.lowEchoDisplay, GetMarkLineColor(SounderConfig.MarkSet));

           SetEchoMarkFont(this.lowEchoDisplay, GetMarkTextFont(SounderConfig.MarkSet));

           SetEchoTrackGateLineEnable(this.lowEchoDisplay, GetIsShowTrack(SounderConfig.ShowSet));

           SetEchoTrackGateLineColor(this.lowEchoDisplay, GetTrackGateColor(SounderConfig.ShowSet));

           SetEchoHeaveLineEnable(this.lowEchoDisplay, GetIsShowHeave(SounderConfig.ShowSet));

           SetEchoHeaveLineColor(this.lowEchoDisplay, GetHeaveLineColor(SounderConfig.ShowSet));

           SetEchoBottomLineEnable(this.lowEchoDisplay, GetIsShowBottomLine(SounderConfig.ShowSet));

           SetEchoBottomLineColor(this.lowEchoDisplay, GetBottomLineColor(SounderConfig.ShowSet));

           // Same shared flag and color for the low display's second bottom line as for the high
           // display's.
           SetEchoBottomLineOtherEnable(this.lowEchoDisplay, GetIsShowBottomLine(SounderConfig.ShowSet));

           SetEchoBottomLineOtherColor(this.lowEchoDisplay, GetBottomLineColor(SounderConfig.ShowSet));

           SetEchoDraftLineEnable(this.lowEchoDisplay, GetIsShowDraft(SounderConfig.ShowSet));

           SetEchoDraftLineColor(this.lowEchoDisplay, GetDraftColor(SounderConfig.ShowSet));

           SetEchoRulerGridLineEnable(this.lowEchoDisplay, GetIsShowGrid(SounderConfig.ShowSet));

           SetEchoRulerGridLineColor(this.lowEchoDisplay, GetGridColor(SounderConfig.ShowSet));

           SetEchoWaveLineEnable(this.lowEchoDisplay, GetIsShowWave(SounderConfig.ShowSet));

           SetEchoWaveLineColor(this.lowEchoDisplay, GetWaveColor(SounderConfig.ShowSet));

           // Same color-mode choice as for the high display, so both displays always use one color
           // list source.
           if (GetColorSchemeName(SounderConfig.ColorSet) == ColorScheme.ColorMode.Colors2)
           {
                SetEchoWaveColorList(this.lowEchoDisplay, BuildColorGradient());
           }
           else
           {
                SetEchoWaveColorList(this.lowEchoDisplay, GetColorSchemeSignal(SounderConfig.ColorSet));
           }

           // Both displays get the same frame speed, so they scroll at the same rate.
           SetEchoFrameSpeed(this.highEchoDisplay, (int)GetWaveVelocity(SounderConfig.ShowSet));

           SetEchoFrameSpeed(this.lowEchoDisplay, (int)GetWaveVelocity(SounderConfig.ShowSet));

           // The splitter layout is updated last, after every display setting is in place.
           UpdateSplitterLayout();
        }
        //---------------------------------------------------------------------------

        #endregion
    }
}
