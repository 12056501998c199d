using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using HCollector.FunctionClass;
using Parts.Tests.DeviceDriver;
using QUADATIA.TalsaTec.SounderCollection;
using QUADATIA.TalsaTec.SounderCommunicate;
using Xunit;

namespace Parts.Tests.Sounder
{
    public class TransportTests
    {
        private static int FreePort(SocketType type, ProtocolType protocol)
        {
            using (Socket socket = new Socket(AddressFamily.InterNetwork, type, protocol))
            {
                socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                return ((IPEndPoint)socket.LocalEndPoint).Port;
            }
        }

        private static T Next<T>(BlockingCollection<T> items)
        {
            T item;
            Assert.True(items.TryTake(out item, 30000), "nothing arrived");
            return item;
        }

        [Fact]
        public void SounderUdpDecodesDatagramsAndSendsCommands()
        {
            using (SounderSettings settings = new SounderSettings())
            {
                INIClass ini = new INIClass(settings.SettingFile);
                ini.WriteValue("PortSet", "LocalPort", FreePort(SocketType.Dgram, ProtocolType.Udp).ToString());
                ini.WriteValue("PortSet", "RemotePort", FreePort(SocketType.Dgram, ProtocolType.Udp).ToString());
                Assert.True(SounderConfig.LoadParam(settings.Project));
                PortsParam ports = SounderConfig.Ports;

                SounderUDP udp = new SounderUDP();
                BlockingCollection<EventReceiveDataArgs> arrived = new BlockingCollection<EventReceiveDataArgs>();
                udp.SocketEventArrive += (sender, e) => arrived.Add(e);
                udp.UDPInit(ports.LocalIPAdress.ToString(), ports.LocalPort, ports.RemoteIPAdress.ToString(), ports.RemotePort);
                using (UdpClient device = new UdpClient(new IPEndPoint(ports.RemoteIPAdress, ports.RemotePort)))
                {
                    Assert.True(udp.Start());
                    try
                    {
                        IPEndPoint sounder = new IPEndPoint(ports.LocalIPAdress, ports.LocalPort);
                        byte[] echoes = PacketTests.GatherPacket(297, 8, 40);
                        device.Send(echoes, echoes.Length, sounder);
                        EventReceiveDataArgs e = Next(arrived);
                        Assert.Equal(UDPDataType.DepthValue, e.Type);
                        Assert.Equal(11, ((GatherData)e.Data).Data.Length);

                        byte[] volt = new byte[16];
                        volt[1] = 0xCC; volt[2] = 180;
                        device.Send(volt, volt.Length, sounder);
                        e = Next(arrived);
                        Assert.Equal(UDPDataType.VoltageValue, e.Type);
                        Assert.Equal(180 * 0.067 + 0.4, ((VoltageData)e.Data).BatteryVoltage, 6);

                        Assert.True(udp.SendCmd(new byte[] { 0x00, 0xBB, 0x01 }));
                        IPEndPoint from = null;
                        device.Client.ReceiveTimeout = 30000;
                        Assert.Equal(new byte[] { 0x00, 0xBB, 0x01 }, device.Receive(ref from));
                    }
                    finally
                    {
                        udp.Dispose();
                    }
                }
            }
        }

