using System;
using System.Globalization;
using System.Text;
using DeviceDriver.GpsDriver;
using HCollector.DataSturct;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// The protocol of a NovAtel board (and of boards taking the same ASCII commands): NMEA sentences in,
    /// LOG/UNLOG, FIX and ECUTOFF commands out.
    /// </summary>
    public class ProtocolNovatel : ProtocolGpsBase
    {
        public ProtocolNovatel(ICommunication comm)
        {
            Comm = comm;
        }

        public override bool TestConnect()
        {
            return Comm != null && Comm.IsOpen;
        }

        /// <summary>
        /// Fixes the base at its position (degrees and metres) with the elevation mask.
        /// </summary>
        public override bool SetBase(BaseProperty baseProperty, ref string LastErrorString)
        {
            WriteLine(string.Format(CultureInfo.InvariantCulture, "FIX POSITION {0:0.000000000} {1:0.000000000} {2:0.0000}",
                baseProperty.BLH84.B * 180 / Math.PI, baseProperty.BLH84.L * 180 / Math.PI, baseProperty.BLH84.H));
            SetEcutoff(baseProperty.ecutoff);
            return true;
        }

        public override bool SetRover(RoverProperty roverProperty)
        {
            WriteLine("FIX NONE");
            SetEcutoff(roverProperty.ecutoff);
            if (roverProperty.GgaNeed)
            {
                Log("GPGGA", LogType.TimerLog, roverProperty.GgaInterval);
            }
            return true;
        }

        public override void ResetRTK()
        {
        }

        public override void SetEcutoff(int ecutoff)
        {
            WriteLine("ECUTOFF " + ecutoff.ToString(CultureInfo.InvariantCulture));
        }

        public override void SetRefType(RefType newType)
        {
        }

        /// <summary>
        /// Asks the board's version log and takes its firmware (the software version field).
        /// </summary>
        public override bool GetBoardInformation(ref GpsInformation GpsInfo)
        {
            string answer = Ask("LOG VERSIONA ONCE", "#VERSIONA", 2000);
            if (answer == null)
            {
                return false;
            }
            string[] fields = answer.Substring(answer.IndexOf(';') + 1).Split(',', '*');
            if (fields.Length > 5)
            {
                GpsInfo.Firmware = fields[5].Trim('"');
                Msg.GpsInformation.Data.Firmware = GpsInfo.Firmware;
                Msg.GpsInformation.GetNew = true;
            }
            return true;
        }

        /// <summary>
        /// Takes the board's information from the receiver's setup, sending the board nothing.
        /// </summary>
        public override bool GetBordInformationNoCmd(GPSProperty GpsInfo, string firmware)
        {
            GpsInformation info = Msg.GpsInformation.Data;
            info.Ecutoff = GpsInfo.EcutOff;
            info.InType = GpsInfo.GpsDataType;
            info.OutType = GpsInfo.GpsDataType;
            info.Firmware = firmware;
            info.Glonass = GpsInfo.SupportGLONASS;
            info.UseGlonass = GpsInfo.IsUseGLONASS;
            info.Bd2 = GpsInfo.SupportBD2;
            info.UseBd2 = GpsInfo.IsUseBD2;
            info.Sbas = true;
            return true;
        }

        public override void LogClear()
        {
            WriteLine("UNLOGALL");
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
        /// Once, on change, at an interval (seconds), or stopped (also for no interval).
        /// </summary>
        private void Log(string log, LogType logType, float intervalSecond)
        {
            switch (logType)
            {
                case LogType.ONCE:
                case LogType.RecievedOnceAndClean:
                    WriteLine("LOG " + log + " ONCE");
                    break;
                case LogType.REFRESH:
                    WriteLine("LOG " + log + " ONCHANGED");
                    break;
                case LogType.INTERVAL:
                case LogType.TimerLog:
                case LogType.RealSatelliteObj:
                    if (intervalSecond > 0)
                    {
                        WriteLine("LOG " + log + " ONTIME " + intervalSecond.ToString(CultureInfo.InvariantCulture));
                        break;
                    }
                    goto default;
                default:
                    WriteLine("UNLOG " + log);
                    break;
            }
        }

        /// <summary>
        /// Sends a command and reads the link itself (holding the receiver's read loop) until a line
        /// starting with the answer's head comes; null when none comes in time.
        /// </summary>
        private string Ask(string command, string answerHead, int millisecond)
        {
            if (Comm == null || !Comm.IsOpen)
            {
                return null;
            }
            CommTransStatus.RunMode mode = CTS.Mode;
            CTS.Mode = CommTransStatus.RunMode.SimpleQueryMode;
            try
            {
                if (!CTS.WaitIdle(500))
                {
                    return null;
                }
                Comm.WriteLine(command);
                StringBuilder text = new StringBuilder();
                byte[] chunk = new byte[1024];
                int start = Environment.TickCount;
                while (Environment.TickCount - start < millisecond)
                {
                    text.Append(Encoding.ASCII.GetString(chunk, 0, Comm.Read(chunk, 0, chunk.Length)));
                    string all = text.ToString();
                    int at = all.IndexOf(answerHead, StringComparison.Ordinal);
                    int end = at < 0 ? -1 : all.IndexOf('\n', at);
                    if (end > 0)
                    {
                        return all.Substring(at, end - at).TrimEnd('\r');
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                CTS.Mode = mode;
            }
        }
    }
}
