using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using HCollector.DataSturct;
using Parts.Tests.SurveyLib;
using TideCorrect.FunctionClass;
using Collector;
using Xunit;
using static Parts.Tests.TideCorrect.TideHelpers;

namespace Parts.Tests.TideCorrect
{
    public class TideManagerTests
    {
        [Fact]
        public void AreasAreSavedAndReloadedWithTheirStationsAndRemovingAStationDropsItsAreas()
        {
            using (SurveyProject project = new SurveyProject())
            {
                TideManager manager = new TideManager();
                string data = Path.Combine(project.Folder.Path, "TideData");
                Assert.True(Directory.Exists(data));
                TideFile a = Station(Path.Combine(data, "A.HiMAX"), "A", 10, 20, 0, 1.2, 30, 1.5);
                TideFile b = Station(Path.Combine(data, "B.HiMAX"), "B", 30, 40, 0, 0.5);
                manager.AddTide(a);
                manager.AddTide(b);
                string[] lines = { "5551", "A", "10,20", "2024/05/06,08:00,1.2", "2024/05/06,08:30,1.5" };
                Assert.Equal(lines, File.ReadAllLines(a.FilePath));

                TideArea north = new TideArea { Name = "North", Model = AreaModel.OneStation, TideFiles = new[] { a } };
                north.Area = new[] { new PointXY(12.345, 1), new PointXY(20, 1), new PointXY(20, 9) };
                TideArea river = new TideArea { Name = "River", Model = AreaModel.TwoStationCJ, TideFiles = new[] { a, b } };
                manager.AddArea(north);
                manager.AddArea(river);
                Assert.True(manager.SaveAreas());

                TideManager again = new TideManager();
                again.AddTide(a);
                again.AddTide(b);
                Assert.True(again.LoadAreas());
                Assert.Equal(new[] { "North", "River" }, again.TideAreas.Select(x => x.Name));
                Assert.Equal(12.35, again.TideAreas[0].Area[0].dNorth, 6);
                Assert.Equal(AreaModel.TwoStationCJ, again.TideAreas[1].Model);
                Assert.Equal(new[] { a, b }, again.TideAreas[1].TideFiles);

                again.RemoveTide(b);
                Assert.False(File.Exists(b.FilePath));
                Assert.Equal(new[] { "North" }, again.TideAreas.Select(x => x.Name));
                Assert.Equal(new[] { a }, again.TideFiles);

                // Under a culture whose decimal separator is a comma the files keep their form.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                    Assert.True(a.SaveFile());
                    Assert.Equal(lines, File.ReadAllLines(a.FilePath));
                    Assert.True(again.SaveAreas());
                    Assert.True(again.LoadAreas());
                    Assert.Equal(12.35, again.TideAreas[0].Area[0].dNorth, 6);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }
    }
}
