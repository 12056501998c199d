namespace HCollector
{
    /// <summary>
    /// The suite's common message texts the sounder window shows.
    /// </summary>
    internal static class Resource
    {
        internal static string Hint { get { return "Hint"; } }

        internal static string HintCanntOpen { get { return "The port can't be opened."; } }
    }
}
