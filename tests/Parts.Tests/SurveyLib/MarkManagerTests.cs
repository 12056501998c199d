using System.Globalization;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using Collector;
using SurveyLib;
using Xunit;

namespace Parts.Tests.SurveyLib
{
    public class MarkManagerTests
    {
        private static Mark[] NewMarks()
        {
            MarkPoint point = new MarkPoint { Position = new PointXY(30.0, 120.0), MarkType = 5, MarkColor = 0x0000FF, Scale = 1.5, Message = "buoy 3" };
            MarkLine line = new MarkLine { LineStyle = DashStyle.Dash, ShapeType = MarkLineShape.PolyLine, LineColor = 0x00FF00, LineWidth = 2 };
            line.AddNewPoint(new PointXY(30.0, 120.0));
            line.AddNewPoint(new PointXY(30.001, 120.002));
            MarkArea area = new MarkArea { AreaStyle = MarkAreaStyle.Solid, ShapeType = MarkAreaShape.Rectangle, ColorArea = 0xFF0000, ColorLine = 0x808080, LineWidth = 1 };
            area.AddNewPoint(new PointXY(30.002, 120.0));
            area.AddNewPoint(new PointXY(30.003, 120.001));
            return new Mark[] { point, line, area };
        }

        [Fact]
        public void MarksAreSavedToMarkPointCmAndLoadedBack()
        {
            using (SurveyProject project = new SurveyProject())
            {
                MarkManager manager = new MarkManager();
                Assert.True(manager.AddNewMarks(NewMarks()));
                manager.Save();
                Assert.True(File.Exists(Path.Combine(project.Folder.Path, "MarkPoint.cm")));

                MarkManager loaded = new MarkManager();
                loaded.Load();
                MarkPoint point = loaded.Marks.OfType<MarkPoint>().Single();
                Assert.Equal("buoy 3", point.Message);
                Assert.Equal(5u, point.MarkType);
                Assert.Equal(30.0, point.Position.dNorth);
                MarkLine line = loaded.Marks.OfType<MarkLine>().Single();
                Assert.Equal(DashStyle.Dash, line.LineStyle);
                Assert.Equal(120.002, line[1].dEast);
                MarkArea area = loaded.Marks.OfType<MarkArea>().Single();
                Assert.Equal(MarkAreaShape.Rectangle, area.ShapeType);
                Assert.Equal(0xFF0000, area.ColorArea);
                Assert.Equal(2, area.PointsCount);
            }
        }

        [Fact]
        public void ASaveThatCannotWriteItsFileIsReportedAsFailed()
        {
            using (SurveyProject project = new SurveyProject())
            {
                MarkManager manager = new MarkManager();
                manager.AddNewMarks(NewMarks());
                bool saved = false;
                manager.MarksSaved += (sender, e) => saved = true;
                Assert.False(manager.SaveTo(project.Folder.File(Path.Combine("missing", "marks.ini"))));
                global::HCollector.DataSturct.HiMaxSys.CurrentProjectPath = project.Folder.File(Path.Combine("missing", "P7.hmx"));
                manager.Save();
                Assert.False(saved);
                global::HCollector.DataSturct.HiMaxSys.CurrentProjectPath = "";
                manager.Save();
                Assert.False(saved);
            }
        }

        [Fact]
        public void MarksAreExportedToDxfInProjectCoordinates()
        {
            using (SurveyProject project = new SurveyProject())
            {
                MarkManager manager = new MarkManager();
                manager.AddNewMarks(NewMarks());
                string path = project.Folder.File("marks.dxf");
                Assert.True(manager.ExportToDxf(path));

                string[] lines = File.ReadAllLines(path);
                Assert.Contains("buoy 3", lines);
                Assert.Contains("MarkLayer", lines);
                // The point at 30N 120E is on the central meridian: east 500000 m in DXF X, north in DXF Y.
                string[] point = lines.SkipWhile(l => l != "POINT").ToArray();
                Assert.Equal("500000.000000", point[point.ToList().IndexOf("10") + 1]);
                double north = double.Parse(point[point.ToList().IndexOf("20") + 1], CultureInfo.InvariantCulture);
                Assert.InRange(north, 3319000, 3322000);
                // The rectangle area becomes a closed polyline of its four corners and the first again.
                Assert.Equal(2, lines.Count(l => l == "LWPOLYLINE"));
            }
        }
    }
}
