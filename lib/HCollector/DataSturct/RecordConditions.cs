using System;

namespace HCollector.DataSturct
{
    /// <summary>
    /// The least fix quality a sounding is recorded with. The versions of the survey window call the same
    /// level by different names; those names share it.
    /// </summary>
    public enum RecordLimit
    {
        /// <summary>Any position.</summary>
        None = 0,
        AnyFix = None,
        Fix = None,
        GPSClear = None,

        /// <summary>Differential fixes only.</summary>
        Dgps = 1,
        DGPS = Dgps,
        DgpsOnly = Dgps,
        GPSDiff = Dgps,

        /// <summary>RTK: a float solution is recorded with a warning, a fixed one without.</summary>
        Rtk = 2,
        RTK = Rtk,
        DgpsOrBetter = Rtk,
        GPSRTK = Rtk,

        /// <summary>RTK float or fixed.</summary>
        Float = 3,
        OnlyFix = Float,
        DgpsOrFloat = Float,
        GPSFastRTK = Float,
    }

    /// <summary>What spaces the automatic marks of a line: a distance or a time.</summary>
    public enum MarkInterval
    {
        Distance = 0,
        ByDistance = Distance,
        Time = 1,
        ByTimer = Time,
    }

    /// <summary>
    /// How a survey line is recorded (HiMaxTask.RecordParam, kept in the project file): the least fix quality,
    /// the automatic mark spacing, the delays of position and PPS, and the size in MiB at which a line file
    /// is split.
    /// </summary>
    [Serializable]
    public class RecordConditions
    {
        public RecordLimit Limit = RecordLimit.None;
        public MarkInterval Interval = MarkInterval.Distance;
        /// <summary>Seconds between automatic marks.</summary>
        public double TimeInterval = 10;
        /// <summary>Metres between automatic marks.</summary>
        public double DistanceInterval = 10;
        /// <summary>Milliseconds the position lags the sounding.</summary>
        public int PositionDelay;
        /// <summary>Milliseconds the PPS pulse lags the second it marks.</summary>
        public int PPSDelay;
        /// <summary>Whether the sounder returns the mark's data when a mark is sent to it.</summary>
        public bool IsReturnMarkData;
        public int FileMaxSize = 10;
    }

    /// <summary>
    /// When a recorded line is closed and the next one begins (DisplayConfig.FileLimitParam): after
    /// LimitValue marks, at RecordConditions.FileMaxSize MiB, or after LimitTimeLength minutes.
    /// </summary>
    [Serializable]
    public class FileLimit
    {
        public bool IsMarkNum;
        public int LimitValue = 100;
        public bool IsFileSize;
        public bool IsTimeLength;
        public double LimitTimeLength = 60;
    }
}
