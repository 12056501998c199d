using System.Globalization;
using DeviceDriver.GpsDriver;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// The protocol of a CSI board: NMEA sentences in; output rates ($JASC, in Hz, 0 stops) and the
    /// elevation mask ($JMASK) out. Its satellites come in two sentence groups (GPS, then GLONASS).
    /// </summary>
    public class ProtocolCSI : ProtocolGpsBase
    {
        public ProtocolCSI(ICommunication comm)
        {
            Comm = comm;
        }

        public override bool TestConnect()
        {
            return Comm != null && Comm.IsOpen;
        }

        /// <summary>
        /// The board works as a rover only.
        /// </summary>
        public override bool SetBase(BaseProperty baseProperty, ref string LastErrorString)
        {
            return false;
        }

        public override bool SetRover(RoverProperty roverProperty)
        {
            SetEcutoff(roverProperty.ecutoff);
            LogPos(roverProperty.GgaNeed ? LogType.TimerLog : LogType.Unlog, roverProperty.GgaInterval);
            return true;
        }

        public override void ResetRTK()
        {
        }

        public override void SetEcutoff(int ecutoff)
        {
            WriteLine("$JMASK," + ecutoff.ToString(CultureInfo.InvariantCulture));
        }

        public override void SetRefType(RefType newType)
        {
        }

        public override bool GetBoardInformation(ref GpsInformation GpsInfo)
        {
            return false;
        }

        public override bool GetBordInformationNoCmd(GPSProperty GpsInfo, string firmware)
        {
            return false;
        }

        public override void LogClear()
        {
        }

        public override void LogPos(LogType logType, float intervalSecond)
        {
            Log("GPGGA", logType, intervalSecond);
        }

        public override void LogEphemeris(LogType logType, float intervalSecond)
        {
            Log("GPGSV", logType, intervalSecond);
        }

        public override void LogPdop(LogType logType, float intervalSecond)
        {
            Log("GPGSA", logType, intervalSecond);
        }

        public override void LogBasePos(LogType logType, float intervalSecond, bool hold)
        {
        }

        public override void LogDateTime(LogType logType, float intervalSecond)
        {
            Log("GPZDA", logType, intervalSecond);
        }

        /// <summary>
        /// An interval in seconds is sent as a rate; any log type without an interval stops the output.
        /// </summary>
        private void Log(string log, LogType logType, float intervalSecond)
        {
            bool on = intervalSecond > 0 && (logType == LogType.INTERVAL || logType == LogType.TimerLog || logType == LogType.RealSatelliteObj);
            WriteLine("$JASC," + log + "," + (on ? (1 / intervalSecond).ToString("0.##", CultureInfo.InvariantCulture) : "0"));
        }
    }
}
