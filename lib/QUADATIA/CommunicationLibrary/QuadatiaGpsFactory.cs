using DeviceDriver.GpsDriver;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// Makes a receiver of this maker on a serial or network link, with the protocol of its board's maker.
    /// </summary>
    public static class QuadatiaGpsFactory
    {
        /// <summary>
        /// type QUADATIA: the receiver takes this maker's command set (until TestQUADATIAGps finds
        /// otherwise); Common: only its board's protocol.
        /// </summary>
        public static QuadatiaGps CreateQuadatiaGps(GpsCfg.QUADATIA_Type type, GpsCfg.CommType commType, GpsCfg.OEM_Type oem)
        {
            ICommunication comm = commType == GpsCfg.CommType.Net ? (ICommunication)new SocketStreamEx() : new SystemSerialPort();
            ProtocolGpsBase analyzer;
            switch (oem)
            {
                case GpsCfg.OEM_Type.Novatel:
                case GpsCfg.OEM_Type.Unicore:
                    analyzer = new ProtocolNovatel(comm);
                    break;
                case GpsCfg.OEM_Type.Csi:
                    analyzer = new ProtocolCSI(comm);
                    break;
                default:
                    analyzer = new ProtocolGpsEx(comm);
                    break;
            }
            ProtocolQuadatiaGps.SupportQuadatiaCommand = type == GpsCfg.QUADATIA_Type.QUADATIA;
            QuadatiaGps gps = new QuadatiaGps(comm, analyzer);
            gps.CommunicationBy = commType;
            return gps;
        }
    }
}
