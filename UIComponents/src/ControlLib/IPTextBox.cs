/*
 * Provides an IP address entry control built from four three-character text boxes with dot labels
 * between them. Key handlers on each box filter typing to digits and backspace, and move focus
 * between boxes: forward on a dot or a valid third digit, back on backspace in an empty box, and
 * sideways on arrow keys at the caret edges. IpAdressCheck tests a candidate value against the
 * 0–255 range for those handlers, while IsValid checks all four boxes at once. IPText joins the
 * boxes with dots or splits a string into them, and a text change in any box raises IPtextChanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace ControlLib
{
    public partial class IPTextBox : System.Windows.Forms.UserControl
    {
        #region public Variable
        public delegate void IPtextchangeHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised with the inner text box as sender whenever any of the four boxes changes text,
        /// including changes made by the IPText setter.
        /// </summary>
        public event IPtextchangeHandler IPtextChanged;
        #endregion


        #region public property

        /// <summary>
        /// The getter joins the four boxes with dots even when some are empty, so boxes "192",
        /// "168", "" and "1" give "192.168..1" and four empty boxes give "...".
        /// </summary>
        public string IPText
        {
            get
            {
                return IpTextBox1.Text + "." + IpTextBox2.Text + "." + IpTextBox3.Text + "." + IpTextBox4.Text;
            }
            set
            {
                // Null and empty both clear all four boxes.
                if (value == null)
                {
                    IpTextBox1.Text = "";
                    IpTextBox2.Text = "";
                    IpTextBox3.Text = "";
                    IpTextBox4.Text = "";
                }

                else if (value.ToString() == "")
                {

                    IpTextBox1.Text = "";
                    IpTextBox2.Text = "";
                    IpTextBox3.Text = "";
                    IpTextBox4.Text = "";

                }
                else
                {
                    // The count of 4 caps the pieces, so extra dots stay in the last piece:
                    // "1.2.3.4.5" puts "4.5" in the fourth box. Fewer pieces leave later boxes
                    // empty, so "10.0" fills only the first two. No range check is made here.
                    string[] res = value.ToString().Split(".".ToCharArray(), 4);

                    IpTextBox1.Text = res[0];
                    IpTextBox2.Text = res.Length > 1 ? res[1] : "";
                    IpTextBox3.Text = res.Length > 2 ? res[2] : "";
                    IpTextBox4.Text = res.Length > 3 ? res[3] : "";


                }
            }

        }
        #endregion
        #region constructor

        public IPTextBox()
        {

            this.InitializeComponent();
        }
        #endregion
        #region private function
        /// <summary>
        /// Copies the control's font to every inner box and dot label, replacing the fixed bold
        /// font the labels start with.
        /// </summary>
        private void IPTextBox_FontChanged(object sender, EventArgs e)
        {
            IpTextBox1.Font = this.Font;
            IpTextBox2.Font = this.Font;
            IpTextBox3.Font = this.Font;
            IpTextBox4.Font = this.Font;
            PointLabel2.Font = this.Font;
            PointLabel1.Font = this.Font;
            PointLabel3.Font = this.Font;
        }

        /// <summary>
        /// The inner boxes have TabStop off, so entering the control sends focus to the first box.
        /// </summary>
        private void IPTextBox_Enter(object sender, EventArgs e)
        {
            IpTextBox1.Focus();
        }

        /// <summary>
        /// Shared TextChanged handler for all four boxes; it forwards the event only when someone
        /// has subscribed.
        /// </summary>
        private void IpTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (IPtextChanged != null)
            {
                IPtextChanged(sender, e);
            }
        }

        /// <summary>
        /// Right arrow with the caret at the end of the text moves to the next box; the key itself
        /// is not marked handled.
        /// </summary>
        private void IpTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                if (IpTextBox1.SelectionStart == IpTextBox1.TextLength)
                {

                    IpTextBox2.Focus();
                }
            }

        }

        /// <summary>
        /// Left with the caret at position 0 goes to the previous box, and Right with the caret at
        /// the end goes to the next.
        /// </summary>
        private void IpTextBox2_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Left)
            {
                if (IpTextBox2.SelectionStart == 0)
                {

                    IpTextBox1.Focus();

                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (IpTextBox2.SelectionStart == IpTextBox2.TextLength)
                {

                    IpTextBox3.Focus();

                }

            }

        }

        private void IpTextBox3_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Left)
            {
                if (IpTextBox3.SelectionStart == 0)
                {

                    IpTextBox2.Focus();

                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (IpTextBox3.SelectionStart == IpTextBox3.TextLength)
                {

                    IpTextBox4.Focus();

                }

            }

        }

        private void IpTextBox4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (IpTextBox4.SelectionStart == 0)
                {
                    IpTextBox3.Focus();
                }
            }
        }

        /// <summary>
        /// Three cases: a dot, a digit or backspace, and anything else, which is suppressed. A dot
        /// is always suppressed, but if the box has text that is not wholly selected and passes the
        /// range check, focus moves to box 2 with its text selected so new typing replaces it.
        /// </summary>
        private void IpTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == ".")
            {
                if (IpTextBox1.Text != "" && IpTextBox1.Text.Length != IpTextBox1.SelectionLength)
                {
                    if (IpAdressCheck(IpTextBox1.Text))
                    {
                        IpTextBox2.Focus();
                        IpTextBox2.SelectAll();
                    }
                    else
                    {
                        IpTextBox1.SelectAll();
                    }
                }
                e.Handled = true;
            }
            else if (Char.IsDigit((char)e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                // A two-character box with a non-backspace key means this digit would be the
                // third: "19" plus "2" gives 192, which passes and moves to box 2, while "25" plus
                // "6" gives 256, which fails, so the key is dropped and the box text selected.
                if (IpTextBox1.SelectionLength != IpTextBox1.Text.Length && IpTextBox1.Text.Length == 2 && e.KeyChar != (char)Keys.Back)
                {
                    if (IpAdressCheck(IpTextBox1.Text + e.KeyChar.ToString()))
                    {
                        IpTextBox2.Focus();
                        IpTextBox2.SelectAll();
                    }
                    else
                    {
                        IpTextBox1.SelectAll();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        private void IpTextBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == ".")
            {
                if (IpTextBox2.Text != "" && IpTextBox2.Text.Length != IpTextBox2.SelectionLength)
                {
                    if (IpAdressCheck(IpTextBox1.Text))
                    {
                        IpTextBox3.Focus();
                        IpTextBox3.SelectAll();
                    }
                    else
                    {
                        IpTextBox2.SelectAll();
                    }
                }
                e.Handled = true;
            }
            else if (Char.IsDigit((char)e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                // An empty box also counts as wholly selected here, since both lengths are 0, so
                // backspace in an empty box jumps to the end of box 1.
                if (IpTextBox2.SelectionLength == IpTextBox2.Text.Length)
                {
                    if (IpTextBox2.Text.Length == 0 && e.KeyChar == (char)Keys.Back)
                    {
                        IpTextBox1.Focus();
                        IpTextBox1.SelectionStart = IpTextBox1.Text.Length;
                    }
                }
                else if (IpTextBox2.Text.Length == 2 && e.KeyChar != (char)Keys.Back)
                {
                    if (IpAdressCheck(IpTextBox2.Text + e.KeyChar.ToString()))
                    {
                        IpTextBox3.Focus();
                        IpTextBox3.SelectAll();
                    }
                    else
                    {
                        IpTextBox2.SelectAll();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        private void IpTextBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == ".")
            {
                if (IpTextBox3.Text != "" && IpTextBox3.Text.Length != IpTextBox3.SelectionLength)
                {
                    if (IpAdressCheck(IpTextBox1.Text))
                    {
                        IpTextBox4.Focus();
                        IpTextBox4.SelectAll();
                    }
                    else
                    {
                        IpTextBox3.SelectAll();
                    }
                }
                e.Handled = true;
            }
            else if (Char.IsDigit((char)e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                // Same pattern as box 2: backspace in an empty box returns to the end of box 2,
                // and a third digit is range-checked before focus moves to box 4.
                if (IpTextBox3.SelectionLength == IpTextBox3.Text.Length)
                {
                    if (IpTextBox3.Text.Length == 0 && e.KeyChar == (char)Keys.Back)
                    {
                        IpTextBox2.Focus();
                        IpTextBox2.SelectionStart = IpTextBox2.Text.Length;
                    }
                }
                else if (IpTextBox3.Text.Length == 2 && e.KeyChar != (char)Keys.Back)
                {
                    if (IpAdressCheck(IpTextBox3.Text + e.KeyChar.ToString()))
                    {
                        IpTextBox4.Focus();
                        IpTextBox4.SelectAll();
                    }
                    else
                    {
                        IpTextBox3.SelectAll();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The last box has no dot branch, so a dot falls through to the final else and is
        /// suppressed. A third digit is only range-checked, because there is no next box to move
        /// to.
        /// </summary>
        private void IpTextBox4_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit((char)e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                if (IpTextBox4.SelectionLength == IpTextBox4.TextLength)
                {
                    if (IpTextBox4.Text.Length == 0 && e.KeyChar == (char)Keys.Back)
                    {
                        IpTextBox3.Focus();
                        IpTextBox3.SelectionStart = IpTextBox3.Text.Length;
                    }
                }
                else if (IpTextBox4.Text.Length == 2 && e.KeyChar != (char)Keys.Back)
                {
                    if (!IpAdressCheck(IpTextBox4.Text + e.KeyChar.ToString()))
                    {
                        IpTextBox4.SelectAll();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion

        #region public function
        /// <summary>
        /// Parses each box in order and returns false at the first value outside 0–255. An empty or
        /// non-numeric box makes Int32.Parse throw, and the catch turns that into false, so boxes
        /// "10", "0", "" and "1" fail.
        /// </summary>
        public bool IsValid()
        {
            bool IsAddress;
            try
            {

                int Testresult = Int32.Parse(IpTextBox1.Text);

                if (Testresult < 0)
                {
                    return false;
                }
                else if (Testresult > 255)
                {
                    return false;
                }



                Testresult = Int32.Parse(IpTextBox2.Text);
                if (Testresult < 0)
                {
                    return false;
                }
                else if (Testresult > 255)
                {
                    return false;
                }

                Testresult = Int32.Parse(IpTextBox3.Text);
                if (Testresult < 0)
                {
                    return false;
                }
                else if (Testresult > 255)
                {
                    return false;
                }

                Testresult = Int32.Parse(IpTextBox4.Text);
                if (Testresult < 0)
                {
                    IsAddress = false;
                }
                else if (Testresult > 255)
                {
                    IsAddress = false;
                }
                else
                {
                    IsAddress = true;
                }



            }
            catch
            {
                IsAddress = false;

            }
            return IsAddress;
        }
        #endregion
        #region private function
        /// <summary>
        /// Parses strIn and returns true only for 0–255. An out-of-range value also shows a message
        /// box, while a string that fails to parse, such as an empty one, returns false with no
        /// message.
        /// </summary>
        private bool IpAdressCheck(string strIn)
        {
            bool m_Status;
            try
            {

                int iReturn = Int32.Parse(strIn);

                if (iReturn < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Error", "The value you entered needs to be between 0-255.");

                    m_Status = false;

                }
                else if (iReturn > 255)
                {
                    System.Windows.Forms.MessageBox.Show("Error", "The value you entered needs to be between 0-255.");
                    m_Status = false;
                }

                else
                {
                    m_Status = true;
                }
            }
            catch
            {
                m_Status = false;
            }

            return m_Status;
        }

        #endregion

    }
}
