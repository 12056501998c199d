using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataCorrect;
using DataCorrect.Controls;
using HCollector.DataSturct;
using Parts.Tests.SurveyLib;
using SCollector.FunctionClass;
using Xunit;
using static Parts.Tests.TideCorrect.TideHelpers;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.DataCorrect
{
    public class HeightCorrectTests
    {
        [Fact]
        public void SmoothedAndFixedHeightCorrectionsAreSavedAndReadBack()
        {
            using (SurveyProject project = new SurveyProject())
            {
                string result = Path.Combine(project.Folder.Path, "Result", "L1-01.res");
                double[] heights = { 2.0, 2.0, 3.0, 2.0, 2.0, 2.0 };
                ResFileInfo info = new ResFileInfo { RecordTime = "2024-05-06 08:00:00" };
                info.Points = heights.Select((h, i) =>
                {
                    ResPointData p = new ResPointData();
                    p.OrgData.Time = new DateTime(2024, 5, 6, 8, 0, i);
                    // 5 m a second, but the first fix lies 15 m behind.
                    p.OrgData.SampleNorth = 3300000 + 3 * i - (i == 0 ? 9 : 0);
                    p.OrgData.SampleEast = 500000 + 4 * i - (i == 0 ? 12 : 0);
                    p.OrgData.GpsQuality = GPSInfo.GPSQuality.DGPS;
                    p.OrgData.WaterHeight = h;
                    p.OrgData.SampleDepthH = 8;
                    return p;
                }).ToArray();
                Directory.CreateDirectory(Path.GetDirectoryName(result));
                Assert.True(ProjectMapFileEx.WriteResFile(result, info));
                // The second point, reached at 20 m a second, carries a speed correction.
                Assert.True(ProjectMapFileEx.WriteTempFile(Path.Combine(project.Folder.Path, "Result", "L1.temp"), info.Points.Select((p, i) => new TempPointData { OrgData = p.OrgData, SpeedCorrect = i == 1 ? -15f : 0f }).ToArray()));

                using (HeightCorrectFrm window = new HeightCorrectFrm())
                {
                    window.Show();
                    Application.DoEvents();
                    ListView files = Field<ListView>(window, "lstDataFiles");
                    Assert.Equal(new[] { "L1-01", "Not corrected" }, new[] { files.Items[0].Text, files.Items[0].SubItems[1].Text });
                    files.Items[0].Selected = true;
                    Click(window, "btnOpen");
                    UserHeightEdit edit = Field<UserHeightEdit>(window, "uheHeightChoose");
                    // Speeds come from the speed file: 5 m a second.
                    Assert.Equal(5.0, Field<UserHeightEdit>(window, "uheSpeedChoose").PointsData[3].Speed, 6);

                    // Median over three points removes the spike.
                    Click(window, "btnSmooth");
                    Assert.Equal(new[] { 0.0, 0.0, -1.0, 0.0, 0.0, 0.0 }, edit.PointsData.Select(p => p.HeightCorrection));
                    WhenMessageBox();
                    Click(window, "SaveBtn");
                    ResFileInfo saved = ProjectMapFileEx.ReadResFile(result);
                    Assert.True(saved.bHeightCorrect);
                    Assert.Equal(new[] { 0f, 0f, -1f, 0f, 0f, 0f }, saved.Points.Select(p => p.HeightCorrect));
                    Assert.Equal(-6.0, saved.GetReslut(saved.Points[2], true), 6);
                    Assert.Equal("Corrected", files.Items[0].SubItems[1].Text);
                    // Its speed stands out from the next two, so it is put midway between its neighbours.
                    Assert.Equal(new[] { 3299998.5, 499998.0 }, new[] { saved.Points[1].OrgData.SampleNorth, saved.Points[1].OrgData.SampleEast });

                    // A fixed offset replaces the smoothing; closing without saving it keeps the file.
                    Field<NumericUpDown>(window, "numCorrect").Value = 0.25m;
                    Click(window, "btnCorrect");
                    Assert.All(edit.PointsData, p => Assert.Equal(0.25, p.HeightCorrection));
                    WhenMessageBox();
                    window.Close();
                }
                Assert.Equal(-1f, ProjectMapFileEx.ReadResFile(result).Points[2].HeightCorrect);

                using (HeightCorrectFrm window = new HeightCorrectFrm())
                {
                    window.Show();
                    Application.DoEvents();
                    ListView files = Field<ListView>(window, "lstDataFiles");
                    Assert.Equal("Corrected", files.Items[0].SubItems[1].Text);
                    files.Items[0].Selected = true;
                    Click(window, "btnOpen");
                    Assert.Equal(-1.0, Field<UserHeightEdit>(window, "uheHeightChoose").PointsData[2].HeightCorrection);
                }
            }
        }

        [Fact]
        public void HorizontalZoomOutAndBackInKeepsAScale()
        {
            using (new SurveyProject())
            using (HeightCorrectFrm window = new HeightCorrectFrm())
            {
                window.Show();
                Application.DoEvents();
                for (int i = 0; i < 8; i++)
                    Field<ToolStripButton>(window, "toolStripButton_HZout").PerformClick();
                Field<ToolStripButton>(window, "toolStripButton_HZin").PerformClick();
                Assert.Equal(20 / Math.Pow(1.5, 7), Field<UserHeightEdit>(window, "uheHeightChoose").HorizontalScale, 6);
            }
        }
    }
}
