using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Collector;
using HCollector.Controls;
using ResultView.Controls;
using ResultView.FunctionClass;
using Parts.Tests.Survey;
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
                SectionSetting setting = MapWindow.OpenWindow<SectionSetting>();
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
                SectionSettingHorizon horizon = MapWindow.OpenWindow<SectionSettingHorizon>();
                MapWindow.Field<Button>(horizon, "btnStart").PerformClick();
                Assert.False(horizon.Visible);
                project.Click(project.At(3320060, 500110));
                Assert.True(horizon.Visible);
                Assert.Same(line, horizon.CenterSection);
                MapWindow.Field<TextBox>(horizon, "txbSectionInterval").Text = "50";
                MapWindow.Field<TextBox>(horizon, "txbLeftLong").Text = "60";
                MapWindow.Field<TextBox>(horizon, "txbRightLength").Text = "45";
                MapWindow.Field<TextBox>(horizon, "txbInterval").Text = "10";
                MapWindow.Field<TextBox>(horizon, "txbStartMilleage").Text = "1000";
                MapWindow.Field<Button>(horizon, "btnProcess").PerformClick();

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
    

        [Fact]
        public void SectionListGivesTheCrossSectionsTheirDepthsAndShowsTheCheckedProfiles()
        {
            using (ResultProject project = new ResultProject())
            {
                project.Write("c_line1", 45, 45, 3320000, 500000, 5);
                // Cross sections every 100 m along a 200 m line due north, 50 m to each side, a point
                // every 25 m, as the cross section window makes them; saved with the project.
                SectionBaseStruct line = new SectionBaseStruct(null);
                line.AddNode(new[] { new PointXY(3320010, 500110), new PointXY(3320210, 500110) }, false);
                SectionHorizonStruct made = new SectionHorizonStruct(null) { Interval = 100, LeftLength = 50, RightLength = 55, DataInterval = 25 };
                made.BaseVerticalSection = line;
                made.GetHorizonSections();
                made.GetInsertionPoint();
                made.Type = SectionType.Horizon;
                SectionManager saved = new SectionManager(null);
                saved.Add(made);
                Assert.True(saved.Save());

                project.Open(new Form());
                project.Tool("Sections");
                project.Tool("Sections");
                SectionInfo info = MapWindow.OpenWindow<SectionInfo>();
                TreeView tree = MapWindow.Field<TreeView>(info, "seclist");
                TreeNode[] crossNodes = tree.Nodes[0].Nodes.Cast<TreeNode>().Skip(1).ToArray();
                Assert.Equal(new[] { "K0+000.000", "K0+100.000", "K0+200.000" }, crossNodes.Select(n => n.Text));

                // The depths along them come from the checked soundings nearby.
                MapWindow.Field<Button>(info, "button2").PerformClick();
                foreach (SectionBaseStruct cross in crossNodes.Select(n => (SectionBaseStruct)n.Tag))
                {
                    foreach (SectionDataStruct point in cross.Datas)
                    {
                        double expected = -(5 + 0.025 * (point.Position.dNorth - 3320000) + 0.0025 * (point.Position.dEast - 500000));
                        Assert.InRange(point.Height, expected - 0.05, expected + 0.05);
                    }
                }

                // Checked cross sections each get a profile below the map, beside the panel of the picked one.
                crossNodes[1].Checked = true;
                crossNodes[2].Checked = true;
                SectionForm profiles = MapWindow.Field<SectionForm>(project.Container, "sectionForm");
                DrawViewer picked = MapWindow.Field<DrawViewer>(profiles, "drawViewer");
                DrawViewer[] viewers = MapWindow.Field<DrawViewerList>(profiles, "drawViewerList").Controls.OfType<DrawViewer>().OrderBy(v => v.Top).ToArray();
                Assert.Equal(3, viewers.Length);
                Assert.Contains(picked, viewers);
                SectionBaseStruct second = (SectionBaseStruct)crossNodes[2].Tag;
                Assert.Equal(second.Datas.Select(d => (float)d.Height), viewers[2].DisplayData[0].Data.Select(p => p.Y));

                // Picking one shows its nodes and its profile.
                tree.SelectedNode = crossNodes[2];
                Assert.Equal(2, MapWindow.Field<DataGridView>(info, "secdetail").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                Assert.Equal("K0+200.000", MapWindow.Field<ToolStripStatusLabel>(profiles, "physicalPositionStatusLabel").Text);
                Assert.Equal(second.Datas.Select(d => (float)d.Height), picked.DisplayData[0].Data.Select(p => p.Y));
                Assert.Same(second, project.Form.sectionManager.CurrSection);

                // Exported as each label followed by its distance and depth lines.
                string text = project.Project.Folder.File("sections.txt");
                ResultProject.AnswerFileDialog(text);
                MapWindow.Field<Button>(info, "button6").PerformClick();
                string[] lines = File.ReadAllLines(text);
                Assert.Equal("K0+000.000", lines[0]);
                Assert.Equal("0.000\t" + crossNodes.Select(n => (SectionBaseStruct)n.Tag).First().Datas[0].Height.ToString("#0.000"), lines[1]);
                Assert.Equal(3 + made.HorizonSections.Sum(c => c.Datas.Length), lines.Length);
            }
        }
}
}
