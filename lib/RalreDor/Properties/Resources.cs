using System.Drawing;
using System.Globalization;
using System.Resources;

namespace RalreDor.Properties
{
    /// <summary>
    /// Resources of RalreDor: the readable texts come from Properties/Resources.resx beside the part; the
    /// images are blank; the entries under obfuscated names are a hidden table and return no text (or no image).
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
                    resourceMan = new ResourceManager("RalreDor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap close { get { return new Bitmap(16, 16); } }
        internal static Bitmap close_1 { get { return new Bitmap(16, 16); } }
        internal static Bitmap hover_close { get { return new Bitmap(16, 16); } }
        internal static Bitmap normal_close { get { return new Bitmap(16, 16); } }
        internal static Bitmap symbol00 { get { return new Bitmap(32, 32); } }
        internal static Bitmap button_cancel_ok { get { return new Bitmap(32, 32); } }
        internal static Icon MainIcon { get { return Icon.FromHandle(new Bitmap(32, 32).GetHicon()); } }

        internal static string pro_iBeam { get { return ResourceManager.GetString("pro_iBeam", Culture); } }
        internal static string iBeam_Description { get { return ResourceManager.GetString("iBeam_Description", Culture); } }
        internal static string pro_MultiBeamSurvey { get { return ResourceManager.GetString("pro_MultiBeamSurvey", Culture); } }
        internal static string MultiBeamSurvey_Description { get { return ResourceManager.GetString("MultiBeamSurvey_Description", Culture); } }
        internal static string pro_IPostProcessing { get { return ResourceManager.GetString("pro_IPostProcessing", Culture); } }
        internal static string IPostProcessing_Description { get { return ResourceManager.GetString("IPostProcessing_Description", Culture); } }
        internal static string pro_Commons { get { return ResourceManager.GetString("pro_Commons", Culture); } }
        internal static string Commons_Description { get { return ResourceManager.GetString("Commons_Description", Culture); } }
        internal static string pro_Control_Construct { get { return ResourceManager.GetString("pro_Control_Construct", Culture); } }
        internal static string Control_Construct_Description { get { return ResourceManager.GetString("Control_Construct_Description", Culture); } }
        internal static string pro_Under_Position { get { return ResourceManager.GetString("pro_Under_Position", Culture); } }
        internal static string Under_Position_Description { get { return ResourceManager.GetString("Under_Position_Description", Culture); } }
        internal static string pro_Sounder_Survey { get { return ResourceManager.GetString("pro_Sounder_Survey", Culture); } }
        internal static string Sounder_Description { get { return ResourceManager.GetString("Sounder_Description", Culture); } }
        internal static string pro_Single_Beam_Survey { get { return ResourceManager.GetString("pro_Single_Beam_Survey", Culture); } }
        internal static string Single_Beam_Survey_Description { get { return ResourceManager.GetString("Single_Beam_Survey_Description", Culture); } }
        internal static string pro_iFlowH { get { return ResourceManager.GetString("pro_iFlowH", Culture); } }
        internal static string iFlowH_Description { get { return ResourceManager.GetString("iFlowH_Description", Culture); } }
        internal static string arange_currVersion { get { return ResourceManager.GetString("arange_currVersion", Culture); } }
        internal static string arange_chang_to { get { return ResourceManager.GetString("arange_chang_to", Culture); } }
        internal static string arange_upgradePackMsg { get { return ResourceManager.GetString("arange_upgradePackMsg", Culture); } }
        internal static string arrange_upradeTitle { get { return ResourceManager.GetString("arrange_upradeTitle", Culture); } }
        internal static string LoadingComplete { get { return ResourceManager.GetString("LoadingComplete", Culture); } }
        internal static string HeaderN { get { return ResourceManager.GetString("HeaderN", Culture); } }
        internal static string MasterTime { get { return ResourceManager.GetString("MasterTime", Culture); } }
        internal static string UpdateTime { get { return ResourceManager.GetString("UpdateTime", Culture); } }
        internal static string NameAttribute { get { return ResourceManager.GetString("NameAttribute", Culture); } }
        internal static string TextAttribute { get { return ResourceManager.GetString("TextAttribute", Culture); } }
        internal static string NoticeN { get { return ResourceManager.GetString("NoticeN", Culture); } }
        internal static string NoteTime { get { return ResourceManager.GetString("NoteTime", Culture); } }
        internal static string NoteTitle { get { return ResourceManager.GetString("NoteTitle", Culture); } }
        internal static string StampT { get { return ResourceManager.GetString("StampT", Culture); } }
        internal static string RalreDor_Version { get { return ResourceManager.GetString("RalreDor_Version", Culture); } }
        internal static string SoftwareMac { get { return ResourceManager.GetString("SoftwareMac", Culture); } }
        internal static string auto2 { get { return ResourceManager.GetString("auto2", Culture); } }
        internal static string serviceNotExist { get { return ResourceManager.GetString("serviceNotExist", Culture); } }
        internal static string appNotExist { get { return ResourceManager.GetString("appNotExist", Culture); } }
        internal static string cancel { get { return ResourceManager.GetString("cancel", Culture); } }
        internal static string continues { get { return ResourceManager.GetString("continues", Culture); } }
        internal static string restart { get { return ResourceManager.GetString("restart", Culture); } }
        internal static string btnClose { get { return ResourceManager.GetString("btnClose", Culture); } }
        internal static string update { get { return ResourceManager.GetString("update", Culture); } }
        internal static string updateDir { get { return ResourceManager.GetString("updateDir", Culture); } }
        internal static string ZipExtension { get { return ResourceManager.GetString("ZipExtension", Culture); } }
        internal static string oldAssemblyDir { get { return ResourceManager.GetString("oldAssemblyDir", Culture); } }
        internal static string packageInvalid { get { return ResourceManager.GetString("packageInvalid", Culture); } }
        internal static string updatecompleted { get { return ResourceManager.GetString("updatecompleted", Culture); } }
        internal static string progressStr { get { return ResourceManager.GetString("progressStr", Culture); } }
        internal static string copyFileStr { get { return ResourceManager.GetString("copyFileStr", Culture); } }
        internal static string updateFilesPending { get { return ResourceManager.GetString("updateFilesPending", Culture); } }
        internal static string updateFinished { get { return ResourceManager.GetString("updateFinished", Culture); } }
        internal static string NecessityMsg { get { return ResourceManager.GetString("NecessityMsg", Culture); } }
        internal static string NecessityTitle { get { return ResourceManager.GetString("NecessityTitle", Culture); } }
        internal static string selectFile { get { return ResourceManager.GetString("selectFile", Culture); } }
        internal static string filterStr { get { return ResourceManager.GetString("filterStr", Culture); } }
        internal static string packernotexist { get { return ResourceManager.GetString("packernotexist", Culture); } }
        internal static string checkName { get { return ResourceManager.GetString("checkName", Culture); } }
        internal static string nameError { get { return ResourceManager.GetString("nameError", Culture); } }
        internal static string versionNotNewer { get { return ResourceManager.GetString("versionNotNewer", Culture); } }
        internal static string newVersionFound { get { return ResourceManager.GetString("newVersionFound", Culture); } }
        internal static string FileHashValue { get { return ResourceManager.GetString("FileHashValue", Culture); } }
        internal static string notHashRight { get { return ResourceManager.GetString("notHashRight", Culture); } }
        internal static string hashRight { get { return ResourceManager.GetString("hashRight", Culture); } }
        internal static string WarePackage { get { return ResourceManager.GetString("WarePackage", Culture); } }
        internal static string updateCanceled { get { return ResourceManager.GetString("updateCanceled", Culture); } }
        internal static string wareVersion { get { return ResourceManager.GetString("wareVersion", Culture); } }
        internal static string wareReleaseTime { get { return ResourceManager.GetString("wareReleaseTime", Culture); } }
        internal static string wareUpdateOL { get { return ResourceManager.GetString("wareUpdateOL", Culture); } }
        internal static string wareUpdate { get { return ResourceManager.GetString("wareUpdate", Culture); } }
        internal static string wareNotFound { get { return ResourceManager.GetString("wareNotFound", Culture); } }

        internal static string CCwezDC4ZR() { return string.Empty; }
        internal static string LHmHpxg0hL() { return string.Empty; }
        internal static string QnFHUYmAXD() { return string.Empty; }
        internal static string V5berCB1BA() { return string.Empty; }
        internal static string bmDr2WDIUM() { return string.Empty; }
        internal static string bqVHTA0FYP() { return string.Empty; }
        internal static string fitrn6CTLF() { return string.Empty; }
        internal static string gmqHgj2EIE() { return string.Empty; }
        internal static string tVqesEymir() { return string.Empty; }
        internal static string wT0rzbvPkh() { return string.Empty; }
        internal static Bitmap uByrDI7HdW() { return null; }
    }
}
