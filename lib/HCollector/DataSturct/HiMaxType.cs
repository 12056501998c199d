namespace HCollector.DataSturct
{
    /// <summary>
    /// The product variant that runs (HiMaxSys.SoftwareType) and that wrote a survey file
    /// (SurveyFile.SrcSoftware, stored as its number). 0 is the single-frequency sounder and 1 the
    /// dual-frequency sounder (the parts also call them Sounder and DFSounder); the other variants
    /// follow, each a value of its own.
    /// </summary>
    public enum HiMaxType
    {
        SingleFrequency = 0,
        Sounder = SingleFrequency,
        DualFrequency = 1,
        DFSounder = DualFrequency,
        BD,
        CableSurvey,
        Collector,
        Delmero,
        Echogram,
        FastSwathType,
        H1,
        HD650,
        HPS,
        HiMAX_SBG,
        HiMax,
        HiMax4,
        HiMaxL3,
        HiMaxPloughSurvey,
        HiMax_Cruise,
        HiMax_Sweep,
        HiSSur,
        Hidraft,
        HydroSurvey,
        IMAX,
        Imaging,
        Integrated,
        LightType,
        Lite,
        LiteSounder,
        MB,
        Mapper,
        MiniHiMax,
        PortableSys,
        RCG,
        SCT_IR,
        SEA,
        SingleBeam,
        SingleSurvey,
        SoundSpeed,
        SourceDataView,
        SwathPriravan,
        SweepHead,
        SystemManager,
        WAC,
        ZoneGcd,
        TalsaTec0_Blue,
    }
}
