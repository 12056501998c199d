namespace QUADATIA
{
    /// <summary>
    /// The solution type of a receiver position. The drivers and the forms name the same kinds in many ways;
    /// each kind keeps one value under all its names (0 to 12, after the NMEA GGA fix qualities), and the
    /// display-only names the forms switch on that name no kind of their own get values from 13 up, so each
    /// switch has distinct cases.
    /// </summary>
    public enum GpsPositionType
    {
        /// <summary>
        /// No position.
        /// </summary>
        Invalid = 0,
        NoSolution = Invalid,
        NoPos = Invalid,
        NotAvailable = Invalid,
        GpsPositionNotAvailable = Invalid,
        PositionNotAvailable = Invalid,
        Init = Invalid,
        BAD = Invalid,
        NAV_UNSOLVED = Invalid,

        /// <summary>
        /// Single point (pseudorange, standalone).
        /// </summary>
        PseudoRange = 1,
        SingleSolution = PseudoRange,
        Single = PseudoRange,
        Standalone = PseudoRange,
        SPP = PseudoRange,
        GpsPositionSPP = PseudoRange,

        /// <summary>
        /// Pseudorange differential (DGPS, RTD).
        /// </summary>
        PseudoRangeDiff = 2,
        RTDSolution = PseudoRangeDiff,
        Differential = PseudoRangeDiff,
        DGPS = PseudoRangeDiff,
        PsrDifferential = PseudoRangeDiff,
        DiffPos = PseudoRangeDiff,
        PSRDIFF = PseudoRangeDiff,
        PositionDifferential = PseudoRangeDiff,
        FixDif = PseudoRangeDiff,
        GpsPositionWideDGPS = PseudoRangeDiff,

        /// <summary>
        /// Precise positioning service.
        /// </summary>
        Pps = 3,
        PPS = Pps,
        GpsPositionPps = Pps,

        /// <summary>
        /// RTK with fixed ambiguities.
        /// </summary>
        RtkFix = 4,
        RTKFixedSoluton = RtkFix,
        Fixed = RtkFix,
        RTK = RtkFix,
        IntegerHatch = RtkFix,
        PositionFixedSolution = RtkFix,
        FixRTKFix = RtkFix,
        GH = RtkFix,
        FixedPos = RtkFix,

        /// <summary>
        /// RTK with float ambiguities.
        /// </summary>
        RtkFloat = 5,
        RTKFloatSolution = RtkFloat,
        Float = RtkFloat,
        FloatHatch = RtkFloat,
        L1_FLOAT = RtkFloat,
        PositionFloatingSolution = RtkFloat,
        FixRTKFloat = RtkFloat,

        /// <summary>
        /// Dead reckoning (estimated).
        /// </summary>
        DeadReckoning = 6,
        DRMode = DeadReckoning,
        PositionEstimation = DeadReckoning,
        GpsPositionInertial = DeadReckoning,

        /// <summary>
        /// Position entered by hand (fixed position).
        /// </summary>
        Manual = 7,
        ManualSolution = Manual,
        FixedPosition = Manual,
        FIXEDPOS = Manual,
        Fixedpoint = Manual,

        /// <summary>
        /// Standby (simulation).
        /// </summary>
        Stdby = 8,

        /// <summary>
        /// Satellite-based augmentation (SBAS, WAAS).
        /// </summary>
        PPSInter = 9,
        SBASSolution = PPSInter,
        WAAS = PPSInter,
        Waas = PPSInter,
        GpsPositionSBAS = PPSInter,

        /// <summary>
        /// PPP, float.
        /// </summary>
        PPP_Float = 10,
        PPPFloatSolution = PPP_Float,
        PPP = PPP_Float,
        Ppp = PPP_Float,
        FixPPPfloat = PPP_Float,

        /// <summary>
        /// PPP, converged.
        /// </summary>
        Sigle_PPP = 11,
        PPPFixedSolution = Sigle_PPP,
        FixPPPFix = Sigle_PPP,

        /// <summary>
        /// Any other fix quality.
        /// </summary>
        SPPFIXED = 12,
        Unkown = SPPFIXED,

        GpsPos = 13,
        IonosphericModelSmoothPseudoRange,
        OMNISTAR,
        PPP_CONVERGING,
        FLOAT_CONVERGING,
        Fix3D,
        withDirectionFix,
        FixPos,
        FixIMfloat,
        GpsPositionFilter,
        GpsPositionPpsLatency,
        GpsPositionStandalone,
        GpsPositionNarrowONOFF,
        PositionRTK,
        PositionPPK,
        PositionDifferential19,
        PositionPositioningOutside,
        PositionPositioningInside,
        SbPosition,
        Calculate,
        Error,
    }
}
