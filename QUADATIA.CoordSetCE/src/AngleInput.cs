/*
 * Keeps one angle in three linked forms (radians, degrees and a degree:minute:second string) and
 * can bind to a WinForms TextBox. Setting Radian or Angle recomputes the other number and formats
 * the string, while setting strText parses a string back into numbers. After Regist attaches a
 * text box, its key handlers edit the text in place in overwrite style, and the key-up handler
 * re-reads that text to keep the numbers in step. Each setter writes the formatted text into the
 * bound box when one is attached, and UnRegist detaches the box and resets its MaxLength to 32767.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 角度录入控件文本框类。
    /// </summary>
    public class AngleInput
    {
        /// <summary>
        /// The three backing values are kept in step by every setter and by the key-up handler.
        /// After the Radian or Angle setter, _Angle holds the magnitude only and the sign sits in
        /// _Radian and _Text. After strText or key-up parsing, _Angle carries the sign itself.
        /// </summary>
        private double _Radian;
        private double _Angle;
        private string _Text;
        /// <summary>
        /// 角度录入控件文本框指针。
        /// </summary>
        private TextBox tbAngle;

        /// <summary>
        /// 弧度制属性。
        /// </summary>
        public double Radian
        {
            get { return _Radian; }
            set
            {
                // Folds the value into the range -2π..2π by whole turns, e.g. 7 becomes 7 - 6.2832
                // = 0.7168. Values already in range are kept as given, so -π stays negative.
                while (value > 2 * Math.PI)
                {
                    value = value - 2 * Math.PI;
                }

                while (value < -2 * Math.PI)
                {
                    value = value + 2 * Math.PI;
                }

                _Radian = value;

                // The tiny addition stops the (int) truncations below from losing a whole unit
                // when floating error leaves the value just under it. For example, π/6 gives
                // 30.000000001, so degree is 30, minute is 0 and second is about 0.0000036, and
                // the text reads "30:00:00.0000" rather than "29:59:59.9999".
                _Angle = Math.Abs(_Radian) * 180 / Math.PI + (double)0.000000001;

                string preSetFormat;
                if (_Radian < 0)
                {
                    preSetFormat = "-";
                }
                else
                {
                    preSetFormat = string.Empty;
                }

                // Splits decimal degrees by truncation. For 12.5125, degree is 12, minute is
                // (int)(0.5125*60) = 30, and second is (12.5125 - 12 - 0.5)*3600 = 45, which gives
                // "12:30:45.0000".
                int degree = (int)_Angle;
                int minute = (int)((_Angle - degree) * 60);
                double second = (_Angle - degree - minute / 60.0)*3600;

                _Text = preSetFormat + degree.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00.0000");

                if (tbAngle != null)
                {
                    tbAngle.Text= _Text;
                }
            }
        }

        /// <summary>
        /// 角度制属性。
        /// </summary>
        public double Angle
        {
            get { return _Angle; }

            set
            {
                // Values above 360 are reduced a turn at a time, so 725 becomes 5. Negative values
                // are not wrapped.
                while (value > 360)
                {
                    value = value - 360;
                }

                _Angle = value;
                // The radian value is computed before the magnitude is taken, so it keeps the sign
                // of the input.
                _Radian = _Angle / 180 * Math.PI;

                string preSetFormat;
                if (_Angle < 0)
                {
                    preSetFormat = "-";
                }
                else
                {
                    preSetFormat = string.Empty;
                }

                // From here on the stored angle is the magnitude, so the getter returns a
                // non-negative value after this setter. The sign lives in the text and in the
                // radian value. Only _Angle, _Radian and _Text change here.
                _Angle = Math.Abs(_Angle);

                int degree = (int)_Angle;
                int minute = (int)((_Angle - degree) * 60);
                double second = (_Angle - degree - minute / 60.0) * 3600;

                _Text = preSetFormat + degree.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00.0000");

                if (tbAngle != null)
                {
                    tbAngle.Text = _Text;
                }
            }
        }

        /// <summary>
        /// 文本。
        /// </summary>
        public string strText
        {
            get { return _Text; }

            set
            {
                string[] angleFormat;
                string strAngle;
                Regex angleRegex;

                double degree;
                double minute;
                double second;

                if (value != null)
                {
                    // Trimming happens before the empty check, so a string of spaces falls into
                    // the zero branch below.
                    value = value.Trim();
                }

                if (value != null && value != string.Empty)
                {
                    // Input longer than the bound box's MaxLength is cut to MaxLength - 1
                    // characters before parsing.
                    if (tbAngle != null && value.Length > tbAngle.MaxLength)
                    {
                        value = value.Substring(0, tbAngle.MaxLength - 1);
                    }

                    angleRegex = new Regex("ANGLE_PATTERN");

                    // A leading sign character is removed before matching, and the sign is decided
                    // again from the first character further down.
                    if (value.Substring(0, 1) == "-" || value.Substring(0, 1) == string.Empty || value.Substring(0, 1) == "ALT_SIGN")
                    {
                        strAngle = value.Substring(1);
                    }
                    else
                    {
                        strAngle = value;
                    }

                    // Colons are removed from both ends, so "12:30:" is split as "12:30".
                    strAngle = strAngle.Trim(new char[] { ':' });

                    if (angleRegex.IsMatch(strAngle))
                    {
                        angleFormat = strAngle.Split(new char[] { ':' });

                        // The number of colon-separated fields decides which parts are present.
                        // Missing minutes or seconds count as zero.
                        switch (angleFormat.Length)
                        {
                            case 1: //度
                                degree = double.Parse(angleFormat[0]);
                                minute = 0;
                                second = 0;

                                break;

                            case 2: //度，分
                                degree = double.Parse(angleFormat[0]);
                                minute = double.Parse(angleFormat[1]);
                                second = 0;

                                break;

                            case 3: //度，分，秒
                                degree = double.Parse(angleFormat[0]);
                                minute = double.Parse(angleFormat[1]);
                                second = double.Parse(angleFormat[2]);

                                break;

                            default:
                                degree = 0;
                                minute = 0;
                                second = 0;

                                break;
                        }

                        // Example: "-12:30" gives degree 12 and minute 30, so the angle is 12 +
                        // 30/60 = 12.5. Because the first character is '-', it is then negated to
                        // -12.5 and the text becomes "-12:30:00.0000".
                        _Angle = degree + minute / 60 + second / 3600;
                        _Radian = _Angle / 180 * Math.PI;

                        // Only a leading '-' makes the stored values negative.
                        if (value.Substring(0, 1) == "-")
                        {
                            _Angle = -_Angle;
                            _Radian = -_Radian;

                            _Text = value.Substring(0, 1) + degree.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00.0000");
                        }
                        else
                        {
                            _Text = string.Empty + degree.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00.0000");
                        }
                    }
                    else
                    {
                        // Text that fails the angle pattern resets all three values to zero rather
                        // than keeping the previous angle.
                        _Text = "00:00:00.0000";
                        _Angle = 0;
                        _Radian = 0;
                    }
                }
                else
                {
                    _Text = "00:00:00.0000";
                    _Angle = 0;
                    _Radian = 0;
                }

                if (tbAngle != null)
                {
                    tbAngle.Text = _Text;
                }
            }
        }

        public void Regist(TextBox hostTextbox)
        {
            tbAngle = hostTextbox;
            // MaxLength is set before strText runs because the setter's truncation reads it.
            // Reading the box's current text through strText then writes the normalized form back
            // into the box.
            tbAngle.MaxLength = 17;

            strText = tbAngle.Text;

            tbAngle.KeyDown += new KeyEventHandler(this.INPUTKEYDOWN);
            tbAngle.KeyPress += new KeyPressEventHandler(this.INPUTCHECK);
            tbAngle.KeyUp += new KeyEventHandler(this.EKEYUP);
        }

        public void UnRegist()
        {
            if (tbAngle != null)
            {
                // Removal works with new delegate instances because delegates compare equal by
                // target and method.
                tbAngle.KeyDown -= new KeyEventHandler(this.INPUTKEYDOWN);
                tbAngle.KeyPress -= new KeyPressEventHandler(this.INPUTCHECK);
                tbAngle.KeyUp -= new KeyEventHandler(this.EKEYUP);
                tbAngle.MaxLength = 32767;

                // Clearing the reference stops the setters from writing into the detached box.
                tbAngle = null;
            }
        }

        /// <summary>
        /// 删除键屏蔽事件。
        /// </summary>
        private void INPUTKEYDOWN(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                // With Delete marked handled, edits only go through the overwrite rules in the
                // KeyPress handler.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 角度判定事件。
        /// </summary>
        private void INPUTCHECK(object sender, KeyPressEventArgs e)
        {
            int index;
            string currentValue;
            string newValue;

            // A read-only box swallows every character.
            if (tbAngle.ReadOnly)
            {
                e.Handled = true;
                return;
            }

            // Ctrl+V (22) and Ctrl+C (3) are left to the text box's default handling.
            if (e.KeyChar == 22 || e.KeyChar == 3)
            {
                return;
            }

            if (tbAngle.SelectionLength > 0)
            {
                tbAngle.SelectionLength = 0;
            }

            // currentValue drops the first character of the text, and the index is moved back one
            // to address it. A caret at 0 is moved back only for backspace or '-', which makes it
            // -1.
            currentValue = tbAngle.Text.Substring(1);
            index = tbAngle.SelectionStart;

            if (index != 0 || e.KeyChar == 8 || e.KeyChar == '-')
            {
                index--;
            }

            if (e.KeyChar == 8) //BackSpace
            {
                // In a layout such as "-000:00:00.0000", positions 4, 7 and 10 are the separators,
                // so backspace steps past them onto the digit before.
                if (index == 4)
                {
                    index = 3;
                }
                else if (index == 7)
                {
                    index = 6;
                }
                else if (index == 10)
                {
                    index = 9;
                }

                if (index > 0)
                {
                    // Backspace overwrites the character at the index with '0' instead of removing
                    // it, so the text keeps its length and layout.
                    tbAngle.Text = tbAngle.Text.Substring(0, index) + "0" + tbAngle.Text.Substring(index + 1);
                    tbAngle.SelectionStart = index;
                }
                else if (index == 0)
                {
                    // At index 0, backspace drops the first character, which removes a leading
                    // sign.
                    tbAngle.Text = string.Empty + currentValue;
                    tbAngle.SelectionStart = 0;
                }

                e.Handled = true;
                return;
            }

            if (char.IsNumber(e.KeyChar))
            {
                // Near the length limit the key is not marked handled, so the text box processes
                // it itself.
                if (index >= tbAngle.MaxLength - 1)
                {
                    return;
                }

                // Positions 3, 6 and 9 of currentValue are the separators in "000:00:00.0000". The
                // digit is moved one place forward so it overwrites the next digit instead of the
                // separator.
                if (index == 3 || index == 6 || index == 9)
                {
                    index++;
                }

                // The typed digit replaces the character at the index rather than being inserted.
                newValue = currentValue.Substring(0, index) + e.KeyChar.ToString() + currentValue.Substring(Math.Min(index + 1, currentValue.Length));

                if (new Regex("ANGLE_PATTERN").IsMatch(newValue))
                {
                    tbAngle.Text = tbAngle.Text.Substring(0, 1) + newValue;
                    // The +2 puts the caret just after the typed digit in the full text: one for
                    // the dropped first character and one for the digit itself.
                    tbAngle.SelectionStart = index + 2;
                }
                else if (new Regex("OVERFLOW_PATTERN").IsMatch(newValue))
                {
                    // Input that matches the overflow pattern keeps the first three characters of
                    // the text and replaces the rest with the overflow text.
                    tbAngle.Text = tbAngle.Text.Substring(0, 3) + "OVERFLOW_TEXT";
                    tbAngle.SelectionStart = 3;
                }

                e.Handled = true;
                return;
            }

            if (e.KeyChar == '-')
            {
                // A minus sign is only accepted with the caret at the start, where it replaces the
                // first character.
                if (tbAngle.SelectionStart <= 0)
                {
                    tbAngle.Text = e.KeyChar.ToString() + currentValue;
                    tbAngle.SelectionStart = 1;
                }

                e.Handled = true;
            }
        }

        private void EKEYUP(object sender, KeyEventArgs e)
        {
            string[] angleFormat;
            double degree;
            double minute;
            double second;

            // Runs after every key release, parsing whatever the box now shows so that Angle and
            // Radian follow manual edits.
            _Text = tbAngle.Text;

            angleFormat = (_Text.StartsWith("-") ? _Text.Substring(1) : _Text).Split(new char[] { ':' });

            // Only the full three-field form is parsed. Any other field count resets _Text to
            // zero, but nothing is written back to the box here.
            if (angleFormat.Length == 3)
            {
                try
                {
                    degree = double.Parse(angleFormat[0]);
                    minute = double.Parse(angleFormat[1]);
                    second = double.Parse(angleFormat[2]);
                }
                catch (FormatException)
                {
                    // A field that fails to parse as a double turns the whole angle into zero.
                    degree = 0;
                    minute = 0;
                    second = 0;
                }
            }
            else
            {
                degree = 0;
                minute = 0;
                second = 0;
                _Text = "00:00:00.0000";
            }

            _Angle= degree + minute / 60 + second / 3600;

            _Radian = _Angle / 180 * Math.PI;

            if (_Text.Substring(0, 1) == "-")
            {
                _Radian = -_Radian;
                _Angle = -_Angle;
            }
        }

        public AngleInput()
        {
            // The numeric values start at their default of zero, which matches this text.
            _Text = "00:00:00.0000";
        }
    }
}
