using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Parts.Tests.DeviceDriver;
using Parts.Tests.UIComponents;
using SingleSurvey;
using SingleSurvey.Controls;
using Xunit;

namespace Parts.Tests.SingleSurvey
{
    public class OutputTests
    {
        [Theory]
        // A UDP output of the received fix sentences ("All") to the peer.
        [InlineData(11, "GP", "$GPGGA,0800")]
        // An RMC output, of a receiver whose fixes come as $BDGGA: its RMC sentences go out though no $GPGGA comes.
        [InlineData(8, "BD", "$GPRMC,0800")]
        public void FixesGoOutOverUdpToTheOutputSetInTheParameters(int format, string talker, string sentence)
        {
            using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (PtyPair gnss = new PtyPair())
            using (PtyPair sounder = new PtyPair())
            using (SurveyWindow window = new SurveyWindow(task => RecordingTests.Devices(task, gnss, sounder)))
            {
                Assert.True(UiDriver.WaitFor(() => window.Info.GpsOpened, 20000));
                SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonSurveyParam").PerformClick();
                ParamsForm parameters = SurveyWindow.Field<ParamsForm>(window.Form, "currentToolForm");
                TabControl tabs = SurveyWindow.Field<TabControl>(parameters, "tabControl1");
                tabs.SelectedTab = SurveyWindow.Field<TabPage>(parameters, "tabPage3");
                OutPutSerialPort outputs = SurveyWindow.Field<OutPutSerialPort>(parameters, "child");
                SurveyWindow.Field<ComboBox>(outputs, "cB_OutPortFormat").SelectedIndex = format;
                SurveyWindow.Field<ControlLib.IPTextBox>(outputs, "textBox_remoteIpAdrees").IPText = "127.0.0.1";
                SurveyWindow.Field<TextBox>(outputs, "textBox_RemotePort").Text = ((IPEndPoint)peer.Client.LocalEndPoint).Port.ToString();
                SurveyWindow.Field<CheckBox>(outputs, "checkBox_IsSendToServer").Checked = true;
                parameters.Close();

                peer.Client.ReceiveTimeout = 100;
                string received = null;
                for (int n = 0; n < 20 && received == null; n++)
                {
                    string gga = RecordingTests.Gga(n);
                    gnss.Send(Frames.Bytes(Frames.Nmea(talker + gga.Substring(3, gga.Length - 8))
                        + Frames.Nmea(string.Format("GPRMC,0800{0:00}.00,A,3030.0000,N,12000.0000,E,0.0,0.0,150624,,,A", n))));
                    RecordingTests.Pace(300);
                    if (peer.Available > 0)
                    {
                        IPEndPoint from = null;
                        received = Encoding.ASCII.GetString(peer.Receive(ref from));
                    }
                }
                Assert.NotNull(received);
                Assert.StartsWith(sentence, received);
                Assert.Matches(@"\*[0-9A-F]{2}\r\n$", received);
            }
        }

