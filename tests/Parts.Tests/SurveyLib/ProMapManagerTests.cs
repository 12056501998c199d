using System.Globalization;
using System.IO;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using SurveyLib;
using Xunit;

namespace Parts.Tests.SurveyLib
{
    public class ProMapManagerTests
    {
        [Fact]
        public void DepthFilesOfTheProjectMapAreReadFromShowingInfoInLatLonWithTheirExtent()
        {
            using (SurveyProject project = new SurveyProject())
            {
                // A sounding file imported as MapImport does: DAT read, DEP written into the project's ShowingInfo folder.
                string dat = project.Folder.File("soundings.dat");
                using (StreamWriter writer = new StreamWriter(dat))
                {
                    for (int i = 0; i < 3; i++)
                    {
                        double x = 0, y = 0;
                        HiMaxSys.CurrentCoord.BLtoxy(30.0 + i * 0.01, 120.0 + i * 0.01, ref x, ref y);
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},,{1},{2},{3}", i + 1, y, x, 5.5 + i));
                    }
                }
                Directory.CreateDirectory(project.Folder.File("ShowingInfo"));
                Assert.True(ProjectMapFile.WriteDepFile(Path.Combine(project.Folder.File("ShowingInfo"), "soundings.DEP"), ProjectMapFile.ReadDatFile(dat)));
                project.Task.MapParam.FilesName = new[] { "soundings.DEP", "notes.txt" };

                ProMapManager manager = new ProMapManager();
                Assert.True(manager.LoadData());
                PointNED[] points = manager.DepthPoint;
                Assert.Equal(3, points.Length);
                Assert.Equal(3, manager.ObjectCount);
                Assert.Equal(30.01, points[1].North, 7);
                Assert.Equal(120.01, points[1].East, 7);
                Assert.Equal(6.5, points[1].Depth);
                Assert.Equal(30.0, manager.CoordRect.ToSouth, 7);
                Assert.Equal(30.02, manager.CoordRect.ToNorth, 7);
                Assert.Equal(120.02, manager.CoordRect.ToEast, 7);
            }
        }
    }
}
