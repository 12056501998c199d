/*
 * Receives UDP datagrams on a local endpoint in a background thread, hands them to overridable
 * parsing hooks, and can send replies to a configured remote endpoint. UDPSetting must run before
 * Start, which binds the socket and launches Received. Received appends each datagram to a shared
 * byte list, raises SocketEventArrive, then calls SearchOne and Analyze; in this class those only
 * raise GetNewDataEvent with Msg and the last raw datagram. The caller and the receive thread
 * share the isDone flag and the udpServer reference: Stop pauses reception by clearing the flag,
 * and Dispose ends it by closing the socket.
 */
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using HCollector.DataSturct;
using System.Runtime.CompilerServices;

namespace DeviceDriver.NetConnect
{
    ///<summary>
    /// UDP通讯类
    ///</summary>
    public class ProtocolUDP<DataType> where DataType : new()
    {
        /// <summary>
        /// The socket binds to this local endpoint in Start, and it is also the starting value of
        /// the endpoint passed to Receive.
        /// </summary>
        IPAddress localIPAdd;
        int localPort;
        /// <summary>
        /// Only SendCmd sends to this destination; SendData takes its endpoint from the caller.
        /// </summary>
        IPAddress remoteIPAdd;
        int remotePort;

        ///<summary>
        /// 通讯启动时为true,通讯停止时置为false，由独立线程实现接收操作
        ///</summary>
        bool isDone;
        ///<summary>
        /// UDP侦听状态
        ///</summary>
        ServerStatus udpStatus;

        UdpClient udpServer = null;
        System.Threading.Thread revThread = null;
        /// <summary>
        /// Collects every received datagram across calls. The base SearchOne leaves it untouched,
        /// so removing bytes that have been handled is up to an override.
        /// </summary>
        List<byte> oriList = new List<byte>();

        public delegate void SocketDelegateArrive(object sender);
        public event SocketDelegateArrive SocketEventArrive;
        public delegate void GetNewData(DataType newData, byte[] oriData);
        public event GetNewData GetNewDataEvent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        ~ProtocolUDP()
        {
            Dispose();
        }

        public bool IsDone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return isDone;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                isDone = value;
                // Setting the property keeps udpStatus in step: true gives statusListening and
                // false gives statusIdle, whereas Stop gives statusClosed.
                if (isDone)
                    udpStatus = ServerStatus.statusListening;
                else
                    udpStatus = ServerStatus.statusIdle;
            }
        }

        public ServerStatus UDPStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return udpStatus; }
        }

        /// <summary>
        /// 数据类型属性
        /// </summary>
        protected DataType _msg = new DataType();
        public DataType Msg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _msg; }
        }

        byte[] _oriData;
        public byte[] ByteData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _oriData; }
        }

        ///<summary>
        /// UDP通讯参数设置
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UDPSetting(GNSSDeviceNet gpsNetSetting)
        {
            localIPAdd = gpsNetSetting.localIPAddress;
            localPort = gpsNetSetting.localPort;
            remoteIPAdd = gpsNetSetting.remoteIPAddress;
            remotePort = gpsNetSetting.remotePort;
            // Only the flag is cleared and udpStatus keeps its previous value, so a receive thread
            // that is already running pauses.
            isDone = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Start()
        {
            try
            {
                // Binding throws if the address is not local or the port is already taken, and the
                // catch turns that into a false return.
                udpServer = new UdpClient(new IPEndPoint(localIPAdd, localPort));
                // The flag is set before the thread starts so Received goes straight to Receive
                // instead of waiting.
                isDone = true;
                revThread = new Thread(new ThreadStart(Received));
                revThread.Priority = ThreadPriority.Normal;
                revThread.Start();
                udpStatus = ServerStatus.statusListening;

                return true;
            }
            catch
            {
                return false;
            }
        }
        ///<summary>
        /// 停止UDP监听
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
            // Before Start there is nothing to stop and the status stays unchanged. Afterwards the
            // socket stays open, so setting IsDone back to true resumes reception, and a thread
            // already blocked in Receive still handles one more datagram before it pauses.
            if (udpServer != null)
            {
                isDone = false;
                udpStatus = ServerStatus.statusClosed;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Received()
        {
            #region UDP接收数据操作
            // Runs until Dispose has closed the socket; every exception, including a socket error, is
            // swallowed and the loop keeps going.
            while (true)
            {
                // Waits by polling IsDone in a tight loop, and leaves the thread once Dispose has
                // set udpServer to null.
                while (!IsDone)
                {
                    if (udpServer == null)
                        return;
                }

                // Receive overwrites iep with the sender's address and port, so the local values
                // serve only as a starting value.
                IPEndPoint iep = new IPEndPoint(localIPAdd, localPort);
                try
                {
                    byte[] recv = udpServer.Receive(ref iep);
                    _oriData = recv;
                    oriList.AddRange(recv);
                    if (SocketEventArrive != null)
                    {
                        // Subscribers get the raw datagram itself as the sender argument, before
                        // any parsing.
                        SocketEventArrive(recv);
                    }
                    SearchOne(oriList);
                    Analyze();
                }
                catch
                {
                }
            }
            #endregion 
        }

        ///<summary>
        /// 发送数据
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendData(byte[] data, IPEndPoint ip)
        {
            // Unlike SendCmd, this passes exceptions on to the caller, including the case where
            // Start has not run and udpServer is null.
            udpServer.Send(data, data.Length,ip);
        }

        //查找协议中的一条数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SearchOne(List<byte> buf)
        {
        }
        //解析数据包
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Analyze()
        {
            if(_msg != null)
                GetNewDataEvent(_msg,_oriData);
        }
        //发送指令
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool SendCmd(byte[] cmd)
        {
            try
            {
                // Sends to the remote endpoint from UDPSetting, and any failure, including an
                // unstarted socket, comes back as false.
                udpServer.Send(cmd, cmd.Length, new IPEndPoint(remoteIPAdd, remotePort));
                return true;
            }
            catch
            {
                return false;
            }
        }

        ///<summary>
        /// 释放资源
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Stop runs first and the socket is closed; the receive thread, even one blocked inside Receive,
            // then ends, and only one still busy is aborted (under Mono an abort can take the process down).
            Thread thread = revThread;
            Stop();
            if (udpServer != null)
            {
                udpServer.Close();
                udpServer = null;
            }
            if (thread != null && !thread.Join(1000))
                thread.Abort();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double MyParse(string filed)
        {
            try
            {
                // Parsing uses the current culture's number format. Any rejected input, such as
                // null, an empty field or "abc", gives 0, so a real 0 cannot be told apart from a
                // failure.
                return double.Parse(filed);
            }
            catch
            {
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool IsHexChar(byte b)
        {
            try
            {
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
