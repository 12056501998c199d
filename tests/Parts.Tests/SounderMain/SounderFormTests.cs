using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HCollector.DataSturct;
using Parts.Tests.DeviceDriver;
using Parts.Tests.Sounder;
using Parts.Tests.UIComponents;
using Parts.Tests.UserTools;
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderDataIO;
using SounderCollection._1.Controls.NewLabel;
using SounderCollection.DataStructs;
using SounderGraph._1.WaveImage;
using Xunit;

namespace Parts.Tests.SounderMain
{
    public class SounderFormTests
    {
        [Fact]
        public void UdpPingsReachBothEchogramsTheDepthsAndTheAutoLabels()
        {
            using (SounderWindow w = new SounderWindow(SounderModle.Hydrography))
            {
                int loadedThreshold = SounderConfig.H_AutoControl.Threshold;
                Label high = w.Field<Label>("depthLabel"), low = w.Field<Label>("bottomDepthLabel");
                w.SendPings(20);
                Assert.True(UiDriver.WaitFor(() => w.DepthCount >= 20));
                // The depth text is renewed at most every 900 ms, by the gather that comes first, in its own label alone:
                // here the first low gather (depth 0, no bottom tracked yet) and perhaps one more, as the pings last little
                // over 900 ms. So after a pause a ping's low gather renews the low label, after another a ping without one
                // the high label, each waited for until the window has renewed the text with it.
                foreach (bool withLow in new[] { true, false })
                {
                    UiDriver.WaitFor(() => false, 950);
                    int renewed = w.Field<int>("depthTextTick"), count = w.DepthCount;
                    w.SendPings(1, withLow);
                    Assert.True(UiDriver.WaitFor(() => w.DepthCount > count && w.Field<int>("depthTextTick") != renewed));
                }

                // The survey gets the high and the last low depth of each ping; the depth labels show the same.
                SounderInfo last = w.Depths.Last();
                Assert.Equal(SounderInfo.SounderDataType.SBP, last.Type);
                Assert.Equal(last.Depth[0].ToString("0.00"), high.Text);
                Assert.Equal(last.Depth[1].ToString("0.00"), low.Text);
                Assert.True(w.Field<EchoDisplay>("echoDisplay").FrameCount > 0 && w.Field<EchoDisplay>("bottomEchoDisplay").FrameCount > 0);

                // The auto labels follow the pings and store what they show in the auto-control settings.
                Func<string, double> label = name => w.Field<StautusLabel>(name).Value;
                Assert.Equal(new double[] { SounderConfig.H_AutoControl.Power, SounderConfig.H_AutoControl.Gain, SounderConfig.H_AutoControl.Threshold },
                    new[] { label("autoPowerLabel"), label("autoGainLabel"), label("autoThresholdLabel") });
                Assert.Equal(new double[] { SounderConfig.L_AutoControl.Power, SounderConfig.L_AutoControl.Gain, SounderConfig.L_AutoControl.Threshold },
                    new[] { label("bottomThirdLabel"), label("bottomSecondLabel"), label("bottomFirstLabel") });
                Assert.NotEqual(loadedThreshold, SounderConfig.H_AutoControl.Threshold);
            }
        }

        [Fact]
        public void DataTransPingsOverTcpGoThroughTheDualFrequencyPipeline()
        {
            int dataPort = SounderWindow.FreePort(SocketType.Stream, ProtocolType.Tcp);
            using (SounderWindow w = new SounderWindow(SounderModle.DataTrans, form =>
            {
                SounderConfig.Ports.DFLocalIPAdress = IPAddress.Loopback;
                SounderConfig.Ports.DFDataPort = dataPort;
                SounderConfig.DFControlCMD0 = new DFControlStruct { SoundSpeed = 15000, Range = 40 };
                SounderConfig.DFAutoControl = new DFAutoControlParam();
                SounderConfig.DFSounderSet = new DFSounderParam();
            }))
            using (TcpClient sounder = new TcpClient())
            {
                Assert.True(UiDriver.WaitFor(() =>
                {
                    try { sounder.Connect(IPAddress.Loopback, dataPort); } catch (SocketException) { }
                    return sounder.Connected;
                }));
                for (int i = 0; i < 3; i++)
                {
                    // The sounder's frame without the receive time stamp DFSounderTCP adds.
                    byte[] ping = DFAutoControlTests.Ping(0, DFAutoControlTests.Samples(123, 20000), DFAutoControlTests.Samples(250, 15000));
                    sounder.GetStream().Write(ping, 0, ping.Length - 13);
                    UiDriver.WaitFor(() => false, 100);
                }
                Assert.True(UiDriver.WaitFor(() => w.DepthCount >= 3));
                // Samples 123 and 250 of 400 over a 40 m range.
                Assert.Equal(12.3, w.Depths.Last().Depth[0], 6);
                Assert.Equal(25.0, w.Depths.Last().Depth[1], 6);
                Assert.True(UiDriver.WaitFor(() => w.Field<EchoDisplay>("echoDisplay").FrameCount > 0 && w.Field<EchoDisplay>("bottomEchoDisplay").FrameCount > 0));
            }
        }

