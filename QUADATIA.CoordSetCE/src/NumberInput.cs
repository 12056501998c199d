/*
 * Keeps a double value and its source string in step with what the user types into a WinForms
 * TextBox. Regist stores the box, parses its current text through the strText setter and hooks
 * KeyPress and KeyUp, while UnRegist unhooks them. KeyPress filters each keystroke before it
 * reaches the box. KeyUp re-reads the finished text through strText, which validates it, sets the
 * number and writes the normalized text back. The Number setter works the other way, formatting a
 * value into the box.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 数值输入框
    /// 只允许输入浮点型，若输入非浮点型，则值为0
    /// </summary>
    public class NumberInput
    {
        private double dNumber = 0;

        /// <summary>
        /// 数值。设置时文本框自动显示为数值字符串。
        /// </summary>
        public double Number
        {
            get { return dNumber; }
            set
            {
                dNumber = value;
                // Formats with four decimals and rounds, so 3.14159 shows as "3.1416".
                strNumberOrg = dNumber.ToString("f4");
                if (this.hostTextbox != null)
                {
                    this.hostTextbox.Text = strNumberOrg;
                }
            }
        }

        private string strNumberOrg = "";

        /// <summary>
        /// 数值的原始字符串
        /// 输入时根据输入自动保存原始字符串，不合法时为空字符串，数值为0。
        /// </summary>
        public string strText
        {
            get { return strNumberOrg; }
            set
            {
                if (value != null)
                {
                    value = value.Trim();
                }
                // Whitespace-only input is trimmed to empty, so it gives an empty string and zero.
                if (value == null || value.Length == 0)
                {
                    strNumberOrg = "";
                    dNumber = 0;
                }
                else
                {
                    // Accepts an optional plus or minus sign, digits and at most one point.
                    Regex myReg = new Regex(@"^[+-]?\d*\.?\d*$");
                    // Text such as "1.2.3" or "12a" fails the pattern and resets to an empty
                    // string and zero.
                    if (!myReg.IsMatch(value))
                    {
                        strNumberOrg = "";
                        dNumber = 0;
                    }
                    else
                    {
                        strNumberOrg = value;
                        if (strNumberOrg == "")
                        {
                            dNumber = 0;
                        }
                        else
                        {
                            // Input such as "." or "+" passes the pattern but is not a number, so
                            // the value is zero.
                            double.TryParse(strNumberOrg, out dNumber);
                        }
                    }
                }

                // Writing back means the box shows the trimmed text, or is cleared when the input
                // is rejected.
                if (this.hostTextbox != null)
                {
                    this.hostTextbox.Text = strNumberOrg;
                }
            }
        }

        private TextBox hostTextbox = null;
        /// <summary>
        /// 绑定文本框控件
        /// </summary>
        /// <param name="hostTextbox"></param>
        public void Regist(TextBox hostTextbox)
        {
            this.hostTextbox = hostTextbox;
            // Routes the box's existing text through the setter so the number matches it from the
            // start.
            this.strText = this.hostTextbox.Text;
            IsNegtive = false;

            this.hostTextbox.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
            this.hostTextbox.KeyUp += new KeyEventHandler(this.OnKeyUp);
        }
        /// <summary>
        /// 解除绑定文本框控件
        /// </summary>
        public void UnRegist()
        {
            if (this.hostTextbox == null)
            {
                return;
            }
            // Removing a newly built delegate works because delegates compare equal by target and
            // method.
            this.hostTextbox.KeyPress -= new KeyPressEventHandler(this.OnKeyPress);
            this.hostTextbox.KeyUp -= new KeyEventHandler(this.OnKeyUp);
            this.hostTextbox = null;
        }

        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // A read-only box swallows every typed character.
            if (this.hostTextbox.ReadOnly)
            {
                e.Handled = true;
                return;
            }

            // Backspace and the Ctrl+V, Ctrl+X and Ctrl+C control characters pass through
            // unfiltered.
            if (e.KeyChar == 8 || e.KeyChar == 22 || e.KeyChar == 24 || e.KeyChar == 3)
            {
                return;
            }

            string str = this.hostTextbox.Text;
            // Checks the text before this key is applied; the flag is set when that text already
            // fits the pattern and holds a point.
            Regex regex = new Regex(@"^[-]?([0-9]*[.])?[0-9]*$");
            // For "12.5" the flag is set, so a second point is blocked. For "12" it stays clear,
            // so a point is accepted.
            if (!regex.IsMatch(str) || str.IndexOf('.') < 0)
            {
                IsNegtive = false;
            }
            else
            {
                IsNegtive = true;
            }

            char ch = '.';
            if (char.IsNumber(e.KeyChar))
            {
                return;
            }
            if (e.KeyChar == ch)
            {
                if (!IsNegtive)
                {
                    IsNegtive = true;
                    return;
                }
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '-')
            {
                // A minus is allowed only when the caret is at position zero.
                if (this.hostTextbox.SelectionStart > 0)
                {
                    e.Handled = true;
                }
                return;
            }
            // Every other character is dropped.
            if (e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Set by Regist and OnKeyPress, and read only in OnKeyPress. It marks whether the text
        /// already holds a point.
        /// </summary>
        private bool IsNegtive = false;

        /// <summary>
        /// 按键抬起时更新数值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Runs after each key release, so the number tracks the text. The setter also writes
            // the cleaned text back into the box.
            this.strText = this.hostTextbox.Text;
            if (string.IsNullOrEmpty(this.strText) || this.strText.Length <= 0)
            {
                this.dNumber = 0;
            }
            else
            {
                // A lone "-" fails to parse and leaves zero.
                double.TryParse(this.strText, out this.dNumber);
            }
        }

        
        public NumberInput()
        {
            // Sets only the string, so Number stays 0 while strText returns this value until
            // Regist or a setter replaces it.
            this.strNumberOrg = "5502";
        }
    }
}
