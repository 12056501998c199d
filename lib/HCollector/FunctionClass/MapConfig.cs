namespace HCollector.FunctionClass
{
    /// <summary>The background map files a project shows: names of files in its ShowingInfo folder (.DXF, .DEP).</summary>
    public class MapConfig
    {
        public string[] FilesName = new string[0];

        public string[] MapFiles
        {
            get { return FilesName; }
            set { FilesName = value; }
        }

        /// <summary>Whether the file of that name is shown.</summary>
        public bool IsShow(string name)
        {
            return System.Array.IndexOf(FilesName, name) >= 0;
        }
    }
}
