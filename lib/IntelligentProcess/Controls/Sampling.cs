using System;
using System.Windows.Forms;

namespace IntelligentProcess.Controls
{
    /// <summary>
    /// The sampling settings dialog (IntelligentForm's sampling button): the method (in EnumSampleWay's order)
    /// and its interval, on a copy of the setting.
    /// </summary>
    public class Sampling : Form
    {
        private SampleConfig config;
        private ComboBox comboBoxWay;
        private NumericUpDown numericInterval;

        public Sampling(SampleConfig sampleConfig)
        {
            config = sampleConfig;
            Text = "Sampling";
            comboBoxWay = SettingsLayout.AddCombo(this, 0, "Method", "By distance", "By time", "Marked points",
                "Shallowest in each interval", "Deepest in each interval", "Marked and manual points", "All points");
            numericInterval = new NumericUpDown { Minimum = 1, Maximum = 100000 };
            SettingsLayout.AddRow(this, 1, "Interval (m or s)", numericInterval);
            SettingsLayout.AddButtons(this, 2);
            comboBoxWay.SelectedIndex = (byte)config.SampleMethod;
            numericInterval.Value = Math.Max(1, Math.Min(100000, config.SampleIntensity));
        }

        /// <summary>The setting as edited.</summary>
        public SampleConfig sampleCfg
        {
            get
            {
                config.SampleMethod = (EnumSampleWay)(byte)comboBoxWay.SelectedIndex;
                config.SampleIntensity = (int)numericInterval.Value;
                return config;
            }
        }
    }
}
