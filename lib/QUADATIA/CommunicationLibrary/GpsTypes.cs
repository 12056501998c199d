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
    /// The receiver board's identity.
    /// </summary>
    public class GpsInformation
    {
    }

    public class GPSProperty
    {
    }

    /// <summary>
    /// Settings of a base station.
    /// </summary>
    public class BaseProperty
    {
    }

    /// <summary>
    /// Settings of a rover.
    /// </summary>
    public class RoverProperty
    {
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
    }

    /// <summary>
    /// Differential correction modes.
    /// </summary>
    public enum RefType
    {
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
