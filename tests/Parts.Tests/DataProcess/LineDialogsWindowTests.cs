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
    public class LineDialogsWindowTests
    {
        [Fact]
        public void LineListOfTheSettingsWindowGoesToAndHidesLinesOnTheChart()
        {
            using (var window = new ProcessWindow())
            {
                string data = window.Project.Folder.File("P7/Data");
                Directory.CreateDirectory(data);
                SurveyData.Write(Path.Combine(data, "A.svy"), 20);
                SurveyData.Write(Path.Combine(data, "B.svy"), 20, null, false, 0, 0, 0, 500300);
                window.Open();
                ChartWindowForm chart = window.Chart;
                LayerViewer viewer = Field<LayerViewer>(chart, "chartLayersViewer");
                Assert.True(UiDriver.WaitFor(() => chart.surveyLineLayer != null && chart.surveyLineManager.SurveyLines.Length == 2));

                // The line list: going to line B centres the chart on it; hiding line A hides it on the chart.
                When<global::SingleSurvey.Controls.SurveyFilesFrm>(list =>
                {
                    ListView lines = Field<ListView>(list, "lvFiles");
                    lines.Items.Cast<ListViewItem>().First(i => i.Text == "B").Selected = true;
                    Field<Button>(list, "btnGotoLine").PerformClick();
                    lines.Items.Cast<ListViewItem>().First(i => i.Text == "A").Checked = true;
                    Field<Button>(list, "btnHideAllLine").PerformClick();
                    list.Close();
                });
                window.Control<Button>(window.Settings, "btnLinesView").PerformClick();
                AreaRect b = chart.surveyLineManager.SurveyLines.First(l => l.FileName == "B").ShowRect;
                PointXY centre = viewer.CoordinateLayer.ScreenToCoord(viewer.ClientCenter);
                Assert.Equal(b.CenterPoint.dEast, centre.dEast, 4);
                Assert.False(chart.surveyLineManager.SurveyLines.First(l => l.FileName == "A").bShow);
            }
        }
    }
}
