using System.Windows.Forms;
using IntelligentProcess.DataStruct;

namespace IntelligentProcess.Controls
{
    /// <summary>
    /// The fix quality dialog (IntelligentForm's GNSS button): the soundings a file keeps, listed in EnumGNSS's
    /// value order, on a copy of the setting.
    /// </summary>
    public class GNSSFilter : Form
    {
        private GNSSConfig config;
        private ComboBox comboBoxState;

        public GNSSFilter(GNSSConfig gnssConfig)
        {
            config = gnssConfig;
            Text = "GNSS filter";
            comboBoxState = SettingsLayout.AddCombo(this, 0, "Keep soundings with", "RTK fixed solution",
                "Differential or better", "RTK float solution", "Any fix");
            SettingsLayout.AddButtons(this, 1);
            comboBoxState.SelectedIndex = (byte)config.GNSSState;
        }

        /// <summary>The setting as edited.</summary>
        public GNSSConfig GNSSFilterWay
        {
            get
            {
                config.GNSSState = (EnumGNSS)(byte)comboBoxState.SelectedIndex;
                return config;
            }
        }
    }
}
