namespace HCollector.FunctionClass
{
    /// <summary>
    /// How SurveyFile.Open opens a file: to read it, to write a new file (an existing one is replaced), or
    /// to add to its end (a missing file is created). The parts name the read mode in several ways.
    /// </summary>
    public enum OpenMode
    {
        Read = 0,
        ReadOnly = Read,
        OpenReadOnly = Read,
        OpenForRead = Read,
        OpenModeRead = Read,
        Single = Read,
        Write = 1,
        Add = 2,
    }
}
