using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ControlLib;
using HCollector.DataSturct;
using Parts.Tests.DeviceDriver;
using Parts.Tests.UIComponents;
using SingleSurveyLib;
using Survey;
using Xunit;

namespace Parts.Tests.SingleSurvey
{
    public class RecordingTests
    {
        /// <summary>A GGA fix n seconds after 08:00:00, 5.5 m further north each second, RTK fixed.</summary>
        internal static string Gga(int n)
        {
            double minutes = 30.0 + 0.003 * n;
            return Frames.Nmea(string.Format(global::System.Globalization.CultureInfo.InvariantCulture,
                "GPGGA,08{0:00}{1:00}.00,30{2:00.0000},N,12000.0000,E,4,12,0.8,10.5,M,8.5,M,1.5,0001", n / 60, n % 60, minutes));
        }

        internal static void StartRecording(SurveyWindow window, string name)
        {
            Dialogs.Answer(f => f is RecordNameFrm, f =>
            {
                SurveyWindow.Field<TextBox>(f, "Txtcurrintname").Text = name;
                SurveyWindow.Field<Button>(f, "btnOK").PerformClick();
            }, DialogResult.OK);
            SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonRecord").PerformClick();
        }

        internal static void StopRecording(SurveyWindow window)
        {
            Dialogs.AnswerMessageBox(DialogResult.Yes);
            SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonRecord").PerformClick();
        }

