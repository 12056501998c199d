using System.Drawing;
using System.Globalization;
using System.Resources;

namespace DataCorrect.Properties
{
    /// <summary>
    /// Resources of DataCorrect: the readable entries come from Properties/Resources.resx beside
    /// the part; the entries under obfuscated names (the latency window's paths, file extensions,
    /// captions and messages) are a hidden table and return no text. Images are blank.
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
                    resourceMan = new ResourceManager("DataCorrect.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static string Get(string name)
        {
            return ResourceManager.GetString(name, Culture);
        }

        internal static string Content_262 { get { return Get("Content_262"); } }
        internal static string FileType_WBin_All { get { return Get("FileType_WBin_All"); } }
        internal static string TempFile_Prefix { get { return Get("TempFile_Prefix"); } }
        internal static string TempFile_Ext { get { return Get("TempFile_Ext"); } }
        internal static string TempDelayPath { get { return Get("TempDelayPath"); } }
        internal static string AutoDelayMessageText { get { return Get("AutoDelayMessageText"); } }
        internal static string DataChecked { get { return Get("DataChecked"); } }
        internal static string DataUnChecked { get { return Get("DataUnChecked"); } }
        internal static string DataCorrected { get { return Get("DataCorrected"); } }
        internal static string DelaySectionDisplayName { get { return Get("DelaySectionDisplayName"); } }
        internal static string DistanceSectionDisplayName { get { return Get("DistanceSectionDisplayName"); } }
        internal static string HeightValueFormat { get { return Get("HeightValueFormat"); } }
        internal static string RulerValueFormat { get { return Get("RulerValueFormat"); } }
        internal static string LabelFontName { get { return Get("LabelFontName"); } }
        internal static string WenQuanYiMicroHeiMono { get { return Get("WenQuanYiMicroHeiMono"); } }
        internal static string LegendCorrected { get { return Get("LegendCorrected"); } }
        internal static string LegendDgps { get { return Get("LegendDgps"); } }
        internal static string LegendFloat { get { return Get("LegendFloat"); } }
        internal static string LegendRtk { get { return Get("LegendRtk"); } }
        internal static string LegendSingle { get { return Get("LegendSingle"); } }
        internal static string Msg_Caption { get { return Get("Msg_Caption"); } }
        internal static string Msg_SaveModified { get { return Get("Msg_SaveModified"); } }
        internal static string OpenBaseSectionChartFailMessageText { get { return Get("OpenBaseSectionChartFailMessageText"); } }
        internal static string OverMessageText { get { return Get("OverMessageText"); } }
        internal static string ReadFileFailed { get { return Get("ReadFileFailed"); } }
        internal static string SVPFormatError { get { return Get("SVPFormatError"); } }
        internal static string SaveFailed { get { return Get("SaveFailed"); } }
        internal static string SaveSucceeded { get { return Get("SaveSucceeded"); } }
        internal static string ScrollBarViewerDisplayText { get { return Get("ScrollBarViewerDisplayText"); } }
        internal static string SendDelayFailMessageText { get { return Get("SendDelayFailMessageText"); } }
        internal static string SendDelaySuccessMessageText { get { return Get("SendDelaySuccessMessageText"); } }
        internal static string StatusTitle { get { return Get("StatusTitle"); } }
        internal static string StatusRtk { get { return Get("StatusRtk"); } }
        internal static string StatusDgps { get { return Get("StatusDgps"); } }
        internal static string StatusSingle { get { return Get("StatusSingle"); } }
        internal static string StatusFloat { get { return Get("StatusFloat"); } }
        internal static string StatusLineEnd { get { return Get("StatusLineEnd"); } }
        internal static string StatusHeight { get { return Get("StatusHeight"); } }
        internal static string StatusCorrectedHeight { get { return Get("StatusCorrectedHeight"); } }
        internal static string StopMessageText { get { return Get("StopMessageText"); } }
        internal static string DelayStepText { get { return Get("DelayStepText"); } }
        internal static string DelayRangeText { get { return Get("DelayRangeText"); } }
        internal static string TipCaptionText { get { return Get("TipCaptionText"); } }
        internal static string ToolText_CurrentCoordinate { get { return Get("ToolText_CurrentCoordinate"); } }
        internal static string ToolText_CurrentSpeed { get { return Get("ToolText_CurrentSpeed"); } }
        internal static string ToolText_Unit_Meter { get { return Get("ToolText_Unit_Meter"); } }
        internal static string ToolText_Unit_Speed { get { return Get("ToolText_Unit_Speed"); } }
        internal static string correlationValue { get { return Get("correlationValue"); } }
        internal static string delayCorrelation { get { return Get("delayCorrelation"); } }

        internal static Bitmap HZoom_In { get { return new Bitmap(16, 16); } }
        internal static Bitmap HZoom_Out { get { return new Bitmap(16, 16); } }
        internal static Bitmap Range_Line { get { return new Bitmap(16, 16); } }
        internal static Bitmap Zoom_In { get { return new Bitmap(16, 16); } }
        internal static Bitmap Zoom_Out { get { return new Bitmap(16, 16); } }
        internal static Bitmap ZoonTime { get { return new Bitmap(16, 16); } }

        internal static string AOkyyfg3ev { get { return ""; } }
        internal static string FXMO9ZIYxa { get { return ""; } }
        internal static string H32gdTrdh0 { get { return ""; } }
        internal static string IGqOFotHkJ { get { return ""; } }
        internal static string IkjDnSnjjQ { get { return ""; } }
        internal static string KhhDCiL5qR { get { return ""; } }
        internal static string MJWO6aaPFB { get { return ""; } }
        internal static string PlBOkfIW8g { get { return ""; } }
        internal static string Pw9OEhP1HD { get { return ""; } }
        internal static string QP3DwtHXEi { get { return ""; } }
        internal static string QVtO8JWgwX { get { return ""; } }
        internal static string REeDFfG9Ji { get { return ""; } }
        internal static string aGxDuRgoKF { get { return ""; } }
        internal static string c2wgSyoXlf { get { return ""; } }
        internal static string e9koWgivBw { get { return ""; } }
        internal static string eYnOXT2wwI { get { return ""; } }
        internal static string fQSOz4vADC { get { return ""; } }
        internal static string n5mOjupTaF { get { return ""; } }
        internal static string qB4OwW2d70 { get { return ""; } }
        internal static string xWqDz5Qeup { get { return ""; } }
        internal static string yv1fzqQSBs { get { return ""; } }
    }
}
