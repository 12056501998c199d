using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using DFAutoControl;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Parts.Tests.Sounder;
using Parts.Tests.UserTools;
using QUADATIA.TalsaTec.SounderCollection;
using SounderMain;
using Xunit;

namespace Parts.Tests.SounderMain
{
    /// <summary>
    /// A SounderForm shown on a project whose sounder settings select the given mode and free loopback
    /// ports, with the soundings it hands to the survey (DepthRecieved) collected.
    /// </summary>
    internal sealed class SounderWindow : IDisposable
    {
        public readonly SounderSettings Settings = new SounderSettings();
        public readonly SounderForm Form;
        public readonly List<SounderInfo> Depths = new List<SounderInfo>();
        public readonly int LocalPort = FreePort(SocketType.Dgram, ProtocolType.Udp);
        public readonly int RemotePort = FreePort(SocketType.Dgram, ProtocolType.Udp);

        public SounderWindow(SounderModle mode, Action<SounderForm> beforeShow = null)
        {
            INIClass ini = new INIClass(Settings.SettingFile);
            ini.WriteValue("PortSet", "LocalPort", LocalPort.ToString());
            ini.WriteValue("PortSet", "RemotePort", RemotePort.ToString());
            ini.WriteValue("SounderSet", "Model", ((int)mode).ToString());
            HiMaxSys.CurrentProjectPath = Path.Combine(Settings.Project, "P1.nmx");
            Form = new SounderForm(600);
            Form.DepthRecieved += (info, data) => { lock (Depths) Depths.Add(info); };
            beforeShow?.Invoke(Form);
            Form.Show();
            Form.BeginReceive = true;
        }

        public static int FreePort(SocketType type, ProtocolType protocol)
        {
            using (Socket socket = new Socket(AddressFamily.InterNetwork, type, protocol))
            {
                socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                return ((IPEndPoint)socket.LocalEndPoint).Port;
            }
        }

        /// <summary>A gather packet of the single-frequency sounder, high (0x00FF000F) or low (0x00DD000C) frequency.</summary>
        public static byte[] Gather(bool high, int skipCount, int width, int hardness)
        {
            byte[] packet = PacketTests.GatherPacket(skipCount, width, hardness);
            if (!high)
            {
                packet[1] = 0xDD;
                packet[3] = 0x0C;
            }
            return packet;
        }

        /// <summary>
        /// Plays the sounder on the UDP ports: count pings one every 50 ms, each a low then a high gather, or a
        /// high gather alone.
        /// </summary>
        public void SendPings(int count, bool withLow = true, int lowSkip = 500, int highSkip = 297)
        {
            using (UdpClient sounder = new UdpClient(new IPEndPoint(IPAddress.Loopback, RemotePort)))
            {
                IPEndPoint to = new IPEndPoint(IPAddress.Loopback, LocalPort);
                for (int i = 0; i < count; i++)
                {
                    if (withLow)
                    {
                        byte[] low = Gather(false, lowSkip, 6, 50);
                        sounder.Send(low, low.Length, to);
                    }
                    byte[] high = Gather(true, highSkip, 8, 40);
                    sounder.Send(high, high.Length, to);
                    UIComponents.UiDriver.WaitFor(() => false, 50);
                }
            }
        }

        public int DepthCount
        {
            get { lock (Depths) return Depths.Count; }
        }

        public T Field<T>(string name)
        {
            return ToolHelpers.Field<T>(Form, name);
        }

        public void Dispose()
        {
            Form.Close();
            // The DataTrans mode's data thread polls until its processor's flag is cleared, which nothing in the form
            // does: the flag is cleared here and the thread waited for (aborted as it spun in its lock, it took Mono down).
            Thread processing = Field<Thread>("dataProcessThread");
            if (processing != null)
                typeof(DFAutoMain).GetField("mDoProcess", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Field<DFAutoMain>("autoController"), false);
            bool ended = processing == null || processing.Join(30000);
            Form.Dispose();
            Settings.Dispose();
            Assert.True(ended, "The DataTrans data thread did not end.");
        }
    }
}
