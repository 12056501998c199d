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
                Assert.True(UiDriver.WaitFor(() => window.DogEnabled == true));
                Assert.Contains(viewer.Layers, l => l is SurveyLineLayer);
                Assert.Contains(viewer.Layers, l => l is ShipLayer);
                Assert.Contains(viewer.Layers, l => l is GridLayer);
                Assert.Contains(viewer.Layers, l => l is PLineLayer);
                Assert.NotNull(window.Survey);
            }
        }
    }
}
