using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Collector;
using ControlLib;
using DataProcess;
using HCollector.DataSturct;
using DataCorrect.Controls;
using DataProcess.Controls;
using Parts.Tests.UIComponents;
using SCollector.FunctionClass;
using Xunit;
using static Parts.Tests.TideCorrect.TideHelpers;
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
                global::DataProcess.Range range = window.Depth.RulerRange;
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
    

        private static ProcessData[] Data(ProcessWindow window) { return window.Depth.DepthData; }

        private static int[] Sampled(ProcessWindow window)
        {
            return Data(window).Select((d, i) => d.IsSampled ? i : -1).Where(i => i >= 0).ToArray();
        }

        [Fact]
        public void SamplingWindowSmoothsFindsJumpsCorrectsSamplesAndSavesWhatReadsBack()
        {
            using (var window = new ProcessWindow())
            {
                SurveyData.Write(window.Record("L01"), 40);
                window.Open();
                window.OpenFile("L01");
                ParasSetForm settings = window.Settings;
                SamplingForm sampling = window.Sampling;

                // Median smoothing of the depths over 5 soundings: 10..14 over and over becomes 12.
                window.Control<ComboBox>(settings, "cbxSmoothModel").SelectedIndex = 1;
                window.Control<ComboBox>(settings, "cbxPointDensity").SelectedIndex = 0;
                window.Control<ComboBox>(settings, "cbxOptSelectObject").SelectedIndex = 0;
                window.Control<Button>(settings, "btnApplySmooth").PerformClick();
                Assert.Equal(12, Data(window)[24].DepthData.Depth_Edit[0]);
                Assert.Equal(14, Data(window)[24].DepthData.Depth[0]);

                // The jumps from 14 m back to 10 m are the suspicious soundings (5, 10, 15 ...); next and previous
                // scroll the chart to 5 soundings before each.
                ToolStripButton next = window.Control<ToolStripButton>(sampling, "toolStripButtonNext");
                ToolStripButton previous = window.Control<ToolStripButton>(sampling, "toolStripButtonPre");
                next.PerformClick();
                next.PerformClick();
                Assert.Equal(5, window.Depth.hScrollBar1.Value);
                previous.PerformClick();
                Assert.Equal(0, window.Depth.hScrollBar1.Value);

                // The height editor takes edits once its button is down; a fixed correction of 0.25 m reaches every
                // sounding's height.
                ToolStripButton heights = window.Control<ToolStripButton>(sampling, "gridButton");
                heights.PerformClick();
                Assert.True(window.Control<UserHeightEdit>(sampling, "heightEdit").EditEnable);
                When<FixCorrect>(fix =>
                {
                    Field<NumericUpDown>(fix, "numericCorrect").Value = 0.25m;
                    fix.DialogResult = DialogResult.OK;
                });
                window.Control<ToolStripButton>(sampling, "sideSamplingButton").PerformClick();
                var corrections = window.Control<UserHeightEdit>(sampling, "heightEdit").PointsData;
                Assert.All(corrections, c => Assert.Equal(0.25, c.HeightCorrection, 6));

                // Sampling every 30 m of track (soundings 3 m apart), then the result file.
                window.Control<ComboBox>(settings, "cbxSamplingModel").SelectedIndex = 0;
                window.Control<NumericUpDown>(settings, "numInservel").Value = 30;
                WhenMessageBox();
                window.Control<Button>(settings, "btnApplySampling").PerformClick();
                Assert.Equal(new[] { 0, 10, 20, 30, 39 }, Sampled(window));
                WhenMessageBox();
                window.Control<Button>(settings, "btnSaveData").PerformClick();

                // The result's name: the result folder's prefix, the file name, the interval (its suffix and
                // extension are in the hidden table).
                ResFileInfo result = ProjectMapFileEx.ReadResFile(window.ResultPrefix + "L0130");
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, result.Points.Select(p => p.Code));
                Assert.Equal(new[] { 12.0, 12, 12 }, result.Points.Skip(1).Take(3).Select(p => p.OrgData.SampleDepthH));
                Assert.All(result.Points, p => Assert.Equal(0.25f, p.HeightCorrect, 6));
                Assert.Equal(new[] { 10.0, 10, 10, 10, 14 }, result.Points.Select(p => p.OrgData.OriginSampleH));

                // Closing keeps the edits in the temp file; opening the line again brings them back.
                window.Close();
                window.Open();
                window.OpenFile("L01");
                Assert.Equal(12, Data(window)[24].DepthData.Depth_Edit[0]);
                Assert.Equal(new[] { 0, 10, 20, 30, 39 }, Sampled(window));
            }
        }
    

        [Fact]
        public void OpeningRatesEachSoundingByTheFixesAroundIt()
        {
            // Fixes fixed, fixed, differential, short baseline, float over and over: a sounding gets the worse of
            // the two fixes around it when both are GGA qualities up to fixed, the short baseline's rating beside a
            // fixed one and the lower value beside another; a float next to a fixed one leaves it as recorded.
            GPSInfo.GPSQuality[] fixes = { GPSInfo.GPSQuality.Fixed, GPSInfo.GPSQuality.Fixed, GPSInfo.GPSQuality.DGPS, GPSInfo.GPSQuality.ShortBaseline, GPSInfo.GPSQuality.Float };
            using (var window = new ProcessWindow())
            {
                SurveyData.Write(window.Record("L03"), 10, i => fixes[i % 5]);
                window.Open();
                window.OpenFile("L03");
                Assert.Equal(new[] { GPSInfo.GPSQuality.Fixed, GPSInfo.GPSQuality.DGPS, GPSInfo.GPSQuality.DGPS, GPSInfo.GPSQuality.Float, GPSInfo.GPSQuality.Single },
                    window.Sampling.SamplingCls.ProcessDataList.Take(5).Select(d => d.OriginalData.GpsQuality).ToArray());
            }
        }

        [Fact]
        public void AttitudeCorrectionTurnsTheBeamByPitchAndHeadingThroughTheSolver()
        {
            using (var window = new ProcessWindow())
            {
                window.Project.Task.BoatShape.AntennaHeight = 2;
                SurveyData.Write(window.Record("L04"), 5, null, false, 10, 0, 90);
                window.Open();
                window.OpenFile("L04");
                try
                {
                    // Heading east, bow up 10°: the beam leans 10° east, of which the beam's half width (2.9°) is
                    // taken up; the transducer 2 m under the antenna lies 2 sin 10° m east of it.
                    window.Control<CheckBox>(window.Settings, "cbRPHState").Checked = true;
                    UiDriver.WaitFor(() => window.Sampling.SamplingCls.ProcessDataList[0].DepthData.Depth[0] < 9.99);
                    SingleRecord first = window.Sampling.SamplingCls.ProcessDataList[0].OriginalData;
                    double tilt = 7.1 * Math.PI / 180;
                    Assert.Equal(10 * Math.Cos(tilt), first.SampleDepthH, 3);
                    Assert.Equal(500000 + 2 * Math.Sin(10 * Math.PI / 180) + 10 * Math.Sin(tilt), first.SampleEast, 2);
                    Assert.Equal(3300000, first.SampleNorth, 2);
                    Assert.Equal(5 + 2 - 2 * Math.Cos(10 * Math.PI / 180), first.WaterHeight, 3);
                }
                finally
                {
                    ParasSetForm.isRPHCorrect = false;
                }
            }
        }


        [Fact]
        public void ChartWindowDrawsTheRecordedLinesAndGoesToThePickedSounding()
        {
            using (var window = new ProcessWindow())
            {
                string data = window.Project.Folder.File("P7/Data");
                global::System.IO.Directory.CreateDirectory(data);
                SurveyData.Write(global::System.IO.Path.Combine(data, "A.svy"), 20);
                SurveyData.Write(global::System.IO.Path.Combine(data, "B.svy"), 60, null, false, 0, 0, 0, 500100);
                SurveyData.Write(window.Record("L01"), 20);
                window.Open();
                ChartWindowForm chart = window.Chart;
                Assert.True(UiDriver.WaitFor(() => chart.surveyLineManager.SurveyLines.Length == 2));
                Assert.Same(chart.surveyLineManager, window.Settings.surveyLineManager);

                // The view takes in the lines (two northward lines 100 m apart, the longer 180 m).
                LayerViewer viewer = Field<LayerViewer>(chart, "chartLayersViewer");
                Assert.True(UiDriver.WaitFor(() => chart.surveyLineLayer != null && viewer.Layers.Contains(chart.surveyLineLayer)));
                AreaRect lines = chart.surveyLineManager.TotalRect;
                PointXY centre = viewer.CoordinateLayer.ScreenToCoord(viewer.ClientCenter);
                Assert.Equal(lines.CenterPoint.dNorth, centre.dNorth, 4);
                Assert.Equal(lines.CenterPoint.dEast, centre.dEast, 4);

                window.OpenFile("L01");
                ProcessData last = window.Depth.DepthData.Last();
                chart.SelectedPoint = new PointXY(last.OriginalData.SampleB, last.OriginalData.SampleL);
                centre = viewer.CoordinateLayer.ScreenToCoord(viewer.ClientCenter);
                Assert.Equal(last.OriginalData.SampleB, centre.dNorth, 4);
                Assert.Equal(last.OriginalData.SampleL, centre.dEast, 4);
            }
        }


        [Fact]
        public void SettingsWindowKeepsItsSamplingAndBeamSettingsAndShowsThemAgain()
        {
            using (var window = new ProcessWindow())
            {
                SurveyData.Write(window.Record("L01"), 10);
                window.Open();
                window.OpenFile("L01");
                ParasSetForm settings = window.Settings;
                try
                {
                    window.Control<ComboBox>(settings, "cbxSamplingModel").SelectedIndex = 4;
                    window.Control<NumericUpDown>(settings, "numInservel").Value = 15;
                    WhenMessageBox();
                    window.Control<Button>(settings, "btnApplySampling").PerformClick();
                    Assert.Equal(SamplingModel.SetdisDeepest, window.Sampling.SamplingDataSet.Model);
                    Assert.Equal(15, window.Sampling.SamplingDataSet.SamplingInservel);

                    // The beam boxes take full angles; half of each is kept for the solver.
                    window.Control<TextBox>(settings, "txtbxWidth").Text = "6";
                    window.Control<TextBox>(settings, "txtbxHeelPara").Text = "2";
                    window.Control<TextBox>(settings, "txtbxHeavePara").Text = "4";
                    window.Control<TextBox>(settings, "txtbxTrimPara").Text = "8";
                    Assert.Equal(new[] { 3f, 1f, 2f, 4f }, new[] { ParasSetForm.BeamAngle, ParasSetForm.BeamAngleP, ParasSetForm.BeamAngleR, ParasSetForm.BeamAngleH });

                    // A settings window on the same sampling settings, as the container builds it, shows them (its
                    // method list puts the interval to the method's default first).
                    var again = new ParasSetForm(window.Sampling.SamplingDataSet, window.Sampling.SamplingCls);
                    try
                    {
                        again.Show();
                        Assert.Equal(4, window.Control<ComboBox>(again, "cbxSamplingModel").SelectedIndex);
                        Assert.Equal(15, window.Control<NumericUpDown>(again, "numInservel").Value);
                    }
                    finally
                    {
                        again.Close();
                    }

                    // Closing after sampling without saving asks whether to save.
                    WhenMessageBox();
                    window.Close();
                }
                finally
                {
                    ParasSetForm.BeamAngle = 2.9f;
                    ParasSetForm.BeamAngleP = ParasSetForm.BeamAngleR = ParasSetForm.BeamAngleH = 0;
                }
            }
        }
    }
}
