using System.Linq;
using System.Windows.Forms;
using Collector;
using ControlLib;
using Parts.Tests.DeviceDriver;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using SingleSurvey.DataStruct;
using Survey;
using SurveyLib;
using Xunit;

namespace Parts.Tests.SingleSurvey
{
    public class PlanLineTests
    {
        [Fact]
        public void NextPreviousAndReverseLineAndTheDeviationFromTheCaughtLine()
        {
            using (PtyPair gnss = new PtyPair())
            using (PtyPair sounder = new PtyPair())
            using (SurveyWindow window = new SurveyWindow(task => RecordingTests.Devices(task, gnss, sounder), settings => { settings.ShowYawInfo = true; settings.AutoCatchLine = true; }))
            {
                Assert.True(UiDriver.WaitFor(() => window.Info.GpsOpened, 20000));
                PLineLayer planLines = SurveyWindow.Field<LayerViewer>(window.Form, "chartLayersViewer").Layers.OfType<PLineLayer>().Single();
                planLines.PlanManager.Add(PLManagerTests.NewLine("L1", 30.5, 1));
                planLines.PlanManager.Add(PLManagerTests.NewLine("L2", 30.6, 1));
                YawData yaw = null;
                window.Form.YawEvent += data => yaw = data;

                // The line is caught by its number, given when recording starts.
                Dialogs.Answer(f => f is RecordNameFrm, f =>
                {
                    SurveyWindow.Field<TextBox>(f, "Txtcurrintname").Text = "Caught";
                    SurveyWindow.Field<NumericUpDown>(f, "numCode").Value = 1;
                    SurveyWindow.Field<Button>(f, "btnOK").PerformClick();
                }, DialogResult.OK);
                SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonRecord").PerformClick();
                Assert.Equal(30.5, SurveyWindow.Field<Line>(window.Form, "CatchPlanLine")[0].dNorth);
                SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonNextLine").PerformClick();
                Assert.Equal(30.6, SurveyWindow.Field<Line>(window.Form, "CatchPlanLine")[0].dNorth);
                SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonPreLine").PerformClick();
                Assert.Equal(30.5, SurveyWindow.Field<Line>(window.Form, "CatchPlanLine")[0].dNorth);
                SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonReverse").PerformClick();
                Assert.Equal(120.01, SurveyWindow.Field<Line>(window.Form, "CatchPlanLine")[0].dEast);

                // Fixes on the line, going east from its (now) far end: the deviation window gets
                // the distances to the line's ends.
                for (int n = 0; n < 30 && (yaw == null || yaw.EndDistance > 1000); n++)
                {
                    gnss.Send(Frames.Bytes(Frames.Nmea(string.Format(global::System.Globalization.CultureInfo.InvariantCulture,
                        "GPGGA,0800{0:00}.00,3030.0000,N,120{1:00.0000},E,4,12,0.8,10.5,M,8.5,M,1.5,0001", n, 0.003 * n))));
                    RecordingTests.Pace(300);
                }
                Assert.NotNull(yaw);
                Assert.True(yaw.EndDistance < 100, "end " + yaw.EndDistance);
                Assert.True(yaw.StartDistance > 800, "start " + yaw.StartDistance);
                RecordingTests.StopRecording(window);
            }
        }
    }
}
