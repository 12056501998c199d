using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DeviceConnect;
using HCollector.DataSturct;
using HCollector.Controls;
using HCollector.FunctionClass;
using Parts.Tests.DeviceDriver;
using Parts.Tests.UIComponents;
using Xunit;
using static Parts.Tests.ComDebug.ComDebugTests;
using static Parts.Tests.DeviceConnect.ConnectWindow;
using static Parts.Tests.UserTools.ToolHelpers;

namespace Parts.Tests.DeviceConnect
{
    public class DeviceConnectTests
    {
        private static readonly string Gga = Frames.Nmea("GPGGA,123456.78,3130.0000,N,12115.0000,E,4,12,0.8,10.5,M,8.5,M,1.5,0001");
        private static readonly string Zda = Frames.Nmea("GPZDA,123456.78,15,06,2024,00,00");

        /// <summary>
        /// A device on the loopback network: a TCP listener on a free port that the page connects to.
        /// </summary>
        private sealed class TcpDevice : IDisposable
        {
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private TcpClient client;

            public TcpDevice()
            {
                listener.Start();
            }

            public int Port
            {
                get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            }

            public void Send(string text)
            {
                if (client == null)
                {
                    client = listener.AcceptTcpClient();
                }
                byte[] bytes = Frames.Bytes(text);
                client.GetStream().Write(bytes, 0, bytes.Length);
            }

            public void Dispose()
            {
                client?.Close();
                listener.Stop();
            }
        }

        [Theory]
        [InlineData(QuadatiaCommunication.Serial)]
        [InlineData(QuadatiaCommunication.TCP)]
        public void GnssPageShowsTheReceiversPositionAndTheProjectKeepsTheLink(QuadatiaCommunication link)
        {
            using (ConnectWindow window = new ConnectWindow())
            using (PtyPair pty = new PtyPair())
            using (TcpDevice peer = new TcpDevice())
            {
                GNSSForm gnss = window.Page<GNSSForm>("tabPage_Gnss");
                if (link == QuadatiaCommunication.Serial)
                {
                    ChoosePort(gnss, "portBox", pty.Device);
                }
                else
                {
                    Field<RadioButton>(gnss, "radNetworkMode").Checked = true;
                    Field<TextBox>(gnss, "txtremotePort").Text = peer.Port.ToString();
                }
                Field<RadioButton>(gnss, "rdoResultMode").Checked = true;
                Click(gnss, "btnConnect");
                // A fix takes its date from the last time message, so the first one comes before the date is known.
                for (int second = 0; second < 2; second++)
                {
                    if (link == QuadatiaCommunication.Serial)
                    {
                        pty.Send(Frames.Bytes(Zda + Gga));
                    }
                    else
                    {
                        peer.Send(Zda + Gga);
                    }
                    Assert.True(Shows(gnss, "rtbInformation", second == 0 ? "Latitude: 31.50000000000" : "2024"));
                }
                Assert.Contains("Longitude: 121.25000000000", Field<RichTextBox>(gnss, "rtbInformation").Text);
                Assert.True(Shows(gnss, "lblConnectState", "Connected"));
                window.Main.Close();

                GNSSDeviceNet saved = window.Saved().DeviceParasGNSS;
                Assert.Equal(link, saved.CommType);
                if (link == QuadatiaCommunication.Serial)
                {
                    Assert.Equal(pty.Device, saved.PortName);
                }
                else
                {
                    Assert.Equal(peer.Port, saved.remotePort);
                }
            }
        }
        [Fact]
        public void AntennaHeightComesFromTheMeasuredLineAndFromTheWaterLevelsAveragedFixes()
        {
            using (ConnectWindow window = new ConnectWindow())
            using (PtyPair pty = new PtyPair())
            {
                GNSSForm gnss = window.Page<GNSSForm>("tabPage_Gnss");
                ChoosePort(gnss, "portBox", pty.Device);
                OnShown<WireLineForm>(line =>
                {
                    Field<NumericUpDown>(line, "numHeight").Value = 1.234m;
                    ((Button)line.AcceptButton).PerformClick();
                });
                Field<RadioButton>(gnss, "rdoWireLine").PerformClick();
                Assert.Equal(1.234, HiMaxSys.ProjectTask.BoatShape.AntennaHeight);
                Assert.Equal("1.234", Field<NumericUpDown>(gnss, "numAntennaHeight").Text);

                // Ten fixes 20.0 .. 20.9 m high average 20.45 m; 0.45 m down to the water leaves 20.0 m.
                OnShown<WaterLevelForm>(level =>
                {
                    Field<NumericUpDown>(level, "numOffset").Value = 0.45m;
                    Click(level, "btnStart");
                    // A fix goes once the form shows the one before: the receiver keeps only the last fix of a read.
                    for (int i = 0; i < 10; i++)
                    {
                        pty.Send(Frames.Bytes(Frames.Nmea("GPGGA,12345" + i + ".00,3130.0000,N,12115.0000,E,4,12,0.8,"
                            + (11.5 + i / 10.0).ToString("0.0") + ",M,8.5,M,1.5,0001")));
                        Assert.True(Shows(level, "txtCurrentHeight", (20 + i / 10.0).ToString("0.000")));
                    }
                    Assert.True(UiDriver.WaitFor(() => Field<Button>(level, "btnOk").Enabled));
                    // A water level emptied by the user keeps the dialog open to be typed again.
                    TextBox water = Field<TextBox>(level, "txtWaterLevel");
                    string measured = water.Text;
                    water.Text = "";
                    Click(level, "btnOk");
                    Assert.Equal(DialogResult.None, level.DialogResult);
                    water.Text = measured;
                    Click(level, "btnOk");
                });
                Field<RadioButton>(gnss, "rdoWaterLevel").PerformClick();
                Assert.Equal(20.0, HiMaxSys.ProjectTask.BoatShape.AntennaHeight, 6);
                Assert.Equal("20.000", Field<NumericUpDown>(gnss, "numAntennaHeight").Text);
            }
        }

