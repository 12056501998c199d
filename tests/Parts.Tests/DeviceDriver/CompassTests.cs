using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using DeviceDriver;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Xunit;

namespace Parts.Tests.DeviceDriver
{
    public class CompassTests
    {
        /// <summary>
        /// Collects the compass's readings and waits for one with the given heading, pitch, roll and heave.
        /// </summary>
        private sealed class Readings
        {
            private readonly BlockingCollection<double[]> got = new BlockingCollection<double[]>();

            public Readings(QuadatiaCompass compass)
            {
                compass.OnData += (info, bytes) => got.Add(new double[] { info.Heading, info.Pitch, info.Roll, info.Heave });
            }

            public void Expect(double heading, double pitch, double roll, double heave)
            {
                double[] last = null;
                DateTime until = DateTime.Now.AddSeconds(30);
                double[] reading;
                while (got.TryTake(out reading, Math.Max(0, (int)(until - DateTime.Now).TotalMilliseconds)))
                {
                    last = reading;
                    if (Math.Abs(reading[0] - heading) < 1e-6 && Math.Abs(reading[1] - pitch) < 1e-6
                        && Math.Abs(reading[2] - roll) < 1e-6 && Math.Abs(reading[3] - heave) < 1e-6)
                    {
                        return;
                    }
                }
                Assert.True(false, last == null ? "no reading" : "last reading " + string.Join(" ", last));
            }
        }

        [Theory]
        [InlineData(PRHMessageType.HDT, "$HEHDT,123.45,T*1E\r\n", 123.45, 0, 0, 0)]
        [InlineData(PRHMessageType.HHPR140, "$PTNTHPR,123.45,N,-1.50,N,2.25,N*29\r\n", 123.45, -1.5, 2.25, 0)]
        [InlineData(PRHMessageType.OCTANS, "$HEHDT,123.45,T*1E\r\n$PHTRO,1.50,P,2.25,T*54\r\n", 123.45, -1.5, 2.25, 0)]
        [InlineData(PRHMessageType.SGBROWN, "\r\n0004017.678000\r\n", 17.678, 0, 0, 0)]
        [InlineData(PRHMessageType.ADGC, "%NPAY1200,CC7020*2F\r\n", 70.2, 0, 0, 0)]
        [InlineData(PRHMessageType.ADHRS, "P-1.50R2.25H123.45\r\n", 123.45, -1.5, 2.25, 0)]
        [InlineData(PRHMessageType.DTG, ":00A0F0 -0012F 0225 -0150\r\n", 0, -1.5, 2.25, -0.12)]
        [InlineData(PRHMessageType.HCM50, "\u0068\u000D\u0000\u0084\u0010\u0001\u0050\u0000\u0002\u0025\u0001\u0023\u0045\u0082", 123.45, -1.5, 2.25, 0)]
        [InlineData(PRHMessageType.HR8600, "\u0001\u0003\u0006\u0030\u0039\u00FF\u006A\u0000\u00E1\u0068\u00C0\u0001\u0003\u0006\u0030\u0039\u00FF\u006A\u0000\u00E1\u0068\u00C0\u0001", 123.45, -1.5, 2.25, 0)]
        public void CompassOnASerialPortGivesItsAttitude(PRHMessageType type, string frames, double heading, double pitch, double roll, double heave)
        {
            using (PtyPair pty = new PtyPair())
            {
                QuadatiaCompass compass = DeviceManager.OpenQuadatiaCompass(
                    new PRHDevice { PortName = pty.Device, BaudRate = 9600, DeviceType = type });
                Readings readings = new Readings(compass);
                try
                {
                    pty.Send(Frames.Bytes(frames));
                    readings.Expect(heading, pitch, roll, heave);
                }
                finally
                {
                    compass.Close();
                }
            }
        }

        /// <summary>
        /// TCP: the program connects to the compass's address. UDP in the forms: the program listens on its
        /// local address as a TCP server and the compass connects.
        /// </summary>
        [Theory]
        [InlineData(QuadatiaCommunication.TCP)]
        [InlineData(QuadatiaCommunication.UDP)]
        public void CompassOnTheNetworkGivesItsHeading(QuadatiaCommunication link)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            AttitudeDeviceNet setting = new AttitudeDeviceNet
            {
                AttitudeDeviceType = AttitudeMessageType.TSS1,
                remoteIPAddress = IPAddress.Loopback,
                remotePort = port,
                localIPAddress = IPAddress.Loopback,
                localPort = port,
            };
            if (link == QuadatiaCommunication.UDP)
            {
                free.Stop();
            }
            QuadatiaCompass compass = DeviceManager.OpenQuadatiaCompass(setting, link);
            Readings readings = new Readings(compass);
            try
            {
                using (TcpClient device = link == QuadatiaCommunication.TCP ? free.AcceptTcpClient() : new TcpClient("127.0.0.1", port))
                {
                    byte[] frame = Frames.Bytes("$HEHDT,123.45,T*1E\r\n");
                    device.GetStream().Write(frame, 0, frame.Length);
                    readings.Expect(123.45, 0, 0, 0);
                }
            }
            finally
            {
                compass.Close();
                free.Stop();
            }
        }
    }
}
