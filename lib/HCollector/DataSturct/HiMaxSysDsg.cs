namespace HCollector.DataSturct
{
    /// <summary>
    /// The build (design) of the product that runs, HiMaxSys.SoftwareTypeDsg: the edition (Standard, Oem,
    /// Overseas), the customer builds and the instrument builds the parts check for. Standard is the default.
    /// </summary>
    public enum HiMaxSysDsg
    {
        Standard = 0,
        Oem,
        Overseas,
        HiMax_Blue,
        HiMax_Red,
        HiMAXIII_H,
        H11,
        SingleBeam,
        MultiBeam,
        dsgHD,
        dsgLine,
        dsgRoad
    }

    public static partial class HiMaxSys
    {
        /// <summary>The build that runs (see HiMaxSysDsg).</summary>
        public static HiMaxSysDsg SoftwareTypeDsg = HiMaxSysDsg.Standard;
    }
}