        /// <summary>Lets the window run for a while (a device's pace between two messages).</summary>
        internal static void Pace(int milliseconds)
        {
            int start = Environment.TickCount;
            while (Environment.TickCount - start < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>A depth sounding of the single-beam sounder (NMEA DBT), in metres.</summary>
        internal static string Dbt(double metres)
        {
            return Frames.Nmea(string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "SDDBT,{0:0.0},f,{1:0.00},M,{2:0.0},F", metres / 0.3048, metres, metres / 1.8288));
        }

        /// <summary>The project's receiver and sounder on the two serial devices.</summary>
        internal static void Devices(HCollector.FunctionClass.HiMaxTask task, PtyPair gnss, PtyPair sounder)
        {
            task.DeviceParasGNSS.PortName = gnss.Device;
            task.DeviceParasGNSS.BaudRate = 9600;
            task.DeviceSounder.PortName = sounder.Device;
            task.DeviceSounder.BaudRate = 9600;
            task.DeviceSounder.DeviceType = SounderMessageType.MonoBeam;
        }

        [Fact]
        public void NumberedTrackPointsOfANewLineAreNumberedOnFromOne()
        {
            using (SurveyWindow window = new SurveyWindow(task => { }))
            {
                SingleSurveyLineManager manager = new SingleSurveyLineManager();
                DateTime start = DateTime.Today.AddHours(9);
                for (int i = 0; i < 2; i++)
                    Assert.True(manager.AddRecord(new TrackRecord { Time = start.AddSeconds(i), SampleB = 30, SampleL = 120, SampleQuality = TrackRecord.TrackQuality.Marked }));
                Assert.Equal(new[] { 1, 2 }, manager.GetBuffer().Select(r => r.MarkNumber));
                manager.EndLine();
            }
        }

        // With no sounder the single-beam survey records the track alone: its marks are the track's own, and the
        // ship keeps following the fixes.
        [Fact]
        public void ASingleBeamSurveyWithoutASounderMarksTheTrack()
        {
            HCollector.DataSturct.HiMaxType oldType = HCollector.DataSturct.HiMaxSys.SoftwareType;
            HCollector.DataSturct.HiMaxSys.SoftwareType = HCollector.DataSturct.HiMaxType.SingleBeam;
            try
            {
                using (PtyPair gnss = new PtyPair())
                using (Dialogs.AnswerMessageBoxes(DialogResult.OK))
                using (SurveyWindow window = new SurveyWindow(task =>
                {
                    task.DeviceParasGNSS.PortName = gnss.Device;
                    task.DeviceParasGNSS.BaudRate = 9600;
                    // The sounder is set but unplugged: its port doesn't open.
                    task.DeviceSounder.PortName = gnss.Device + "-unplugged";
                    task.RecordParam.Interval = MarkInterval.Time;
                    task.RecordParam.TimeInterval = 1;
                }))
                {
                    Assert.True(UiDriver.WaitFor(() => window.Info.GpsOpened));
                    StartRecording(window, "T1");
                    Assert.True(UiDriver.WaitFor(() => window.Info.Recording));
                    ShipLayer ship = SurveyWindow.Field<LayerViewer>(window.Form, "chartLayersViewer").Layers.OfType<ShipLayer>().Single();
                    double first = double.NaN;
                    for (int n = 0; n < 6; n++)
                    {
                        gnss.Send(Frames.Bytes(Gga(n)));
                        Pace(300);
                        if (double.IsNaN(first) && window.Info.Position.Latitude > 0)
                            first = ship.AntennaPos.dNorth;
                    }
                    Assert.True(UiDriver.WaitFor(() => ship.AntennaPos.dNorth > first + 0.0001), "the ship stayed at the first fix");
                    StopRecording(window);
                }
            }
            finally
            {
                HCollector.DataSturct.HiMaxSys.SoftwareType = oldType;
            }
        }

        // RTK fixed fixes are recorded under any limit: a differential or float one asks for less.
        [Theory]
        [InlineData(RecordLimit.None)]
        [InlineData(RecordLimit.Dgps)]
        [InlineData(RecordLimit.Float)]
        public void FixesAndDepthsAreRecordedIntoTheLineFile(RecordLimit limit)
        {
            using (PtyPair gnss = new PtyPair())
            using (PtyPair sounder = new PtyPair())
            using (SurveyWindow window = new SurveyWindow(task =>
            {
                Devices(task, gnss, sounder);
                task.RecordParam.Limit = limit;
                task.RecordParam.Interval = MarkInterval.Distance;
                task.RecordParam.DistanceInterval = 20;
            }))
            {
                Assert.True(UiDriver.WaitFor(() => window.Info.GpsOpened && window.Info.SounderOpened));
                Assert.True(UiDriver.WaitFor(() => window.Info.GpsOpened));
                StartRecording(window, "L1");
                Assert.True(UiDriver.WaitFor(() => window.Info.Recording));
                // A fix every 300 ms with two soundings between fixes (the window shows at most one
                // fix every 100 ms).
                for (int n = 0; n < 12; n++)
                {
                    gnss.Send(Frames.Bytes(Gga(n)));
                    Pace(100);
                    sounder.Send(Frames.Bytes(Dbt(12.0 + 0.1 * n)));
                    Pace(100);
                    sounder.Send(Frames.Bytes(Dbt(12.05 + 0.1 * n)));
                    Pace(100);
                }
                Assert.True(UiDriver.WaitFor(() => window.Info.RecordCount >= 10), "records " + window.Info.RecordCount + " track " + SurveyWindow.Field<bool>(window.Form, "trackRecordMode") + " sounder " + window.Info.SounderOpened + " last " + SurveyWindow.Field<GPSInfo>(window.Form, "lastPositionInfo") + " rec " + window.Info.Recording + " q " + window.Info.Position.Quality + " line " + window.Info.SurveyLineName);
                StopRecording(window);
                Assert.True(UiDriver.WaitFor(() => !window.Info.Recording));

                string file = Path.Combine(Path.GetDirectoryName(window.Project.Folder.File("P7.hmx")), "Data", "L1.svy");
                Assert.True(File.Exists(file));
                SingleSurveyLineManager lines = new SingleSurveyLineManager();
                lines.LoadRecordData();
                SurveyLine line = Assert.Single(lines.SurveyLines, l => l.FileName == "L1");
                Assert.True(line.TotalCount >= 10, "records: " + line.TotalCount);
            }
        }
    }
}
