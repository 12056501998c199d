using System.Linq;
using System.Windows.Forms;
using Collector;
using ControlLib;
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
                Assert.True(UiDriver.WaitFor(() => window.DogEnabled == true, 20000));
                Assert.Contains(viewer.Layers, l => l is SurveyLineLayer);
                Assert.Contains(viewer.Layers, l => l is ShipLayer);
                Assert.Contains(viewer.Layers, l => l is GridLayer);
                Assert.Contains(viewer.Layers, l => l is PLineLayer);
                Assert.NotNull(window.Survey);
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
    }
}
