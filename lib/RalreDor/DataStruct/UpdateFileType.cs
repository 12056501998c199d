namespace RalreDor.DataStruct
{
    /// <summary>
    /// Names of the files the updater fetches and keeps: the notice files (one a language, in LangMark's
    /// order), the patch list, the update history, and the service files a package may carry that go to
    /// Cache\old for the service instead of into the program folder.
    /// </summary>
    public class UpdateFileType
    {
        public const string LocalConfigFile = "Notice_CN.xml";
        public const string EncryFile = "Notice_TW.xml";
        public const string DownFile = "Notice_EN.xml";
        public const string BackupFileName = "PatchList.xml";
        public const string HistoryFileName = "UpdateHistory.txt";
        public const string VersionFileName = "Version.txt";
        public const string UpdateFileName = "Update.xml";
        public const string DownFileName = "Download.xml";
        public const string LANGCFG = "Language.cfg";
        public const string LANGCFGCN = "Language_CN.cfg";
    }
}
