/*
 * Holds the settings and live connection objects for one output channel, either a serial port
 * opened from PortName and BaudRate or a UDP client aimed at RemoteIPAdress and RemotePort.
 * Callers set these fields first, then call the matching Open method, which builds the connection
 * from them, and later the matching Close method. Because this is a struct, each method changes
 * only the instance it is called on, so a copy taken before opening does not see the new port or
 * client.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 输出端口结构
    /// </summary>
    public struct OutPortFormat
    {
        /// <summary>
        /// 端口名字
        /// </summary>
        public string PortName;

        /// <summary>
        /// 波特率
        /// </summary>
        public int BaudRate;

        /// <summary>
        /// 输出格式
        /// </summary>
        public OutPutFormat OutFormat;

        /// <summary>
        /// 端口
        /// </summary>
        public SerialPort CurSerialPort;

        /// <summary>
        /// 模式
        /// </summary>
        public int SelectMode;

        /// <summary>
        /// Udp发送端口
        /// </summary>
        public UdpClient UdpClient;
        /// <summary>
        /// 发送到的终点
        /// </summary>
        public IPEndPoint SendPoint;

        /// <summary>
        /// 远程IP
        /// </summary>
        public IPAddress RemoteIPAdress;

        /// <summary>
        /// 远程端口
        /// </summary>
        public int RemotePort;

        /// <summary>
        /// 是否使用RMC数据（综合定位信息，包含位置及艏向）
        /// </summary>
        public bool IsUseRMC;

        /// <summary>
        /// 打开串口
        /// </summary>
        public void OpenSerialPort()
        {
            #region 打开串口
            // A new SerialPort is created on every call; if Open throws, the exception is caught
            // and the port is left unopened.
            CurSerialPort = new SerialPort();
            CurSerialPort.PortName = PortName;
            CurSerialPort.BaudRate = BaudRate;
            try
            {
                CurSerialPort.Open();
            }
            catch(System.Exception ex)
            {

            }
            #endregion
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void CloseSerialPort()
        {
            if (CurSerialPort != null)
            {
                try
                {    
                    CurSerialPort.Close();
                    CurSerialPort.Dispose();
                }
                catch { }
            }
        }

        /// <summary>
        /// 打开udp端口
        /// </summary>
        public void OpenUdp()
        {
            UdpClient = new UdpClient();
            // Builds the endpoint from RemoteIPAdress and RemotePort, so both must be set
            // beforehand; IPEndPoint throws on a null address or a port outside 0 to 65535.
            SendPoint = new IPEndPoint(RemoteIPAdress, RemotePort);
        }

        /// <summary>
        /// 关闭网络参数端口
        /// </summary>
        public void CloseUdp()
        {
            if (UdpClient != null)
            {
                UdpClient.Close();
                // Clearing the reference means a second CloseUdp call skips the close.
                UdpClient = null;
            }
        }

    }
}
