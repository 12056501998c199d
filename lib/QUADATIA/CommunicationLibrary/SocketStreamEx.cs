using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// How a SocketStreamEx reaches its device. The factories name the same three kinds in several ways.
    /// </summary>
    public enum NetWorkType
    {
        /// <summary>
        /// TCP client: connects to the device's address and port.
        /// </summary>
        Client = 0,
        TCP = Client,
        TCPClient = Client,
        SocketTcpClient = Client,

        /// <summary>
        /// UDP: binds the local address and port and takes the datagrams sent there.
        /// </summary>
        UDP = 1,
        SocketUdpClient = UDP,

        /// <summary>
        /// TCP server: listens on the local address and port and reads the device that connects.
        /// </summary>
        Server = 2,
    }

    /// <summary>
    /// A socket link (TCP client, TCP server or UDP) opened with "address:port".
    /// </summary>
    public class SocketStreamEx : ICommunication
    {
        private readonly object sync = new object();
        private Socket socket;
        private TcpListener listener;
        private EndPoint udpPeer;

        public NetWorkType ConnectType { get; set; }

        /// <summary>
        /// A client is open while connected; a server while listening; UDP while bound.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                lock (sync)
                {
                    return socket != null || listener != null;
                }
            }
        }

        public int BytesToRead
        {
            get
            {
                Socket s = socket;
                return s == null ? 0 : s.Available;
            }
        }

        public bool Open(string setting)
        {
            Close();
            string host;
            string portText;
            SettingParts.Split(setting ?? string.Empty, out host, out portText);
            int port;
            if (!int.TryParse(portText, out port))
            {
                return false;
            }
            try
            {
                IPAddress address;
                if (!IPAddress.TryParse(host, out address))
                {
                    address = Dns.GetHostAddresses(host)[0];
                }
                IPEndPoint endPoint = new IPEndPoint(address, port);
                switch (ConnectType)
                {
                    case NetWorkType.UDP:
                        Socket udp = new Socket(address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                        udp.Bind(endPoint);
                        lock (sync)
                        {
                            socket = udp;
                        }
                        break;
                    case NetWorkType.Server:
                        TcpListener server = new TcpListener(endPoint);
                        server.Start();
                        lock (sync)
                        {
                            listener = server;
                        }
                        break;
                    default:
                        Socket tcp = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                        IAsyncResult connecting = tcp.BeginConnect(endPoint, null, null);
                        if (!connecting.AsyncWaitHandle.WaitOne(3000))
                        {
                            tcp.Close();
                            return false;
                        }
                        tcp.EndConnect(connecting);
                        lock (sync)
                        {
                            socket = tcp;
                        }
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        public void Close()
        {
            lock (sync)
            {
                if (socket != null)
                {
                    socket.Close();
                    socket = null;
                }
                if (listener != null)
                {
                    listener.Stop();
                    listener = null;
                }
                udpPeer = null;
            }
        }

        /// <summary>
        /// Waits up to 100 ms for data. A server takes a waiting device first; when the device hangs up, the
        /// server waits for the next one and a client is closed.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            Socket s;
            lock (sync)
            {
                if (listener != null && socket == null && listener.Pending())
                {
                    socket = listener.AcceptSocket();
                }
                s = socket;
            }
            if (s == null)
            {
                Thread.Sleep(100);
                return 0;
            }
            if (!s.Poll(100000, SelectMode.SelectRead))
            {
                return 0;
            }
            if (ConnectType == NetWorkType.UDP)
            {
                EndPoint from = new IPEndPoint(s.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
                int got = s.ReceiveFrom(buffer, offset, count, SocketFlags.None, ref from);
                udpPeer = from;
                return got;
            }
            int n = s.Receive(buffer, offset, count, SocketFlags.None);
            if (n == 0)
            {
                lock (sync)
                {
                    if (socket == s)
                    {
                        socket = null;
                    }
                }
                s.Close();
            }
            return n;
        }

        /// <summary>
        /// Sends to the connected device; over UDP, to the last sender (nothing before one has spoken).
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            Socket s = socket;
            if (s == null)
            {
                throw new InvalidOperationException("The socket is not connected.");
            }
            if (ConnectType == NetWorkType.UDP)
            {
                EndPoint peer = udpPeer;
                if (peer != null)
                {
                    s.SendTo(buffer, offset, count, SocketFlags.None, peer);
                }
                return;
            }
            s.Send(buffer, offset, count, SocketFlags.None);
        }

        public void Write(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            Write(bytes, 0, bytes.Length);
        }

        public void WriteLine(string text)
        {
            Write(text + "\r\n");
        }
    }
}
