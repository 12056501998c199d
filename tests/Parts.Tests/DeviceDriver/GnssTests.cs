using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.DeviceDriver
{
    public class GnssTests
    {
        private static readonly string Gga = Frames.Nmea("GPGGA,123456.78,3130.0000,N,12115.0000,W,4,12,0.8,10.5,M,8.5,M,1.5,0001");
        private static readonly string Zda = Frames.Nmea("GPZDA,123456.78,15,06,2024,00,00");

        private static double Rad(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        /// <summary>
        /// Runs the checks until they hold, for up to 30 s: the receiver's reading thread fills the readings
        /// one field after another, so checks made at one moment may find them half filled.
        /// </summary>
        private static void Eventually(Action checks)
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            while (true)
            {
                try
                {
                    checks();
                    return;
                }
                catch (Exception) when (DateTime.Now < until)
                {
                    Thread.Sleep(20);
                }
            }
        }

        private static int FreePort(SocketType type)
        {
            using (Socket s = new Socket(AddressFamily.InterNetwork, type, type == SocketType.Dgram ? ProtocolType.Udp : ProtocolType.Tcp))
            {
                s.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                return ((IPEndPoint)s.LocalEndPoint).Port;
            }
        }

        private static void CheckGgaAndZda(GpsDataEx data)
        {
            Eventually(() =>
            {
                Assert.Equal(QUADATIA.GpsPositionType.RtkFix, data.Position.Data.PositionType);
                Assert.Equal(Rad(31.5), data.Position.Data.Blh84.B, 9);
                Assert.Equal(-Rad(121.25), data.Position.Data.Blh84.L, 9);
                Assert.Equal(19.0, data.Position.Data.Blh84.H, 6);
                Assert.Equal(12, data.Position.Data.TrackNum[0]);
                Assert.Equal(new DateTime(2024, 6, 15, 12, 34, 56, 780), data.Time.Data);
            });
        }

        [Theory]
        [InlineData(QuadatiaCommunication.Serial)]
        [InlineData(QuadatiaCommunication.TCP)]
        [InlineData(QuadatiaCommunication.UDP)]
        public void ReceiverGivesPositionAndTime(QuadatiaCommunication link)
        {
            byte[] sentences = Frames.Bytes(Zda + Gga);
            if (link == QuadatiaCommunication.Serial)
            {
                using (PtyPair pty = new PtyPair())
                {
                    QuadatiaGpsEx gps = DeviceManager.OpenQuadatiaGps(new GpsDevice { PortName = pty.Device, BaudRate = 9600 }, link);
                    try
                    {
                        pty.Send(sentences);
                        CheckGgaAndZda(gps.DataAnalyzer.Msg);
                    }
                    finally
                    {
                        gps.Close();
                    }
                }
                return;
            }
            int port = FreePort(link == QuadatiaCommunication.TCP ? SocketType.Stream : SocketType.Dgram);
            GNSSDeviceNet setting = new GNSSDeviceNet
            {
                CommType = link,
                remoteIPAddress = IPAddress.Loopback,
                remotePort = port,
                localIPAddress = IPAddress.Loopback,
                localPort = port,
            };
            TcpListener receiver = null;
            if (link == QuadatiaCommunication.TCP)
            {
                receiver = new TcpListener(IPAddress.Loopback, port);
                receiver.Start();
            }
            QuadatiaGpsEx net = DeviceManager.OpenQuadatiaGps(setting, link);
            try
            {
                if (receiver != null)
                {
                    using (TcpClient device = receiver.AcceptTcpClient())
                    {
                        device.GetStream().Write(sentences, 0, sentences.Length);
                        CheckGgaAndZda(net.DataAnalyzer.Msg);
                    }
                }
                else
                {
                    using (UdpClient device = new UdpClient())
                    {
                        device.Send(sentences, sentences.Length, new IPEndPoint(IPAddress.Loopback, port));
                        CheckGgaAndZda(net.DataAnalyzer.Msg);
                    }
                }
            }
            finally
            {
                net.Close();
                if (receiver != null)
                {
                    receiver.Stop();
                }
            }
        }
        /// <summary>
        /// A $$GI frame: length (little-endian), the RTCM 3 message, and the XOR of all after "$$".
        /// </summary>
        private static byte[] GiFrame(int length, params long[] fields)
        {
            byte[] payload = new byte[length];
            for (int f = 0; f < fields.Length; f += 3)
            {
                for (int i = 0; i < fields[f + 2]; i++)
                {
                    long bit = (fields[f + 1] >> (int)(fields[f + 2] - 1 - i)) & 1;
                    long at = fields[f] + i;
                    payload[at / 8] |= (byte)(bit << (int)(7 - at % 8));
                }
            }
            byte[] frame = new byte[length + 9];
            Frames.Bytes("$$GI").CopyTo(frame, 0);
            frame[4] = (byte)length;
            frame[5] = (byte)(length >> 8);
            payload.CopyTo(frame, 6);
            for (int i = 2; i < length + 6; i++)
            {
                frame[length + 6] ^= frame[i];
            }
            frame[length + 7] = 0x0D;
            frame[length + 8] = 0x0A;
            return frame;
        }

        [Fact]
        public void ReceiverSentencesFillTheirReadings()
        {
            using (PtyPair pty = new PtyPair())
            {
                QuadatiaGpsEx gps = DeviceManager.OpenQuadatiaGps(new GpsDevice { PortName = pty.Device, BaudRate = 9600 }, QuadatiaCommunication.Serial);
                GpsDataEx data = gps.DataAnalyzer.Msg;
                try
                {
                    pty.Send(Frames.Bytes(Frames.Nmea("GPGSA,A,3,01,02,03,04,05,,,,,,,,1.8,0.9,1.5")
                        + Frames.Nmea("GPGSV,2,1,05,01,45,120,40,02,30,200,35,03,20,300,30,04,10,100,25")
                        + Frames.Nmea("GPGSV,2,2,05,05,60,050,45")
                        + Frames.Nmea("GPGST,123456.78,0.5,0.02,0.01,45.0,0.012,0.015,0.030")
                        + Frames.Nmea("GPVTG,54.7,T,34.4,M,19.4,N,36.0,K,A")
                        + Frames.Nmea("GPRMC,123456.78,A,3130.0000,N,12115.0000,E,19.4,54.7,150624,,,A")
                        + Frames.Nmea("GPHDT,123.45,T")));
                    Eventually(() =>
                    {
                        Assert.Equal(5, data.Ephemeris.Data.Count);
                        Assert.Equal(1.8, data.DOP.Data.PDop);
                        Assert.Equal(1.5, data.DOP.Data.VDop);
                        Assert.Equal(60, data.Ephemeris.Data[5].Elevation);
                        Assert.Equal(0.015, data.Rms.Data.yrms);
                        Assert.Equal(10.0, data.Velocity.Data.dVel, 9);
                        Assert.Equal(new DateTime(2024, 6, 15, 12, 34, 56, 780), data.Time.Data);
                        Assert.Equal(123.45, data.AziDegree.Data);
                    });

                    pty.Send(Frames.Bytes(Frames.Nmea("PTNL,VGK,123456.78,061524,1.2,3.4,5.6,3,12,1.9,M")));
                    Eventually(() =>
                    {
                        Assert.Equal(QUADATIA.GpsPositionType.RtkFix, data.Position.Data.PositionType);
                        Assert.Equal(12, data.Position.Data.SharedNum);
                        Assert.Equal(1.2, data.Position.Data.Blh84.B);
                    });

                    gps.DataAnalyzer.isPPPMode = true;
                    pty.Send(Frames.Bytes(Frames.Nmea("GPPPP,1,31.5,-121.25,15.0,2024,6,15,12,35,56,8,10,0.05,0.06,0.10")));
                    Eventually(() =>
                    {
                        Assert.Equal(QUADATIA.GpsPositionType.Sigle_PPP, data.Position.Data.PositionType);
                        Assert.Equal(-Rad(121.25), data.Position.Data.Blh84.L, 9);
                        Assert.Equal(new DateTime(2024, 6, 15, 12, 35, 40), data.Time.Data);
                    });

                    pty.Send(GiFrame(67, 0, 0xD3, 8, 24, 1021, 12, 36, 5, 5, 41, 'W', 8, 49, 'G', 8, 57, 'S', 8, 65, '8', 8, 73, '4', 8,
                        81, 4, 5, 86, 'C', 8, 94, 'G', 8, 102, 'C', 8, 110, 'S', 8, 214, 1500, 23, 237, -2500 & 0x7FFFFF, 23));
                    pty.Send(GiFrame(79, 0, 0xD3, 8, 24, 1023, 12, 44, 1, 1, 46, 200, 21, 586, 60000, 16));
                    Eventually(() =>
                    {
                        Assert.Equal("WGS84", new string(data.Rtcm1021.Data.SorName));
                        Assert.Equal("CGCS", new string(data.Rtcm1021.Data.TarName));
                        Assert.Equal(1.5, data.Rtcm1021.Data.Dx, 9);
                        Assert.Equal(-2.5, data.Rtcm1021.Data.Dy, 9);
                        Assert.True(data.Rtcm1023.Data.PShif_Indicator);
                        Assert.Equal(100.0, data.Rtcm1023.Data.Origin_B);
                        Assert.Equal(60000, data.Rtcm1023.Data.MJD);
                    });
                }
                finally
                {
                    gps.Close();
                }
            }
        }

        [Fact]
        public void SentenceWithABadChecksumIsDropped()
        {
            using (PtyPair pty = new PtyPair())
            {
                QuadatiaGpsEx gps = DeviceManager.OpenQuadatiaGps(new GpsDevice { PortName = pty.Device, BaudRate = 9600 }, QuadatiaCommunication.Serial);
                try
                {
                    pty.Send(Frames.Bytes(Frames.Nmea("GPHDT,123.45,T").Replace("123.45", "223.45") + Frames.Nmea("GPGSA,A,3,01,,,,,,,,,,,,1.8,0.9,1.5")));
                    Eventually(() => Assert.Equal(1.8, gps.DataAnalyzer.Msg.DOP.Data.PDop));
                    Assert.Equal(0.0, gps.DataAnalyzer.Msg.AziDegree.Data);

                    // A sentence cut off before its checksum: the one right after it is still read.
                    pty.Send(Frames.Bytes("$GPHDT,22" + Frames.Nmea("GPHDT,123.45,T")));
                    Eventually(() => Assert.Equal(123.45, gps.DataAnalyzer.Msg.AziDegree.Data));
                }
                finally
                {
                    gps.Close();
                }
            }
        }

        [Fact]
        public void PppFixWithoutItsYearDoesNotHoldUpTheSentencesAfterIt()
        {
            using (PtyPair pty = new PtyPair())
            {
                QuadatiaGpsEx gps = DeviceManager.OpenQuadatiaGps(new GpsDevice { PortName = pty.Device, BaudRate = 9600 }, QuadatiaCommunication.Serial);
                gps.DataAnalyzer.isPPPMode = true;
                try
                {
                    pty.Send(Frames.Bytes(Frames.Nmea("GPPPP,1,31.5,-121.25,15.0,,6,15,12,35,56,8,10,0.05,0.06,0.10")));
                    Thread.Sleep(1000);
                    pty.Send(Frames.Bytes(Frames.Nmea("GPHDT,123.45,T")));
                    Eventually(() => Assert.Equal(123.45, gps.DataAnalyzer.Msg.AziDegree.Data));
                }
                finally
                {
                    gps.Close();
                }
            }
        }

        [Fact]
        public void NetworkReceiverGivesPositionOverUdp()
        {
            int port = FreePort(SocketType.Dgram);
            QuadatiaGpsNet receiver = new QuadatiaGpsNet();
            receiver.UDPSetting(new GNSSDeviceNet { localIPAddress = IPAddress.Loopback, localPort = port, remoteIPAddress = IPAddress.Loopback });
            receiver.GetNewDataEvent += (data, bytes) => { };
            Assert.True(receiver.Start());
            try
            {
                using (UdpClient device = new UdpClient())
                {
                    byte[] sentences = Frames.Bytes(Zda + Gga);
                    device.Send(sentences, sentences.Length, new IPEndPoint(IPAddress.Loopback, port));
                    Eventually(() =>
                    {
                        Assert.Equal(Rad(31.5), receiver.Msg.Position.Data.Blh84.B, 9);
                        Assert.Equal(19.0, receiver.Msg.Position.Data.Blh84.H, 6);
                        Assert.Equal(new DateTime(2024, 6, 15, 12, 34, 56, 780), receiver.Msg.Time.Data);
                    });

                    sentences = Frames.Bytes("$GPHDT,22" + Frames.Nmea("GPHDT,123.45,T"));
                    device.Send(sentences, sentences.Length, new IPEndPoint(IPAddress.Loopback, port));
                    Eventually(() => Assert.Equal(123.45, receiver.Msg.AziDegree.Data));

                    sentences = Frames.Bytes(Frames.Nmea("PTNL,VGK,101112.50,061524,1.2,3.4,5.6,3,12,1.9,M"));
                    device.Send(sentences, sentences.Length, new IPEndPoint(IPAddress.Loopback, port));
                    Eventually(() =>
                    {
                        Assert.Equal(new DateTime(2024, 6, 15, 10, 11, 12, 500), receiver.Msg.Time.Data);
                        Assert.Equal(1.2, receiver.Msg.Position.Data.Blh84.B);
                    });

                    sentences = GiFrame(79, 0, 0xD3, 8, 24, 1023, 12, 44, 1, 1, 46, 200, 21, 586, 60000, 16);
                    device.Send(sentences, sentences.Length, new IPEndPoint(IPAddress.Loopback, port));
                    Eventually(() => Assert.Equal(60000, receiver.Msg.Rtcm1023.Data.MJD));
                    Assert.True(receiver.Msg.Rtcm1023.Data.PShif_Indicator);
                }
            }
            finally
            {
                receiver.Dispose();
            }
        }
    }
}
