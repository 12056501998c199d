using System.Windows.Forms;
using HCollector.DataSturct;
using Parts.Tests.DeviceDriver;
using Parts.Tests.UIComponents;
using SingleSurvey.Controls;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Parts.Tests.SingleSurvey
{
    public class AlarmTests
    {
        /// <summary>A differential (not RTK fixed) GGA fix n seconds after 08:00:00, 5.5 m further north each second.</summary>
        static string DifferentialGga(int n)
        {
            return Frames.Nmea(string.Format(global::System.Globalization.CultureInfo.InvariantCulture,
                "GPGGA,08{0:00}{1:00}.00,30{2:00.0000},N,12000.0000,E,2,12,0.8,10.5,M,8.5,M,1.5,0001", n / 60, n % 60, 30.0 + 0.003 * n));
        }

        [Fact]
        public void QualitySpeedShallowAndAttitudeAlarmsReachTheAlarmList()
        {
            using (PtyPair gnss = new PtyPair())
            using (PtyPair sounder = new PtyPair())
            using (PtyPair compass = new PtyPair())
            using (SurveyWindow window = new SurveyWindow(task =>
            {
                RecordingTests.Devices(task, gnss, sounder);
                task.DevicePRH.PortName = compass.Device;
                task.DevicePRH.BaudRate = 9600;
                task.DevicePRH.DeviceFamily = PRHDevice.AssistFamily.AssistFamilyCompass;
                task.DevicePRH.DeviceType = PRHMessageType.DTG;
                task.RecordParam.Limit = RecordLimit.DgpsOrBetter;
            }, settings =>
            {
                settings.AlarmsParam.ShallowAlarm = true;
                settings.AlarmsParam.ShallowLimit = 15;
                settings.AlarmsParam.SpeedAlarm = true;
                settings.AlarmsParam.SpeedLimit = 1;
                settings.AlarmsParam.RollAlarm = true;
                settings.AlarmsParam.RollLimit = 2;
                settings.AlarmsParam.PitchAlarm = true;
                settings.AlarmsParam.PitchLimit = 1;
                settings.AlarmsParam.HeaveAlarm = true;
                settings.AlarmsParam.HeaveLimit = 20;
                settings.AlarmsParam.AlarmSound = false;
            }))
            {
                Assert.True(UiDriver.WaitFor(() => window.Info.GpsOpened && window.Info.SounderOpened && window.Info.AssistDeviceOpened, 20000));
                // The first fix's alarms, with no fix before it and the record error alarm off.
                Assert.False((bool)window.Form.GetType().GetMethod("ProcessAlarms", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance)
                    .Invoke(window.Form, new object[] { new GPSInfo { Time = global::System.DateTime.Now, Quality = GPSInfo.GPSQuality.RtkFixed } }));
                AlertInfo list = null;
                // Fixes 5.5 m apart a second (limit 1 m/s), depths of 12 m (limit 15 m), roll 2.25 and pitch -1.5 degrees (limits 2 and 1), heave -25 cm (limit 20); the window
                // passes its alarms on at most every 5 s, the alarm list opens (floating) on the first.
                for (int n = 0; n < 60 && (list == null || !list.AlertContent.Contains("Speed far over the limit") || !list.AlertContent.Contains("Shallow water") || !list.AlertContent.Contains("Roll over the limit")); n++)
                {
                    gnss.Send(Frames.Bytes(DifferentialGga(n)));
                    compass.Send(Frames.Bytes(":00A0F0 -0025F 0225 -0150\r\n"));
                    RecordingTests.Pace(100);
                    sounder.Send(Frames.Bytes(RecordingTests.Dbt(12.0)));
                    RecordingTests.Pace(200);
                    if (list == null && window.Info.AlarmTexts != null && window.Info.AlarmTexts.Length > 0)
                    {
                        SurveyWindow.Field<ToolStripMenuItem>(window.Form, "toolStripMenuItemAlarm").PerformClick();
                        list = SurveyWindow.Field<AlertInfo>(window.Form, "alertInfo");
                    }
                }
                Assert.NotNull(list);
                // The list floats over the dock panel, one row an alarm.
                Assert.Equal(DockState.Float, list.DockState);
                Assert.Equal(list.AlertContent.Count, SurveyWindow.Field<DataGridView>(list, "dataGridView1").Rows.Count);
                Assert.Contains("No RTK fixed solution", list.AlertContent);
                Assert.Contains("Shallow water", list.AlertContent);
                Assert.Contains("Speed far over the limit", list.AlertContent);
                Assert.Contains("Roll over the limit", list.AlertContent);
                Assert.Contains("Pitch over the limit", list.AlertContent);
                Assert.Contains("Heave over the limit", list.AlertContent);
                list.Dispose();
            }
        }
    }
}