        [Fact]
        public void BaudRateTestFindsTheRateTheReceiverTalksAt()
        {
            using (ConnectWindow window = new ConnectWindow())
            using (PtyPair pty = new PtyPair())
            {
                GNSSForm gnss = window.Page<GNSSForm>("tabPage_Gnss");
                ChoosePort(gnss, "portBox", pty.Device);
                Field<ComboBox>(gnss, "baundBox").SelectedItem = 4800;
                bool talking = true;
                Thread receiver = new Thread(() =>
                {
                    while (talking)
                    {
                        pty.Send(Frames.Bytes(Zda + Gga));
                        Thread.Sleep(100);
                    }
                });
                receiver.Start();
                try
                {
                    string found = null;
                    OnShown<BaundRateTestForm>(test =>
                    {
                        Click(test, "btn_Start");
                        Label rate = Field<Label>(test, "lbl_baud");
                        Button start = Field<Button>(test, "btn_Start");
                        // The search is over when the rate is shown and the button offers Start again.
                        UiDriver.WaitFor(() => rate.Text.StartsWith("Baud rate") && start.Text == "Start" && start.Enabled, 30000);
                        found = rate.Text;
                        test.Close();
                    });
                    Click(gnss, "btnBaudRateTest");
                    Assert.Equal("Baud rate: 19200", found);
                }
                finally
                {
                    talking = false;
                    receiver.Join();
                }
                window.Main.Close();
                Assert.Equal(19200, window.Saved().DeviceParasGNSS.BaudRate);
            }
        }

        [Fact]
        public void SounderPageReadsDepthsInTheFormatTheUserDefined()
        {
            using (ConnectWindow window = new ConnectWindow())
            using (PtyPair pty = new PtyPair())
            {
                SounderForm sounder = window.Page<SounderForm>("tabPage_Sounder");
                ComboBox models = Field<ComboBox>(sounder, "cbDeviceType");
                models.SelectedIndex = models.Items.Count - 1;
                // "HI800 01234": the depth is the five characters after the header and its space, in centimetres.
                OnShown<SounderMoreForm>(format =>
                {
                    Field<ComboBox>(format, "cmdSpeedDW").SelectedIndex = 2;
                    Field<NumericUpDown>(format, "nudHB").Value = 6;
                    Field<NumericUpDown>(format, "nudHP").Value = 5;
                    Click(format, "skinButton2");
                });
                Click(sounder, "BSetMore");
                ChoosePort(sounder, "cbbPortName", pty.Device);
                Click(sounder, "bOpenDevice");
                pty.Send(Frames.Bytes("HI800 01234\r\n"));
                Assert.True(Shows(sounder, "rtbDepth", "High frequency: 12.34 m"));
                Assert.Equal("Depth normal", Field<Label>(sounder, "lblState").Text);
                window.Main.Close();

                SounderDevice saved = window.Saved().DeviceSounder;
                Assert.Equal(SounderMessageType.USERDEFINED, saved.DeviceType);
                Assert.Equal(pty.Device, saved.PortName);
            }
        }

        [Fact]
        public void MotionSensorPageShowsTheCompassReading()
        {
            using (ConnectWindow window = new ConnectWindow())
            using (PtyPair pty = new PtyPair())
            {
                PRHForm prh = window.Page<PRHForm>("tabPage_PRH");
                ChoosePort(prh, "comboBoxPort", pty.Device);
                Click(prh, "btnConnect");
                pty.Send(Frames.Bytes("$HEHDT,123.45,T*1E\r\n"));
                Assert.True(Shows(prh, "richTxtShowGPSData", "Heading: 123.450°"));
                Assert.Contains("$HEHDT,123.45,T*1E", Field<RichTextBox>(prh, "richTxtShowData").Text);
                Assert.Equal("Connected", Field<Label>(prh, "lbState").Text);
                window.Main.Close();
                Assert.Equal(pty.Device, window.Saved().DevicePRH.PortName);
            }
        }

