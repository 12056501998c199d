using System.Windows.Forms;
using IntelligentProcess.DataStruct;

namespace IntelligentProcess.Controls
{
    /// <summary>
    /// The result output dialog (IntelligentForm's output button): which depths and which export format, whether
    /// all lines go into one file, and the export folder (empty: the project's result folder).
    /// </summary>
    public class ResOutputForm : Form
    {
        /// <summary>The export folder chosen last; shared by every batch window.</summary>
        public static string selectedPath = "";

        private ResoutputConfig config;
        private ComboBox comboBoxData;
        private ComboBox comboBoxFile;
        private CheckBox checkBoxCombine;
        private TextBox textBoxPath;

        public ResOutputForm(ResoutputConfig resoutputConfig)
        {
            config = resoutputConfig;
            Text = "Result output";
            comboBoxData = SettingsLayout.AddCombo(this, 0, "Depths", "High frequency", "Low frequency");
            comboBoxFile = SettingsLayout.AddCombo(this, 1, "Format", "DAT", "XYZ", "EPS1", "EPS2", "ENC1", "ENC2", "DXF");
            checkBoxCombine = new CheckBox { Text = "All lines in one file", Checked = true, AutoSize = true };
            SettingsLayout.AddRow(this, 2, "", checkBoxCombine);
            textBoxPath = new TextBox { Text = selectedPath, Width = 150 };
            Button buttonPath = new Button { Text = "...", Width = 30, Left = 150 };
            buttonPath.Click += (s, e) =>
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                        textBoxPath.Text = dialog.SelectedPath;
                }
            };
            Panel pathPanel = new Panel { Height = 26, Width = 185 };
            pathPanel.Controls.Add(textBoxPath);
            pathPanel.Controls.Add(buttonPath);
            SettingsLayout.AddRow(this, 3, "Folder", pathPanel);
            SettingsLayout.AddButtons(this, 4);
            comboBoxData.SelectedIndex = (byte)config.ResultData;
            comboBoxFile.SelectedIndex = (byte)config.Resputefile;
            FormClosed += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                    selectedPath = textBoxPath.Text;
            };
        }

        /// <summary>Whether all lines are exported into one file.</summary>
        public bool Combine => checkBoxCombine.Checked;

        /// <summary>The setting as edited.</summary>
        public ResoutputConfig Resoutputcfg
        {
            get
            {
                config.ResultData = (EnumResoutputData)(byte)comboBoxData.SelectedIndex;
                config.Resputefile = (EnumResoutputFile)(byte)comboBoxFile.SelectedIndex;
                return config;
            }
        }
    }
}
