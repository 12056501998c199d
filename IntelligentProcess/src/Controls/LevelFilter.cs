/*
 * Edits a filter's method and intensity through two drop-down lists. Load copies the config's
 * values into the lists, each selection change writes its index back into the config, and OK sets
 * DialogResult so the caller can read FilterWay.
 */
using System;
using System.Windows.Forms;

namespace IntelligentProcess.Controls
{
    public partial class LevelFilter : Form
    {
        private FilterConfig filterConfig;  //过滤参数

        /// <summary>
        /// 过滤参数
        /// </summary>
        public FilterConfig FilterWay => filterConfig;


        /// <summary>
        /// 过滤参数设置窗口构造
        /// </summary>
        public LevelFilter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 以给定参数打开设置窗口（编辑其副本）
        /// </summary>
        public LevelFilter(FilterConfig filterConfig)
            : this()
        {
            this.filterConfig = filterConfig;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox box = sender as ComboBox;
            if (box == null)
            {
                return;
            }
            // Dispatches on the control names set in the designer.
            if (box.Name.Equals("comboBoxWay"))
            {
                // The list's item order must match the enum's numeric values, since the index is
                // cast straight to the enum.
                filterConfig.FilterMethod = (EnumFilterWay)((byte)comboBoxWay.SelectedIndex);
                return;
            }
            if (box.Name.Equals("comboBoxIntensity"))
            {
                filterConfig.FilterIntensity = comboBoxIntensity.SelectedIndex;
            }
        }

        /// <summary>
        /// 通过配置参数 加载组件外观
        /// </summary>
        private void LevelFilter_Load(object sender, EventArgs e)
        {
            // Setting SelectedIndex raises SelectedIndexChanged, which writes the same value back
            // into the config.
            comboBoxWay.SelectedIndex = (byte)filterConfig.FilterMethod;
            comboBoxIntensity.SelectedIndex = filterConfig.FilterIntensity;
        }


        private void buttonOK_Click(object sender, EventArgs e)
        {
            // On a modal dialog, setting DialogResult also closes it.
            this.DialogResult = DialogResult.OK;
        }


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
