using System.Linq;
using System.Windows.Forms;
using ControlLib;
using SingleSurvey.Controls;
using SingleSurveyLib;
using Xunit;

namespace Parts.Tests.SingleSurvey
{
    public class LayerTests
    {
        [Fact]
        public void LayerWindowHidesAndShowsTheSurveyLineLayer()
        {
            using (SurveyWindow window = new SurveyWindow())
            {
                SurveyLineLayer lines = SurveyWindow.Field<LayerViewer>(window.Form, "chartLayersViewer").Layers.OfType<SurveyLineLayer>().Single();
                SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonLayers").PerformClick();
                LayersForm layers = SurveyWindow.Field<LayersForm>(window.Form, "currentToolForm");
                ListView list = SurveyWindow.Field<ListView>(layers, "listView");
                ListViewItem row = list.Items.Cast<ListViewItem>().Single(item => item.Tag == lines);
                row.Selected = true;
                Assert.True(lines.CanShow);
                SurveyWindow.Field<Button>(layers, "btnVisible").PerformClick();
                Assert.False(lines.CanShow);
                SurveyWindow.Field<Button>(layers, "btnVisible").PerformClick();
                Assert.True(lines.CanShow);
                layers.Close();
            }
        }
    }
}
