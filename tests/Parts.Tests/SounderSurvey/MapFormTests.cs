using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using Parts.Tests.PlanLine;
using Parts.Tests.SurveyLib;
using Parts.Tests.UIComponents;
using Parts.Tests.UserTools;
using SounderSurvey;
using SurveyLib;
using Xunit;

namespace Parts.Tests.SounderSurvey
{
    public class MapFormTests
    {

        private static GMapForm Open(SurveyProject project)
        {
            GMapForm.OverlayMarker.Markers.Clear();
            GMapForm form = new GMapForm(new BaseSurveyInfo());
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void Menu(GMapForm form, string item)
        {
            ToolHelpers.Field<ToolStripMenuItem>(form, item).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void MarksDoubleClickedOnTheMapAreSavedAndLoadedBack()
        {
            using (SurveyProject project = new SurveyProject())
            using (GMapForm form = Open(project))
            {
                MapControl map = ToolHelpers.Field<MapControl>(form, "mapControl");
                PointLatLng centre = map.Position;
                UiDriver.DoubleClick(map, map.Width / 2, map.Height / 2);
                UiDriver.DoubleClick(map, map.Width / 2 + 100, map.Height / 2 - 50);
                Assert.Equal(2, GMapForm.OverlayMarker.Markers.Count);
                // Within a pixel (at zoom 10 about 0.0014 degrees) of the map's centre.
                Assert.InRange(GMapForm.OverlayMarker.Markers[0].Position.Lat, centre.Lat - 0.0014, centre.Lat + 0.0014);
                Assert.InRange(GMapForm.OverlayMarker.Markers[0].Position.Lng, centre.Lng - 0.0014, centre.Lng + 0.0014);
                PointLatLng second = GMapForm.OverlayMarker.Markers[1].Position;
                Assert.True(second.Lat > centre.Lat && second.Lng > centre.Lng);

                ToolHelpers.AnswerMessageBox();
                Menu(form, "saveMarksToolStripMenuItem");
                string file = Directory.GetFiles(Path.Combine(project.Folder.Path, "生物量图片数据0"), "ImageHz*.txt").Single();

                GMapForm.OverlayMarker.Markers.Clear();
                PlanLineFileTests.AnswerFileDialog(1, file);
                ToolHelpers.AnswerMessageBox();
                Menu(form, "loadMarksToolStripMenuItem");
                Assert.Equal(2, GMapForm.OverlayMarker.Markers.Count);
                Assert.Equal(second.Lat, GMapForm.OverlayMarker.Markers[1].Position.Lat, 6);
                Assert.Equal(second.Lng, GMapForm.OverlayMarker.Markers[1].Position.Lng, 6);
                form.Close();
            }
        }

        [Fact]
        public void TheOnlineModeFetchesFromTheServerAndTheReadOnlyModeReadsTheCache()
        {
            using (SurveyProject project = new SurveyProject())
            using (GMapForm form = Open(project))
            {
                MapControl map = ToolHelpers.Field<MapControl>(form, "mapControl");
                Assert.Equal(AccessMode.ServerOnly, map.Manager.Mode);
                Menu(form, "readOnlyToolStripMenuItem");
                Assert.Equal(AccessMode.CacheOnly, map.Manager.Mode);
                Menu(form, "onlineToolStripMenuItem");
                Assert.Equal(AccessMode.ServerOnly, map.Manager.Mode);
                form.Close();
            }
        }

        [Fact]
        public void MapCacheIsExportedToAGmdbFileAndImportedBack()
        {
            using (SurveyProject project = new SurveyProject())
            using (GMapForm form = Open(project))
            {
                MapControl map = ToolHelpers.Field<MapControl>(form, "mapControl");
                string cache = project.Folder.File("MapTemp");
                map.CacheLocation = cache;
                Directory.CreateDirectory(Path.Combine(cache, "10"));
                File.WriteAllText(Path.Combine(cache, "10", "856_418.png"), "tile");

                string gmdb = project.Folder.File("Survey1.gmdb");
                PlanLineFileTests.AnswerFileDialog(1, gmdb);
                ToolHelpers.AnswerMessageBox();
                Menu(form, "showPositionToolStripMenuItem");
                Assert.True(File.Exists(gmdb));

                Directory.Delete(cache, true);
                PlanLineFileTests.AnswerFileDialog(1, gmdb);
                ToolHelpers.AnswerMessageBox();
                Menu(form, "importImageToolStripMenuItem");
                Assert.Equal("tile", File.ReadAllText(Path.Combine(cache, "10", "856_418.png")));
                form.Close();
            }
        }
    }
}
