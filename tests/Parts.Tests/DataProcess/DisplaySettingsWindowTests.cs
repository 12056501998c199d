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
                Assert.True(UiDriver.WaitFor(() => chart.surveyLineLayer != null, 20000));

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
    }
}
