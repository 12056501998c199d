/*
 * Keeps one longitude as radians, as degrees and as a fixed-width DDD:MM:SS.ssssss text with an E
 * or W letter, and makes a WinForms TextBox behave as an overwrite mask for editing that text.
 * Each of the three property setters recomputes the other two forms and, when a box is attached,
 * writes the text into it. Regist attaches the box: it sets the 17-character limit, normalizes the
 * box's current text through strText and hooks the key events. KeyDown and KeyPress keep the
 * layout fixed while typing, and KeyUp reparses the box's text into the angle fields. UnRegist
 * unhooks the handlers and restores the box's length limit.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// West is negative in both angle fields, while the text carries the hemisphere as its trailing
    /// letter.
    /// </summary>
    public class LongitudeInput
    {
        /// <summary>
        /// Longitude in radians, negative for west.
        /// </summary>
        private double _longRadian;
        /// <summary>
        /// Longitude in degrees; every setter and KeyUp keep it consistent with _longRadian.
        /// </summary>
        private double _radAngle;
        /// <summary>
        /// Last formatted text, or the raw box content after KeyUp.
        /// </summary>
        private string _strText;
        /// <summary>
        /// Null until Regist and after UnRegist; while it is null the setters only update the
        /// fields.
        /// </summary>
        TextBox _hostTextbox;

        /// <summary>
        /// 带弧度的值
        /// </summary>
        public double longRadian
        {
            get
            {
                return _longRadian;
            }
            set
            {
                double dAngle;
                int nDegree;
                int nMinute;
                double dSecond;

                // Wraps the input into [-π, π] by whole turns, e.g. 3π/2 becomes -π/2 and is shown
                // as 090 W; exactly -π or π are kept as given.
                while (value < -Math.PI)
                {
                    value += Math.PI * 2;
                }

                while (value > Math.PI)
                {
                    value -= Math.PI * 2;
                }

                _longRadian = value;
                _radAngle = _longRadian * 180 / Math.PI;

                // 取绝对值
                dAngle = _radAngle + 1e-9;

                // The 1e-9 nudge on the magnitude lets a degree or minute stored slightly below a
                // whole number still truncate to the intended integer.
                if (_radAngle < 0)
                {
                    dAngle = -_radAngle + 1e-9;
                }

                // 拆分度分秒
                nDegree = (int)dAngle;
                // Minutes are the truncated fractional degrees times 60, and seconds are the
                // remainder times 3600; e.g. 120.5043056 gives 120, (int)30.26 = 30 and about 15.5
                // seconds.
                nMinute = (int)((dAngle - nDegree) * 60);
                dSecond = (dAngle - nDegree - nMinute / 60.0) * 3600;

                // The hemisphere comes from the sign of the wrapped radian value.
                if (value < 0)
                {
                    // Three-digit degrees, two-digit minutes and six decimal places of seconds
                    // give the 17-character layout that the key handlers edit.
                    _strText = nDegree.ToString("000") + ":" + nMinute.ToString("00") + ":" + dSecond.ToString("00.000000") + "W";
                }
                else
                {
                    _strText = nDegree.ToString("000") + ":" + nMinute.ToString("00") + ":" + dSecond.ToString("00.000000") + "E";
                }

                // Without a host, only the fields change.
                if (_hostTextbox != null)
                {
                    _hostTextbox.Text = _strText;
                }
            }
        }

        /// <summary>
        /// 带度的角值
        /// </summary>
        public double longAngle
        {
            get
            {
                return _radAngle;
            }
            set
            {
                double dAngle;
                int nDegree;
                int nMinute;
                double dSecond;

                // An out-of-range value throws before any field is touched, so the previous
                // longitude stays; unlike longRadian, no wrapping is done.
                if (value < -180)
                {
                    throw new Exception("角度值必须在-180と180度之间！");
                }

                if (value > 180)
                {
                    throw new Exception("角度值必须在-180と180度之间！");
                }

                _radAngle = value;
                _longRadian = value * Math.PI / 180;

                // 取绝对值
                dAngle = value;

                // Here the magnitude is used as given, without the 1e-9 nudge that longRadian
                // adds.
                if (value < 0)
                {
                    dAngle = -value;
                }

                // 拆分度分秒
                nDegree = (int)dAngle;
                nMinute = (int)((dAngle - nDegree) * 60);
                dSecond = (dAngle - nDegree - nMinute / 60.0) * 3600;

                if (value < 0)
                {
                    _strText = nDegree.ToString("000") + ":" + nMinute.ToString("00") + ":" + dSecond.ToString("00.000000") + "W";
                }
                else
                {
                    _strText = nDegree.ToString("000") + ":" + nMinute.ToString("00") + ":" + dSecond.ToString("00.000000") + "E";
                }

                if (_hostTextbox != null)
                {
                    _hostTextbox.Text = _strText;
                }
            }
        }

        /// <summary>
        /// 待角度值与秒值的字符串
        /// </summary>
        public string strText
        {
            get
            {
                return _strText;
            }
            set
            {
                Regex c1;
                string strInput;
                string strFirst;
                string strLast;
                bool bHasSuffix;
                double _dD;
                double _dF;
                double _dM;
                string[] strtemp;

                // Trimming first means padded input is measured by its content in the length
                // checks below.
                if (value != null)
                {
                    value = value.Trim();
                }

                // Null or blank input zeroes both angles and stores the default text, which uses
                // degree marks instead of the colon layout.
                if (value == null || value.Length == 0)
                {
                    // 空值时恢复默认
                    _strText = "0°0′0.000000″E";
                    _radAngle = 0;
                    _longRadian = 0;
                }
                else
                {
                    // The first and last characters decide the hemisphere: a trailing E or W in
                    // any case wins, otherwise a leading '-' means W and anything else means E.
                    strFirst = value.Substring(0, 1);
                    strLast = value.Substring(value.Length - 1);
                    bHasSuffix = strLast == "E" || strLast == "W" || strLast == "e" || strLast == "w";

                    // 判断输入格式, 补齐方向
                    if (_hostTextbox != null && value.Length >= _hostTextbox.MaxLength)
                    {
                        // Input at least as long as the box limit is cut to MaxLength-1 body
                        // characters plus the letter, after dropping a leading sign or E; e.g.
                        // with limit 17, '-120:30:15.500000' becomes '120:30:15.500000W'.
                        if (bHasSuffix)
                        {
                            if (strFirst == "+" || strFirst == "-" || strFirst == "E")
                            {
                                value = value.Substring(1, _hostTextbox.MaxLength - 1) + strLast;
                            }
                            else
                            {
                                value = value.Substring(0, _hostTextbox.MaxLength - 1) + strLast;
                            }
                        }
                        else
                        {
                            if (strFirst == "+" || strFirst == "E")
                            {
                                value = value.Substring(1, _hostTextbox.MaxLength - 1) + "E";
                            }
                            else if (strFirst == "-")
                            {
                                value = value.Substring(1, _hostTextbox.MaxLength - 1) + "W";
                            }
                            else
                            {
                                value = value.Substring(0, _hostTextbox.MaxLength - 1) + "E";
                            }
                        }
                    }
                    else
                    {
                        // For shorter input, or with no host, only a leading sign or E is removed,
                        // and a letter is appended when none is present; nothing is truncated.
                        if (bHasSuffix)
                        {
                            // 去符
                            if (strFirst == "+" || strFirst == "-" || strFirst == "E")
                            {
                                value = value.Substring(1);
                            }
                        }
                        else
                        {
                            if (strFirst == "+" || strFirst == "E")
                            {
                                value = value.Substring(1) + "E";
                            }
                            else if (strFirst == "-")
                            {
                                value = value.Substring(1) + "W";
                            }
                            else
                            {
                                value = value + "E";
                            }
                        }
                    }

                    // Requires one to three degree digits with an optional minus, one or two
                    // digits each for minutes and whole seconds, and exactly six decimal places.
                    c1 = new Regex("^(-?\\d{1,3})[:](\\d{1,2})[:](\\d{1,2}[.]\\d{6})$");

                    // 带':'的字符串
                    strInput = value.Substring(0, value.Length - 1);
                    // Colons at either end of the body are dropped, so '120:30:15.500000:E' still
                    // matches.
                    strInput = strInput.Trim(':');

                    //是否是正则表达式字符串
                    if (!c1.IsMatch(strInput))
                    {
                        // Text that fails the pattern resets both angles to zero.
                        _strText = "0°0′0.000000″E";
                        _radAngle = 0;
                        _longRadian = 0;
                    }
                    else
                    {
                        // 抽D,F,M
                        strtemp = strInput.Split(':');

                        // 获得度分秒的各个值
                        switch (strtemp.Length)
                        {
                            case 1:
                                _dD = double.Parse(strtemp[0]);
                                _dF = 0;
                                _dM = 0;
                                break;
                            case 2:
                                _dD = double.Parse(strtemp[0]);
                                _dF = double.Parse(strtemp[1]);
                                _dM = 0;
                                break;
                            // The pattern contains exactly two colons, so a matched body splits
                            // into degree, minute and second fields.
                            case 3:
                                _dD = double.Parse(strtemp[0]);
                                _dF = double.Parse(strtemp[1]);
                                _dM = double.Parse(strtemp[2]);
                                break;
                            default:
                                _dD = 0;
                                _dF = 0;
                                _dM = 0;
                                break;
                        }

                        // 写值
                        _strText = _dD.ToString("000") + ":" + _dF.ToString("00") + ":" + _dM.ToString("00.000000") + value.Substring(value.Length - 1).ToUpper();

                        // 计算度
                        _radAngle = _dD + _dF / 60 + _dM / 3600;

                        // 赋值
                        _longRadian = _radAngle / 180 * Math.PI;

                        // 负值特殊考虑
                        if (value.Substring(value.Length - 1).ToUpper() == "W")
                        {
                            // The magnitude is computed first and then negated for W; e.g.
                            // 120:30:15.500000W gives 120 + 30/60 + 15.5/3600 ≈ 120.504306, stored
                            // as -120.504306 degrees and about -2.1032 radians.
                            _radAngle = -_radAngle;
                            _longRadian = -_longRadian;
                        }
                    }
                }

                // The box receives the reformatted text, so '5:3:7.000000e' is shown as
                // '005:03:07.000000E'.
                if (_hostTextbox != null)
                {
                    _hostTextbox.Text = _strText;
                }
            }
        }

        /// <summary>
        /// 注册TextBox事件
        /// </summary>
        /// <param name="hostTextbox">目标TextBox</param>
        public void Regist(TextBox hostTextbox)
        {
            // 宿主Textbox 对象
            this._hostTextbox = hostTextbox;
            // 17 is the length of the DDD:MM:SS.ssssssX layout, and the caret positions checked in
            // KeyPress depend on it. The host must be stored and limited before the text is
            // normalized, because the strText setter truncates against MaxLength and writes its
            // result back to the box. A null argument throws here.
            this._hostTextbox.MaxLength = 17;

            // 初始化显示
            this.strText = this._hostTextbox.Text;

            // 注册事件
            this._hostTextbox.KeyDown += new KeyEventHandler(textbox_KeyDown);
            // Digits and letters are filtered here, while KeyDown blocks Delete and KeyUp
            // recomputes the angles after every key.
            this._hostTextbox.KeyPress += new KeyPressEventHandler(textbox_KeyPress);
            this._hostTextbox.KeyUp += new KeyEventHandler(textbox_KeyUp);
        }

        /// <summary>
        /// 取消注册TextBox事件
        /// </summary>
        public void UnRegist()
        {
            if (_hostTextbox != null)
            {
                // Removing with new delegate instances works because delegates compare equal by
                // target and method.
                this._hostTextbox.KeyPress -= new KeyPressEventHandler(textbox_KeyPress);

                // 释放
                this._hostTextbox.KeyDown -= new KeyEventHandler(textbox_KeyDown);
                this._hostTextbox.KeyUp -= new KeyEventHandler(textbox_KeyUp);
                // 32767 is the standard TextBox limit, so the box no longer enforces the
                // 17-character layout.
                this._hostTextbox.MaxLength = 32767;
            }

            // After this, setter calls no longer write to the box.
            _hostTextbox = null;
        }

        /// <summary>
        /// 屏蔽Delete键
        /// </summary>
        private void textbox_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete would shift the characters after the caret and break the fixed positions, so
            // it is swallowed; backspace is handled in KeyPress instead.
            if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 按键事件
        /// </summary>
        private void textbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 000:00:00.000000E
            // 01234567890123456
            string strOld;
            // Positions 3 and 6 hold colons, 9 holds the decimal point and 16 holds the hemisphere
            // letter; a caret at 17 sits past the end.
            int nPos;
            string strnew;
            string strChar;

            // 只读时不处理
            if (_hostTextbox.ReadOnly)
            {
                // A read-only box swallows every character.
                e.Handled = true;
                return;
            }

            // 粘贴与复制
            if (e.KeyChar == (char)22)
            {
                // Ctrl+V arrives as character 22 and goes to the box's default handling; KeyUp
                // then reparses whatever text results.
                return;
            }

            // Ctrl+C arrives as character 3 and is likewise left alone.
            if (e.KeyChar == (char)3)
            {
                return;
            }

            // 取消选中
            if (_hostTextbox.SelectionLength > 0)
            {
                // Collapsing the selection limits typing to a single-character overwrite instead
                // of replacing a range.
                _hostTextbox.SelectionLength = 0;
            }

            strOld = _hostTextbox.Text;
            nPos = _hostTextbox.SelectionStart;

            // 退格处理
            if (e.KeyChar == (char)8)
            {
                // Backspace at the end only moves the caret onto the letter, so the hemisphere
                // letter is not deleted.
                if (nPos == _hostTextbox.MaxLength)
                {
                    _hostTextbox.SelectionStart = _hostTextbox.MaxLength - 1;
                    e.Handled = true;
                    return;
                }

                // At the start there is nothing before the caret, so the key is left to the box.
                if (nPos <= 0)
                {
                    return;
                }

                // 跳过分隔符
                if (nPos == 4)
                {
                    // A caret just after a separator is moved before it, so the digit ahead of the
                    // separator is the one cleared.
                    nPos = 3;
                }
                else if (nPos == 7)
                {
                    nPos = 6;
                }
                else if (nPos == 10)
                {
                    nPos = 9;
                }

                // A '0' is inserted at the caret and the key is left unhandled, so the box's own
                // backspace then removes the character before the caret; e.g. '123:45:...' with
                // the caret at 5 becomes '123:05:...' with the caret at 4.
                strOld = strOld.Insert(nPos, "0");
                _hostTextbox.Text = strOld;
                _hostTextbox.SelectionStart = nPos;
                return;
            }

            // 数字处理
            if (Char.IsNumber(e.KeyChar))
            {
                // At the letter slot or beyond, digits are not handled here and go to the box's
                // default handling.
                if (nPos >= _hostTextbox.MaxLength - 1)
                {
                    return;
                }

                // 跳过分隔符
                if (nPos == 3 || nPos == 6 || nPos == 9)
                {
                    // Typing onto a separator writes into the next digit instead.
                    nPos += 1;
                }

                // The candidate is the current text with the character at nPos replaced by the
                // typed digit.
                strnew = strOld.Substring(0, nPos) + e.KeyChar.ToString() + strOld.Substring(nPos + 1);

                if (new Regex("^(-?\\d{1,3})[:](\\d{1,2})[:](\\d{1,2}[.]\\d{6})[EWew]$").IsMatch(strnew))
                {
                    // 去掉原字符, 由控件写入新字符
                    strOld = strOld.Remove(nPos, 1);
                    // When the candidate fits the layout, the old character is removed and the key
                    // is left unhandled, so the box inserts the digit at the caret; e.g. typing
                    // '5' into '000:00:00.000000E' with the caret at 3 gives '000:50:00.000000E'
                    // with the caret at 5.
                    _hostTextbox.Text = strOld;
                    _hostTextbox.SelectionStart = nPos;
                    return;
                }

                if (new Regex("^[-]").IsMatch(strnew))
                {
                    // A failing candidate that starts with '-' replaces the whole text with 180
                    // degrees east and places the caret at 2.
                    _hostTextbox.Text = "180:00:00.000000E";
                    _hostTextbox.SelectionStart = 2;
                }

                // Any other rejected digit is swallowed and the text stays unchanged.
                e.Handled = true;
                return;
            }

            // 方向字符只在末位处理
            if (nPos != _hostTextbox.MaxLength - 1)
            {
                // Away from the last slot, non-digit characters are not handled here.
                return;
            }

            strChar = e.KeyChar.ToString();

            //'-------转换大小写--------
            if (strChar == "E" || strChar == "W" || strChar == "e" || strChar == "w")
            {
                // E, W, e or w at the last slot replaces the letter in upper case and moves the
                // caret past it.
                _hostTextbox.Text = strOld.Substring(0, nPos) + strChar.ToUpper();
                _hostTextbox.SelectionStart = nPos + 1;
                e.Handled = true;
            }
        }

        /// <summary>
        /// 按键释放时重新计算角度
        /// </summary>
        private void textbox_KeyUp(object sender, KeyEventArgs e)
        {
            double _dD;
            double _dM;
            double _dF;
            string[] strtemp;

            // Reads the box's raw text after each key release and never writes back to the box.
            this._strText = this._hostTextbox.Text;

            if (this._strText.Length > 0)
            {
                // The last character is taken as the letter, and the rest is split on colons.
                strtemp = this._strText.Substring(0, this._strText.Length - 1).Split(':');
            }
            else
            {
                strtemp = new string[0];
            }

            // Anything other than three numeric fields zeroes the angles and stores the default
            // text, which ends in E.
            if (strtemp.Length != 3
                || !double.TryParse(strtemp[0], out _dD)
                || !double.TryParse(strtemp[1], out _dF)
                || !double.TryParse(strtemp[2], out _dM))
            {
                _dM = 0;
                _dF = 0;
                _dD = 0;

                this._strText = "0°0′0.000000″E";
            }

            // 计算度
            _radAngle = _dD + _dF / 60 + _dM / 3600;
            // E.g. '090:00:00.000000W' gives 90 degrees and π/2 radians before the negation below.
            _longRadian = _radAngle / 180 * Math.PI;

            // 负值特殊考虑
            if (this._strText.Substring(this._strText.Length - 1) == "W")
            {
                // Only an upper-case W negates the angles, which is what KeyPress writes for a
                // letter typed at the last slot.
                _radAngle = -_radAngle;
                _longRadian = -_longRadian;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LongitudeInput()
        {
            // Both angle fields start at zero, matching this default text.
            this._strText = "0°0′0.000000″E";
        }
    }
}
