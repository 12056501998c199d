/*
 * A modal dialog edits a sounder driver's user-defined parsing parameters. The constructor only
 * stores the passed object and applies theme colours; the Load event then fills every combo box
 * and field from it. The selection-changed handlers show or hide the custom header and tail text
 * boxes and enable the parameter groups for the chosen sounder type. On OK, GetParams builds a new
 * parameter object from the controls, which replaces the stored one and is exposed through
 * UserParams. Cancel leaves the passed object in place.
 */
using System;
using System.Text;
using HCollector.Controls;
using HCollector.DataSturct;
using System.Windows.Forms;
using DeviceDriver;

namespace DeviceConnect
{
    public partial class SounderMoreForm : SkinForm
    {
        public SounderMoreForm(DeviceDriver.SounderDriver.UserDefinedParams pam)
        {
            InitializeComponent();
            _UserParams = pam;
            this.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            // Enumerating this.Controls visits only direct children, so the two group boxes'
            // contents are themed separately below.
            foreach (Control i in this.Controls)
            {
                i.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                if (i is Button)
                {
                    i.BackColor = HiMaxSys.themestyle.Button_backcolor;
                    continue;
                }
                i.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            }

            groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox2.ForeColor = HiMaxSys.themestyle.Text_forecolor;

            foreach (Control i in groupBox1.Controls)
            {
                i.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                i.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            }
            foreach (Control i in groupBox2.Controls)
            {
                i.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                i.BackColor = HiMaxSys.themestyle.FormBackgroundcolor;
            }
        }

        /// <summary>
        /// Holds the caller's object until OK swaps in a freshly built one. Any field GetParams
        /// does not set therefore comes from a new UserDefinedParams, not from the original.
        /// </summary>
        DeviceDriver.SounderDriver.UserDefinedParams _UserParams;
		
		/// <summary>
		/// 用户自定义属性
		/// </summary>
        public DeviceDriver.SounderDriver.UserDefinedParams UserParams
        {
            get
            {
                return _UserParams;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            LoadParams(_UserParams);
        }
     
        private void skinButton1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        bool closeFlash = false;
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            closeFlash = checkBox1.Checked;
        }

        private void skinButton2_Click(object sender, EventArgs e)
        {
            _UserParams = GetParams();
            this.DialogResult = DialogResult.OK;
        }

        private static readonly string[] _flaghead = { "HI800", "HIY1", "HIY1-GS", "HIF1", "HIF3" };                    //固定数据

        /// <summary>
        /// The module name box is always filled from a resource string, not from e.Name. Setting
        /// each combo's SelectedIndex raises its change handler, which already shows or hides the
        /// matching custom text box and group boxes.
        /// </summary>
        private void LoadParams(DeviceDriver.SounderDriver.UserDefinedParams e)
        {
            txt模块名.Text = Properties.Resources.SounderMoreForm_LoadParams_;                                                   //模块名
            LoadDataHead(e);
            LoadDataEnd(e);
            LoadSounderType(e);
            LoadSpeedUnit(e);
            LoadErrorParams(e);
        }

        /// <summary>
        /// A null header selects the first preset. Otherwise the bytes are decoded as ASCII and
        /// matched against the item texts. For example, the bytes of "HIY1" select index 1, while
        /// an unknown or empty header selects the custom item.
        /// </summary>
        private void LoadDataHead(DeviceDriver.SounderDriver.UserDefinedParams e)
        {
            #region 数据头
            foreach (string head in _flaghead)
            {
                cmbflag.Items.Add(head);
            }
            cmbflag.Items.Add(Properties.Resources.SounderMoreForm_LoadParams_自定义);          //自定义

            if (e._dataHead == null)
            {
                cmbflag.SelectedIndex = 0;
                return;
            }

            string strText = "";
            if (e._dataHead.Length != 0)
            {
                strText = System.Text.Encoding.ASCII.GetString(e._dataHead);
            }

            int index = cmbflag.Items.IndexOf(strText);           
            if (index == -1)
            {
                // The custom item is selected before textBox2 is filled, so its change handler has
                // already enabled and shown textBox2.
                cmbflag.SelectedIndex = cmbflag.Items.Count - 1;
                textBox2.Text = strText;    //自定义数据头
            }
            else
            {
                cmbflag.SelectedIndex = index;
            }
            #endregion
        }

