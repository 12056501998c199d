namespace HCollector.DataSturct
{
    public partial class GPSInfo
    {
        /// <summary>
        /// Fix quality of a position, numbered like the quality field of an NMEA GGA sentence (0 no fix,
        /// 1 single, 2 differential, 3 PPS, 4 RTK fixed, 5 RTK float, 6 estimated, 7 manual), stored as a
        /// byte in result files. The parts call the same value by different names; those names share it.
        /// </summary>
        public enum GPSQuality : byte
        {
            Invalid = 0,
            None = Invalid,
            NONE = Invalid,
            Null = Invalid,
            NT = Invalid,
            NoFix = Invalid,
            NeverLocated = Invalid,
            _0Unknow = Invalid,

            Single = 1,
            SINGLE = Single,
            SPS = Single,
            PS = Single,
            GPS = Single,
            GPS_Fix = Single,
            GPSLocating = Single,
            SpsFixed = Single,
            SinglePoint = Single,
            SingleLocation = Single,
            NoDGPS = Single,
            useSingle = Single,
            _1GPS_Single = Single,

            DGPS = 2,
            DIFFERENCE = DGPS,
            Differential = DGPS,
            DGPSFixed = DGPS,
            DgpsFixed = DGPS,
            useDifferential = DGPS,
            _2PPS = DGPS,

            PPS = 3,
            FixedSolution = PPS,

            Fixed = 4,
            FIXED = Fixed,
            RTK = Fixed,
            RTKFixed = Fixed,
            RTK_FIXED = Fixed,
            RtkFixed = Fixed,
            FRTKFixed = Fixed,
            RtkInt = Fixed,
            RTKlNT = Fixed,
            useFixed = Fixed,
            _4RTK_Fixed = Fixed,

            Float = 5,
            FLOATANGIUATE = Float,
            RTKFloat = Float,
            RTKFLOAT = Float,
            RTK_FLOAT = Float,
            RtkFloat = Float,
            Refract = Float,
            useFloat = Float,
            _5RTK_Float = Float,

            Estimated = 6,
            Velocity = Estimated,
            DopplerForecast = Estimated,
            _6Estimate = Estimated,

            Manual = 7,
            _7Man = Manual,

            /// <summary>Short-baseline fix, rated above the GGA values.</summary>
            ShortBaseline = 8,

            /// <summary>Wide-area differential (SBAS) solution.</summary>
            DifferentialGPSSolution = 9,
        }
    }
}
