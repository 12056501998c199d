using System.Collections.Generic;
using QUADATIA.Data;

namespace QUADATIA.CommunicationLibrary
{
    /// <summary>
    /// A solved receiver position: WGS84 latitude and longitude in radians, ellipsoidal height in metres.
    /// </summary>
    public class GpsPoint
    {
        public BLH Blh84 = new BLH();
        public GpsPositionType PositionType;
        /// <summary>
        /// Satellites used, per system; entry 0 is what the position sentences report.
        /// </summary>
        public int[] TrackNum = new int[4];
        /// <summary>
        /// Satellites shared with the base (RTK solutions).
        /// </summary>
        public int SharedNum;
        /// <summary>
        /// Geoid separation in metres.
        /// </summary>
        public double undulation;
        /// <summary>
        /// Age of the differential corrections in seconds.
        /// </summary>
        public double log;
        public string ReferenceStationID;
        public double XRms;
        public double YRms;
        public double HRms;
    }

    /// <summary>
    /// One satellite in view.
    /// </summary>
    public class satellite
    {
        public int Prn;
        public int Elevation;
        public int Azimuth;
        public int SignalToNoiseL1;
        public int SignalToNoiseL2;
    }

    /// <summary>
    /// Course and speed over ground (degrees, m/s).
    /// </summary>
    public class velocity
    {
        public double dAziTrueNorth;
        public double dAziMagneticNorth;
        public double dVel;
    }

    /// <summary>
    /// Position error estimates of an epoch (GST), in metres; utc is hhmmss.ss.
    /// </summary>
    public class GST
    {
        public double utc;
        public double xrms;
        public double yrms;
        public double hrms;
    }

    public class Dop
    {
        public double PDop;
        public double HDop;
        public double VDop;
    }

    /// <summary>
    /// Distance to the base station.
    /// </summary>
    public class XYZ
    {
    }

    /// <summary>
    /// Position of the base station.
    /// </summary>
    public class BasePoint
    {
    }

    /// <summary>
    /// Datum transformation parameters broadcast by a network (RTCM 1021).
    /// </summary>
    public class CorsTranPara
    {
        public char[] SorName;
        public char[] TarName;
        public int Num_Identify;
        public int Idr_TransMsg;
        public int Num_Plate;
        public int Idr_Compute;
        public int Idr_Height;
        public int Bv;
        public int Lv;
        public int DeltaBv;
        public int DeltaLv;
        public double Dx;
        public double Dy;
        public double Dz;
        public double R1;
        public double R2;
        public double R3;
        public double Ds;
        public double As;
        public double Bs;
        public double At;
        public double Bt;
        public int Idr_HorizonH;
        public int Idr_VerticalH;
    }

    /// <summary>
    /// Grid residual parameters broadcast by a network (RTCM 1023).
    /// </summary>
    public class CorsGridPara
    {
        public int Num_Identify;
        public bool PShif_Indicator;
        public bool VShif_Indicator;
        public double Origin_B;
        public double Origin_L;
        public double DeltaBe;
        public double DeltaLe;
        public double MeanDelta_B;
        public double MeanDelta_L;
        public double MeanDelta_H;
        public GridShift[] GridShiftPara = new GridShift[16];
        public int PIM_Indicator;
        public int VIM_Indicator;
        public int PGQ_Indicator;
        public int VGQ_Indicator;
        public int MJD;
    }

    public class GridShift
    {
        public double Residual_B;
        public double Residual_L;
        public double Residual_H;
    }

    /// <summary>
    /// The receiver board's identity and what it can track: its firmware, the satellite systems it
    /// supports and uses, its elevation mask and the correction formats it takes and sends.
    /// </summary>
    public class GpsInformation
    {
        public string Firmware = string.Empty;
        public bool Glonass;
        public bool UseGlonass;
        public bool Bd2;
        public bool UseBd2;
        public bool Sbas;
        public int Ecutoff;
        public RefType InType;
        public RefType OutType;
    }

    /// <summary>
    /// A receiver's working setup as its own command set reads and writes it: base or rover, the base
    /// position (radians, metres), antenna and geoid heights, elevation mask, correction format, satellite
    /// systems and the GGA output interval.
    /// </summary>
    public class GPSProperty
    {
        public bool IsBase { get; set; }
        public BaseType RTKType { get; set; }
        public RefType GpsDataType { get; set; }
        public int EcutOff { get; set; }
        public int GGAInterval { get; set; }
        public BLH BasePosition { get; set; } = new BLH();
        public double UndulationHeight { get; set; }
        public double AntH { get; set; }
        public bool IsUseGPS { get; set; }
        public bool IsUseGLONASS { get; set; }
        public bool IsUseBD2 { get; set; }
        public bool SupportGLONASS { get; set; }
        public bool SupportBD2 { get; set; }
        public bool IsUHFMode { get; set; }
    }

