using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ChartENC.Properties
{
    /// <summary>
    /// Resources of ChartENC: the readable entries come from Properties/Resources.resx beside the part;
    /// the images are blank; the entries under obfuscated names are a hidden table and return no text.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ChartENC.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap btn_Min { get { return new Bitmap(16, 16); } }
        internal static Bitmap btn_close { get { return new Bitmap(16, 16); } }
        internal static Bitmap logo { get { return new Bitmap(24, 24); } }

        internal static string AppName { get { return ResourceManager.GetString("AppName", Culture); } }
        internal static string IniError { get { return ResourceManager.GetString("IniError", Culture); } }
        internal static string deleteMaps { get { return ResourceManager.GetString("deleteMaps", Culture); } }
        internal static string deleteTheSelectedMaps { get { return ResourceManager.GetString("deleteTheSelectedMaps", Culture); } }
        internal static string Hint_ { get { return ResourceManager.GetString("Hint_", Culture); } }
        internal static string OperateFinished_ { get { return ResourceManager.GetString("OperateFinished_", Culture); } }
        internal static string NotExist_ { get { return ResourceManager.GetString("NotExist_", Culture); } }
        internal static string BaseFileMissing_ { get { return ResourceManager.GetString("BaseFileMissing_", Culture); } }
        internal static string NoChartFile_ { get { return ResourceManager.GetString("NoChartFile_", Culture); } }
        internal static string Stopping_ { get { return ResourceManager.GetString("Stopping_", Culture); } }
        internal static string Stop_ { get { return ResourceManager.GetString("Stop_", Culture); } }
        internal static string Start_ { get { return ResourceManager.GetString("Start_", Culture); } }
        internal static string Reading_ { get { return ResourceManager.GetString("Reading_", Culture); } }
        internal static string Loaded_ { get { return ResourceManager.GetString("Loaded_", Culture); } }
        internal static string ReadingUpdate_ { get { return ResourceManager.GetString("ReadingUpdate_", Culture); } }
        internal static string UpdateFailed_ { get { return ResourceManager.GetString("UpdateFailed_", Culture); } }
        internal static string Updated_ { get { return ResourceManager.GetString("Updated_", Culture); } }
        internal static string ImportFailed_ { get { return ResourceManager.GetString("ImportFailed_", Culture); } }
        internal static string ReadFinished_ { get { return ResourceManager.GetString("ReadFinished_", Culture); } }
        internal static string LoadFailed_ { get { return ResourceManager.GetString("LoadFailed_", Culture); } }
        internal static string MsgProcessRunning { get { return ResourceManager.GetString("MsgProcessRunning", Culture); } }
        internal static string OpenTxtFilter { get { return ResourceManager.GetString("OpenTxtFilter", Culture); } }
        internal static string MsgFailureImportKey { get { return ResourceManager.GetString("MsgFailureImportKey", Culture); } }
        internal static string MsgConnectError { get { return ResourceManager.GetString("MsgConnectError", Culture); } }
        internal static string MsgSelectingSetupDir { get { return ResourceManager.GetString("MsgSelectingSetupDir", Culture); } }
        internal static string StrStop { get { return ResourceManager.GetString("StrStop", Culture); } }
        internal static string StrRun { get { return ResourceManager.GetString("StrRun", Culture); } }

        internal static string Dt8HNt0uVF() { return ""; }
        internal static string KiddeQF1lw() { return ""; }
        internal static string L6edpHOVG5() { return ""; }
        internal static string S5tH4WJ966() { return ""; }
        internal static string TvLdZxQZ6C() { return ""; }
        internal static string b9td5lekSn() { return ""; }
        internal static string cT8HZZwaqY() { return ""; }
        internal static string dG9do9tMxG() { return ""; }
        internal static string hO9HGYpETU() { return ""; }
        internal static string iZpdEcFc4k() { return ""; }
        internal static string lIWdV51amC() { return ""; }
        internal static string lb6d0leG0W() { return ""; }
    }
}
