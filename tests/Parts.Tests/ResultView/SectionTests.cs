using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Collector;
using ResultView.Controls;
using ResultView.FunctionClass;
using Xunit;

namespace Parts.Tests.ResultView
{
    public class SectionTests
    {
        private static double Length(PointXY a, PointXY b)
        {
            return Math.Sqrt((a.dNorth - b.dNorth) * (a.dNorth - b.dNorth) + (a.dEast - b.dEast) * (a.dEast - b.dEast));
        }

        [Fact]
        public void SectionLineAndCrossSectionsAreDrawnOnTheMapAndKeptWithTheProject()
        {
            using (ResultProject project = new ResultProject())
            {
                project.Write("c_line1", 12, 12, 3320000, 500000);
                project.Open(new Form());

                // The vertical section window (the first click closes the file manager): left clicks put
                // the line's points on the map, a right click ends it.
                project.Tool("Vertical section");
                project.Tool("Vertical section");
                SectionSetting setting = Application.OpenForms.OfType<SectionSetting>().Single();
                setting.Controls.OfType<Button>().Single().PerformClick();
                project.Click(project.At(3320010, 500110));
                project.Click(project.At(3320110, 500110));
                project.Click(project.At(3320210, 500150));
                project.Click(project.At(3320210, 500150), true);
                SectionBaseStruct line = (SectionBaseStruct)project.Form.sectionManager.Sections.Single();
                Assert.Equal(3, line.NodesXY.Length);
                Assert.Equal(3320110, line.NodesXY[1].dNorth, 0);
                Assert.Equal(500150, line.NodesXY[2].dEast, 0);

                // Cross sections every 50 m along it: the window waits for the line picked on the map.
                project.Tool("Cross sections");
                project.Tool("Cross sections");
                SectionSettingHorizon horizon = Application.OpenForms.OfType<SectionSettingHorizon>().Single();
                ResultProject.Field<Button>(horizon, "btnStart").PerformClick();
                Assert.False(horizon.Visible);
                project.Click(project.At(3320060, 500110));
                Assert.True(horizon.Visible);
                Assert.Same(line, horizon.CenterSection);
                ResultProject.Field<TextBox>(horizon, "txbSectionInterval").Text = "50";
                ResultProject.Field<TextBox>(horizon, "txbLeftLong").Text = "60";
                ResultProject.Field<TextBox>(horizon, "txbRightLength").Text = "45";
                ResultProject.Field<TextBox>(horizon, "txbInterval").Text = "10";
                ResultProject.Field<TextBox>(horizon, "txbStartMilleage").Text = "1000";
                ResultProject.Field<Button>(horizon, "btnProcess").PerformClick();

                // The line became the base of the cross sections, spaced by distance (the window's first
                // choice): every 50 m from its start, the spacing carried over the bend, and at its end.
                SectionHorizonStruct sections = (SectionHorizonStruct)project.Form.sectionManager.Sections.Single();
                Assert.Same(line, sections.BaseVerticalSection);
                SectionBaseStruct[] cross = sections.HorizonSections;
                double total = Length(line.NodesXY[0], line.NodesXY[1]) + Length(line.NodesXY[1], line.NodesXY[2]);
                Assert.Equal(new[] { "K1+000.000", "K1+050.000", "K1+100.000", "K1+150.000", "K1+200.000", "K1+" + total.ToString("000.000") },
                    cross.Select(c => c.Lable).OrderBy(l => l, StringComparer.Ordinal));
                foreach (SectionBaseStruct c in cross)
                {
                    Assert.Equal(105, Length(c.NodesXY[0], c.NodesXY[1]), 6);
                    // Points every 10 m across it, and its end.
                    Assert.Equal(new double[] { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 105 }, c.Datas.Select(d => Math.Round(d.Milleage, 6)));
                }
                SectionBaseStruct atFifty = cross.Single(c => c.Lable == "K1+050.000");
                // Square to the first (northward) leg: 60 m to its left (west), 45 m to its right.
                Assert.Equal(line.NodesXY[0].dEast - 60, atFifty.NodesXY[0].dEast, 0);
                Assert.Equal(line.NodesXY[0].dEast + 45, atFifty.NodesXY[1].dEast, 0);

                // Saved in the project's Section folder when the window closes, and loaded when it opens.
                project.Container.Close();
                Assert.True(File.Exists(Path.Combine(project.Project.Folder.File("Section"), "Section.sec")));
                project.Open(new Form());
                SectionHorizonStruct loaded = (SectionHorizonStruct)project.Form.sectionManager.Sections.Single();
                Assert.Equal(line.NodesBL, loaded.BaseVerticalSection.NodesBL);
                Assert.Equal(cross.Select(c => c.Lable), loaded.HorizonSections.Select(c => c.Lable));
                Assert.Equal(cross.SelectMany(c => c.NodesXY), loaded.HorizonSections.SelectMany(c => c.NodesXY));
            }
        }
    }
}