        [Fact]
        public void AMarkGoesOutOnceToEachOutput()
        {
            using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (SurveyWindow window = new SurveyWindow())
            {
                List<OutPortFormat> outputs = SurveyWindow.Field<List<OutPortFormat>>(window.Form, "outPortFormats");
                Action<OutPutFormat> add = format =>
                {
                    OutPortFormat output = new OutPortFormat { OutFormat = format, IsUseRMC = format == OutPutFormat.RMC, RemoteIPAdress = IPAddress.Loopback, RemotePort = ((IPEndPoint)peer.Client.LocalEndPoint).Port };
                    output.OpenUdp();
                    outputs.Add(output);
                };
                Func<Action, List<string>> send = mark =>
                {
                    mark();
                    List<string> received = new List<string>();
                    peer.Client.ReceiveTimeout = 500;
                    try
                    {
                        for (IPEndPoint from = null; ; )
                            received.Add(Encoding.ASCII.GetString(peer.Receive(ref from)));
                    }
                    catch (SocketException)
                    {
                    }
                    return received;
                };
                Action singlePoint = () => typeof(SurveyMainForm).GetMethod("singlePointBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window.Form, new object[] { null, EventArgs.Empty });
                Action trackRecord = () =>
                {
                    object scope = Activator.CreateInstance(typeof(SurveyMainForm).GetNestedType("TrackEventScope", BindingFlags.NonPublic));
                    scope.GetType().GetField("owner").SetValue(scope, window.Form);
                    scope.GetType().GetMethod("OnTrackRecordEvent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(scope, new object[] { null, EventArgs.Empty });
                };
                Action track = () =>
                {
                    object sender = Activator.CreateInstance(typeof(SurveyMainForm).GetNestedType("TrackSender", BindingFlags.NonPublic));
                    sender.GetType().GetField("form").SetValue(sender, window.Form);
                    sender.GetType().GetMethod("SendTrack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sender, new object[] { null, EventArgs.Empty });
                };
                FieldInfo gga = typeof(SurveyMainForm).GetField("lastGgaSentence", BindingFlags.NonPublic | BindingFlags.Instance);
                FieldInfo rmc = typeof(SurveyMainForm).GetField("lastRmcSentence", BindingFlags.NonPublic | BindingFlags.Instance);

                // An RMC output and a point-number output; the receiver has sent a GGA sentence but no RMC one.
                add(OutPutFormat.RMC);
                add(OutPutFormat.HDSFIX);
                gga.SetValue(window.Form, RecordingTests.Gga(0).TrimEnd('\r', '\n'));
                List<string> sent = send(singlePoint);
                Assert.Single(sent, r => r.StartsWith("$GPGGA"));
                Assert.Single(sent, r => r == "1\r\n");

                // Two RMC outputs and an RMC sentence but no GGA one: each output gets the point once.
                add(OutPutFormat.RMC);
                gga.SetValue(window.Form, null);
                rmc.SetValue(window.Form, "$GPRMC,080000.00,A,3030.0000,N,12000.0000,E,0.0,0.0,010125,,,D*5B");
                foreach (Action mark in new[] { singlePoint, trackRecord, track })
                {
                    sent = send(mark);
                    Assert.Equal(2, sent.FindAll(r => r.StartsWith("$GPRMC")).Count);
                    Assert.Single(sent, r => r == "1\r\n");
                    Assert.Equal(3, sent.Count);
                }

                // The receiver's packet ends a GGA sentence and starts an RMC one, whose rest comes in the next packet: the RMC goes out whole.
                MethodInfo receive = typeof(SurveyMainForm).GetMethod("MOnReceivedGpsDataBytes", BindingFlags.NonPublic | BindingFlags.Instance);
                string nextRmc = Frames.Nmea("GPRMC,080001.00,A,3030.0030,N,12000.0000,E,0.0,0.0,010125,,,D");
                receive.Invoke(window.Form, new object[] { null, Encoding.ASCII.GetBytes(RecordingTests.Gga(1) + nextRmc.Substring(0, 20)) });
                receive.Invoke(window.Form, new object[] { null, Encoding.ASCII.GetBytes(nextRmc.Substring(20)) });
                Assert.Equal(2, send(track).FindAll(r => r == nextRmc).Count);
                foreach (OutPortFormat output in outputs)
                    output.CloseUdp();
            }
        }

        [Fact]
        public void ARemotePortThatIsNoNumberOpensNoOutput()
        {
            using (SurveyWindow window = new SurveyWindow())
            {
                SurveyWindow.Field<ToolStripButton>(window.Form, "toolStripButtonSurveyParam").PerformClick();
                ParamsForm parameters = SurveyWindow.Field<ParamsForm>(window.Form, "currentToolForm");
                SurveyWindow.Field<TabControl>(parameters, "tabControl1").SelectedTab = SurveyWindow.Field<TabPage>(parameters, "tabPage3");
                OutPutSerialPort outputs = SurveyWindow.Field<OutPutSerialPort>(parameters, "child");
                SurveyWindow.Field<Button>(outputs, "btn_Refresh").PerformClick();
                SurveyWindow.Field<TextBox>(outputs, "textBox_RemotePort").Text = "80a";
                CheckBox send = SurveyWindow.Field<CheckBox>(outputs, "checkBox_IsSendToServer");
                send.Checked = true;
                // The box goes back unchecked and nothing is opened.
                Assert.False(send.Checked);
                Assert.Empty(outputs.outPutFormatList);
                parameters.Close();
            }
        }
    }
}
