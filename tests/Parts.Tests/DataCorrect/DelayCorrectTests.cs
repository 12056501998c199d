using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataCorrect;
using DataCorrect.DelayCorrect;
using HCollector.DataSturct;
using Parts.Tests.SurveyLib;
using SCollector.FunctionClass;
using Xunit;
using static Parts.Tests.TideCorrect.TideHelpers;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.DataCorrect
{
    public class DelayCorrectTests
    {
        private static readonly DateTime Start = new DateTime(2024, 5, 6, 8, 0, 0);

        /// <summary>
        /// Samples every 100 ms along a straight run from (n0, e0) at (vn, ve) m/s, starting at
        /// second t0; the recorded depth lags the position by 300 ms.
        /// </summary>
        private static IEnumerable<TempPointData> Run(double t0, double n0, double e0, double vn, double ve, int count, Func<double, double, double> depth)
        {
            for (int i = 0; i < count; i++)
            {
                TempPointData p = new TempPointData();
                double t = t0 + i * 0.1;
                p.OrgData.Time = Start.AddMilliseconds(Math.Round(t * 1000));
                p.OrgData.SampleNorth = n0 + vn * (t - t0);
                p.OrgData.SampleEast = e0 + ve * (t - t0);
                p.HighCorrect = (float)depth(n0 + vn * (t - t0 - 0.3), e0 + ve * (t - t0 - 0.3));
                yield return p;
            }
        }

        [Fact]
        public void LatencyFoundAtTheTrackCrossingsIsAppliedToTheResultFile()
        {
            Func<double, double, double> depth = (n, e) => 10 + 0.1 * n;
            using (SurveyProject project = new SurveyProject())
            {
                // The window's data folder and file name pieces are hidden (empty): files sit at
                // <project folder> + name.
                HiMaxSys.CurrentProjectPath = Path.Combine(project.Folder.Path, "p", "P.hmx");
                List<TempPointData> lines = new List<TempPointData>();
                for (int k = 0; k < 4; k++)
                    lines.AddRange(Run(100 * k, 10.1 + 10 * k, k % 2 == 0 ? 0 : 40, 0, k % 2 == 0 ? 5 : -5, 81, depth));
                Assert.True(ProjectMapFileEx.WriteTempFile(project.Folder.File("pew"), lines.ToArray()));
                TempPointData[] tie = Run(1000, 0, 20.25, 5, 0, 101, depth).ToArray();
                Assert.True(ProjectMapFileEx.WriteTempFile(project.Folder.File("ptie"), tie));

                using (DelayCorrectFrm window = new DelayCorrectFrm())
                {
                    object[] search = { new List<string> { "ew", "tie" }, false, 0.0 };
                    Call(window, "RunDelaySearch", search);
                    Assert.True((bool)search[1]);
                    Assert.Equal(-300.0, (double)search[2]);

                    // Soundings along the tie line, recorded with the lagging depth.
                    ResFileInfo result = new ResFileInfo { RecordTime = "2024-05-06 08:16:40" };
                    result.Points = tie.Skip(10).Take(50).Select(t =>
                    {
                        ResPointData p = new ResPointData();
                        p.OrgData = t.OrgData;
                        p.OrgData.SampleDepthH = t.HighCorrect;
                        return p;
                    }).ToArray();
                    Assert.True(ProjectMapFileEx.WriteResFile(project.Folder.File("pc_line1"), result));
                    Call(window, "ApplyDelay", new Dictionary<string, string> { { "c_line1", "tie" } }, -300.0);
                }
                ResFileInfo applied = ProjectMapFileEx.ReadResFile(project.Folder.File("pc_line1"));
                Assert.True(applied.bDelayCorrect);
                // The delay-corrected depth is the depth at the sounding's own position.
                foreach (ResPointData p in applied.Points)
                    Assert.Equal(depth(p.OrgData.SampleNorth, 0), p.OrgData.SampleDepthH + p.DelayCorrect, 3);
            }
        }

        [Fact]
        public void EveryRefinementRoundReplacesTheStepsAroundTheBestDelay()
        {
            // Go at 2 m/s and back at -2 m/s over one profile, depths lagging 300 ms.
            Func<double, double> depth = m => 10 + Math.Sin(m / 7) + 0.5 * Math.Sin(m / 3);
            Func<int, double, double, double, DelayDataStruct> point = (i, t0, m0, v) => new DelayDataStruct
            {
                Time = Start.AddMilliseconds(Math.Round((t0 + i * 0.1) * 1000)),
                East = m0 + v * i * 0.1,
                Mileage = m0 + v * i * 0.1,
                Depth = depth(m0 + v * (i * 0.1 - 0.3)),
            };
            AutoSectionDelay search = new AutoSectionDelay();
            search.SelectRectangle = new global::System.Drawing.RectangleF(5, 0, 90, 20);
            search.GoLineData = Enumerable.Range(0, 501).Select(i => point(i, 0, 0, 2)).ToArray();
            search.BackLineData = Enumerable.Range(0, 501).Select(i => point(i, 100, 100, -2)).ToArray();
            // A step of 0.001 s over +-1 s takes three rounds; each one refines the steps beside
            // the best delay so far, so the delays stay in order.
            double[] delays = search.GetAutoDelay(0.001, -1, 1, new global::System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true }).Select(r => r.Delay).ToArray();
            for (int i = 1; i < delays.Length; i++)
                Assert.True(delays[i] > delays[i - 1], string.Join(" ", delays));

            // A window short of the lag has its best delay on its last step; the next rounds refine past that end.
            delays = search.GetAutoDelay(0.001, -1, 0.2, new global::System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true }).Select(r => r.Delay).ToArray();
            for (int i = 1; i < delays.Length; i++)
                Assert.True(delays[i] > delays[i - 1], string.Join(" ", delays));

            // A window with no positive correlation refines at its first step.
            delays = search.GetAutoDelay(0.001, -6.4, 1.6, new global::System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true }).Select(r => r.Delay).ToArray();
            for (int i = 1; i < delays.Length; i++)
                Assert.True(delays[i] > delays[i - 1], string.Join(" ", delays));
        }

        [Fact]
        public void ReturnDepthsAreReadAtTheGoPointShiftedByTheDelay()
        {
            // Depth rises 0.1 m a metre; the go soundings lie a quarter step past the return ones,
            // which the return pass takes every 0.2 m at 2 m/s.
            Func<double, double> depth = m => 10 + 0.1 * m;
            AutoSectionDelay search = new AutoSectionDelay();
            search.SelectRectangle = new global::System.Drawing.RectangleF(5, 0, 90, 20);
            search.GoLineData = Enumerable.Range(0, 500).Select(i => new DelayDataStruct { Time = Start.AddMilliseconds(100 * i), Mileage = 0.05 + 0.2 * i, Depth = depth(0.05 + 0.2 * i) }).ToArray();
            search.BackLineData = Enumerable.Range(0, 501).Select(i => new DelayDataStruct { Time = Start.AddMilliseconds(100000 + 100 * i), Mileage = 100 - 0.2 * i, Depth = depth(100 - 0.2 * i) }).ToArray();
            // With no delay the return depth is the one at the go point's mileage; a delay of
            // 0.23 s reads it where the return pass was 0.23 s after the go point, 0.46 m on.
            foreach (double delay in new[] { 0, 0.23 })
            {
                search.DataMatch(delay);
                Assert.All(search.SelectData, p => Assert.Equal(depth(p.Mileage - 2 * delay), p.BackDepth, 6));
            }
        }

        [Fact]
        public void GoAndReturnProfilesGiveTheDelayTheWindowSends()
        {
            Func<double, double, double> depth = (n, e) => 10 + Math.Sin(e / 7) + 0.5 * Math.Sin(e / 3);
            using (SurveyProject project = new SurveyProject())
            {
                string temp = Path.Combine(project.Folder.Path, "Temp");
                Directory.CreateDirectory(temp);
                Assert.True(ProjectMapFileEx.WriteTempFile(Path.Combine(temp, "go.txt"), Run(0, 0, 0, 0, 2, 501, depth).ToArray()));
                Assert.True(ProjectMapFileEx.WriteTempFile(Path.Combine(temp, "back.txt"), Run(100, 0, 100, 0, -2, 501, depth).ToArray()));
                double sent = double.NaN;
                using (UIComponents.UiDriver.PostsToThisThread())
                using (BaseSection window = new BaseSection())
                {
                    window.SendDelay += d => sent = d;
                    When<OpenFileForm>(d =>
                    {
                        Field<ComboBox>(d, "inputBackLineComboBox").SelectedItem = "go";
                        Field<ComboBox>(d, "lineSelectComboBox").SelectedItem = "back";
                        Field<TextBox>(d, "lineSelectXCoorTextBox").Text = "1";
                        Field<TextBox>(d, "lineSelectYCoorTextBox").Text = "5";
                        Field<TextBox>(d, "lineSelectYLineTextBox").Text = "1";
                        Field<TextBox>(d, "lineSelectOCoorTextBox").Text = "95";
                        Click(d, "button1");
                    });
                    window.Show();
                    Application.DoEvents();
                    Assert.True(Field<ToolStrip>(window, "mainToolStrip").Enabled);
                    // The raw go and return depths are drawn along the mileage, as the profiles are.
                    Field<ToolStripMenuItem>(window, "showDelayMenuItem").PerformClick();
                    HCollector.Controls.DrawViewer raw = Field<HCollector.Controls.DrawViewer>(window, "distanceViewer");
                    Assert.Equal(Field<HCollector.Controls.DrawViewer>(window, "delayViewer").DisplayData[0].Data, raw.DisplayData[0].Data);
                    Assert.All(raw.DisplayData[1].Data, p => Assert.InRange(p.Y, 8.5, 11.5));
                    Field<ToolStripButton>(window, "autoDelayButton").PerformClick();
                    // A stretch dragged on the overview while the search runs leaves the toolbar
                    // off, so the search button cannot be pressed a second time.
                    HCollector.Controls.ScrollBarViewer overview = Field<HCollector.Controls.ScrollBarViewer>(window, "scrollBarViewer");
                    UIComponents.UiDriver.Send(overview, UIComponents.UiDriver.WM_LBUTTONDOWN, UIComponents.UiDriver.MK_LBUTTON, 10 | (5 << 16));
                    UIComponents.UiDriver.Send(overview, UIComponents.UiDriver.WM_LBUTTONUP, 0, (overview.Width / 2) | (5 << 16));
                    Assert.False(Field<ToolStrip>(window, "mainToolStrip").Enabled);
                    Assert.True(UIComponents.UiDriver.WaitFor(() => Application.OpenForms.OfType<SectionResult>().Any(), 60000));
                    Application.DoEvents();
                    WhenMessageBox();
                    Field<ToolStripButton>(window, "sendDelayButton").PerformClick();
                    foreach (SectionResult result in Application.OpenForms.OfType<SectionResult>().ToArray())
                        result.Close();
                    // A step that is not a number fails the search, and the message says why.
                    Field<ToolStripTextBox>(window, "stepTextBox").Text = "x";
                    string message = null;
                    When<Form>(box => { message = Field<string>(box, "msgbox_text"); box.Close(); }, UIComponents.UiDriver.IsMessageBox);
                    Field<ToolStripButton>(window, "autoDelayButton").PerformClick();
                    Assert.True(UIComponents.UiDriver.WaitFor(() => message != null, 60000));
                    Assert.Equal(Assert.Throws<FormatException>(() => Convert.ToDouble("x")).Message, message);
                    // A range that ends short of the best delay gives its result too, as the
                    // rounds refine past the end the best delay sits on; a failed search would be
                    // reported in a message box.
                    Field<ToolStripTextBox>(window, "stepTextBox").Text = "0.001";
                    Field<ToolStripTextBox>(window, "rangeTextBox").Text = "0.1";
                    WhenMessageBox();
                    Field<ToolStripButton>(window, "autoDelayButton").PerformClick();
                    Assert.True(UIComponents.UiDriver.WaitFor(() => Field<ToolStrip>(window, "mainToolStrip").Enabled, 60000));
                    Application.DoEvents();
                    Assert.Single(Application.OpenForms.OfType<SectionResult>());
                }
                Assert.InRange(sent, -0.34, -0.26);
            }
        }
    }
}
