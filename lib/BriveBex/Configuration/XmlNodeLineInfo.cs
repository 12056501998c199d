namespace BriveBex.Configuration
{
    /// <summary>
    /// A configuration node that knows the file and line it was read from (for error reports).
    /// </summary>
    internal interface XmlNodeLineInfo
    {
        string Filename { get; }

        int LineNumber { get; }
    }
}
