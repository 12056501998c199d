using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Collector;
using DataProcess;
using HCollector.DataSturct;
using Parts.Tests.UIComponents;
using Xunit;
using static Parts.Tests.Survey.MapWindow;

namespace Parts.Tests.DataProcess
{
    public class DataProcessWindowTests
    {
        [Fact]
        public void ContainerOpensListedFilesShowsThePickedSoundingOnTheChartAndTellsItsOwnerWhenClosed()
        {
            using (var window = new ProcessWindow())
            {
                SurveyData.Write(window.Record("L01"), 40);
                SurveyData.Write(window.Record("L02"), 30, null, true);
                window.Open();

                Assert.Equal(new[] { "L01", "L02" }, window.Files.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("20260501_080000", window.Files.Items[1].SubItems[2].Text);

                window.OpenFile("L02");
                Assert.Equal(30, window.Depth.DepthData.Length);
                Assert.Equal(DepthModel.DoubleModel, window.Depth.Depth_Modle);

                // A click on the high depth line of the first sounding picks it: the chart window goes to its position.
                DrawDepth drawer = Field<DrawDepth>(window.Depth, "depthDrawer");
                Rectangle plot = Field<Rectangle>(window.Depth, "plotBounds");
                Range range = window.Depth.RulerRange;
                ProcessData first = window.Depth.DepthData[0];
                int y = plot.Top + (int)((first.DepthData.Depth_Edit[0] - range.Min) / (range.Max - range.Min) * plot.Height);
                UiDriver.Click(drawer, 1, y);
                PointXY picked = window.Chart.SelectedPoint;
                Assert.Equal(first.OriginalData.SampleB, picked.dNorth, 9);
                Assert.Equal(first.OriginalData.SampleL, picked.dEast, 9);

                var owner = window.OwnerForm;
                window.Container.Close();
                Assert.Equal(1, owner.Closed);
            }
        }
    }
}
