/*
 * Handles the toolbar, arrow-key and closing events of a sampling form that drives a depth display
 * (depthControl) and a height editor (heightEdit). One group of handlers steps currentErrPos
 * through ErrPosArray and shows each stored depth index, enabling or disabling the previous and
 * next buttons at the ends. Four checkable buttons act as mutually exclusive edit-mode toggles:
 * turning one on unchecks the other three and sets the matching SamplingEditModel, and turning it
 * off sets Nothing. The ruler range moves or resizes in steps of 5 from buttons and the Up/Down
 * keys, and the horizontal time scale changes in steps of 2 divided by the time interval. Closing
 * first runs the save prompt, then detaches event handlers and stops loadThread.
 */
namespace DataProcess
{
    using DataCorrect.Controls;
    using HCollector.DataSturct;
    using System;
    using System.Windows.Forms;

    public partial class SamplingForm : Form
    {
        /// <summary>
        /// 上一个测深偏差跟踪
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PreviousErrorClicked(object sender, EventArgs e)
        {
            // Index -1 is a valid "before the first" position, so this guard allows one more step
            // back than NextErrorClicked does. With currentErrPos 0 the index becomes -1, which
            // passes the guard and disables the previous button.
            int index = currentErrPos - 1;
            if (index < -1 || index >= ErrPosArray.Length)
            {
                return;
            }
            if (index < 0)
            {
                SetItemEnabled(toolStripButtonPre, false);
            }
            currentErrPos = index;
            if (index < 0)
            {
                // At position -1 the first entry is still shown. A later Next click from -1 moves
                // to 0, so the first entry is shown again rather than skipped.
                ShowDepthIndex(depthControl, ErrPosArray[0]);
            }
            else
            {
                ShowDepthIndex(depthControl, ErrPosArray[index]);
            }
            // Any successful step back leaves a later entry to move to, so the next button is
            // re-enabled.
            SetItemEnabled(toolStripButtonNext, true);
        }

        /// <summary>
        /// 下一个测深偏差
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void NextErrorClicked(object sender, EventArgs e)
        {
            int index = currentErrPos + 1;
            if (index < 0 || index >= ErrPosArray.Length)
            {
                return;
            }
            // Reaching the last entry disables the next button. For example, with 3 entries,
            // moving from 1 to 2 satisfies 2 >= 2.
            if (index >= ErrPosArray.Length - 1)
            {
                SetItemEnabled(toolStripButtonNext, false);
            }
            currentErrPos = index;
            ShowDepthIndex(depthControl, ErrPosArray[index]);
            // After any forward step an earlier position exists, including the -1 position from
            // entry 0, so the previous button is re-enabled.
            SetItemEnabled(toolStripButtonPre, true);
        }

        /// <summary>
        /// 低水深移动模式
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MoveLowDepthClicked(object sender, EventArgs e)
        {
            // A second click on addLineButton turns the mode off. Otherwise this button is
            // checked, the other three mode buttons are cleared, and depthControl enters
            // MoveLowDepth.
            if (IsButtonChecked(addLineButton))
            {
                SetButtonChecked(addLineButton, false);
                SetEditModel(depthControl, SamplingEditModel.Nothing);
            }
            else
            {
                SetButtonChecked(addLineButton, true);
                SetButtonChecked(moveUpButton, false);
                SetButtonChecked(moveLowerButton, false);
                SetButtonChecked(deleteLineButton, false);
                SetEditModel(depthControl, SamplingEditModel.MoveLowDepth);
            }
        }

        /// <summary>
        /// 切换测线显示
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateHeightLabel(object sender, EventArgs e)
        {
            // Toggles the line display on depthControl. The button text turns red when the lines
            // are shown and white when they are hidden.
            if (IsLineShown(depthControl))
            {
                SetLineShown(depthControl, false);
                SetItemForeColor(depthTextButton, GetWhiteColor());
            }
            else
            {
                SetLineShown(depthControl, true);
                SetItemForeColor(depthTextButton, GetRedColor());
            }
        }