        [Fact]
        public void IntegratedPageShowsTheUnitsSolution()
        {
            using (ConnectWindow window = new ConnectWindow())
            using (PtyPair pty = new PtyPair())
            {
                IntegratedForm integrated = window.Page<IntegratedForm>("tabPage_Integrated");
                ChoosePort(integrated, "cmbPortName", pty.Device);
                Click(integrated, "btnOpen");
                pty.Send(Frames.Bytes(Frames.Nmea("GINSSAG,2000,3600.5,31.5,121.25,10.5,0.1,0.2,0.3,1.5,-2.5,180.25,12,INSCNS,0,INSGV,INSIGV,INSSNV,1.0")));
                Assert.True(Shows(integrated, "txtDetail", "Heading: 180.250°  Roll: 1.500°  Pitch: -2.500°"));
                Assert.Contains("Latitude: 31.50000000", Field<RichTextBox>(integrated, "txtDetail").Text);
                Assert.Contains("Status: Navigation", Field<RichTextBox>(integrated, "txtDetail").Text);
                Assert.Equal("Attitude valid", Field<Label>(integrated, "label2").Text);
            }
        }

        [Fact]
        public void PpsPageTakesTheTimeMessageFromTheNetworkAndWaitsForThePulse()
        {
            using (ConnectWindow window = new ConnectWindow())
            using (TcpDevice peer = new TcpDevice())
            {
                PPSNetForm pps = window.Page<PPSNetForm>("tabPage_PPS");
                Field<RadioButton>(pps, "NetRadioButton").Checked = true;
                Field<TextBox>(pps, "textBoxRemotePort").Text = peer.Port.ToString();
                Click(pps, "StartConnectPPSBtn");
                peer.Send(Zda);
                Assert.True(Shows(pps, "ZDAMessageTextbox", "$GPZDA,123456.78,15,06,2024"));
                Assert.True(Shows(pps, "PPSTimeLbl", "Waiting for a pulse"));
                window.Main.Close();

                PPSDeviceConfig saved = window.Saved().DevicePPS;
                Assert.Equal(QuadatiaCommunication.TCP, saved.CommTypeZDA);
                Assert.Equal(peer.Port, saved.remotePortZDA);
            }
        }

        /// <summary>
        /// ConnectForm takes the attitude and heading tabs away when it loads, so these pages are opened as it
        /// would open them.
        /// </summary>
        [Fact]
        public void AttitudeAndHeadingPagesReadTheirSensorsOnTheNetwork()
        {
            using (ConnectWindow window = new ConnectWindow())
            using (TcpDevice attitudeSensor = new TcpDevice())
            {
                AttitudeForm attitude = new AttitudeForm(HiMaxSys.ProjectTask.DeviceAttitudeNet);
                attitude.Show();
                Field<RadioButton>(attitude, "rbnTCP").Checked = true;
                Field<TextBox>(attitude, "txtRemotePort").Text = attitudeSensor.Port.ToString();
                Field<RadioButton>(attitude, "rdbResult").Checked = true;
                Click(attitude, "btnDevice");
                attitudeSensor.Send("P-1.50R2.25H123.45\r\n");
                Assert.True(Shows(attitude, "txtMessage", "Roll: 2.250°"));
                Assert.Contains("Pitch: -1.500°", Field<RichTextBox>(attitude, "txtMessage").Text);
                attitude.Close();
                Assert.Equal(QuadatiaCommunication.TCP, window.Saved().DeviceAttitudeNet.CommType);

                // The heading page listens on its local port for the sensor to connect.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                HeadingForm heading = new HeadingForm(HiMaxSys.ProjectTask.DeviceHeadingNet);
                heading.Show();
                Field<ComboBox>(heading, "cbBoxHeadingDevices").SelectedIndex = 6;
                Field<RadioButton>(heading, "rbBtnNetwork").Checked = true;
                Field<RadioButton>(heading, "radioUDP").Checked = true;
                Field<TextBox>(heading, "txtLocalPort").Text = port.ToString();
                Field<RadioButton>(heading, "rbBtnResult").Checked = true;
                Click(heading, "btnOpenQuadatiaCps");
                using (TcpClient sensor = new TcpClient("127.0.0.1", port))
                {
                    byte[] hdt = Frames.Bytes("$HEHDT,123.45,T*1E\r\n");
                    sensor.GetStream().Write(hdt, 0, hdt.Length);
                    Assert.True(Shows(heading, "rtbOutputData", "Heading: 123.450°"));
                }
                Assert.Equal("Running", Field<Label>(heading, "lblDeviceStatus").Text);
                heading.Close();
                Assert.Equal(port, window.Saved().DeviceHeadingNet.localPort);
            }
        }
    }
}
