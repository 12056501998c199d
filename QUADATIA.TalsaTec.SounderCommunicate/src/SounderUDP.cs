/*
 * Binds a UDP socket to a local endpoint, receives datagrams on a background thread and sends
 * commands to one fixed remote endpoint. Configure the endpoints with UDPInit before calling
 * Start, because Start binds using whatever fields are set at that moment. Each received datagram
 * is first passed raw to SocketSend. It is then tried against the gather parser and the voltage
 * parser, and each parser that accepts it raises SocketEventArrive. Dispose stops the loop by
 * clearing _isDone and then nulling the socket.
 */
namespace QUADATIA.TalsaTec.SounderCommunicate
{
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using QUADATIA.TalsaTec.SounderCollection;
    using DeviceDriver.NetConnect;

    public class SounderUDP
    {
        private IPAddress _localIP;
        private int _localPort;
        private IPAddress _remoteIP;
        private int _remotePort;
        private bool _isDone;
        private ServerStatus _status;
        private UdpClient _socket;
        private Thread _thread;

        public event SocketDelegateArrive SocketEventArrive;
        public event SocketSendEventHandler SocketSend;

        public SounderUDP()
        {
            // Both defaults are loopback, so an instance that never calls UDPInit only talks on
            // this machine: it binds local port 0x42c (1068) and sends to port 0x41f (1055).
            this._localIP = IPAddress.Parse("127.0.0.1");
            this._localPort = 0x42c;
            this._remoteIP = IPAddress.Parse("127.0.0.1");
            this._remotePort = 0x41f;
            this._isDone = false;
            this._status = ServerStatus.statusClosed;
        }

        public void Dispose()
        {
            Thread thread = this._thread;
            this.StopWork();
            if (this._socket != null)
            {
                this._socket.Close();
                this._socket = null;
            }
            // The receive loop ends once the socket is gone; only a thread still busy is aborted (under Mono an
            // abort can take the process down).
            if (thread != null && !thread.Join(1000))
            {
                thread.Abort();
            }
        }

        /// <summary>
        /// Setting this also sets _status: true gives listening and false gives idle. The receive
        /// loop spins without reading while it is false.
        /// </summary>
        public bool IsDone
        {
            get
            {
                return this._isDone;
            }
            set
            {
                this._isDone = value;
                if (value)
                {
                    this._status = ServerStatus.statusListening;
                }
                else
                {
                    this._status = ServerStatus.statusIdle;
                }
            }
        }

        /// <summary>
        /// Runs on the thread created by Start, so both events are raised on that thread, not the
        /// caller's. It exits only when _isDone is false and _socket is null. Dispose produces that
        /// state by calling StopWork before it clears the socket.
        /// </summary>
        private void ReceiveLoop()
        {
            IPEndPoint remoteEP;
            while (true)
            {
                while (!this.IsDone)
                {
                    if (this._socket == null)
                    {
                        return;
                    }
                }
                // This endpoint is only a placeholder. Receive overwrites it with the sender's
                // address.
                remoteEP = new IPEndPoint(this._localIP, this._localPort);
                try
                {
                    byte[] e = this._socket.Receive(ref remoteEP);
                    if (this.SocketSend != null)
                    {
                        this.SocketSend(e);
                    }
                    this.ProcessData(e);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The two parsers are tried independently. One datagram may therefore raise no event, one
        /// event or two.
        /// </summary>
        private void ProcessData(byte[] e)
        {
            if (this.SocketEventArrive != null)
            {
                GatherData data = new GatherData();
                if (data.FromByte(e))
                {
                    this.SocketEventArrive(this, new EventReceiveDataArgs(UDPDataType.UDP_Ring_Gather, data));
                }
                VoltageData data2 = new VoltageData();
                if (data2.GetFrombyte(e))
                {
                    this.SocketEventArrive(this, new EventReceiveDataArgs(UDPDataType.UDP_Volt, data2));
                }
            }
        }

        /// <summary>
        /// Calling this before Start (null socket) or with a null cmd throws internally, and it
        /// returns false.
        /// </summary>
        public bool SendCmd(byte[] cmd)
        {
            try
            {
                this._socket.Send(cmd, cmd.Length, new IPEndPoint(this._remoteIP, this._remotePort));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This does nothing if Start never created a socket.
        /// </summary>
        private void StopWork()
        {
            if (this._socket != null)
            {
                this._isDone = false;
                this._status = ServerStatus.statusClosed;
            }
        }

        /// <summary>
        /// This does not rebind an already open socket. It only affects the next Start.
        /// </summary>
        public void UDPInit(string localIP, int localPort, string remoteIP, int remotePort)
        {
            this._isDone = false;
            this._localIP = IPAddress.Parse(localIP);
            this._localPort = localPort;
            this._remoteIP = IPAddress.Parse(remoteIP);
            this._remotePort = remotePort;
        }

        public bool Start()
        {
            try
            {
                // If binding fails, for example because the port is in use, no thread is started
                // and Start returns false.
                this._socket = new UdpClient(new IPEndPoint(this._localIP, this._localPort));
                this._isDone = true;
                this._thread = new Thread(new ThreadStart(this.ReceiveLoop));
                this._thread.Priority = ThreadPriority.Normal;
                this._thread.Start();
                this._status = ServerStatus.statusListening;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public ServerStatus UDPStatus
        {
            get
            {
                return this._status;
            }
        }

        public delegate void SocketDelegateArrive(object sender, EventReceiveDataArgs e);

        public delegate void SocketSendEventHandler(byte[] data);
    }
}