        [Fact]
        public void DepthsGoOutOnTheSerialPortAndAMarkLineMarksTheNextRecordedPing()
        {
            using (PtyPair pty = new PtyPair())
            using (TempFolder folder = new TempFolder())
            using (SounderWindow w = new SounderWindow(SounderModle.Hydrography))
            {
                string line = folder.File("L001.wav");
                Assert.True(w.Form.StartNewRecord(line));
                // Format 2: the output sentence of the depth pair, and the static-pressure mark lines read back.
                SounderConfig.Outputprm.PortName = pty.Device;
                SounderConfig.Outputprm.BaundRate = 9600;
                SounderConfig.Outputprm.OutputFormat = (int)DataFormat.Odem;
                SounderConfig.Outputprm.EnableOutput = true;
                try
                {
                    StringBuilder sent = new StringBuilder();
                    Thread device = new Thread(() =>
                    {
                        byte[] buffer = new byte[256];
                        try
                        {
                            int count;
                            while ((count = pty.Read(buffer)) > 0)
                                lock (sent) sent.Append(Encoding.ASCII.GetString(buffer, 0, count));
                        }
                        catch (IOException)
                        {
                        }
                    });
                    device.IsBackground = true;
                    device.Start();

                    w.SendPings(5);
                    Assert.True(UiDriver.WaitFor(() => w.DepthCount >= 5));
                    pty.Send(Encoding.ASCII.GetBytes("7 10:11:12 5.00 A\r\n"));
                    // The mark line read stays pending until the next gather, which it marks.
                    Assert.True(UiDriver.WaitFor(() => w.Field<bool>("hasPendingMark")));
                    w.SendPings(5);
                    Assert.True(UiDriver.WaitFor(() => w.DepthCount >= 8));
                    Assert.True(w.Form.EndRecord());

                    SounderInfo first = w.Depths[1];
                    string expected = "_1" + (first.Depth[0] * 100).ToString("00000") + ",_3" + (first.Depth[1] * 100).ToString("00000") + ",";
                    Assert.True(UiDriver.WaitFor(() => { lock (sent) return sent.ToString().Contains(expected); }));

                    SounderDataFile file = new SounderDataFile();
                    Assert.True(file.Open(line, HCollector.FunctionClass.OpenMode.Read));
                    WaveData[] recorded = file.ReadAllWaveDataPackets();
                    file.Close();
                    Assert.True(recorded.Length >= 10);
                    WaveData marked = Assert.Single(recorded, r => r.IsMarkPoint);
                    Assert.Equal(new TimeSpan(10, 11, 12), marked.Time.TimeOfDay);
                }
                finally
                {
                    // The output setting is the program's, shared by every sounder window.
                    SounderConfig.Outputprm.EnableOutput = false;
                }
            }
        }

        [Fact]
        public void ARecordedLinePlaysBackTheSameDepths()
        {
            using (TempFolder folder = new TempFolder())
            using (SounderWindow w = new SounderWindow(SounderModle.Hydrography))
            {
                string line = folder.File("L002.wav");
                Assert.True(w.Form.StartNewRecord(line));
                w.SendPings(8);
                Assert.True(UiDriver.WaitFor(() => w.DepthCount >= 8));
                Assert.True(w.Form.EndRecord());
                double[][] live;
                lock (w.Depths)
                    live = w.Depths.Select(d => d.Depth).ToArray();

                Assert.True(w.Form.StartPlayBack(line));
                try
                {
                    Assert.True(UiDriver.WaitFor(() => w.DepthCount >= 2 * live.Length));
                    lock (w.Depths)
                        Assert.Equal(live, w.Depths.Skip(live.Length).Select(d => d.Depth).ToArray());
                }
                finally
                {
                    w.Form.EndPlayBack();
                }
            }
        }

        [Fact]
        public void OutputSentencesKeepTheirFieldsAndTheNmeaChecksum()
        {
            using (SounderWindow w = new SounderWindow(SounderModle.Single))
            {
                SounderConfig.SounderSet.SounderVelocity = 1500;
                SounderInfo info = new SounderInfo { Depth = new[] { 12.34 }, Quality = new byte[] { 1 }, Type = SounderInfo.SounderDataType.High };
                // South: the velocity is one field, with no group separator in it.
                string south = ((string[])ToolHelpers.Call(w.Form, "SetSouthFormat", info))[0];
                Assert.StartsWith("$PSPEU,1,012.3,1500.00,", south);
                // Elac 4300: the checksum covers the text between '$' and '*'.
                string dpt = ((string[])ToolHelpers.Call(w.Form, "SetElac4300Format", info))[0];
                int star = dpt.IndexOf('*');
                Assert.Equal(dpt.Substring(1, star - 1).Aggregate(0, (x, c) => x ^ c).ToString("X2") + "\r\n", dpt.Substring(star + 1));
            }
        }

        private class SurveyWindow : Form
        {
            public readonly List<int> HotKeys = new List<int>();

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == 0x312)
                    HotKeys.Add(m.WParam.ToInt32());
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void HotKeysGoOnToTheSurveyWindowButTheSoundersOwnToggleTheAutoLabels()
        {
            using (SurveyWindow survey = new SurveyWindow())
            using (SounderWindow w = new SounderWindow(SounderModle.Single))
            {
                survey.Show();
                w.Form.SendPtrForm = survey;
                StautusLabel gain = w.Field<StautusLabel>("autoGainLabel");
                bool wasAuto = gain.IsAuto;

                foreach (int key in new[] { 101, 108, 112, 121, 130 })
                    UiDriver.Send(w.Form, 0x312, key);
                Application.DoEvents();

                Assert.Equal(new[] { 101, 112, 121 }, survey.HotKeys);
                // 108 switches all six labels to automatic, or all off when all are automatic.
                Assert.NotEqual(wasAuto, gain.IsAuto);
            }
        }
    }
}
