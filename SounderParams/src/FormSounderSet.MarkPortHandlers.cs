/*
 * Event handlers for the transducer settings form. Each one copies a user choice into one of the
 * SounderConfig groups: color, display, mark, sounder or ports. The two color-endpoint handlers
 * let the user pick the first or last color, then rebuild a 12-entry gradient with
 * BuildColorGradient and repaint colorBarBox. Checkbox handlers compare the sender with each
 * checkbox and pass its checked state to the matching setter. The velocity handlers either take
 * the value in numericVelocityMax or, when comboUnitMode is at index 0, first compute one with
 * AccumulateSounderVelocity. They also switch which input controls are enabled, and
 * SounderSet.VelocityFrom decides whether refresh events store the velocity.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;
using HCollector.Controls;

using System.Timers;

namespace SounderParams
{
    /// <summary>
    /// 换能器参数设置界面
    /// </summary>
    public partial class FormSounderSet : SkinForm
    {
        /// <summary>
        /// 生成新的颜色集合
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Color[] BuildColorGradient()
        {
            Color[] tmpColor = new Color[12];
            // Only entries 0 and 11 of the stored color set are read; they are the gradient's
            // endpoints, and every entry in between is recomputed from them.
            Color[] colorSet = (Color[])GetColorSignal(SounderConfig.ColorSet);
            int valueOfDR, valueOfDG, valueOfDB;
            // Each channel's step is the endpoint difference divided by 11 in integer arithmetic,
            // which truncates toward zero. For R going from 0 to 255 the step is 255/11 = 23, so
            // entry 11 gets 253, not 255. For R going from 255 to 0 the step is -23, giving 2. The
            // last entry can therefore miss the chosen end color by up to 10 per channel.
            valueOfDR = (colorSet[11].R -
                         colorSet[0].R)/11;
            valueOfDG = (colorSet[11].G -
                         colorSet[0].G)/11;
            valueOfDB = (colorSet[11].B -
                         colorSet[0].B)/11;
            // Entry 0 always equals the start color exactly, and entry i adds i steps. No value
            // can leave the 0 to 255 range, because the truncated step times 11 never overshoots
            // the difference. Alpha is passed as 255 whatever the stored endpoints hold.
            for (int i = 0; i < 12; i++)
            {
                tmpColor[i] = CreateArgbColor(255, colorSet[0].R + valueOfDR * i, colorSet[0].G + valueOfDG * i, colorSet[0].B + valueOfDB * i);
            }
            return tmpColor;
        }
        /// <summary>
        /// 色彩模式改变事件
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleColorModeChanged(object sender, EventArgs e)
        {
            // The selected index is cast straight to ColorScheme.ColorMode, so the combo's item
            // order must match the enum's order.
            SetColorName(SounderConfig.ColorSet, (ColorScheme.ColorMode)GetListSelectedIndex(colorModeCombo));
            // Colors2 enables both endpoint buttons and regenerates the gradient from the current
            // endpoints. Default only disables the buttons and leaves the stored colors untouched.
            // Any other mode changes neither the buttons nor the colors.
            if (GetColorMode(SounderConfig.ColorSet) == ColorScheme.ColorMode.Colors2)
            {
                SetControlEnabled(buttonMarkB, true);
                SetControlEnabled(buttonMarkA, true);
                SetColorSignal(SounderConfig.ColorSet, this.BuildColorGradient());
            }
            else if (GetColorMode(SounderConfig.ColorSet) == ColorScheme.ColorMode.Default)
            {
                SetControlEnabled(buttonMarkB, false);
                SetControlEnabled(buttonMarkA, false);
            }
            // The color bar is repainted in every mode, so the preview follows the new mode even
            // when no colors changed.
            InvalidateControl(colorBarBox);
        }
        /// <summary>
        /// 选择末端颜色
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnColorResetClicked(object sender, EventArgs e)
        {
            Color tmpColor;
            // The current last color (index 11) is the dialog's starting value, and the chosen
            // color is written back into that slot of the stored array.
            tmpColor = ChooseColor(((Color[])GetColorSignal(SounderConfig.ColorSet))[11]);
            ((Color[])GetColorSignal(SounderConfig.ColorSet))[11] = tmpColor;
            // The gradient is rebuilt only after the endpoint has been written, so the entries in
            // between follow the new end color.
            SetColorSignal(SounderConfig.ColorSet, this.BuildColorGradient());
            InvalidateControl(colorBarBox);
        }
        /// <summary>
        /// 选择起始颜色
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFirstColorChanged(object sender, EventArgs e)
        {
            Color tmpColor;
            // Same steps as the end-color handler, but for index 0. Rebuilding here also
            // recomputes entry 11 from the stored end color.
            tmpColor = ChooseColor(((Color[])GetColorSignal(SounderConfig.ColorSet))[0]);
            ((Color[])GetColorSignal(SounderConfig.ColorSet))[0] = tmpColor;
            SetColorSignal(SounderConfig.ColorSet, this.BuildColorGradient());
            InvalidateControl(colorBarBox);
        }
        /// <summary>
        /// 显示选项勾选操作
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnShowOptionChecked(object sender, EventArgs e)
        {
            // Dispatch is by reference identity of the sender. checkPulseB sets bottom line,
            // checkMarkA draft, checkPulseA track, checkShowOptionB heave, checkShowOptionA wave
            // and checkPulseF grid. A sender matching none of these changes nothing.
            if (sender == checkPulseB)
            {
                SetShowBottomLine(SounderConfig.ShowSet, GetCheckedState(checkPulseB));
            }
            else if (sender == checkMarkA)
            {
                SetShowDraft(SounderConfig.ShowSet, GetCheckedState(checkMarkA));
            }
            else if (sender == checkPulseA)
            {
                SetShowTrack(SounderConfig.ShowSet, GetCheckedState(checkPulseA));
            }
            else if (sender == checkShowOptionB)
            {
                SetShowHeave(SounderConfig.ShowSet, GetCheckedState(checkShowOptionB));
            }
            else if (sender == checkShowOptionA)
            {
                SetShowWave(SounderConfig.ShowSet, GetCheckedState(checkShowOptionA));
            }
            else if (sender == checkPulseF)
            {
                SetShowGrid(SounderConfig.ShowSet, GetCheckedState(checkPulseF));
            }
        }
        /// <summary>
        /// 选择打标线颜色
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMarkColorPicked(object sender, EventArgs e)
        {
            Color tmpColor;
            // The dialog starts from the line color read from pMarkParam, but the choice is
            // written to SounderConfig.MarkSet. labelMarkMode's background then shows the chosen
            // color as a preview.
            tmpColor = ChooseColor(GetMarkLineColor(pMarkParam));
            SetMarkLineColor(SounderConfig.MarkSet, tmpColor);
            SetBackColor(labelMarkMode, tmpColor);
        }
        /// <summary>
        /// 选择打标颜色
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMarkSetApplied(object sender, EventArgs e)
        {
            Color tmpColor;
            // The dialog starts from the mark color read from pMarkParam, the choice is stored in
            // SounderConfig.MarkSet, and labelPortB's background previews it.
            tmpColor = ChooseColor(GetMarkColor(pMarkParam));
            SetMarkColor(SounderConfig.MarkSet, tmpColor);
            SetBackColor(labelPortB, tmpColor);
        }
        /// <summary>
        /// 设置打标字体
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMarkFontButtonClicked(object sender, EventArgs e)
        {
            FontDialog fontDialog;

            // A new dialog is created on each click and preset with the current mark font read
            // from pMarkParam.
            fontDialog = new FontDialog();
            SetDialogFont(fontDialog, GetMarkTextFont(pMarkParam));
            // The dialog's result is not checked, so the font read back afterwards is stored
            // whether the user confirmed or cancelled.
            ShowCommonDialog(fontDialog);
            SetMarkTextFont(SounderConfig.MarkSet, GetDialogFont(fontDialog));
        }
        /// <summary>
        /// 是否显示打标
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMarkFontChanged(object sender, EventArgs e)
        {
            // Only checkMarkC drives this flag, whichever control raised the event.
            SetShowMark(SounderConfig.MarkSet, GetCheckedState(checkMarkC));
        }
        /// <summary>
        /// 打标显示内容勾选操作
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMarkOptionChanged(object sender, EventArgs e)
        {
            // Dispatch by sender reference: checkMarkB sets code, checkVelocityA time,
            // checkVelocityB depth, checkVelocityC coordinate and checkMarkD head. Any other
            // sender is ignored.
            if (sender == checkMarkB)
            {
                SetShowMarkCode(SounderConfig.MarkSet, GetCheckedState(checkMarkB));
            }
            else if (sender == checkVelocityA)
            {
                SetShowMarkTime(SounderConfig.MarkSet, GetCheckedState(checkVelocityA));
            }
            else if (sender == checkVelocityB)
            {
                SetShowMarkDepth(SounderConfig.MarkSet, GetCheckedState(checkVelocityB));
            }
            else if (sender == checkVelocityC)
            {
                SetShowMarkCoordinate(SounderConfig.MarkSet, GetCheckedState(checkVelocityC));
            }
            else if (sender == checkMarkD)
            {
                SetShowMarkHead(SounderConfig.MarkSet, GetCheckedState(checkMarkD));
            }
        }
        /// <summary>
        /// 设置打标文字
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMarkSizeChanged(object sender, EventArgs e)
        {
            // The text box contents are copied on every change event as they stand, with no
            // trimming or length check here.
            SetMarkHeadText(SounderConfig.MarkSet, GetControlText(textMarkName));
        }
        /// <summary>
        /// 设置默认数据
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnDefaultSounderSetClicked(object sender, EventArgs e)
        {
            // The default value 1480 goes both into numericVelocityMax and straight into
            // SounderSet, so the two agree without depending on another event.
            SetNumericValue(numericVelocityMax, new decimal(1480));
            SetSounderVelocity(SounderConfig.SounderSet, 1480d);
        }
        /// <summary>
        /// 设置声速值
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSounderValuesApplied(object sender, EventArgs e)
        {
            double tmpStart;
            double tmpEnd;
            // At index 0 the velocity is computed from the start value (numericSpeedB) and the end
            // value (numericSpeedA) using sounderVelocity, and the result replaces the value shown
            // in numericVelocityMax. At any other index the value already in that box is used
            // unchanged.
            if (GetListSelectedIndex(comboUnitMode) == 0)
            {
                tmpStart = (double)ToDouble(GetNumericValue(numericSpeedB));
                tmpEnd = (double)ToDouble(GetNumericValue(numericSpeedA));
                SetNumericValue(numericVelocityMax, ToDecimal(AccumulateSounderVelocity(sounderVelocity, tmpStart, tmpEnd)));
            }

            // This runs in every mode and after the box has been updated, so the stored velocity
            // is whatever numericVelocityMax holds at this point.
            SetSounderVelocity(SounderConfig.SounderSet,
                (double)ToDouble(GetNumericValue(numericVelocityMax)));
        }
        /// <summary>
        /// 选择声速来源
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnVelocitySourceChanged(object sender, EventArgs e)
        {
            // Index 0 selects Fix: the profiler port group (groupBoxVelocity) is disabled and the
            // velocity input group (groupBoxPortSelect) is enabled. Any other index, including -1
            // when nothing is selected, selects SVP and reverses both.
            if (GetListSelectedIndex(comboVelocityFrom) == 0)
            {
                SetControlEnabled(groupBoxVelocity, false);
                SetControlEnabled(groupBoxPortSelect, true);
                // This field is the state OnSounderVelocityRefreshed checks; only Fix lets that
                // handler overwrite the stored velocity.
                SounderConfig.SounderSet.VelocityFrom =
                    SounderParam.VelocityChoose.Fix;
            }
            else
            {
                SetControlEnabled(groupBoxVelocity, true);
                SetControlEnabled(groupBoxPortSelect, false);
                SounderConfig.SounderSet.VelocityFrom =
                    SounderParam.VelocityChoose.SVP;
            }
        }
        /// <summary>
        /// 选择声速仪类型
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPortTypeChanged(object sender, EventArgs e)
        {
            // The index is cast directly to SVPType, so the combo's items must be in enum order. A
            // cast from an int to an enum does not throw, so an index of -1 is stored as an
            // undefined value.
            SounderConfig.Ports.SounderVName = (SVPType)GetListSelectedIndex(comboSounderVName);
        }
        /// <summary>
        /// 选择声速仪串口
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPortSettingChanged(object sender, EventArgs e)
        {
            // The port name is taken from the combo's text, not its selected index, so text typed
            // into the combo is stored too.
            SetSvpPort(SounderConfig.Ports, GetControlText(comboPortsName));
        }
        /// <summary>
        /// 选择声速仪波特率
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPortValueChanged(object sender, EventArgs e)
        {
            // The baud rate text goes through ParseInt before it is stored.
            SetSvpBaudrate(SounderConfig.Ports, ParseInt(GetControlText(comboPortsType)));
        }
        /// <summary>
        /// 切换输入方式
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFlagOptionsChanged(object sender, EventArgs e)
        {
            // Index 0 enables the start and end speed inputs that OnSounderValuesApplied reads in
            // that mode, and disables numericUnitA and numericUnitB. Index 1 does the reverse. Any
            // other index leaves every control as it was.
            if (GetListSelectedIndex(comboUnitMode) == 0)
            {
                SetControlEnabled(numericSpeedB, true);
                SetControlEnabled(numericSpeedA, true);
                SetControlEnabled(numericUnitA, false);
                SetControlEnabled(numericUnitB, false);
            }
            else if (GetListSelectedIndex(comboUnitMode) == 1)
            {
                SetControlEnabled(numericSpeedB, false);
                SetControlEnabled(numericSpeedA, false);
                SetControlEnabled(numericUnitA, true);
                SetControlEnabled(numericUnitB, true);
            }
        }
        /// <summary>
        /// 设置实时声速集合展示
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件触发者携带事件信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSounderVelocityRefreshed(object sender, EventArgs e)
        {
            // The stored velocity is refreshed from numericVelocityMax only while the source is
            // Fix. With SVP it is left as it is.
            if(SounderConfig.SounderSet.VelocityFrom==
                SounderParam.VelocityChoose.Fix)
                SetSounderVelocity(SounderConfig.SounderSet,
                    (double)ToDouble(GetNumericValue(numericVelocityMax)));
        }
    }
}
