/*
 * A dialog for choosing up to two SBAS satellites. The caller sets PRN before showing it. OnLoad
 * checks the list rows whose text matches either stored entry. OK writes the chosen entries back
 * into that same array and returns DialogResult.OK. Cancel closes the dialog without touching the
 * array.
 */
using System;
using System.Windows.Forms;

namespace ComDebug
{
    /// <summary>
    /// SBAS卫星设置窗口
    /// </summary>
    public partial class FrmSbasSetting : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// 打开接收SBAS的PRN数组，默认为空字符串
        /// </summary>
        private string[] _prn = new string[] { string.Empty, string.Empty };

        /// <summary>
        /// 打开接收SBAS的PRN数组
        /// </summary>
        public string[] PRN
        {
            get { return _prn; }
            set { _prn = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSbasSetting()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 窗口加载函数
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnLoad(EventArgs e)
        {
            // Selecting option 0 fires CbxWAAS_SelectedIndexChanged, which shows the list before
            // rows are checked.
            this.cbxWAAS.SelectedIndex = 0;

            // Each row is cleared first, then checked if its text equals either stored entry, so
            // at most the matching rows end up checked.
            for (int n = 0; (n < this.lvSbasSat.Items.Count); n++)
            {
                this.lvSbasSat.Items[n].Checked = false;
                if (this.lvSbasSat.Items[n].Text == _prn[0]) this.lvSbasSat.Items[n].Checked = true;
                if (this.lvSbasSat.Items[n].Text == _prn[1]) this.lvSbasSat.Items[n].Checked = true;
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// 确定按钮触发函数
        /// </summary>
        /// <param name="sender">事件触发对象</param>
        /// <param name="e">事件参数</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.cbxWAAS.SelectedIndex == 0)
            {
                // With more than two rows checked, a message is shown, the dialog stays open and
                // _prn is left unchanged.
                if (this.lvSbasSat.CheckedItems.Count > 2)
                {
                    MessageBox.Show(Properties.Resources.kScriptCheck);
                    return;
                }

                // Both slots are reset so a slot the loop below does not reach ends empty; one
                // checked row "X" gives {"X", ""}.
                if (this.lvSbasSat.CheckedItems.Count < 2)
                {
                    _prn[0] = string.Empty;
                    _prn[1] = string.Empty;
                }

                for (int n = 0; (n < this.lvSbasSat.CheckedItems.Count); n++)
                {
                    // The array's elements are written in place, so an array handed in through PRN
                    // sees the new values.
                    _prn[n] = this.lvSbasSat.CheckedItems[n].SubItems[0].Text;
                }
            }
            else if (this.cbxWAAS.SelectedIndex == 1)
            {
                // Option 1 ignores the list and stores this fixed pair.
                _prn[0] = "1";
                _prn[1] = "10";
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 取消按钮触发函数
        /// </summary>
        /// <param name="sender">事件触发对象</param>
        /// <param name="e">事件参数</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 选中状态改变触发函数
        /// </summary>
        /// <param name="sender">事件触发对象</param>
        /// <param name="e">事件参数</param>
        private void CbxWAAS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The satellite list is shown only for option 0, the one where OK reads checked rows.
            if (this.cbxWAAS.SelectedIndex == 0)
            {
                this.lvSbasSat.Visible = true;
            }
            else
            {
                this.lvSbasSat.Visible = false;
            }
        }
    }
}
