namespace HCollector.DataSturct
{
    /// <summary>
    /// Echo sounder models (QuadatiaSounderFactory picks the protocol). The sounder form lists the values by
    /// number and edits the user-defined format on the last entry, 14.
    /// </summary>
    public enum SounderMessageType
    {
        发射控制 = 0,
        HIMAX = 1,
        DESO25 = 2,
        ESEA206 = 3,
        KNUDSEN_320M = 4,
        Odom_Echotrac = 5,
        SowSeaDe = 6,
        Sdh13D = 7,
        ResonBthy500DF = 8,
        IP_SOUNDER = 9,
        GEOSWATH = 10,
        温州serranje = 11,
        EA440 = 12,
        DS200 = 13,
        USERDEFINED = 14,
        MonoBeam = 15,
        QuadatiaSounderDyb = 16,
    }

    /// <summary>
    /// Compass and motion sensor models. QuadatiaCompassFactory switches on the first nineteen; the device
    /// forms store their list entries under the other names (the heading and attitude forms store heading
    /// and attitude type numbers 0 to 9 through them).
    /// </summary>
    public enum PRHMessageType
    {
        HDT = 0,
        ADHRS = 1,
        OCTANS = 2,
        D_THS = 3,
        TSS1 = 4,
        TSS2 = 5,
        TSS3 = 6,
        TSS4 = 7,
        TSS5 = 8,
        TSS6 = 9,
        TSS7 = 10,
        TSS8 = 11,
        DTG = 12,
        ADGC = 13,
        SGBROWN = 14,
        HHPR140 = 15,
        HCM50 = 16,
        HR8600 = 17,
        QuadatiaCompassCN7310 = HDT,
        PRHMessageQuadatia = HDT,

        // The motion sensor form's models.
        HD220P = 18,
        _HD323P = 19,
        HD220 = 20,
        _3DM_GX3 = 21,
        ATS_5000 = 22,
        _3002 = 23,
        EM2000 = 24,
        LandStar = 25,
        MBA_52 = 26,
        WJ_H200 = 27,

        // The heading form's entries (HeadingMessageType numbers).
        AnBoLaLiuJin = 0,
        AnBoLaTongJi = 1,
        IXSE = 2,
        TSS = 3,
        XiuFuZhongXin = 4,
        Empower = 5,
        NMEA0183 = 6,
        Bemo = 7,
        ZhuoShengDuBang = 8,
        SanJiaOuLuo = 9,

        // The attitude form's entries (AttitudeMessageType numbers).
        WIHEAD = 0,
        HEAD = 1,
        HEADRPH = 2,
        WIPHRPH = 3,
        LANDFEADBACK = 4,
        GRAVITY = 5,
        MOVE = 6,
        ROTATE = 7,
        ATTITUDE = 8,
        NM20 = 9,
    }

    /// <summary>
    /// Attitude sensor models of the attitude form (0 to 9 in its list).
    /// </summary>
    public enum AttitudeMessageType
    {
        ADHRS = 0,
        ADGC = 1,
        SGBROWN = 2,
        HHPR140 = 3,
        OCTANS = 4,
        TSS1 = 5,
        DTG = 6,
        HCM50 = 7,
    }

    /// <summary>
    /// Heading sensor models of the heading form (0 to 9 in its list): the TSS entry (3) reads the TSS
    /// format, the NMEA 0183 entry (6) $--HDT.
    /// </summary>
    public enum HeadingMessageType
    {
        TSS_1 = 2,
        DTG4 = 3,
        HDT = 6,
    }

    /// <summary>
    /// Sentence sets of a GNSS receiver; all receivers here speak NMEA.
    /// </summary>
    public enum GpsMessageType
    {
        QuadatiaGpsNmea = 0,
        Standard = QuadatiaGpsNmea,
        GpsMessageQuadatia = QuadatiaGpsNmea,
    }

    /// <summary>
    /// Integrated GNSS/inertial unit models.
    /// </summary>
    public enum IntegratedDeviceType
    {
        IntegratedLiangDuo = 0,
        UINO30 = IntegratedLiangDuo,
        未知 = 1,
    }

    /// <summary>
    /// Time sources: the ZDA sentence (the receivers' names for it), a SiRF receiver, and the pulse records of
    /// a POS MV (ReachPro).
    /// </summary>
    public enum PPSType
    {
        Zda = 0,
        ZDA = Zda,
        PPS_ZDA = Zda,
        Ublox = Zda,
        PPS_1 = Zda,
        SiRf = 1,
        ReachPro = 2,
    }
}
