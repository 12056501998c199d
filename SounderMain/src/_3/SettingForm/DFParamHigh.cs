using System;
using System.Windows.Forms;
using QUADATIA.TalsaTec.SounderCollection;
using SounderCollection._1.Controls.NewLabel;

namespace SounderMain._3.SettingForm
{
    /// <summary>
    /// 高频发射功率与量程的设置窗口
    /// </summary>
    public partial class DFParamHigh : Form
    {
        #region 成员变量
        /// <summary>
        /// 定频法基本参数
        /// </summary>
        DFParams pParams;
        #endregion

        #region 用户方法
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="highParam">定频法基本参数</param>
        public DFParamHigh(DFParams highParam)
        {
            InitializeComponent();

            //基本参数
            pParams = highParam;

            //订阅基础参数改变事件
            pParams.ParamChange += new DFParams.ParamChangeEventHandler(AllParam_ParamChange);

            // Runs after subscribing, so the panel starts from the current parameters rather than
            // the designer defaults.
            OnParamChange();
        }

        /// <summary>
        /// 基础参数改变时修改相应的电控
        /// </summary>
        /// <param name="e">定频法基本参数实体的字节数组</param>
        private void AllParam_ParamChange(byte[] e)
        {
            double h, w;

            // 修改依托值
            if (pParams.IsAutoPowerH)
            {
                w = pParams.PowerH;
                // Writing only on a difference avoids raising the label's ValueChanged again,
                // which would write back to the same parameter set.
                if (labelRPTI.Value != w)
                    labelRPTI.Value = w;
            }
            if (pParams.IsAutoRange)
            {
                // Range is shown in tenths, e.g. a stored 150 appears as 15.0; the check skips a
                // write when the shown value already matches.
                h = pParams.Range / 10.0;
                if (labelPI.Value != h)
                    labelPI.Value = h;
            }
        }
        #endregion

        #region Event Method
        /// <summary>
        /// 根据基础参数设置电控的自动复选状态与依托值
        /// </summary>
        private void OnParamChange()
        {
            labelRPTI.IsAuto = pParams.IsAutoPowerH;
            labelRPTI.Value = pParams.PowerH;
            labelPI.IsAuto = pParams.IsAutoRange;
            labelPI.Value = pParams.Range / 10.0;
        }
        #endregion

        #region OnValueChanged
        /// <summary>
        /// 发射功率自动复选状态或依托值发生改变时，修改高频功率参数
        /// </summary>
        private void labelRPTI_ValueChanged()
        {
            pParams.IsAutoPowerH = labelRPTI.IsAuto;
            // The cast truncates toward zero, so a fractional power such as 3.9 is stored as 3.
            pParams.PowerH = (int)labelRPTI.Value;
        }

        private void labelRPTI_ValueChanged2()
        {
            
            
        }

        /// <summary>
        /// 量程自动复选状态或依托值发生改变时，修改量程参数
        /// </summary>
        private void labelPI_ValueChanged()
        {
            pParams.IsAutoRange = labelPI.IsAuto;
            // The panel shows range divided by ten; the value is multiplied back and rounded
            // before the cast, so a shown 12.7 is stored as 127.
            pParams.Range = (int)Math.Round(labelPI.Value * 10);
        }

        #endregion
    }
}
