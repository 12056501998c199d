/*
 * Builds a GPS receiver for a chosen transport by creating one communication object and handing it
 * to both a ProtocolGpsEx and the QuadatiaGpsEx that wraps it. For network links it then adjusts
 * two receiver flags.
 */
using System.Net.Sockets;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using QUADATIA.CommunicationLibrary;

namespace DeviceDriver.GpsDriver
{
    /// <summary>
    /// GPS设备生成工厂类
    /// </summary>
    public static class QuadatiaGpsFactoryEx
    {
        /// <summary>
        /// 创建GPS设备对象
        /// </summary>
        /// <param name="msgType">数据交换格式类型</param>
        /// <param name="comType">通讯方式</param>
        /// <returns>返回对应的GPS设备对象</returns>
        public static QuadatiaGpsEx CreateQuadatiaGps(GpsMessageType msgType, QuadatiaCommunication comType)
        {
            ProtocolGpsEx protocol = null;
            ICommunication communication = null;
            // An unrecognised transport falls back to a serial port, so the method returns a
            // receiver rather than null.
            switch (comType)
            {
                case QuadatiaCommunication.CommunicationSerialPort:
                    communication = new SystemSerialPort();
                    break;
                case QuadatiaCommunication.CommunicationTcpClient:
                    // TCP and UDP share the socket class and differ only in ConnectType.
                    communication = new SocketStreamEx() { ConnectType = NetWorkType.SocketTcpClient };
                    break;
                case QuadatiaCommunication.CommunicationUdpClient:
                    communication = new SocketStreamEx() { ConnectType = NetWorkType.SocketUdpClient };
                    break;
                default:
                    communication = new SystemSerialPort();
                    break;
            }

            // The protocol and the receiver get the same communication instance, so both act on
            // one channel.
            protocol = new ProtocolGpsEx(communication);
            QuadatiaGpsEx quadatiaGps = new QuadatiaGpsEx(communication, protocol);
            // For TCP and UDP links the receiver is marked as RS232 and message mode is turned
            // off, while serial ports keep the receiver's defaults.
            if (comType == QuadatiaCommunication.CommunicationTcpClient || comType == QuadatiaCommunication.CommunicationUdpClient)
            {
                quadatiaGps.CommunicationBy = GpsCfg.CommType.RS232;
                quadatiaGps.IsMessageMode = false;
            }
            return quadatiaGps;
        }
    }
}
