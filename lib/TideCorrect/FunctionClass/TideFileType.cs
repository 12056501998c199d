namespace TideCorrect.FunctionClass
{
    /// <summary>
    /// The tide file layouts TideImportFunction reads. HiMAX is the default (0): only it carries
    /// its own header (flag, station name, position).
    /// </summary>
    public enum TideFileType
    {
        HiMAX = 0,
        Caris,
        YMD_HMS,
        DMY_HMS,
        CSV,
    }
}
