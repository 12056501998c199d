using System;
using System.IO.Ports;
using System.Net;
using HCollector.FunctionClass;

namespace HCollector.DataSturct
{
    /// <summary>
    /// The line settings of a serial port beyond its name and baud rate.
    /// </summary>
    [Serializable]
    public class PortSettings : ICloneable
    {
        public int DataBits = 8;
        public StopBits StopBits = StopBits.One;
        public Parity Parity = Parity.None;
        public Handshake Handshake = Handshake.None;
        public bool DtrEnable;
        public bool RtsEnable;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Where a device is connected on a serial port.
    /// </summary>
    [Serializable]
    public abstract class SerialDeviceSetting : ICloneable
    {
        public string PortName = string.Empty;
        public int BaudRate = 9600;
        public PortSettings Settings = new PortSettings();

        public virtual object Clone()
        {
            SerialDeviceSetting copy = (SerialDeviceSetting)MemberwiseClone();
            copy.Settings = (PortSettings)Settings.Clone();
            return copy;
        }
    }

    /// <summary>
    /// The GNSS receiver's port and model: DeviceType indexes GpsType (the receiver models); one past its
    /// end is a user-defined receiver.
    /// </summary>
    [Serializable]
    public class GpsDevice : SerialDeviceSetting
    {
        public static readonly string[] GpsType =
        {
            "QUADATIA RTK", "CSI K5", "Unicore RTK", "QUADATIA RTK II", "K5/K7 heading", "K9 heading", "QUADATIA RTK III",
            "Unicore RTK II", "MB2", "H9K5", "CSI 8000x", "Trimble", "CSI K5 (old)", "K5/K7 heading (old)",
        };

        public int DeviceType;
    }

    /// <summary>
    /// A GNSS receiver on a serial port or the network (CommType): a TCP client connects to the remote
    /// address, UDP listens on the local one.
    /// </summary>
    [Serializable]
    public class GNSSDeviceNet : GpsDevice
    {
        public QuadatiaCommunication CommType;
        public IPAddress localIPAddress = IPAddress.Loopback;
        public int localPort;
        public IPAddress remoteIPAddress = IPAddress.Loopback;
        public int remotePort;
    }

    /// <summary>
    /// The echo sounder's port and model; MarkOrder is the mark command sent to it; Family is the
    /// hardware family of a network sounder (S2V: the dual-frequency one with a serial control port).
    /// </summary>
    [Serializable]
    public class SounderDevice : SerialDeviceSetting
    {
        public enum SounderFamily
        {
            None,
            S2V,
        }

        public SounderMessageType DeviceType;
        public string MarkOrder = string.Empty;
        public SounderFamily Family;
        /// <summary>Whether positions come through the sounder (its GGA input).</summary>
        public bool IsGGAOpen;
        /// <summary>Whether the sounder reports its PPS input live (an HD680 status block).</summary>
        public bool IsPPSOpen;
        /// <summary>Whether the sounder is an HD680 (it sends status blocks).</summary>
        public bool Is680;
    }

    /// <summary>
    /// A compass or motion sensor on a serial port.
    /// </summary>
    [Serializable]
    public class PRHDevice : SerialDeviceSetting
    {
        /// <summary>What kind of aid the device is: none, a heading receiver or a compass.</summary>
        public enum AssistFamily
        {
            AssistFamilyNone,
            AssistFamilyGps,
            AssistFamilyCompass,
        }

        public PRHMessageType DeviceType;
        public AssistFamily DeviceFamily;
    }

    /// <summary>
    /// An attitude sensor on a serial port or the network (TCP client to the remote address, TCP server
    /// on the local one).
    /// </summary>
    [Serializable]
    public class AttitudeDeviceNet : PRHDevice
    {
        public AttitudeMessageType AttitudeDeviceType;
        public QuadatiaCommunication CommType;
        public IPAddress localIPAddress = IPAddress.Loopback;
        public int localPort;
        public IPAddress remoteIPAddress = IPAddress.Loopback;
        public int remotePort;
    }

    /// <summary>
    /// A heading sensor on a serial port or the network, as AttitudeDeviceNet.
    /// </summary>
    [Serializable]
    public class HeadingDeviceNet : PRHDevice
    {
        public HeadingMessageType HeadingDeviceType;
        public QuadatiaCommunication CommType;
        public IPAddress localIPAddress = IPAddress.Loopback;
        public int localPort;
        public IPAddress remoteIPAddress = IPAddress.Loopback;
        public int remotePort;
    }

    /// <summary>
    /// The integrated GNSS/inertial unit's port and model.
    /// </summary>
    [Serializable]
    public class IntegratedDeviceConfig : SerialDeviceSetting
    {
        public IntegratedDeviceType DeviceType;
    }

    /// <summary>
    /// The time sources: the ZDA time sentence and the pulse line, each on a serial port or the network.
    /// </summary>
    [Serializable]
    public class PPSDeviceConfig : ICloneable
    {
        public string ZDAPort = string.Empty;
        public int ZDABaudRate = 9600;
        public QuadatiaCommunication CommTypeZDA;
        public IPAddress localIPAddressZDA = IPAddress.Loopback;
        public int localPortZDA;
        public IPAddress remoteIPAddressZDA = IPAddress.Loopback;
        public int remotePortZDA;
        public string PPSPort = string.Empty;
        public int PPSBaudRate = 9600;
        public QuadatiaCommunication CommTypePPS;
        public IPAddress localIPAddressPPS = IPAddress.Loopback;
        public int localPortPPS;
        public IPAddress remoteIPAddressPPS = IPAddress.Loopback;
        public int remotePortPPS;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
