namespace HCollector.FunctionClass
{
    /// <summary>The background map files a project shows: names of files in its ShowingInfo folder (.DXF, .DEP).</summary>
    public class MapConfig
    {
        public string[] FilesName = new string[0];
    }
}
