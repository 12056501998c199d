using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataProcess;
using IntelligentProcess;
using IntelligentProcess.Controls;
using Parts.Tests.DataProcess;
using Parts.Tests.UIComponents;
using SCollector.FunctionClass;
using Xunit;
using static Parts.Tests.Survey.MapWindow;
using static Parts.Tests.TideCorrect.TideHelpers;

namespace Parts.Tests.IntelligentProcess
{
    public class BatchWindowTests
    {
        /// <summary>
        /// Opens the batch window from the sampling window's button, runs the action on it and closes it; what the
        /// action throws is thrown once the window is closed.
        /// </summary>
        private static void Batch(ProcessWindow window, Action<IntelligentForm> act)
        {
            Exception failed = null;
            When<IntelligentForm>(form =>
            {
                try { act(form); }
                catch (Exception e) { failed = e; }
                finally { form.Close(); }
            });
            window.Control<ToolStripButton>(window.Sampling, "sampleButton").PerformClick();
            if (failed != null)
                throw new Exception("in the batch window", failed);
        }

        [Fact]
        public void BatchSamplesEverySurveyFileWritesResultsAndExportsThemWithTheSavedSettings()
        {
            using (var window = new ProcessWindow())
            {
                // The project (P7/P7.hmx) keeps its survey files in 测量数据 and its results in 成果.
                string project = window.Project.Folder.File("P7");
                Directory.CreateDirectory(Path.Combine(project, "测量数据"));
                Directory.CreateDirectory(Path.Combine(project, "成果"));
                SurveyData.Write(Path.Combine(project, "测量数据", "A.sda"), 20);
                SurveyData.Write(Path.Combine(project, "测量数据", "B.sda"), 12);
                window.Open();

                // Sampling every 5 s, set through its dialog, is kept in the settings file.
                Batch(window, form =>
                {
                    When<Sampling>(dialog =>
                    {
                        Field<ComboBox>(dialog, "comboBoxWay").SelectedIndex = 1;
                        Field<NumericUpDown>(dialog, "numericInterval").Value = 5;
                        dialog.DialogResult = DialogResult.OK;
                    });
                    Field<Button>(form, "btnSampleCfg").PerformClick();
                });
                string settings = File.ReadAllText(Path.Combine(project, "IntelligentConfig.xml"));
                Assert.Contains("SampleMethod=\"TimeSample\" SampleIntensity=\"5\"", settings);

                // A second opening reads them back and processes every file with them.
                string export = Path.Combine(project, "成果", "处理数据");
                Batch(window, form =>
                {
                    Assert.Equal(EnumSampleWay.TimeSample, Field<IntelligentCfg>(form, "intellCfg").Sample.SampleMethod);
                    Button ok = Field<Button>(form, "btnOK");
                    ok.PerformClick();
                    // While the run goes on the button can't start a second one; it comes back when the run ends.
                    Assert.False(ok.Enabled);
                    Assert.True(UiDriver.WaitFor(() => File.Exists(export), 30000));
                    Assert.True(UiDriver.WaitFor(() => ok.Enabled, 30000));
                });

                ResFileInfo a = ProjectMapFileEx.ReadResFile(Path.Combine(project, "成果", "A_5.res"));
                Assert.Equal(new[] { 1, 6, 11, 16 }, a.Points.Select(p => p.Code));
                Assert.Equal(new[] { 10.0, 10, 10, 10 }, a.Points.Select(p => p.OrgData.OriginSampleH));
                Assert.Equal(3, ProjectMapFileEx.ReadResFile(Path.Combine(project, "成果", "B_5.res")).Points.Length);
                Assert.Equal(7, File.ReadAllLines(export).Count(line => line.Trim().Length > 0));
            }
        }
    

        [Fact]
        public void SettingsDialogsEditCopiesThatOkKeepsInTheSettingsFile()
        {
            using (var window = new ProcessWindow())
            {
                string file = window.Project.Folder.File("P7/IntelligentConfig.xml");
                window.Open();
                Batch(window, form =>
                {
                    When<WaterFilter>(dialog =>
                    {
                        Field<ComboBox>(dialog, "comboBoxWay").SelectedIndex = 1;
                        Field<ComboBox>(dialog, "comboBoxIntensity").SelectedIndex = 2;
                        dialog.DialogResult = DialogResult.OK;
                    });
                    Field<Button>(form, "btnClear").PerformClick();
                    When<LevelFilter>(dialog =>
                    {
                        Field<ComboBox>(dialog, "comboBoxWay").SelectedIndex = 2;
                        Field<ComboBox>(dialog, "comboBoxIntensity").SelectedIndex = 3;
                        dialog.DialogResult = DialogResult.OK;
                    }, dialog => !(dialog is WaterFilter));
                    Field<Button>(form, "btnHeightCfg").PerformClick();
                    When<GNSSFilter>(dialog =>
                    {
                        Field<ComboBox>(dialog, "comboBoxState").SelectedIndex = 1;
                        dialog.DialogResult = DialogResult.OK;
                    });
                    Field<Button>(form, "btnGNSSCfg").PerformClick();
                    When<ResOutputForm>(dialog =>
                    {
                        Field<ComboBox>(dialog, "comboBoxData").SelectedIndex = 1;
                        Field<ComboBox>(dialog, "comboBoxFile").SelectedIndex = 1;
                        dialog.DialogResult = DialogResult.OK;
                    });
                    Field<Button>(form, "btnOutputCfg").PerformClick();
                    // Cancel leaves the setting as it was.
                    When<GNSSFilter>(dialog =>
                    {
                        Field<ComboBox>(dialog, "comboBoxState").SelectedIndex = 3;
                        dialog.DialogResult = DialogResult.Cancel;
                    });
                    Field<Button>(form, "btnGNSSCfg").PerformClick();
                });
                string settings = File.ReadAllText(file);
                Assert.Contains("<WFilter FilterMethod=\"WeightAverage\" FilterIntensity=\"2\" />", settings);
                Assert.Contains("<HFilter FilterMethod=\"Statistics\" FilterIntensity=\"3\" />", settings);
                Assert.Contains("<Resoutput ResultData=\"DataLow\" Resputefile=\"HYPACK\" />", settings);
                Assert.Contains("<GNSSFilter GNSSFilter=\"Difference\" />", settings);
            }
        }
}
}
