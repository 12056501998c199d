using System.Linq;
using System.Windows.Forms;
using Collector;
using ControlLib;
using SCollector.FunctionClass;
using Parts.Tests.UIComponents;
using SingleSurveyLib;
using SurveyLib;
using Xunit;

namespace Parts.Tests.SingleSurvey
{
    public class SurveyWindowTests
    {
        [Fact]
        public void WindowStartsWithItsLayersAndTheDongle()
        {
            using (SurveyWindow window = new SurveyWindow())
            {
                LayerViewer viewer = SurveyWindow.Field<LayerViewer>(window.Form, "chartLayersViewer");
                Assert.True(UiDriver.WaitFor(() => window.DogEnabled == true));
                Assert.Contains(viewer.Layers, l => l is SurveyLineLayer);
                Assert.Contains(viewer.Layers, l => l is ShipLayer);
                Assert.Contains(viewer.Layers, l => l is GridLayer);
                Assert.Contains(viewer.Layers, l => l is PLineLayer);
                Assert.NotNull(window.Survey);
            }
        }

        /// <summary>
        /// A project made new names its ship after the template, and the window finds that outline (a missing
        /// one is only told in a message box, answered here).
        /// </summary>
        [Fact]
        public void NewProjectsShipOutlineIsLoaded()
        {
            using (TempFolder folder = new TempFolder())
            using (Dialogs.AnswerMessageBoxes(DialogResult.OK))
            {
                Assert.True(new SingleHiMaxTask().CreateNewProject(folder.Path, "P1"));
                string contour = new SingleHiMaxTask().CreateFromFile(folder.File("P1.hmx")).BoatShape.ContourName;
                using (SurveyWindow window = new SurveyWindow(task => task.BoatShape.ContourName = contour))
                {
                    ShipLayer ship = SurveyWindow.Field<LayerViewer>(window.Form, "chartLayersViewer").Layers.OfType<ShipLayer>().Single();
                    Assert.NotNull(SurveyWindow.Field<HCollector.DataSturct.BoatObject[]>(ship, "boatObjects"));
                }
            }
        }

        /// <summary>The fix at a time later than every fix of the buffer is the newest fix, the nearest one.</summary>
        [Fact]
        public void TheFixAtATimeAfterTheBufferIsItsNewest()
        {
            using (SurveyWindow window = new SurveyWindow())
            {
                HCollector.DataSturct.GPSInfo[] fixes = new HCollector.DataSturct.GPSInfo[3];
                for (int n = 0; n < 3; n++)
                    fixes[n] = new HCollector.DataSturct.GPSInfo { Time = new global::System.DateTime(2024, 6, 15, 8, 0, n), Quality = HCollector.DataSturct.GPSInfo.GPSQuality.Single, Latitude = 30.5 + 0.001 * n, Longitude = 120.0 };
                object fix = window.Form.GetType().GetMethod("InterpolationGPSHegith", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)
                    .Invoke(window.Form, new object[] { fixes, new global::System.DateTime(2024, 6, 15, 8, 0, 5) });
                Assert.Same(fixes[2], fix);
            }
        }

        [Fact]
        public void ShipFollowsTheFixesInATopLevelWindow()
        {
            using (Parts.Tests.DeviceDriver.PtyPair gnss = new Parts.Tests.DeviceDriver.PtyPair())
            using (Parts.Tests.DeviceDriver.PtyPair sounder = new Parts.Tests.DeviceDriver.PtyPair())
            using (SurveyWindow window = new SurveyWindow(task => RecordingTests.Devices(task, gnss, sounder), topLevel: true))
            {
                Assert.True(UiDriver.WaitFor(() => window.Info.GpsOpened, 20000));
                ShipLayer ship = SurveyWindow.Field<LayerViewer>(window.Form, "chartLayersViewer").Layers.OfType<ShipLayer>().Single();
                double first = double.NaN;
                // Fixes 5.5 m further north each second: the ship's antenna follows them.
                for (int n = 0; n < 40 && (double.IsNaN(first) || ship.AntennaPos.dNorth <= first); n++)
                {
                    gnss.Send(Parts.Tests.DeviceDriver.Frames.Bytes(RecordingTests.Gga(n)));
                    RecordingTests.Pace(300);
                    if (double.IsNaN(first) && window.Info.Position.Latitude > 0)
                        first = ship.AntennaPos.dNorth;
                }
                Assert.False(double.IsNaN(first));
                Assert.True(ship.AntennaPos.dNorth > first);
            }
        }

        [Fact]
        public void HeadUpTurnsTheChartToTheCourseAndNorthUpTurnsItBack()
        {
            using (Parts.Tests.DeviceDriver.PtyPair gnss = new Parts.Tests.DeviceDriver.PtyPair())
            using (Parts.Tests.DeviceDriver.PtyPair sounder = new Parts.Tests.DeviceDriver.PtyPair())
            using (SurveyWindow window = new SurveyWindow(task => RecordingTests.Devices(task, gnss, sounder)))
            {
                Assert.True(UiDriver.WaitFor(() => window.Info.GpsOpened, 20000));
                CoordinateLayer view = SurveyWindow.Field<LayerViewer>(window.Form, "chartLayersViewer").CoordinateLayer;
                ToolStripButton up = SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonUp");
                up.PerformClick();
                // Fixes heading east: the chart turns a quarter turn, the course up.
                for (int n = 0; n < 30 && global::System.Math.Abs(global::System.Math.Abs(view.CurrentAngle) - global::System.Math.PI / 2) > 0.05; n++)
                {
                    gnss.Send(Parts.Tests.DeviceDriver.Frames.Bytes(Parts.Tests.DeviceDriver.Frames.Nmea(string.Format(global::System.Globalization.CultureInfo.InvariantCulture,
                        "GPGGA,0800{0:00}.00,3030.0000,N,120{1:00.0000},E,4,12,0.8,10.5,M,8.5,M,1.5,0001", n, 0.003 * n))));
                    RecordingTests.Pace(300);
                }
                Assert.InRange(global::System.Math.Abs(view.CurrentAngle), global::System.Math.PI / 2 - 0.05, global::System.Math.PI / 2 + 0.05);
                up.PerformClick();
                Assert.Equal(0.0, view.CurrentAngle, 6);

                // Line-up on a caught line of one point, which has no segment to turn to: the chart takes the course,
                // by the fixes and by the redraw with the caught line.
                Line point = new Line();
                point.Add(new PointXY(30.5, 120.0));
                window.Form.CatchPlanLine = point;
                SurveyWindow.Field<ToolStripMenuItem>(window.Form, "toolStripMenuItemLineUp").PerformClick();
                for (int n = 30; n < 59 && global::System.Math.Abs(global::System.Math.Abs(view.CurrentAngle) - global::System.Math.PI / 2) > 0.05; n++)
                {
                    gnss.Send(Parts.Tests.DeviceDriver.Frames.Bytes(Parts.Tests.DeviceDriver.Frames.Nmea(string.Format(global::System.Globalization.CultureInfo.InvariantCulture,
                        "GPGGA,0800{0:00}.00,3030.0000,N,120{1:00.0000},E,4,12,0.8,10.5,M,8.5,M,1.5,0001", n, 0.003 * n))));
                    RecordingTests.Pace(300);
                }
                Assert.InRange(global::System.Math.Abs(view.CurrentAngle), global::System.Math.PI / 2 - 0.05, global::System.Math.PI / 2 + 0.05);
                window.Form.UpdateBoatPos(new PointXY(30.5, 120.0), 0.0, point);
                Assert.Equal(0.0, view.CurrentAngle, 6);
            }
        }
    }
}