        /// <summary>
        /// Maps the stored tail to a combo index: null or {0x0D,0x0A} gives 0, {0x0D} gives 1 and
        /// {0x0A} gives 2. Anything else selects the custom item; for example {0x45,0x44} shows
        /// "ED" in textBox3, and an empty array leaves that box blank.
        /// </summary>
        private void LoadDataEnd(DeviceDriver.SounderDriver.UserDefinedParams e)
        {
            //数据结尾
            cmbEnd.Items.Add(Properties.Resources.SounderMoreForm_DataEnd_CRLF);
            cmbEnd.Items.Add(Properties.Resources.SounderMoreForm_DataEnd_CR);
            cmbEnd.Items.Add(Properties.Resources.SounderMoreForm_DataEnd_LF);
            cmbEnd.Items.Add(Properties.Resources.SounderMoreForm_LoadParams_自定义);    //自定义

            if (e._dataEnd == null)
            {
                cmbEnd.SelectedIndex = 0;
            }
            else if (Check(e._dataEnd, new byte[] { 0x0D, 0x0A }))
            {
                cmbEnd.SelectedIndex = 0;
            }
            else if (Check(e._dataEnd, new byte[] { 0x0D }))
            {
                cmbEnd.SelectedIndex = 1;
            }
            else if (Check(e._dataEnd, new byte[] { 0x0A }))
            {
                cmbEnd.SelectedIndex = 2;
            }
            else
            {
                cmbEnd.SelectedIndex = cmbEnd.Items.Count - 1;
                if (e._dataEnd.Length != 0)
                {
                    textBox3.Text = System.Text.Encoding.ASCII.GetString(e._dataEnd);        //自定义数据尾
                }
            }
        }

        private void LoadSounderType(DeviceDriver.SounderDriver.UserDefinedParams e)
        {
            #region 声纳型号
            cmdFlag.Items.Add(Properties.Resources.SounderMoreForm_SounderType_High);
            cmdFlag.Items.Add(Properties.Resources.SounderMoreForm_SounderType_Low);
            cmdFlag.Items.Add(Properties.Resources.SounderMoreForm_SounderType_Dual);
            // The stored type is one-based while the combo index is zero-based, so type 1 selects
            // the first entry and 3 the last. A type of 0 gives -1, which clears the selection,
            // and the check below then falls back to the first entry.
            cmdFlag.SelectedIndex = (int)e._dataType - 1;
            if (cmdFlag.SelectedIndex < 0)
            {
                cmdFlag.SelectedIndex = 0;
            }
            #endregion
        }

        private void LoadSpeedUnit(DeviceDriver.SounderDriver.UserDefinedParams e)
        {
            #region 速度单位
            cmdSpeedDW.Items.Add(Properties.Resources.SounderMoreForm_SpeedUnit_0);
            cmdSpeedDW.Items.Add(Properties.Resources.SounderMoreForm_SpeedUnit_1);
            cmdSpeedDW.Items.Add(Properties.Resources.SounderMoreForm_SpeedUnit_2);
            // The unit byte is used directly as the index of the three unit entries, and GetParams
            // writes the index back unchanged.
            cmdSpeedDW.SelectedIndex = e._dataUnit;
            #endregion
        }

        private void LoadErrorParams(DeviceDriver.SounderDriver.UserDefinedParams e)
        {
            #region 异常数据
            // 255 marks "no error character" and maps to an empty box. Any other byte is shown as
            // a single character, e.g. 69 shows "E".
            if (e._lowError == 255)
            {
                txtLErr.Text = "";
            }
            else
            {
                txtLErr.Text = ((char)e._lowError).ToString();
            }

            if (e._highError == 255)
            {
                txtGErr.Text = "";
            }
            else
            {
                txtGErr.Text = ((char)(e._highError)).ToString();
            }
            #endregion
            #region 数据列顺序列号
            // Each column index is narrowed to byte before it is assigned to the spinner.
            nudHP.Value = (byte)e._indexHighLenth;
            nudHB.Value = (byte)e._indexHighBegin;
            nudHE.Value = (byte)e._indexHighError;

            nudLP.Value = (byte)e._indexLowLenth;
            nudLB.Value = (byte)e._indexLowBegin;
            nudLE.Value = (byte)e._indexLowError;
            #endregion
        }

