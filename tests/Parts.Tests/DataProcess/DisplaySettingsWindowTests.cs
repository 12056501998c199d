using System.IO;
using System.Linq;
using System.Windows.Forms;
using Collector;
using ControlLib;
using DataProcess;
using HCollector.DataSturct;
using Parts.Tests.UIComponents;
using SCollector.FunctionClass;
using Xunit;
using static Parts.Tests.Survey.MapWindow;
using static Parts.Tests.TideCorrect.TideHelpers;

namespace Parts.Tests.DataProcess
{
    public class DisplaySettingsWindowTests
    {
        [Fact]
        public void DisplaySettingsOfTheSettingsWindowReachTheChart()
        {
            using (var window = new ProcessWindow())
            {
                string data = window.Project.Folder.File("P7/Data");
                Directory.CreateDirectory(data);
                SurveyData.Write(Path.Combine(data, "A.svy"), 20);
                window.Open();
                ChartWindowForm chart = window.Chart;
                Assert.True(UiDriver.WaitFor(() => chart.surveyLineLayer != null));

                // Another colour mode of the record display settings reaches the chart's line layer.
                RecordColorMode before = chart.surveyLineLayer.CurrentDisplayParams.ColorMode;
                When<global::SingleSurvey.Controls.DisplayParamForm>(display =>
                {
                    ComboBox modes = Field<ComboBox>(display, "cb_RecordColorProperty");
                    modes.SelectedItem = modes.Items.Cast<ComboxItem>().First(i => (RecordColorMode)i.Data != before);
                    display.Close();
                });
                window.Control<Button>(window.Settings, "btnDisplayParam").PerformClick();
                Assert.NotEqual(before, chart.surveyLineLayer.CurrentDisplayParams.ColorMode);
                Assert.Equal(HiMaxSys.CurrentDisplayConfig.RecordParam.ColorMode, chart.surveyLineLayer.CurrentDisplayParams.ColorMode);
            }
        }

        [Fact]
        public void DepthsOfTheGradientEditorReachTheChart()
        {
            using (var window = new ProcessWindow())
            {
                window.Open();
                ChartWindowForm chart = window.Chart;
                Assert.True(UiDriver.WaitFor(() => chart.surveyLineLayer != null));

                // The gradient editor shows in the colour panel; its max depth is handed on to the chart's line layer.
                double max = chart.surveyLineLayer.CurrentDisplayParams.MaxDepth + 25;
                When<global::SingleSurvey.Controls.DisplayParamForm>(display =>
                {
                    ComboBox modes = Field<ComboBox>(display, "cb_RecordColorProperty");
                    modes.SelectedItem = modes.Items.Cast<ComboxItem>().First(i => (RecordColorMode)i.Data == RecordColorMode.GradientColor);
                    var editor = Field<Panel>(display, "panel_Color").Controls.OfType<global::SingleSurvey.Controls.GradientColor>().Single();
                    Field<NumericUpDown>(editor, "NGhjs").Value = (decimal)max;
                    display.Close();
                });
                window.Control<Button>(window.Settings, "btnDisplayParam").PerformClick();
                Assert.Equal(RecordColorMode.GradientColor, chart.surveyLineLayer.CurrentDisplayParams.ColorMode);
                Assert.Equal(max, chart.surveyLineLayer.CurrentDisplayParams.MaxDepth);
            }
        }

        [Fact]
        public void RangesOfTheColourTableReachTheChart()
        {
            using (var window = new ProcessWindow())
            {
                window.Open();
                ChartWindowForm chart = window.Chart;
                Assert.True(UiDriver.WaitFor(() => chart.surveyLineLayer != null));

                // A range typed into the colour table is handed on; text that is no number puts the last value back.
                object shown = null;
                When<global::SingleSurvey.Controls.DisplayParamForm>(display =>
                {
                    ComboBox modes = Field<ComboBox>(display, "cb_RecordColorProperty");
                    modes.SelectedItem = modes.Items.Cast<ComboxItem>().First(i => (RecordColorMode)i.Data == RecordColorMode.ColorTable);
                    var editor = Field<Panel>(display, "panel_Color").Controls.OfType<global::SingleSurvey.Controls.ColorTableFrm>().Single();
                    DataGridView grid = Field<DataGridView>(editor, "dgvTable");
                    DataGridViewRow row = grid.Rows[grid.Rows.Add()];
                    foreach (var edit in new[] { new { Column = 1, Text = "12.5" }, new { Column = 0, Text = "2.5" }, new { Column = 1, Text = "deep" } })
                    {
                        grid.CurrentCell = row.Cells[edit.Column];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = edit.Text;
                        grid.EndEdit();
                    }
                    shown = row.Cells[1].Value;
                    display.Close();
                });
                window.Control<Button>(window.Settings, "btnDisplayParam").PerformClick();
                ColorTable range = chart.surveyLineLayer.CurrentDisplayParams.ColorTable.Single();
                Assert.Equal(2.5, range.Min);
                Assert.Equal(12.5, range.Max);
                Assert.Equal("12.500", shown);
            }
        }
    }
}
