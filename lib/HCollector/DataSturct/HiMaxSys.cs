namespace HCollector.DataSturct
{
    /// <summary>
    /// The survey software's global state (current project, coordinate system, display settings, theme, licence
    /// dongle). The parts reach it as HiMaxSys (and, in older files, as TalsaTecSys: the same global).
    /// Each subsystem's members sit in a piece of this partial class beside it.
    /// </summary>
    public static partial class HiMaxSys
    {
    }
}
