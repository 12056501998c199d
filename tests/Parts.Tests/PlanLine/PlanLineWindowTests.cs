using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Collector;
using HCollector.FunctionClass;
using Parts.Tests.SounderParams;
using Parts.Tests.SurveyLib;
using Parts.Tests.UserTools;
using PlanLine;
using PlanLine.Controls;
using PlanLine.FunctionClass;
using Survey.Controls;
using SurveyLib;
using Xunit;

namespace Parts.Tests.PlanLine
{
    public class PlanLineWindowTests
    {
        private static readonly Point[] Picks = { new Point(200, 200), new Point(450, 230), new Point(600, 380), new Point(300, 420) };

        [Fact]
        public void OpenedAsTheSurveyWindowOpensItTheWindowWorksOnThatWindowsPlanLinesAndTellsIt()
        {
            PLManager survey = null;
            PLineLayer surveyLayer = null;
            int drawn = 0;
            using (PlanLineWindow window = new PlanLineWindow(() => surveyLayer = new PLineLayer(IntPtr.Zero, new CoordinateLayer(), survey = new PLManager()), WithBackgroundMap))
            {
                window.Form.IsSurveyOpen = true;
                window.Form.DrawRefEvent += () => drawn++;
                Assert.Same(survey, window.Manager);
                // Its own layer of those lines on its own chart, over the background map and the grid.
                Assert.NotSame(surveyLayer, window.Layer);
                Assert.Contains(window.Layer, window.Viewer.Layers);
                ProMapLayer map = window.Viewer.Layers.OfType<ProMapLayer>().Single();
                Assert.Single(map.ProMapLayerData.DepthPoint);
                Assert.Single(window.Viewer.Layers.OfType<GridLayer>());

                DrawLine(window, "channel", Picks);
                Assert.IsType<ParrCrossBaseLine>(Assert.Single(survey.BaseLines));
                Assert.Equal(1, drawn);
            }
        }

        private static void WithBackgroundMap(SurveyProject project)
        {
            string folder = project.Folder.File("ShowingInfo");
            Directory.CreateDirectory(folder);
            ProjectMapFile.WriteDepFile(Path.Combine(folder, "a.DEP"), new[] { new PointNED { Code = 1, X = 3320000, Y = 500000, Depth = 4.2 } });
            project.Task.MapParam.FilesName = new[] { "a.DEP" };
        }

        /// <summary>Picks the points of a line with the tool (menu item) and closes its set form, which saves it.</summary>
        private static PlanDrawForm DrawLine(PlanLineWindow window, string tool, Point[] points)
        {
            window.Field<ToolStripMenuItem>(tool + "LineMenuItem").PerformClick();
            PlanDrawForm form = window.Field<PlanDrawForm>("planDrawform");
            Assert.Equal(Operation.Line, window.Viewer.Operation);
            foreach (Point p in points)
                window.Click(p);
            form.Close();
            Application.DoEvents();
            return form;
        }

