namespace SounderCollection.DataStructs
{
    /// <summary>
    /// The depth-output sentence formats OutputParam.OutputFormat selects, numbered as the sounder windows'
    /// output switches take them.
    /// </summary>
    public enum DataFormat
    {
        QUADATIA = 0,
        DESO_25 = 1,
        Odem = 2,
        Priravan1500C = 3,
        SDH_1600 = 4,
        SouthV3 = 5,
        ESea_206 = 6,
        EKnudsen320M = 7,
        ENMEA_DBT = 8,
        Knudsen320MS = 9,
        OdomCV3 = 10,
        Priravan500 = 11,
        Priravan1500 = 12,
        EA500 = 13,
        Echologger = 14,
        Echotrac = 15,
        EchotracE20 = 16,
        Elac4300 = 17
    }
}
