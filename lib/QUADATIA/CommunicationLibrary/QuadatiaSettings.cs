using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QUADATIA.CommunicationLibrary.V30Module;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// Where a receiver's differential corrections come from (a base: where it sends them). The receiver's
    /// command set carries it as one byte; the forms name the same link in several ways.
    /// </summary>
    public enum DataLinKMode
    {
        Auto = 0,

        /// <summary>
        /// The radio built into the receiver.
        /// </summary>
        Station = 1,
        InnerUHF = Station,
        UhfDiffMode = Station,
        Radio = Station,

        /// <summary>
        /// An external radio on a port.
        /// </summary>
        Extern = 2,
        ExtUHF = Extern,
        RadioDiffMode = Extern,

        /// <summary>
        /// The mobile network (GPRS/GSM) to a server or a caster.
        /// </summary>
        Network = 3,
        Mouse = Network,
        GSM = Network,
        NetWorkDiffMode = Network,
        Wireless = Network,

        /// <summary>
        /// A marine beacon receiver.
        /// </summary>
        Beacon = 4,
        ApcDiffMode = Beacon,

        /// <summary>
        /// Corrections broadcast by satellite (SBAS, RTX).
        /// </summary>
        Satellite = 5,
        SBAS = Satellite,
        RTX = Satellite,

        /// <summary>
        /// A cable.
        /// </summary>
        Wired = 6,

        BaseStation = 7,
    }

    /// <summary>
    /// The air rate of a receiver's radio.
    /// </summary>
    public enum SkyBaute
    {
        Baud4800 = 0,
        Baud9600 = 1,
        Baud19200 = 2,
    }

    /// <summary>
    /// How a receiver's mobile-network module reaches its server: the network kind, the APN, the server's
    /// address (an IPv4 address or a host name) and port, the server kind and its log-in. The receiver's
    /// command set carries the APN and a host name in fixed character fields (_Apn, _url), an address as
    /// four bytes (IP).
    /// </summary>
    public class WirelessSetting
    {
        public enum WirelessType
        {
            GPRS = 0,
            GSM = 1,
            PPP = 2,
        }

        public enum ServerType
        {
            /// <summary>
            /// This maker's TCP relay server (city number and work group).
            /// </summary>
            NET = 0,
            Tcp = NET,

            /// <summary>
            /// A CORS caster (NTRIP: mount point, user and password).
            /// </summary>
            CORS = 1,
            Ntrip = CORS,

            None = 2,
        }

        private string isp = string.Empty;
        private string ipString = string.Empty;

        public bool ThisIsBase;
        public WirelessType Wireless;
        public ServerType Server = ServerType.None;
        public int Port;
        public string CallNumberString = string.Empty;
        public string CityNumberString = string.Empty;
        public int WorkGroup;
        public string UserAndPassword = string.Empty;
        public string CorsNodeString = string.Empty;
        public string VPNUserName = string.Empty;
        public string VPNPassword = string.Empty;

        public byte[] IP = new byte[4];
        public bool UseUrl;
        public char[] _Apn = new char[30];
        public char[] _url = new char[40];

        /// <summary>
        /// The APN; also kept as the 30-character field _Apn.
        /// </summary>
        public string ISP
        {
            get { return isp; }
            set
            {
                isp = value ?? string.Empty;
                _Apn = FixedField(isp, 30);
            }
        }

        /// <summary>
        /// The server: an IPv4 address goes to IP, anything else is a host name (UseUrl) in the
        /// 40-character field _url.
        /// </summary>
        public string IPString
        {
            get { return ipString; }
            set
            {
                ipString = (value ?? string.Empty).Trim();
                IPAddress address;
                if (IPAddress.TryParse(ipString, out address) && address.AddressFamily == AddressFamily.InterNetwork)
                {
                    IP = address.GetAddressBytes();
                    UseUrl = false;
                }
                else
                {
                    IP = new byte[4];
                    UseUrl = ipString.Length > 0;
                }
                _url = FixedField(ipString, 40);
            }
        }

        /// <summary>
        /// The text cut or padded with NULs to the field's length.
        /// </summary>
        internal static char[] FixedField(string text, int length)
        {
            char[] field = new char[length];
            text.CopyTo(0, field, 0, Math.Min(text.Length, length));
            return field;
        }
    }

    /// <summary>
    /// A mount point of a CORS caster.
    /// </summary>
    public class CorsNode
    {
        public string Name = string.Empty;
        public string RefTypeString = string.Empty;
        public string Description = string.Empty;
    }

    /// <summary>
    /// The correction link of a base: the link, the radio's channel, air rate and power, and the network
    /// settings.
    /// </summary>
    public class QuadatiaBaseProperty
    {
        public DataLinKMode DataLinkMode;
        public int Channel;
        public SkyBaute SkyBaute;
        public RadioPower RadioPower;
        public WirelessSetting WirelessSetting = new WirelessSetting();
    }

    /// <summary>
    /// The correction link of a rover: the link, the radio's channel and air rate, and the network
    /// settings.
    /// </summary>
    public class QuadatiaRoverProperty
    {
        public DataLinKMode DataLinkMode;
        public int Channel;
        public SkyBaute SkyBaute;
        public WirelessSetting WirelessSetting = new WirelessSetting();
    }

    /// <summary>
    /// Who uses a receiver's link: its read loop (CommunicationMode) or a command exchange that reads the
    /// answer itself (SimpleQueryMode). The read loop leaves the link alone while the mode is
    /// SimpleQueryMode and says so through the idle signal the exchange waits for.
    /// </summary>
    public class CommTransStatus
    {
        public enum RunMode
        {
            CommunicationMode = 0,
            SimpleQueryMode = 1,
        }

        private readonly ManualResetEvent idle = new ManualResetEvent(false);
        private volatile RunMode mode;

        /// <summary>
        /// True while a read loop runs on the link.
        /// </summary>
        internal volatile bool ReaderRunning;

        public RunMode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                if (value == RunMode.CommunicationMode)
                {
                    idle.Reset();
                }
            }
        }

        /// <summary>
        /// Called by the read loop before each read: true (and the loop is idle) while a query holds
        /// the link.
        /// </summary>
        internal bool HoldReader()
        {
            if (mode == RunMode.SimpleQueryMode)
            {
                idle.Set();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Waits until the read loop has left the link to the query; at once when no loop runs.
        /// </summary>
        internal bool WaitIdle(int millisecond)
        {
            return !ReaderRunning || idle.WaitOne(millisecond);
        }
    }

    /// <summary>
    /// Names of the commands of the receiver's own command set (ProtocolQuadatiaGps.ConstructCommand).
    /// </summary>
    public static class QuadatiaCommandName
    {
        public const string VersionCheck = "VersionCheck";
        public const string GPSConfigQuery = "GPSConfigQuery";
        public const string GPSConfigSet = "GPSConfigSet";
    }

    /// <summary>
    /// The board inside a receiver, as its version answer names it.
    /// </summary>
    public enum GPSBordType
    {
        Unknown = 0,
        FIBORLINK_NOV = 1,
        FIBORLINK_HD9310 = 2,
        Novatel = 3,
        Unicore = 4,
        Trimble = 5,
    }

    /// <summary>
    /// What a receiver's own command set reported: its board, hardware version and firmware, the end of
    /// its registration, its working setup and its correction link.
    /// </summary>
    public class QuadatiaGpsSetting
    {
        public GPSProperty GpsProperty = new GPSProperty();
        public GPSBordType GpsBordType;
        public double HardwareVersion;
        public string GpsFirmWare = string.Empty;
        public DateTime RegistedDate;
        public DataLinKMode DateLink;
    }
}

namespace QUADATIA.CommunicationLibrary.V30Module
{
    /// <summary>
    /// Transmit power of a receiver's radio.
    /// </summary>
    public enum RadioPower
    {
        Low = 0,
        High = 1,
    }
}