        [Theory]
        [InlineData("channel", typeof(ParrCrossBaseLine), 2)]
        [InlineData("area", typeof(AreaBaseLine), 3)]
        [InlineData("parallel", typeof(ParrCrossBaseLine), 4)]
        [InlineData("vertical", typeof(ParrCrossBaseLine), 5)]
        [InlineData("sector", typeof(SectorBaseLine), 6)]
        [InlineData("semi", typeof(SemiParBaseLine), 7)]
        public void EachLineToolMakesItsKindOfLineFromThePointsPickedOnTheChart(string tool, Type kind, int lineType)
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                PlanDrawForm form = DrawLine(window, tool, Picks);
                BaseLine line = Assert.Single(window.Manager.BaseLines);
                Assert.IsType(kind, line);
                Assert.Same(form.baseline, line);
                Assert.Equal(lineType, line.lineType);
                Assert.True(line.LineCount > 0);
                Assert.False(window.Manager.NeedSave);
                // The tool's points leave the chart and the window goes back to selecting lines.
                Assert.Null(window.Field<ChartLayer>("m_LineLayout"));
                Assert.Equal(Operation.Pointer, window.Viewer.Operation);
            }
        }

        [Fact]
        public void TheAreaFormKeepsADecimalIntervalAndSavesAPointInsertedInThePlaneView()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                DrawLine(window, "area", Picks);
                AreaBaseLine line = (AreaBaseLine)window.Manager[0];
                int points = line.BaseLines.Length;
                line.ParlineInternal = 12.5;
                Form form = line.CreateLineForm();
                form.Show();
                form.Close();
                Assert.Equal(12.5, line.ParlineInternal);

                form = line.CreateLineForm();
                form.Show();
                ToolHelpers.Field<RadioButton>(form, "radXY").Checked = true;
                DataGridView grid = ToolHelpers.Field<DataGridView>(form, "dataGridViewPoint");
                grid.CurrentCell = grid.Rows[0].Cells[0];
                ToolHelpers.Call(form, "tsmiInsert_Click", null, EventArgs.Empty);
                form.Close();
                Assert.Equal(points + 1, line.BaseLines.Length);
            }
        }

        [Fact]
        public void AChannelAlongAStraightRunKeepsItsMiddleVertexAndIsCrossedWithItsInnerWidthUnset()
        {
            // Plane coordinates (north, east), three points in a straight run.
            ChannelLine channel = new ChannelLine();
            channel.ChannelSurveyWidth = 20;
            channel.ChannelInterval = 10;
            channel.AddRange(new[] { new PointXY(0, 0), new PointXY(100, 37), new PointXY(200, 74) });
            List<PointXY[]> lines = null;
            Assert.True(channel.ComulateLine(ref lines));
            Assert.Equal(10, PlanLineCls.Distance(lines[0][1], new PointXY(100, 37)), 6);
            // A cross-section 10 m along the run, centred on it.
            PointXY tenMetres = new PointXY(1000 / Math.Sqrt(100 * 100 + 37 * 37), 370 / Math.Sqrt(100 * 100 + 37 * 37));
            Assert.Contains(lines, l => l.Length == 2 && PlanLineCls.Distance(new PointXY((l[0].dNorth + l[1].dNorth) / 2, (l[0].dEast + l[1].dEast) / 2), tenMetres) < 1e-6);
        }

        [Fact]
        public void ASectorFrom0To360DegreesSweepsTheWholeCircle()
        {
            using (new SurveyProject())
            {
                SectorBaseLine sector = new SectorBaseLine { StartAngle = 0, EndAngle = 360, IntervalAngle = 90, InnerRadius = 0, OutterRadius = 100, CenterCoord = new PointXY(3320000, 500000) };
                sector.ReCompute();
                PointXY south = new PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(3319900, 500000, ref south.dNorth, ref south.dEast);
                Assert.Contains(Enumerable.Range(0, sector.LineCount), i => PlanLineCls.Distance(sector[i].LinePoints[1], south) < 1e-7);
            }
        }

        [Fact]
        public void ALineClickedIsEditedByDraggingItsHandlesAndSavedWhenTheEditEnds()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                DrawLine(window, "vertical", new[] { new Point(200, 300), new Point(400, 300), new Point(800, 300) });
                ParrCrossBaseLine line = (ParrCrossBaseLine)window.Manager[0];
                // The cross lines run the whole line, as the form filled in with each point.
                double end = line.CrossPar.end;
                Assert.Equal(CoordOperation.ComulateBLMileage(line.BaseLines), end, 2);
                window.Click(new Point(350, 300));
                Assert.Equal(Operation.Edit, window.Viewer.Operation);
                Assert.True(line.Selected);

                // The middle vertex is dragged 60 pixels up: the line gets longer, its cross lines follow.
                window.Drag(new Point(400, 300), new Point(400, 240));
                Point moved = window.Pixel(line.BaseLines[1]);
                Assert.InRange(moved.Y, 238, 242);
                Assert.True(line.CrossPar.end > end);
                Assert.True(window.Manager.NeedSave);

                window.RightClick(new Point(10, 10));
                Assert.Equal(Operation.Pointer, window.Viewer.Operation);
                Assert.False(line.Selected);
                Assert.False(window.Manager.NeedSave);
            }
        }

        [Fact]
        public void OfSeveralLinesUnderAClickTheOneChosenInTheListIsEdited()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                window.AddLine(new Point(100, 300), new Point(900, 300));
                CommonBaseLine second = window.AddLine(new Point(500, 100), new Point(500, 500));
                window.Field<ToolStripButton>("矩形ToolStripButton").PerformClick();
                SettingsWindow.WhenShown<SelectLineForm>(list =>
                {
                    Assert.Equal(2, list.Controls.OfType<ListBox>().Single().Items.Count);
                    list.Controls.OfType<ListBox>().Single().SelectedIndex = 1;
                    list.DialogResult = DialogResult.OK;
                });
                window.Click(new Point(500, 300));
                Assert.Same(second, window.Field<BaseLine>("editBaseLine"));
                Assert.Equal(Operation.Edit, window.Viewer.Operation);
            }
        }

        [Fact]
        public void ABoxSelectsTheLinesInItAndInBoxDeleteTheLinesItCatchesGoOnceConfirmed()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                CommonBaseLine a = window.AddLine(new Point(100, 150), new Point(300, 150));
                CommonBaseLine b = window.AddLine(new Point(600, 400), new Point(800, 400));
                Line[] selected = null;
                window.Form.SeletedAreaLineEventHander += lines => selected = lines;
                window.Field<ToolStripButton>("矩形ToolStripButton").PerformClick();
                window.Drag(new Point(50, 100), new Point(400, 200));
                Assert.Same(a[0], Assert.Single(selected));

                window.Field<ToolStripButton>("toolStripButtonBoxDelete").PerformClick();
                // Cancelled: both stay; confirmed: the caught one goes (dragged right to left this time).
                SettingsWindow.WhenShown<DeleteLinesToolForm>(confirm => confirm.DialogResult = DialogResult.Cancel);
                window.Drag(new Point(850, 450), new Point(550, 350));
                Assert.Equal(2, window.Manager.BaseLinesCount);
                Assert.False(b.Selected);
                SettingsWindow.WhenShown<DeleteLinesToolForm>(confirm => confirm.DialogResult = DialogResult.OK);
                window.Drag(new Point(850, 450), new Point(550, 350));
                Assert.Same(a, Assert.Single(window.Manager.BaseLines));
                Assert.False(window.Manager.NeedSave);
            }
        }

        [Fact]
        public void DeleteRemovesTheLinesOnScreenOrAllOfThem()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                // The window stands by the middle of the screen, as it opens.
                window.Form.Location = new Point(250, 200);
                CommonBaseLine far = window.AddLine(new Point(-3000, -3000), new Point(-2900, -3000));
                window.AddLine(new Point(100, 100), new Point(200, 120));
                window.AddLine(new Point(900, 480), new Point(950, 500));
                SettingsWindow.WhenShown<DeleteAllToolForm>(dialog => ToolHelpers.Call(dialog, "lnkDelScreen_LinkClicked", null, null));
                window.Field<ToolStripButton>("DeleteAllBtn").PerformClick();
                Assert.Same(far, Assert.Single(window.Manager.BaseLines));

                SettingsWindow.WhenShown<DeleteAllToolForm>(dialog => ToolHelpers.Call(dialog, "lnkDelAll_LinkClicked", null, null));
                window.Field<ToolStripButton>("DeleteAllBtn").PerformClick();
                Assert.Equal(0, window.Manager.BaseLinesCount);
                Assert.False(window.Manager.NeedSave);
            }
        }

        [Fact]
        public void ZoomToExtentShowsEveryLine()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                CommonBaseLine line = window.AddLine(new Point(-2000, 300), new Point(3000, 1500));
                window.Field<ToolStripButton>("toolStripButtonZoomAll").PerformClick();
                Rectangle view = window.Viewer.ClientRectangle;
                foreach (PointXY p in line.BaseLines)
                    Assert.True(view.Contains(window.Pixel(p)));
            }
        }

        [Fact]
        public void TheLinesAndTheirNumbersAreShownAndHidden()
        {
            using (PlanLineWindow window = new PlanLineWindow())
            {
                CommonBaseLine line = window.AddLine(new Point(100, 100), new Point(200, 120));
                ToolStripButton lines = window.Field<ToolStripButton>("CBx_ShowPlanLine");
                ToolStripButton numbers = window.Field<ToolStripButton>("CBx_ShowLabel");
                lines.PerformClick();
                Assert.False(window.Layer.Visible);
                lines.PerformClick();
                Assert.True(window.Layer.Visible);
                Assert.False(line.ShowLineNum);
                numbers.PerformClick();
                Assert.True(line.ShowLineNum);
            }
        }
    }
}
