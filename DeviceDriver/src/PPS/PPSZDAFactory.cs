/*
 * Builds PPSZDADevice objects around a PPSZDADriver. One overload creates the device without a
 * transport, and the other also creates the serial, TCP client or UDP transport the device reads
 * through. Both return null for message types they do not accept, and both set IsMessageMode to
 * false.
 */
using System.Runtime.CompilerServices;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using HCollector.DataSturct;

namespace DeviceDriver.PPS
{
    public static class PPSZDAFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PPSZDADevice CreatePPSDevice(PPSType msgType)
        {
            PPSZDADriver msg = null;
            // Only Zda is accepted here, so SiRf, which the other overload accepts, gives null.
            if (msgType != PPSType.Zda)
            {
                return null;
            }
            msg = new PPSZDADriver();
            PPSZDADevice device = new PPSZDADevice(msg);
            device.IsMessageMode = false;
            return device;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PPSZDADevice CreatePPSDevice(PPSType msgType, QuadatiaCommunication comType)
        {
            PPSZDADriver msg = null;
            ICommunication communication = null;
            PPSZDADevice am = null;
            // Any value other than TCPNet or UDPNet falls back to a serial port.
            switch (comType)
            {
                case QuadatiaCommunication.SerialComm:
                    communication = new SystemSerialPort();
                    break;
                case QuadatiaCommunication.TCPNet:
                    SocketStreamEx tcpStream = new SocketStreamEx();
                    tcpStream.ConnectType = NetWorkType.TCPClient;
                    communication = tcpStream;
                    break;
                case QuadatiaCommunication.UDPNet:
                    SocketStreamEx udpStream = new SocketStreamEx();
                    udpStream.ConnectType = NetWorkType.UDP;
                    communication = udpStream;
                    break;
                default:
                    communication = new SystemSerialPort();
                    break;
            }
            // SiRf gets the same ZDA driver as Zda, and any other type returns null after the
            // transport object has already been built.
            if (msgType == PPSType.Zda || msgType == PPSType.SiRf)
            {
                msg = new PPSZDADriver();
            }
            else
            {
                return null;
            }
            am = new PPSZDADevice(msg, communication);
            // Only network transports set CommunicationBy, so serial devices keep the device's
            // default.
            if (comType == QuadatiaCommunication.TCPNet || comType == QuadatiaCommunication.UDPNet)
            {
                am.CommunicationBy = QUADATIA.CommunicationLibrary.GpsCfg.CommType.Network;
            }
            am.IsMessageMode = false;
            return am;
        }
    }
}
