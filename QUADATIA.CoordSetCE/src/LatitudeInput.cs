/*
 * Keeps one latitude in step as degrees, radians and "DD:MM:SS.SSSSH" text, where H is N or S, and
 * mirrors the text into a TextBox once Regist has attached one. Setting latRadian or latAngle
 * derives the other two values. Setting strText parses free input, turns a leading sign into a
 * hemisphere letter, checks it and rebuilds all three. While the box is attached, the key handlers
 * keep its text at a fixed width by overwriting digits in place, and KeyUp parses the text again
 * after each key.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace QUADATIA.CoordSetCE
{
    public class LatitudeInput
    {
        /// <summary>
        /// The radian and degree values are signed: south is negative. Every setter and the KeyUp
        /// handler write the two together.
        /// </summary>
        private double f_latRadian;
        private double f_latAngle;
        /// <summary>
        /// Either the last formatted text or "#Error#", which goes with zero angles.
        /// </summary>
        private string m_strText;
        private TextBox m_HostTextbox = null;
        public System.Double latRadian
        {
            get
            {
                return f_latRadian;
            }
            set
            {
                // Folds the value into [-π/2, π/2] by steps of π. For example, 2.0 becomes 2.0 − π
                // ≈ −1.1416, and the hemisphere then follows that folded sign.
                while (value > Math.PI / 2)
                {
                    value -= Math.PI;
                }
                while (value < -Math.PI / 2)
                {
                    value += Math.PI;
                }
                this.f_latRadian = value;
                f_latAngle = f_latRadian * 180 / Math.PI;
                double x = f_latAngle;
                int i = 0;
                int j = 0;
                double k;
                if (f_latAngle < 0)
                {
                    // The 1e-9 nudge keeps truncation from turning a value that should be 30 whole
                    // minutes into 29 minutes and 59.9999 seconds because of rounding.
                    x = -f_latAngle + 1e-9;
                }
                else
                {
                    x = f_latAngle + 1e-9;
                }
                // Splits the absolute angle into degrees, minutes and seconds. For example, 12.5
                // gives i=12, j=30 and k=0, so the text is "12:30:00.0000".
                i = (int)(x);
                j = (int)((x - i) * 60);
                k = (x - i - j / 60.0) * 3600;
                m_strText = i.ToString("00") + ":" + j.ToString("00") + ":" + k.ToString("00.0000") + ((value < 0) ? "S" : "N");
                if (m_HostTextbox != null)
                {
                    m_HostTextbox.Text = m_strText;
                }
            }
        }
        public System.Double latAngle
        {
            get
            {
                return f_latAngle;
            }
            set
            {
                // Unlike latRadian, out-of-range degrees are rejected here rather than folded, and
                // this path adds no rounding nudge.
                if (value > 90 || value < -90)
                {
                    throw (new Exception("纬度角度值超限"));
                }
                else
                {
                    f_latAngle = value;
                }
                f_latRadian = f_latAngle * Math.PI / 180;
                double x = f_latAngle;
                int i = 0;
                int j = 0;
                double k;
                // Only the absolute value is split into fields, and the sign becomes the N or S
                // suffix. For example, −45.25 gives "45:15:00.0000S".
                if (value < 0)
                {
                    x = -f_latAngle;
                }
                else
                {
                    x = f_latAngle;
                }
                i = (int)(x);
                j = (int)((x - i) * 60);
                k = (x - i - j / 60.0) * 3600;
                this.m_strText = i.ToString("00") + ":" + j.ToString("00") + ":" + k.ToString("00.0000") + ((value >= 0) ? "N" : "S");
                if (m_HostTextbox != null)
                {
                    m_HostTextbox.Text = m_strText;
                }
            }
        }
        public System.String strText
        {
            get
            {
                return m_strText;
            }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                // Null, empty or blank input resets to zero and "#Error#", the same state the
                // constructor sets.
                if (value == null || value.Length == 0)
                {
                    m_strText = "#Error#";
                    f_latAngle = 0;
                    f_latRadian = 0;
                    if (m_HostTextbox != null)
                    {
                        m_HostTextbox.Text = m_strText;
                    }
                    return;
                }
                string first = value.Substring(0, 1);
                string last = value.Substring(value.Length - 1);
                // A trailing letter in either case counts as the hemisphere. When both a letter
                // and a leading sign are present, the sign is dropped and the letter wins, so
                // "-12N" is north.
                bool hasHemisphere = last.Equals("N") || last.Equals("S") || last.Equals("n") || last.Equals("s");
                bool positiveSign = first.Equals("+");
                bool negativeSign = first.Equals("-");
                // MaxLength is read here, so a box must be registered before this setter is used.
                if (value.Length < m_HostTextbox.MaxLength)
                {
                    if (hasHemisphere)
                    {
                        if (positiveSign || negativeSign)
                        {
                            value = value.Substring(1);
                        }
                    }
                    else if (positiveSign)
                    {
                        // A leading sign stands in for the letter. For example, "+12:30" becomes
                        // "12:30N" and "-12:30" becomes "12:30S". Input with no sign and no letter
                        // is treated as north.
                        value = value.Substring(1) + "N";
                    }
                    else if (negativeSign)
                    {
                        value = value.Substring(1) + "S";
                    }
                    else
                    {
                        value = value + "N";
                    }
                }
                else
                {
                    if (hasHemisphere)
                    {
                        if (positiveSign || negativeSign)
                        {
                            // Input at or beyond MaxLength is cut to MaxLength − 1 characters
                            // after the sign and the letter is appended, so the result fits the
                            // box's 16-character limit.
                            value = value.Substring(1, m_HostTextbox.MaxLength - 1) + last;
                        }
                        else
                        {
                            value = value.Substring(0, m_HostTextbox.MaxLength - 1) + last;
                        }
                    }
                    else if (positiveSign)
                    {
                        value = value.Substring(1, m_HostTextbox.MaxLength - 1) + "N";
                    }
                    else if (negativeSign)
                    {
                        value = value.Substring(1, m_HostTextbox.MaxLength - 1) + "S";
                    }
                    else
                    {
                        value = value.Substring(0, m_HostTextbox.MaxLength - 1) + "N";
                    }
                }
                //合法性检验
                Regex reg3 = new
                Regex(@"^(\d{1,3}(\.\d{1,4})?(:\d{1,2}(\.\d{1,4})?){0,2}:?[NSns])$");
                // body is the text without its letter, with outer colons trimmed, so "12:30:N" and
                // "12:30N" both split into two fields.
                string body = value.Substring(0, value.Length - 1);
                body = body.Trim(new char[] { ':' });
                // The pattern accepts 1–3 degree digits followed by up to two ':' fields. Any
                // field may carry up to four decimals.
                if (reg3.IsMatch(value) == false)
                {
                    m_strText = "#Error#";
                    f_latAngle = 0;
                    f_latRadian = 0;
                }
                else
                {
                    double a = 0, b = 0, c = 0;//度，分，秒
                    string[] s1 = body.Split(new char[] { ':' });
                    // Missing fields stay zero. For example, "-12:30" gives a=12, b=30 and c=0, so
                    // the text is "12:30:00.0000S", the angle is −12.5 and the radian value is
                    // about −0.21817.
                    switch (s1.Length)
                    {
                        case 1:
                            a = double.Parse(s1[0]);
                            break;
                        case 2:
                            a = double.Parse(s1[0]);
                            b = double.Parse(s1[1]);
                            break;
                        case 3:
                            a = double.Parse(s1[0]);
                            b = double.Parse(s1[1]);
                            c = double.Parse(s1[2]);
                            break;
                        default:
                            a = 0;
                            b = 0;
                            c = 0;
                            break;
                    }
                    m_strText = a.ToString("00") + ":" + b.ToString("00") + ":" + c.ToString("00.0000") + value.Substring(value.Length - 1).ToUpper();
                    f_latAngle = a + b / 60.0 + c / 3600.0;
                    f_latRadian = f_latAngle / 180.0 * Math.PI;
                    // "S" or "s" makes the values negative; the letter is kept in upper case, as
                    // the key handlers write and read it.
                    if (value.Substring(value.Length - 1).ToUpper().Equals("S"))
                    {
                        f_latAngle = -f_latAngle;
                        f_latRadian = -f_latRadian;
                    }
                }
                if (m_HostTextbox != null)
                {
                    m_HostTextbox.Text = m_strText;
                }
            }
        }
        public void Regist(TextBox hostTextbox)
        {
            m_HostTextbox = hostTextbox;
            // The length is set before strText is assigned, because the setter truncates by it.
            // Assigning the box's current text parses it and writes the normalised form back into
            // the box.
            m_HostTextbox.MaxLength = 16;
            strText = m_HostTextbox.Text;
            m_HostTextbox.KeyDown += new KeyEventHandler(OnKeyDown);
            m_HostTextbox.KeyPress += new KeyPressEventHandler(OnKeyPress);
            m_HostTextbox.KeyUp += new System.Windows.Forms.KeyEventHandler(ffWorkKeyUp);
        }
        public void UnRegist()
        {
            if (m_HostTextbox == null)
            {
                return;
            }
            // Removing a new delegate detaches the existing handler, because delegates for the
            // same method on the same instance compare equal.
            m_HostTextbox.KeyDown -= new KeyEventHandler(OnKeyDown);
            m_HostTextbox.KeyPress -= new KeyPressEventHandler(OnKeyPress);
            m_HostTextbox.KeyUp -= new System.Windows.Forms.KeyEventHandler(ffWorkKeyUp);
            // 32767 is the usual TextBox default limit, which frees the box from this class's
            // 16-character layout.
            m_HostTextbox.MaxLength = 32767;
            m_HostTextbox = null;
        }
        void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Delete is swallowed so characters are never pulled out of the fixed-width layout.
            // Backspace is handled in OnKeyPress instead.
            if (e.KeyData == Keys.Delete)
            {
                e.Handled = true;
            }
        }
        void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (m_HostTextbox.ReadOnly)
            {
                e.Handled = true;
                return;
            }
            // Characters 22 and 3 pass through to the box's default handling unchanged.
            if (e.KeyChar == (char)22 || e.KeyChar == (char)3)
            {
                return;
            }
            if (m_HostTextbox.SelectionLength > 0)
            {
                m_HostTextbox.SelectionLength = 0;
            }
            string strValue = m_HostTextbox.Text;
            int InputPosition = m_HostTextbox.SelectionStart;//光标所指示的输入数位
            // For backspace (character 8), a '0' is inserted at the caret, and the box's own
            // handling of the key then removes the character before it. The net effect is that the
            // previous digit becomes 0 and the caret moves left.
            if (e.KeyChar == (char)8)
            {
                if (InputPosition == m_HostTextbox.MaxLength)
                {
                    m_HostTextbox.SelectionStart = m_HostTextbox.MaxLength - 1;
                    e.Handled = true;
                    return;
                }
                if (InputPosition <= 0)
                {
                    return;
                }
                // A caret just after a ':' or '.' is moved back one place. For example, "12:30…"
                // with the caret at 3 becomes "120:30…" with the caret at 2, and then "10:30…"
                // once the '2' is removed.
                if (InputPosition == 3)
                {
                    InputPosition = 2;
                }
                else if (InputPosition == 6)
                {
                    InputPosition = 5;
                }
                else if (InputPosition == 9)
                {
                    InputPosition = 8;
                }
                strValue = strValue.Insert(InputPosition, "0");
                m_HostTextbox.Text = strValue;
                m_HostTextbox.SelectionStart = InputPosition;
                return;
            }
            if (char.IsNumber(e.KeyChar))
            {
                // A digit at or beyond the hemisphere letter is left to the box's default
                // handling.
                if (InputPosition >= strValue.Length - 1)
                {
                    return;
                }
                // Positions 2, 5 and 8 hold the separators in "DD:MM:SS.SSSSH", so typing there
                // writes into the next digit instead.
                if (InputPosition == 2 || InputPosition == 5 || InputPosition == 8)
                {
                    InputPosition++;
                }
                string strNew = strValue.Substring(0, InputPosition) + e.KeyChar.ToString() + strValue.Substring(InputPosition + 1);
                Regex reg = new Regex(@"^([-NS+]?\d{0,3}:\d{0,2}:\d{0,2}.\d{4}[NSns])$");
                // If the candidate text fits the layout, the character under the caret is removed
                // here, and the unhandled key press then inserts the typed digit in its place.
                // Together these act as overwrite.
                if (reg.IsMatch(strNew))
                {
                    strValue = strValue.Remove(InputPosition, 1);
                    m_HostTextbox.Text = strValue;
                    m_HostTextbox.SelectionStart = InputPosition;
                    return;
                }
                Regex reg2 = new
                Regex(@"^([+-NS]?\d{0,3}:\d{0,2}:\d{0,2}.\d{4})(\+|-|[NS]?)$");
                // When only this second pattern matches, the box is reset to "90:00:00.0000N" with
                // the caret at 1. In every case where the first pattern did not match, the key is
                // swallowed.
                if (reg2.IsMatch(strNew))
                {
                    m_HostTextbox.Text = "90:00:00.0000N";
                    m_HostTextbox.SelectionStart = 1;
                }
                e.Handled = true;
                return;
            }
            //光标在符号上，则允许修改符号
            if (InputPosition == strValue.Length - 1)
            {
                string strKey = e.KeyChar.ToString();
                if (strKey.Equals("N") || strKey.Equals("S") || strKey.Equals("n") || strKey.Equals("s"))
                {
                    m_HostTextbox.Text = strValue.Substring(0, InputPosition) + strKey.ToUpper();
                    m_HostTextbox.SelectionStart = InputPosition + 1;
                    e.Handled = true;
                }
            }
        }
        void ffWorkKeyUp(object sender, KeyEventArgs e)
        {
            double a = 0, b = 0, c = 0;
            string[] s1;
            // Values are recomputed from the box text after every key release. Exactly three ':'
            // fields are needed, otherwise the result is zero and "#Error#". A field that is not
            // numeric gives the same result.
            m_strText = m_HostTextbox.Text;
            // The final character is dropped as the hemisphere letter before the split. For
            // example, "12:30:00.0000S" gives 12, 30 and 0.0000, so the angle is −12.5.
            s1 = (m_strText.Length > 0) ? m_strText.Substring(0, m_strText.Length - 1).Split(new char[] { ':' }) : new string[0];
            if (s1.Length == 3)
            {
                try
                {
                    a = double.Parse(s1[0]);
                    b = double.Parse(s1[1]);
                    c = double.Parse(s1[2]);
                }
                catch (FormatException)
                {
                    a = 0;
                    b = 0;
                    c = 0;
                    m_strText = "#Error#";
                }
            }
            else
            {
                a = 0;
                b = 0;
                c = 0;
                m_strText = "#Error#";
            }
            f_latAngle = a + b / 60.0 + c / 3600.0;
            f_latRadian = f_latAngle / 180.0 * Math.PI;
            // On error, m_strText is "#Error#", whose last character is '#', so the zero values
            // stay positive. The box text itself is not changed here.
            if (m_strText.Substring(m_strText.Length - 1).Equals("S"))
            {
                f_latAngle = -f_latAngle;
                f_latRadian = -f_latRadian;
            }
        }
        public LatitudeInput()
        {
            f_latRadian = 0;
            f_latAngle = 0;
            m_strText = "#Error#";
        }
    }
}