        [Fact]
        public void DFSounderUdpDecodesStatusAndSendsCommands()
        {
            using (SounderSettings settings = new SounderSettings())
            {
                INIClass ini = new INIClass(settings.DFParamFile);
                ini.WriteValue("DFPorts", "DFControlPort", FreePort(SocketType.Dgram, ProtocolType.Udp).ToString());
                ini.WriteValue("DFPorts", "DFDataPort", FreePort(SocketType.Dgram, ProtocolType.Udp).ToString());
                Assert.True(SounderConfig.DFLoadParam(settings.Project));
                PortsParam ports = SounderConfig.DFPorts;

                DFSounderUDP udp = new DFSounderUDP();
                BlockingCollection<EventReceiveDataArgs> arrived = new BlockingCollection<EventReceiveDataArgs>();
                udp.SocketEventArrive += (sender, e) => arrived.Add(e);
                udp.UDPInit(ports.DFLocalIPAdress.ToString(), ports.DFControlPort, ports.DFRemoteIPAdress.ToString(), ports.DFDataPort);
                using (UdpClient device = new UdpClient(new IPEndPoint(ports.DFRemoteIPAdress, ports.DFDataPort)))
                {
                    Assert.True(udp.Start());
                    try
                    {
                        List<byte> hwst = new List<byte>(Encoding.ASCII.GetBytes("HWST"));
                        hwst.AddRange(BitConverter.GetBytes(112u));
                        hwst.AddRange(BitConverter.GetBytes(1u));
                        hwst.AddRange(new byte[96]);
                        hwst.AddRange(BitConverter.GetBytes(15012u));
                        hwst.AddRange(new byte[8]);
                        device.Send(hwst.ToArray(), hwst.Count, new IPEndPoint(ports.DFLocalIPAdress, ports.DFControlPort));
                        EventReceiveDataArgs e = Next(arrived);
                        Assert.Equal(UDPDataType.typeUpState, e.Type);
                        Assert.Equal(15012u, ((DFUpStateStruct)e.Data).AdjustSoundSpeed);

                        DFControlStruct control = new DFControlStruct { HeadCMD0 = "CMD0".ToCharArray(), PingRate = 10 };
                        Assert.True(udp.SendCmd(control.ToBytes()));
                        IPEndPoint from = null;
                        device.Client.ReceiveTimeout = 30000;
                        byte[] command = device.Receive(ref from);
                        Assert.Equal(216, command.Length);
                        Assert.Equal(10u, BitConverter.ToUInt32(command, 16));
                    }
                    finally
                    {
                        udp.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// A frame as the dual-frequency sounder sends it: the 4-byte head, the 4-byte little-endian length
        /// of the whole frame, then the body.
        /// </summary>
        private static byte[] Frame(string head, byte[] body)
        {
            List<byte> bytes = new List<byte>(Encoding.ASCII.GetBytes(head));
            bytes.AddRange(BitConverter.GetBytes((uint)(8 + body.Length)));
            bytes.AddRange(body);
            return bytes.ToArray();
        }

        [Fact]
        public void DFSounderTcpSplitsFramesAsServerAndClient()
        {
            using (SounderSettings settings = new SounderSettings())
            {
                INIClass ini = new INIClass(settings.DFParamFile);
                ini.WriteValue("DFPorts", "DFDataPort", FreePort(SocketType.Stream, ProtocolType.Tcp).ToString());
                ini.WriteValue("DFPorts", "DFControlPort", FreePort(SocketType.Stream, ProtocolType.Tcp).ToString());
                Assert.True(SounderConfig.DFLoadParam(settings.Project));
                PortsParam ports = SounderConfig.DFPorts;
                byte[] status = Frame("HWST", new byte[] { 1, 2, 3 });
                byte[] data = Frame("ZHDT", new byte[300]);

                // Server: the sounder connects to this machine's data port.
                DFSounderTCP server = new DFSounderTCP(ports.DFLocalIPAdress.ToString(), ports.DFDataPort);
                BlockingCollection<byte[]> arrived = new BlockingCollection<byte[]>();
                server.SocketArrive += frame => arrived.Add(frame);
                Task<bool> listening = Task.Run(() => server.Listen());
                try
                {
                    using (TcpClient device = new TcpClient())
                    {
                        for (int i = 0; i < 1500 && !device.Connected; i++)
                        {
                            try { device.Connect(ports.DFLocalIPAdress, ports.DFDataPort); } catch (SocketException) { Thread.Sleep(20); }
                        }
                        Assert.True(listening.Wait(30000) && listening.Result);
                        NetworkStream stream = device.GetStream();
                        stream.Write(new byte[] { 7, 7 }, 0, 2);
                        stream.Write(status, 0, status.Length);
                        stream.Write(data, 0, 100);
                        stream.Flush();
                        Thread.Sleep(100);
                        stream.Write(data, 100, data.Length - 100);
                        byte[] frame = Next(arrived);
                        Assert.Equal(status, new ArraySegment<byte>(frame, 0, status.Length));
                        Assert.Equal(13, frame.Length - status.Length);
                        frame = Next(arrived);
                        Assert.Equal(data.Length + 13, frame.Length);
                        Assert.Equal("ZHDT", Encoding.ASCII.GetString(frame, 0, 4));
                        long stamp = long.Parse(Encoding.ASCII.GetString(frame, data.Length, 13));
                        // The stamp is the UTC milliseconds rounded to the nearest, so the time now is taken the same way.
                        long now = Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds);
                        Assert.InRange(now - stamp, 0, 60000);
                        // Commands go to the sounder on the connection it opened.
                        Assert.True(server.Send(new byte[] { 1, 2 }));
                        byte[] got = new byte[2];
                        stream.ReadTimeout = 30000;
                        Assert.Equal(2, stream.Read(got, 0, 2));
                    }
                }
                finally
                {
                    server.Close();
                }

                // Client: this machine connects to the sounder's control port.
                TcpListener sounder = new TcpListener(ports.DFRemoteIPAdress, ports.DFControlPort);
                sounder.Start();
                DFSounderTCP client = new DFSounderTCP { RemoteIPEndPoint = new IPEndPoint(ports.DFRemoteIPAdress, ports.DFControlPort) };
                client.SocketArrive += frame => arrived.Add(frame);
                try
                {
                    Assert.True(client.Connect());
                    using (TcpClient accepted = sounder.AcceptTcpClient())
                    {
                        accepted.GetStream().Write(data, 0, data.Length);
                        Assert.Equal(data.Length + 13, Next(arrived).Length);
                        Assert.True(client.Send(new byte[] { 1, 2 }));
                        byte[] got = new byte[2];
                        accepted.GetStream().ReadTimeout = 30000;
                        Assert.Equal(2, accepted.GetStream().Read(got, 0, 2));
                    }
                }
                finally
                {
                    client.Close();
                    sounder.Stop();
                }
            }
        }

        [Fact]
        public void VelocityProbeLinesGiveMetresPerSecond()
        {
            using (SounderSettings settings = new SounderSettings())
            using (PtyPair probe = new PtyPair())
            {
                new INIClass(settings.DFParamFile).WriteValue("DFPorts", "SVPPort", probe.Device);
                Assert.True(SounderConfig.DFLoadParam(settings.Project));

                QuadatiaVelocity velocity = new QuadatiaVelocity();
                velocity.DataAnalyzer.SVP_Type = SVPType.Self_Control;
                velocity.DeviceSetting = SounderConfig.DFPorts.SVPPort + ":" + SounderConfig.DFPorts.SVPBaudrate;
                BlockingCollection<double> speeds = new BlockingCollection<double>();
                velocity.OnData += (info, bytes) => speeds.Add(info.SounderVelocity);
                Assert.True(velocity.Open());
                try
                {
                    probe.Send(Encoding.ASCII.GetBytes("garbage 1501.25\r\n"));
                    Assert.Equal(1501.25, Next(speeds));
                    velocity.DataAnalyzer.SVP_Type = SVPType.Real_CHN;
                    probe.Send(Encoding.ASCII.GetBytes("$PSV,T*1498.5\r\n"));
                    Assert.Equal(1498.5, Next(speeds));
                }
                finally
                {
                    velocity.Close();
                }
            }
        }
    }
}
