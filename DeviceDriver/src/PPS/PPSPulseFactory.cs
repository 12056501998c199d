/*
 * Builds PPSPulseDevice instances around a PPSPulseDriver for PPSType.ReachPro only; any other
 * type yields null. The one-argument overload passes no port. The two-argument overload also
 * chooses the transport from the QuadatiaCommunication value and marks socket devices as
 * networked. Both overloads return devices with IsMessageMode set to false.
 */
using System.Runtime.CompilerServices;
using QUADATIA.CommunicationLibrary;
using static QUADATIA.CommunicationLibrary.GpsCfg;
using HCollector.FunctionClass;
using HCollector.DataSturct;

namespace DeviceDriver.PPS
{
    public static class PPSPulseFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PPSPulseDevice CreatePPSDevice(PPSType msgType)
        {
            PPSPulseDriver pt;
            if (msgType == PPSType.ReachPro)
            {
                pt = new PPSPulseDriver();
            }
            else
            {
                // Callers must check for null, because no device is built for other types.
                return null;
            }

            PPSPulseDevice dev = new PPSPulseDevice(pt);
            dev.IsMessageMode = false;
            return dev;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PPSPulseDevice CreatePPSDevice(PPSType msgType, QuadatiaCommunication comType)
        {
            PPSPulseDriver driver;
            switch (msgType)
            {
                case PPSType.ReachPro:
                    driver = new PPSPulseDriver();
                    break;
                default:
                    return null;
            }

            ICommunication port;
            switch (comType)
            {
                // SerialPort and any unlisted value both fall through to a system serial port.
                case QuadatiaCommunication.SerialPort:
                default:
                    port = new SystemSerialPort();
                    break;
                // Socket gets a TCP SocketStreamEx, and Socket_Udp gets a UDP one.
                case QuadatiaCommunication.Socket:
                    {
                        ICommunication temp = new SocketStreamEx()
                        {
                            ConnectType = NetWorkType.TCP
                        };
                        port = temp;
                    }
                    break;
                case QuadatiaCommunication.Socket_Udp:
                    ICommunication temp1 = new SocketStreamEx()
                    {
                        ConnectType = NetWorkType.UDP
                    };
                    port = temp1;
                    break;
            }

            PPSPulseDevice obj = new PPSPulseDevice(driver, port);
            // CommunicationBy is set to Net only for the two socket kinds; a serial device keeps
            // the device's own value.
            switch (comType)
            {
                case QuadatiaCommunication.Socket:
                case QuadatiaCommunication.Socket_Udp:
                    obj.CommunicationBy = CommType.Net;
                    break;
                default:
                    break;
            }
            obj.IsMessageMode = false;
            return obj;
        }
    }
}
