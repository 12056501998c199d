using System;
using QUADATIA.CommunicationLibrary;

namespace HCollector.DataSturct
{
    /// <summary>
    /// One sounding: depths in metres (one per channel), a quality flag per depth (1 good), the time and the
    /// tick count (Environment.TickCount) at which it was read.
    /// </summary>
    [Serializable]
    public class SounderInfo : ICloneable
    {
        /// <summary>
        /// What a sounding holds. A kind has one value under all the names the parts give it.
        /// </summary>
        public enum SounderDataType
        {
            /// <summary>
            /// No depth (a reset reading, a reply without depth).
            /// </summary>
            AskDepth = 0,

            /// <summary>
            /// One high-frequency depth (NMEA DPT, single-channel sounders).
            /// </summary>
            High = 1,
            HighFreq = High,
            HighFrequency = High,
            MultiSounder = High,
            NMEA = High,
            QUADATIA = High,

            /// <summary>
            /// One low-frequency depth (NMEA DBS).
            /// </summary>
            Low = 2,
            LowFreq = Low,
            LowFrequency = Low,
            SDDBS = Low,

            /// <summary>
            /// Two depths: Depth[0] high frequency, Depth[1] low frequency (or a second value).
            /// </summary>
            DF = 3,
            DualFreq = DF,
            DoubleFrequency = DF,
            SyncDual = DF,
            TwoChannelData = DF,
            RAW = DF,
            SBP = DF,
            DepthWithVelocity = DF,
            DifferenceDepth = DF,
        }

        public double[] Depth;
        public byte[] Quality;
        public int Flag;
        public SounderDataType Type;
        public DateTime Time;
        /// <summary>The record number the sounding is given (SingleRecord.RecordNumber).</summary>
        public int Number;

        public virtual object Clone()
        {
            SounderInfo copy = (SounderInfo)MemberwiseClone();
            copy.Depth = Depth == null ? null : (double[])Depth.Clone();
            copy.Quality = Quality == null ? null : (byte[])Quality.Clone();
            return copy;
        }
    }

    /// <summary>
    /// The sounding a sounder protocol fills; GetNewData is raised for each one parsed.
    /// </summary>
    public class DepthInfo : SounderInfo, IDataType
    {
        public delegate void GetNewDataHandle(SounderInfo info);

        public event GetNewDataHandle GetNewData;

        public void OnGetNewData()
        {
            GetNewDataHandle handler = GetNewData;
            if (handler != null)
            {
                handler(this);
            }
        }

        /// <summary>
        /// Clears the reading before a frame is parsed.
        /// </summary>
        public void Reset()
        {
            Depth = null;
            Quality = null;
            Flag = 0;
            Type = SounderDataType.AskDepth;
            Time = DateTime.MinValue;
        }

        public override object Clone()
        {
            DepthInfo copy = (DepthInfo)base.Clone();
            copy.GetNewData = null;
            return copy;
        }
    }

    /// <summary>
    /// Roll, pitch (degrees) and heave (metres) of a motion sensor.
    /// </summary>
    [Serializable]
    public class RPHInfo
    {
        /// <summary>
        /// Which values of a reading are valid, as flags.
        /// </summary>
        [Flags]
        public enum RPHQuality
        {
            未知 = 0,
            Invalid = 未知,
            Invalide = 未知,
            NoInitialized = 未知,
            InvalidAttitude = 未知,
            RollValid = 1,
            PitchValid = 2,
            HeaveValid = 4,
            /// <summary>
            /// Roll, pitch and heave valid.
            /// </summary>
            Common = RollValid | PitchValid | HeaveValid,
            /// <summary>
            /// Attitude from an inertial unit.
            /// </summary>
            INSRoll = 8,
            NT = 16,
            Error = 32,
        }

        public double Roll;
        public double Pitch;
        public double Heave;
        public RPHQuality Quality;
        public DateTime Time;
        public int Flag;

        /// <summary>A copy of the reading.</summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// A compass or attitude reading: heading in degrees plus the motion values it carries.
    /// </summary>
    [Serializable]
    public class CompassInfo : RPHInfo, IDataType
    {
        public double Heading;
        public bool HeadingValid;
    }

    /// <summary>
    /// A time pulse: the time of the pulse and the tick count (Environment.TickCount) when it came.
    /// </summary>
    [Serializable]
    public class PPSInfo
    {
        public DateTime Time;
        public int Flag;
        public bool Valid;
    }

    /// <summary>
    /// A navigation solution of an integrated GNSS/inertial unit: position (degrees, metres), velocity
    /// (m/s east, north, up), attitude, GPS week and seconds, and the unit's status words.
    /// </summary>
    [Serializable]
    public class IntegratedInfo : CompassInfo
    {
        /// <summary>
        /// The unit's solution state; the driver maps its status words to 未知 .. Along, and the forms name the
        /// same values by position.
        /// </summary>
        public enum IntegratedQuality
        {
            未知 = 0,
            Init = 1,
            Guide = 2,
            Attitude = 3,
            Navigation = 4,
            GPSFailue = 5,
            Along = 6,
            Unavailable = 未知,
            INVALID = 未知,
            RTK = Init,
            COARSE = Init,
            differential = Guide,
            PROCESSING = Guide,
            Estimated = Attitude,
            STABLE = Attitude,
            GPSDOP = Navigation,
            ALINGNING = Navigation,
            BLE = GPSFailue,
        }

        public enum AlignStatus
        {
            未知,
            None,
        }

        public enum GPSHeadingStatus
        {
            未知,
            NoSolution,
            OnlyNoHeading1,
            HaveHeading1,
            HaveHeading2,
            HaveHeading3,
        }

        public enum OdoStatus
        {
            未知,
            False,
            True,
        }

        public enum WarningStatus
        {
            未知,
            ResetSatus,
        }

        public enum VQuality
        {
            Invalid,
            SignalLoss,
            Valid,
            InvalidValid,
            True,
        }

        public double Latitude;
        public double Longitude;
        public double Heigh;
        public double Ve;
        public double Vn;
        public double Vu;
        public double Age;
        public int GpsWeek;
        public double GpsTime;
        public int Nsv;
        public IntegratedQuality GINSStatus;
        public AlignStatus AlignStatusQuality;
        public GPSHeadingStatus GpsHeadingStatus;
        public OdoStatus VodoStatus;
        public VQuality GPSVelStatus;
        public WarningStatus Warning;
    }
}