    /// <summary>
    /// Settings of a base station: its WGS84 position (radians, metres), how it starts, the correction
    /// format it sends, the satellite systems in the corrections and its elevation mask.
    /// </summary>
    public class BaseProperty
    {
        public BLH BLH84 = new BLH();
        public BaseType BaseType;
        public RefType RefType_Out;
        public bool IsUsingGlonassRef;
        public bool IsUsingBD2Ref;
        public int ecutoff;
    }

    /// <summary>
    /// Settings of a rover: the correction format it takes, its elevation mask, the satellite systems it
    /// uses and whether (and how often, in seconds) it sends GGA back to the corrections' source.
    /// </summary>
    public class RoverProperty
    {
        public RefType RefType_Out;
        public int ecutoff;
        public bool IsUsingGps = true;
        public bool IsUsingGlonass;
        public bool IsUsingBD2;
        public bool GgaNeed;
        public int GgaInterval;
    }

    /// <summary>
    /// How a base starts: on the position it is given, on the one it averages, or on its current fix.
    /// The receiver's command set carries it as one byte.
    /// </summary>
    public enum BaseType
    {
        KnownPoint = 0,
        Average = 1,
        CurrentPoint = 2,
    }

    public class LogDataType
    {
    }

    /// <summary>
    /// When a receiver log is output.
    /// </summary>
    public enum LogType
    {
        ONCE,
        INTERVAL,
        REFRESH,
        /// <summary>
        /// Output at an interval of time (seconds); OnTime is the same.
        /// </summary>
        TimerLog,
        OnTime = TimerLog,
        /// <summary>
        /// Output by distance moved; timed output of the log stops.
        /// </summary>
        DistanceLog,
        StopLog,
        /// <summary>
        /// Output stopped.
        /// </summary>
        Unlog,
        /// <summary>
        /// The board's own default output.
        /// </summary>
        Default,
        /// <summary>
        /// Satellites in view sent as they change (at the given interval).
        /// </summary>
        RealSatelliteObj,
        /// <summary>
        /// Asked once; the answer replaces what was kept.
        /// </summary>
        RecievedOnceAndClean,
    }

    /// <summary>
    /// Differential correction modes and formats. The receiver's command set carries one as a byte: the
    /// first seven in this order are the base's correction choices (0 to 6).
    /// </summary>
    public enum RefType
    {
        UNKNOW = 0,
        BD = 1,
        Auto_Base = 2,
        Auto_Rover = 3,
        Catch_BD = 4,
        Catch_GPS = 5,
        BASE_Rover = 6,
        CMR,
        CMRp,
        CMRPlus = CMRp,
        CMRx,
        SCMRX,
        RTCA,
        RTCM,
        RTCM3,
        RTCM30,
        RTCM31,
        RTCM32,
        RTKLB,
        RTK,
        RTD,
        WAAS,
        RT20_VRS,
        O_SBAS,
        LocalDiff,
        RTCM3XPLUS,
        RTCM23Plus,
        RTKPlus,
    }

    /// <summary>
    /// The receiver logs a request can ask for.
    /// </summary>
    public enum LogData
    {
        PSRPOSB,
        GGAH_A,
        RXSTATUSB,
        GGAA_B,
        BESTLLAZIB,
        /// <summary>
        /// The receiver's working, radio and GPRS settings.
        /// </summary>
        WorkSetting,
        RadioSetting,
        GPRSSetting,
        Position,
        Satellites,
        GpsInformation,
    }

    /// <summary>
    /// One requested receiver log: which, when, the interval in seconds, and whether it holds.
    /// </summary>
    public class RequestLog
    {
        public LogData RT;
        public LogType LT;
        public float nInt;
        public bool Hold;

        public RequestLog(LogData rt, LogType lt, float interval, bool hold)
        {
            RT = rt;
            LT = lt;
            nInt = interval;
            Hold = hold;
        }
    }

    /// <summary>
    /// The protocol family of one receiver board maker.
    /// </summary>
    public class ProtocolISuite
    {
        public enum SuiteLogType
        {
        }
    }

    /// <summary>
    /// Number parsing of sentence fields.
    /// </summary>
    public static class Trans
    {
        /// <summary>
        /// Parses an invariant-culture number; throws on an empty or bad field.
        /// </summary>
        public static double ParseDouble(this string text)
        {
            return double.Parse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