        private DeviceDriver.SounderDriver.UserDefinedParams GetParams()
        {
            DeviceDriver.SounderDriver.UserDefinedParams p = new DeviceDriver.SounderDriver.UserDefinedParams();
            p.Name = txt模块名.Text;                                //模块名
            p._dataUnit = (byte)cmdSpeedDW.SelectedIndex;           //速度单位
            #region 声纳型号
            // Adding one reverses the minus one applied in LoadSounderType.
            p._dataType = (HCollector.DataSturct.SounderInfo.SounderDataType)(cmdFlag.SelectedIndex + 1); 
            #endregion
            #region 异常数据
            // Only the first character is kept, encoded as ASCII; a non-ASCII character becomes
            // '?'. An empty box stores the 255 sentinel that LoadErrorParams turns back into an
            // empty box.
            if (txtLErr.Text != "")
            {
                p._lowError = ((byte[])System.Text.Encoding.ASCII.GetBytes(this.txtLErr.Text))[0];
            }
            else
            {
                p._lowError = 255;
            }

            if (txtGErr.Text != "")
            {
                p._highError = ((byte[])System.Text.Encoding.ASCII.GetBytes(this.txtGErr.Text))[0];
            }
            else
            {
                p._highError = 255;                
            }
            #endregion
            #region 数据头
            // textBox2.Enabled is true only while the custom header item is selected (set by
            // cmbflag_SelectedIndexChanged). A blank custom header yields an empty array, which
            // LoadDataHead reads back as custom with empty text.
            if (textBox2.Enabled)                                                   //自定义
            {
                p._dataHead = (byte[])System.Text.Encoding.ASCII.GetBytes(this.textBox2.Text);
            }
            else
            {
                p._dataHead = (byte[])System.Text.Encoding.ASCII.GetBytes((string)cmbflag.SelectedItem);
            }
            #endregion
            #region 数据结尾
            // Mirrors LoadDataEnd: the enabled textBox3 means custom, and indexes 0, 1 and 2 give
            // CR LF, CR and LF.
            if (textBox3.Enabled)                                                   //自定义
            {
                p._dataEnd = (byte[])System.Text.Encoding.ASCII.GetBytes(this.textBox3.Text);
            }
            else if (cmbEnd.SelectedIndex == 0)                                    //0D 0A
            {
                p._dataEnd = new byte[] { 0x0D, 0x0A };
            }
            else if (cmbEnd.SelectedIndex == 1)                                   //0D
            {
                p._dataEnd = new byte[] { 0x0D};
            }
            else if (cmbEnd.SelectedIndex == 2)                                   //0A
            {
                p._dataEnd = new byte[] { 0x0A };
            }
            #endregion
            #region 数据排列顺序
            // The spinner decimals are narrowed to byte, matching the byte values LoadErrorParams
            // put in.
            p._indexHighLenth = (byte)nudHP.Value;
            p._indexHighBegin = (byte)nudHB.Value;
            p._indexHighError = (byte)nudHE.Value;
            p._indexLowLenth = (byte)nudLP.Value;
            p._indexLowBegin = (byte)nudLB.Value;
            p._indexLowError = (byte)nudLE.Value;
            #endregion

            return p;
        }
		
        /// <summary>
        /// Arrays are equal when their lengths match and every byte matches in order. For example,
        /// {0x0D} against {0x0D,0x0A} fails on length before any byte is compared. Callers check a
        /// for null first.
        /// </summary>
        private bool Check(byte[] a, byte[] b)
        {
            if (a.Length == b.Length)
            {
                for (int i = 0; i < a.Length; i++)
                {
                    if (a[i] != b[i])
                    {
                        return false;
                    }
                }
                return true;
            }                
            return false;
        }

        private void cmdFlag_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 enables only groupBox2, index 1 only groupBox1, and index 2 both. GetParams
            // still reads the spinners of a disabled group.
            switch (cmdFlag.SelectedIndex)
            {
                case 0:
                    groupBox2.Enabled = true;
                    groupBox1.Enabled = false;
                    break;
                case 1:
                    groupBox2.Enabled = false;
                    groupBox1.Enabled = true;
                    break;
                case 2:
                    groupBox2.Enabled = true;
                    groupBox1.Enabled = true;
                    break;
            }
        }

        private void cmbflag_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The last item is the custom entry. Leaving it disables and clears textBox2, and
            // GetParams takes that disabled state to mean a preset header.
            if (cmbflag.SelectedIndex == cmbflag.Items.Count - 1)      //自定义项
            {
                textBox2.Enabled = true;
                textBox2.Visible = true;
            }
            else
            {
                textBox2.Enabled = false;
                textBox2.Visible = false;
                textBox2.Text = "";
            }
        }

        private void cmbEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // As for the header: only the last item enables textBox3. Any other choice clears it,
            // so GetParams uses the fixed tail bytes.
            if (cmbEnd.SelectedIndex == cmbEnd.Items.Count - 1)     //自定义项
            {
                textBox3.Enabled = true;
                textBox3.Visible = true;
            }
            else
            {
                textBox3.Enabled = false;
                textBox3.Visible = false;
                textBox3.Text = "";
            }
        }
    }
}