        /// <summary>
        /// 测线显示范围
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RangeButtonClicked(object sender, EventArgs e)
        {
            // One handler serves five buttons, told apart by reference comparison with sender. A
            // sender that matches none of them does nothing.
            if (sender == (object)fitButton)
            {
                CloseForm(this);
                return;
            }
            if (sender == (object)rangeFixedButton)
            {
                Range range = GetRulerRange(depthControl);
                // Shrinks the ruler by lowering only Max by 5. If Max falls below 5, the range
                // resets to 0..5. For example, Max 8 becomes 3, which clamps to Min 0 and Max 5,
                // while Max 12 becomes 7 and Min is unchanged.
                range.Max = range.Max - 5f;
                if (range.Max < 5f)
                {
                    range.Max = 5f;
                    range.Min = 0f;
                }
                SetRulerRange(depthControl, range);
            }
            else if (sender == (object)rangeAutoButton)
            {
                Range range = GetRulerRange(depthControl);
                // Grows the ruler by raising Max by 5, with no upper limit here.
                range.Max = range.Max + 5f;
                SetRulerRange(depthControl, range);
            }
            else if (sender == (object)helpButton)
            {
                // The time scale changes by 2 divided by the control's time interval. For example,
                // an interval of 0.5 gives a step of 4. heightEdit is then given the new scale
                // read back from depthControl, so both views use the same horizontal scale.
                SetTScale(depthControl, GetTScale(depthControl) - 2d / GetTimeInterval(depthControl));
                SetHorizontalScale(heightEdit, GetTScale(depthControl));
            }
            else if (sender == (object)rangeFitButton)
            {
                SetTScale(depthControl, GetTScale(depthControl) + 2d / GetTimeInterval(depthControl));
                SetHorizontalScale(heightEdit, GetTScale(depthControl));
            }
        }

