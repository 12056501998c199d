/*
 * Exchanges UDP datagrams with a sounder device. Start binds one UdpClient to the local listen
 * endpoint and starts a thread that receives datagrams, turns each one into a DFUpStateStruct and
 * raises SocketEventArrive. SendCmd sends through the same socket to the device endpoint. If
 * UDPInit is used, it must run before Start, because Start binds with the stored addresses. The
 * receiving thread shares m_bStop and the socket field: the flag being true means receive, false
 * pauses, and false together with a null socket ends the thread, which is what Dispose sets up.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QUADATIA.TalsaTec.SounderCollection;
using DeviceDriver.NetConnect;

namespace QUADATIA.TalsaTec.SounderCommunicate
{
    /// <summary>
    /// 数字化测深仪UDP通信
    /// </summary>
    public class DFSounderUDP
    {
        #region 服务器变量
        private IPAddress m_ipServer = null;    //服务器端IP
        private int m_iListenPort = 0;          //服务器端监听端口

        private IPAddress m_BottomIP = null;    //回波探头底板IP
        private int m_BottomPort = 0;           //回波探头底板端口

        /// <summary>
        /// True while the listening thread should receive; false pauses it, and ends it once
        /// m_listener is null.
        /// </summary>
        private bool m_bStop = false;
        private ServerStatus m_status = ServerStatus.statusClosed;
        private UdpClient m_listener = null;
        private Thread m_listenThd = null;    //监听线程
        #endregion

        #region 属性
        /// <summary>
        /// Despite the name, setting true resumes receiving and reports statusListening, while
        /// false pauses the loop and reports statusIdle.
        /// </summary>
        public bool IsDone
        {
            get
            {
                return m_bStop;
            }
            set
            {
                m_bStop = value;
                if (m_bStop == true)
                    m_status = ServerStatus.statusListening;
                else
                    m_status = ServerStatus.statusIdle;
            }
        }
        public ServerStatus UDPStatus
        {
            get { return m_status; }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public DFSounderUDP()
        {
            // 默认服务器监听本机所有IP, 端口3000
            m_ipServer = IPAddress.Parse("0.0.0.0");
            m_iListenPort = 3000;         //服务器端监听端口

            // SendCmd sends to this device endpoint until UDPInit replaces it.
            m_BottomIP = IPAddress.Parse("192.168.1.168");
            m_BottomPort = 4001;
            m_status = ServerStatus.statusClosed;
            m_bStop = false;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void Close()
        {
            if (m_listener == null)
                return;

            // Clearing the flag steers the listening thread into the branch that returns once
            // Dispose nulls the socket.
            m_bStop = false;

            m_status = ServerStatus.statusClosed;
        }

        #region UDP接收相关程序---------------------------------------------------------

        /// <summary>
        /// UPD监听线程
        /// </summary>
        private void ListenUdpMessage()
        {
            IPEndPoint remoteIPE = null;
            byte[] buffer = null;

            while (true)
            {
                // While paused, the loop keeps spinning without blocking and leaves only when the
                // socket field is null.
                if (m_bStop == false)
                {
                    if (m_listener == null)
                        return;
                    continue;
                }

                // Receive accepts datagrams from any sender and overwrites this endpoint with the
                // actual source, so the device address does not filter input.
                remoteIPE = new IPEndPoint(m_BottomIP, m_BottomPort);

                // Errors are swallowed so the loop goes back and rechecks the flags; this includes
                // the exception Receive throws when Dispose closes the socket.
                try
                {
                    if (m_listener != null)
                    {
                        buffer = m_listener.Receive(ref remoteIPE);
                        ProcessBackData(buffer);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 对接收的数据进行处理
        /// </summary>
        private void ProcessBackData(byte[] data)
        {
            if (SocketEventArrive == null)
                return;

            DFUpStateStruct upStateStr = new DFUpStateStruct();
            // Datagrams that FromByte rejects are dropped without notice, and with no subscriber
            // nothing is parsed at all.
            if (upStateStr.FromByte(data))
            {
                SocketEventArrive(this, new EventReceiveDataArgs(UDPDataType.typeUpState, upStateStr));
                return;
            }
        }

        /// <summary>
        /// 数据传输结束后事件驱动
        /// </summary>
        public event SocketDelegateArrive SocketEventArrive;
        /// <summary>
        /// 数据传输结束后事件
        /// </summary>
        public delegate void SocketDelegateArrive(object sender, EventReceiveDataArgs e);
        #endregion

        #region 对外接口------------------------------------------------------------
        /// <summary>
        /// 发送命令
        /// </summary>
        public bool SendCmd(byte[] cmd)
        {
            try
            {
                // Sending from the bound listen socket lets the device reply to the port the
                // thread receives on. If there is no socket yet, nothing is sent but true is
                // returned. A null cmd ends up in the catch and yields false.
                UdpClient client = m_listener;
                if (client!=null)
                    client.Send(cmd, cmd.Length, new IPEndPoint(m_BottomIP, m_BottomPort));
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Stops receiving first; Close skips its work once the socket field is null.
            Thread listenThd = m_listenThd;
            // Close must run while m_listener is still set; otherwise m_bStop stays true and the
            // thread keeps looping instead of returning.
            Close();
            if (m_listener != null)
            {
                m_listener.Close();
                m_listener = null;
            }
            // The listening loop ends once the socket is gone; only a thread still busy is aborted (under Mono
            // an abort can take the process down).
            if (listenThd != null && !listenThd.Join(1000))
                listenThd.Abort();
        }

        /// <summary>
        /// 初始化UPD网络参数
        /// </summary>
        public void UDPInit(string upperIP, int controlPortNum, string lowerIP, int dataPortNum)
        {
            // Clearing the flag pauses a running receive loop. The listen address takes effect
            // only at the next Start, while the device endpoint applies from the next SendCmd.
            // IPAddress.Parse throws on malformed text.
            m_bStop = false;
            m_ipServer = IPAddress.Parse(upperIP);
            m_iListenPort = controlPortNum;
            m_BottomIP = IPAddress.Parse(lowerIP);
            m_BottomPort = dataPortNum;
        }

        /// <summary>
        /// 启动UDP监听线程
        /// </summary>
        public bool Start()
        {
            try
            {
                m_listener = new UdpClient(new IPEndPoint(m_ipServer, m_iListenPort));
                // Set before the thread starts so that the first pass of the loop already
                // receives.
                m_bStop = true;     //采集默认开启
                // Threads are foreground by default, so this one keeps the process alive until
                // Dispose ends it.
                m_listenThd = new Thread(ListenUdpMessage);
                m_listenThd.Priority = ThreadPriority.Normal;
                m_listenThd.Start();
                m_status = ServerStatus.statusListening;
            }
            catch (Exception)
            {
                // A bind failure, such as a port already in use, ends up here and leaves the
                // status unchanged.
                return false;
            }
            return true;
        }
        #endregion
    }
}
