using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ResultView.Properties
{
    /// <summary>
    /// Resources of ResultView: the readable entries come from Properties/Resources.resx beside the part;
    /// the entries under obfuscated names are a hidden table and return no text (or no image).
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
                    resourceMan = new ResourceManager("ResultView.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ResultFileManagerForm_Caption { get { return ResourceManager.GetString("ResultFileManagerForm_Caption", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_GPS解状态 { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_GPS解状态", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_WGS84低水位施测水深深度HD_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_WGS84低水位施测水深深度HD_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_WGS84施测水深A_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_WGS84施测水深A_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_WGS84施测水深B_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_WGS84施测水深B_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_WGS84测深仪测量深度WL_ { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_WGS84测深仪测量深度WL_", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_WGS84高潮水位施测水深深度HL_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_WGS84高潮水位施测水深深度HL_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_X { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_X", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_Y { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_Y", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_低水位水深深度H_WGS84_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_低水位水深深度H_WGS84_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_低潮水位水深深度HD_WGS84_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_低潮水位水深深度HD_WGS84_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_测线名称 { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_测线名称", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_潮差深度DH深H_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_潮差深度DH深H_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_点号 { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_点号", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_相对于投影高程系的低潮水位施测水深深度L_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_相对于投影高程系的低潮水位施测水深深度L_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_相对于投影高程系的施测水深A_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_相对于投影高程系的施测水深A_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_相对于投影高程系的施测水深B { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_相对于投影高程系的施测水深B", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_相对于投影高程系的测深仪测量深度WL_ { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_相对于投影高程系的测深仪测量深度WL_", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_相对于投影高程系的高潮水位施测水深深度L_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_相对于投影高程系的高潮水位施测水深深度L_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_纬度 { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_纬度", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_经度 { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_经度", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_记录号 { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_记录号", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_采样时间 { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_采样时间", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_高水位水深深度H_WGS84_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_高水位水深深度H_WGS84_m", Culture); } }
        internal static string ResultFileManagerForm_DealOutPutFile_高潮水位水深启蜗魃疃萶_m { get { return ResourceManager.GetString("ResultFileManagerForm_DealOutPutFile_高潮水位水深启蜗魃疃萶_m", Culture); } }
        internal static string ResultFileManagerForm_FormClosing_当前正在保存文件是否强制退出保存 { get { return ResourceManager.GetString("ResultFileManagerForm_FormClosing_当前正在保存文件是否强制退出保存", Culture); } }
        internal static string ResultFileManagerForm_FormatDegree__度_ { get { return ResourceManager.GetString("ResultFileManagerForm_FormatDegree__度_", Culture); } }
        internal static string ResultFileManagerForm_FormatDegree_分 { get { return ResourceManager.GetString("ResultFileManagerForm_FormatDegree_分", Culture); } }
        internal static string ResultFileManagerForm_FormatDegree_秒 { get { return ResourceManager.GetString("ResultFileManagerForm_FormatDegree_秒", Culture); } }
        internal static string ResultFileManagerForm_GetStringTideStatus_已完成 { get { return ResourceManager.GetString("ResultFileManagerForm_GetStringTideStatus_已完成", Culture); } }
        internal static string ResultFileManagerForm_GetStringTideStatus_未完成 { get { return ResourceManager.GetString("ResultFileManagerForm_GetStringTideStatus_未完成", Culture); } }
        internal static string ResultFileManagerForm_SetExportingState_ExportFinished { get { return ResourceManager.GetString("ResultFileManagerForm_SetExportingState_ExportFinished", Culture); } }
        internal static string ResultFileManagerForm_applyButton_Click_请先选择水深数据 { get { return ResourceManager.GetString("ResultFileManagerForm_applyButton_Click_请先选择水深数据", Culture); } }
        internal static string ResultFileManagerForm_captureButton_Click___res____res__res____res__ { get { return ResourceManager.GetString("ResultFileManagerForm_captureButton_Click___res____res__res____res__", Culture); } }
        internal static string ResultFileManagerForm_exportButton_Click_请先选择水深数据 { get { return ResourceManager.GetString("ResultFileManagerForm_exportButton_Click_请先选择水深数据", Culture); } }
        internal static string ResultForm_SectionSetting { get { return ResourceManager.GetString("ResultForm_SectionSetting", Culture); } }
        internal static string ResultForm_SectionHorizon { get { return ResourceManager.GetString("ResultForm_SectionHorizon", Culture); } }
        internal static string ResultForm_SectionInfo { get { return ResourceManager.GetString("ResultForm_SectionInfo", Culture); } }
        internal static string SectionSetting_Hint { get { return ResourceManager.GetString("SectionSetting_Hint", Culture); } }
        internal static string SectionSetting_Draw { get { return ResourceManager.GetString("SectionSetting_Draw", Culture); } }
        internal static string SectionDesign_Text { get { return ResourceManager.GetString("SectionDesign_Text", Culture); } }
        internal static string SectionDesign_Milleage { get { return ResourceManager.GetString("SectionDesign_Milleage", Culture); } }
        internal static string SectionDesign_Height { get { return ResourceManager.GetString("SectionDesign_Height", Culture); } }
        internal static string SectionDesign_OK { get { return ResourceManager.GetString("SectionDesign_OK", Culture); } }
        internal static string SectionDesign_Cancel { get { return ResourceManager.GetString("SectionDesign_Cancel", Culture); } }

        internal static string AXOQEZAeUw() { return null; }
        internal static string BCdC6wAorG() { return null; }
        internal static string C24Q4KmmMo() { return null; }
        internal static string DILCLRK5He() { return null; }
        internal static string E7RQWkPydP() { return null; }
        internal static string EJYChG6gMc() { return null; }
        internal static string FKuCBgaMS0() { return null; }
        internal static string GfCQXCRG1Z() { return null; }
        internal static string GnfQRMj2KM() { return null; }
        internal static string GryCsrdPNA() { return null; }
        internal static string JAhCUTlkv1() { return null; }
        internal static string JHVQB7Ze0v() { return null; }
        internal static string KAtCIlDXVe() { return null; }
        internal static string MM3Ce83Um6() { return null; }
        internal static string MmbQhQtdTY() { return null; }
        internal static string N4FCX1vSWo() { return null; }
        internal static Bitmap OLaClYxWgf() { return null; }
        internal static string OPhCcAVhw8() { return null; }
        internal static string RUjQxNFqKb() { return null; }
        internal static string UoBCW9E6xp() { return null; }
        internal static string VfECEe3usV() { return null; }
        internal static string W6XC9LRbNL() { return null; }
        internal static string XMnQvoN6i9() { return null; }
        internal static string gPZQsUNlHa() { return null; }
        internal static string i5yCihZBRh() { return null; }
        internal static string l7vCjgIQjn() { return null; }
        internal static string mvSCxWlk4A() { return null; }
        internal static string n2LQ2nfSyT() { return null; }
        internal static string nKKCJF0FLW() { return null; }
        internal static string ngtQ5gT1Ho() { return null; }
        internal static string oLHQVlFLIM() { return null; }
        internal static string pGGC46dRtn() { return null; }
        internal static string q1vQyW5cvQ() { return null; }
        internal static string qkyC3k75c1() { return null; }
        internal static string rSICypiH6k() { return null; }
        internal static string rcIQjCBW0O() { return null; }
        internal static string s32CM73Vq6() { return null; }
        internal static string sWHQibWmOM() { return null; }
        internal static string urWQlExUmD() { return null; }
        internal static string w9tC8F1doR() { return null; }
        internal static string wcYQI19och() { return null; }
    }
}