        /// <summary>
        /// 高水深移动模式
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MoveHighDepthClicked(object sender, EventArgs e)
        {
            // Toggles moveUpButton in the same way as the other mode buttons, with MoveHightDepth
            // as the active mode.
            if (IsButtonChecked(moveUpButton))
            {
                SetButtonChecked(moveUpButton, false);
                SetEditModel(depthControl, SamplingEditModel.Nothing);
            }
            else
            {
                SetButtonChecked(moveLowerButton, false);
                SetButtonChecked(addLineButton, false);
                SetButtonChecked(moveUpButton, true);
                SetButtonChecked(deleteLineButton, false);
                SetEditModel(depthControl, SamplingEditModel.MoveHightDepth);
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddSampleLineClicked(object sender, EventArgs e)
        {
            // This handler toggles moveLowerButton and selects AddSamplline. Unlike the move
            // modes, turning it on also sets samplingSet.IsSampling. Turning it off does not reset
            // IsSampling.
            if (IsButtonChecked(moveLowerButton))
            {
                SetButtonChecked(moveLowerButton, false);
                SetEditModel(depthControl, SamplingEditModel.Nothing);
            }
            else
            {
                SetButtonChecked(moveLowerButton, true);
                SetButtonChecked(moveUpButton, false);
                SetButtonChecked(addLineButton, false);
                SetButtonChecked(deleteLineButton, false);
                SetEditModel(depthControl, SamplingEditModel.AddSamplline);
                samplingSet.IsSampling = true;
            }
        }

        /// <summary>
        /// 根据选中状态设置按钮颜色
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetButtonCaption(object sender, EventArgs e)
        {
            // Colours a checkable item red when checked and white when not. RefreshButtonCaption
            // below applies the same rule.
            if (IsButtonChecked(sender))
            {
                SetItemForeColor(sender, GetRedColor());
            }
            else
            {
                SetItemForeColor(sender, GetWhiteColor());
            }
        }

        /// <summary>
        /// 窗体退出
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Nothing is detached or stopped when loadThread is null. The empty catch means a
            // failure in any step silently skips the remaining steps; for example, if a removal
            // throws, the thread is not aborted.
            if (loadThread != null)
            {
                try
                {
                    RemoveSendInfoByIndexHandler(heightEdit, new UserHeightEdit.SendByIndex(RefreshSampleLabels));
                    RemoveHeightSetValHandler(heightEdit, new UserHeightEdit.SetValue(OnHeightValueSet));
                    RemoveMoveMsgHandler(depthControl, new DepthControl.MouseMoveEventHandle(OnDepthUpdated));
                    RemovePointSelectedHandler(depthControl, new DepthControl.MouseDownEventHandle(RaisePointSelected));
                    RemoveDepthSetValHandler(depthControl, new DepthControl.SetValue(UpdateDepthSample));
                    AbortThread(loadThread);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 窗体关闭过程
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // If the save prompt returns false, the close is cancelled. The base class raises
            // Closing either way, so listeners also see cancelled closes through e.Cancel.
            if (!ConfirmAndSave())
            {
                SetCancel(e, true);
            }
            base.OnClosing(e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool HasValidDog()
        {
            // The dog must exist and must not have timed out. Existence is checked first, so the
            // timeout check only runs on a dog that was found, and each failure shows its own
            // message before returning false.
            if (!CheckDogExists(HiMaxSys.CurrentDog))
            {
                ShowMessage(GetAlternateResource());
                return false;
            }
            if (CheckDogTimeout(HiMaxSys.CurrentDog))
            {
                ShowMessage(GetTertiaryResource2());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 水深范围往上走
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShiftRangeUpClicked(object sender, EventArgs e)
        {
            // The button and the Up arrow key in ProcessCmdKey share ShiftRangeUp, so both move
            // the range in the same way.
            ShiftRangeUp();
        }

        /// <summary>
        /// 水深范围往下走
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShiftRangeDownClicked(object sender, EventArgs e)
        {
            ShiftRangeDown();
        }

        /// <summary>
        /// 水深往下走
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShiftRangeDown()
        {
            // Shifts the whole window down by 5 and keeps its span, but only when Min is at least
            // 5. For example, Min 3 stays put, and Min 5 with Max 20 becomes 0..15, so Min never
            // goes negative.
            if (GetRulerRange(depthControl).Min > 0f && GetRulerRange(depthControl).Min - 5f >= 0f)
            {
                SetRulerRange(depthControl, new Range(GetRulerRange(depthControl).Min - 5f, GetRulerRange(depthControl).Max - 5f));
            }
        }

        /// <summary>
        /// 水深往上走
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShiftRangeUp()
        {
            // Shifts both ends up by 5 while Max is below 999. Because the check is made before
            // adding, Max 998 still moves to 1003, and after that further up shifts are ignored.
            if (GetRulerRange(depthControl).Max < 999f)
            {
                SetRulerRange(depthControl, new Range(GetRulerRange(depthControl).Min + 5f, GetRulerRange(depthControl).Max + 5f));
            }
        }

        /// <summary>
        /// 处理上下方向键
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Bare Up and Down are consumed by returning true, so the focused control never
            // receives them. keyData includes modifier bits, so combinations such as Shift+Up fail
            // these comparisons and go to the base class.
            if (keyData == Keys.Up)
            {
                ShiftRangeUp();
                return true;
            }
            if (keyData == Keys.Down)
            {
                ShiftRangeDown();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 删除采样线
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteSampleLineClicked(object sender, EventArgs e)
        {
            // Toggles deleteLineButton and selects DeletMultiSampleline. Like the add mode,
            // turning it on sets samplingSet.IsSampling.
            if (IsButtonChecked(deleteLineButton))
            {
                SetButtonChecked(deleteLineButton, false);
                SetEditModel(depthControl, SamplingEditModel.Nothing);
            }
            else
            {
                SetButtonChecked(deleteLineButton, true);
                SetButtonChecked(moveLowerButton, false);
                SetButtonChecked(moveUpButton, false);
                SetButtonChecked(addLineButton, false);
                SetEditModel(depthControl, SamplingEditModel.DeletMultiSampleline);
                samplingSet.IsSampling = true;
            }
        }

        /// <summary>
        /// 根据选中状态设置按钮颜色
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshButtonCaption(object sender, EventArgs e)
        {
            // The sender must be an item that IsButtonChecked accepts. Red marks the checked state
            // and white the unchecked state, matching SetButtonCaption.
            if (IsButtonChecked(sender))
            {
                SetItemForeColor(sender, GetRedColor());
            }
            else
            {
                SetItemForeColor(sender, GetWhiteColor());
            }
        }

        /// <summary>
        /// 设置是否显示用户吃水
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleSamplingClicked(object sender, EventArgs e)
        {
            // Flips gridButton, then reads it back, so heightEdit's enabled state follows the new
            // checked state.
            SetButtonChecked(gridButton, !IsButtonChecked(gridButton));
            SetEditEnabled(heightEdit, IsButtonChecked(gridButton));
        }
    }
}
