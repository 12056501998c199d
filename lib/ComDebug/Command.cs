using QUADATIA.CommunicationLibrary;

namespace ComDebug
{
    /// <summary>
    /// Asks a receiver for its time (ZDA), position (GGA) or heading (HDT) once a second, in the command
    /// set of its board's maker: NovAtel's for NovAtel and Unicore boards, the custom set for the others.
    /// </summary>
    public static class Command
    {
        public static void RequstGpsTime(GpsCfg.OEM_Type oem, QuadatiaGps gps)
        {
            Request(oem, gps, "GPZDA");
        }

        public static void RequstGpsPosition(GpsCfg.OEM_Type oem, QuadatiaGps gps)
        {
            Request(oem, gps, "GPGGA");
        }

        public static void RequstHeadingData(GpsCfg.OEM_Type oem, QuadatiaGps gps)
        {
            Request(oem, gps, "GPHDT");
        }

        private static void Request(GpsCfg.OEM_Type oem, QuadatiaGps gps, string dataHead)
        {
            if (oem == GpsCfg.OEM_Type.Novatel || oem == GpsCfg.OEM_Type.Unicore)
            {
                gps.Comm.Write(Command_NovAtel.RequstGpsData(dataHead, 1000, 1));
            }
            else
            {
                gps.Comm.WriteLine(Command_CSI.RequstGpsData(dataHead, 1, 1));
            }
        }
    }
}
