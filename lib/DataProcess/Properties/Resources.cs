using System.Drawing;
using System.Globalization;
using System.Resources;

namespace DataProcess.Properties
{
    /// <summary>
    /// Resources of DataProcess: the readable entries come from Properties/Resources.resx beside the part; the
    /// other entries (loading and message texts, the fix quality captions, the status label's
    /// caption, the sampling window's toolbar pictures) are a hidden table and return no text and no picture.
    /// The help button's picture is blank.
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
                    resourceMan = new ResourceManager("DataProcess.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static string Get(string name)
        {
            return ResourceManager.GetString(name, Culture);
        }

        internal static string NonsamplingFiles { get { return Get("NonsamplingFiles"); } }
        internal static string Text_noDataFound { get { return Get("Text_noDataFound"); } }
        internal static string Text_pointDensityTip { get { return Get("Text_pointDensityTip"); } }
        internal static string Text_untreatedState { get { return Get("Text_untreatedState"); } }
        internal static string Text_uprocessedFile { get { return Get("Text_uprocessedFile"); } }
        internal static string Text_tip { get { return Get("Text_tip"); } }
        internal static string Text_selectObject { get { return Get("Text_selectObject"); } }
        internal static string Text_samplingFinished { get { return Get("Text_samplingFinished"); } }
        internal static string Text_samplingInterval { get { return Get("Text_samplingInterval"); } }
        internal static string Text_recordInterval { get { return Get("Text_recordInterval"); } }
        internal static Bitmap HelpIcon { get { return new Bitmap(16, 16); } }

        internal static string SurveyLineCaption() { return ""; }
        internal static string QualityOtherCaption() { return ""; }
        internal static string QualityFixedCaption() { return ""; }
        internal static string SavedMessage() { return ""; }
        internal static string ReadingText() { return ""; }
        internal static string QualityFloatCaption() { return ""; }
        internal static string lH0bRBbcDT() { return ""; }
        internal static string SmoothingText() { return ""; }
        internal static string QualityDgpsCaption() { return ""; }
        internal static string rRtqOQYh6d() { return ""; }
        internal static string QualitySingleCaption() { return ""; }
        internal static string GetDefaultResource() { return ""; }
        internal static string GetAlternateResource() { return ""; }
        internal static string GetTertiaryResource2() { return ""; }
        internal static string GetFourthResource() { return ""; }
        internal static Image GetFifthResource() { return null; }
        internal static Image GetSixthResource() { return null; }
        internal static Image GetSeventhResource() { return null; }
        internal static Image GetEighthResource() { return null; }
        internal static Image GetNinthResource() { return null; }
        internal static Image GetTenthResource() { return null; }
        internal static Image GetEleventhResource() { return null; }
        internal static Image GetTwelfthResource() { return null; }
        internal static Image GetThirteenthResource() { return null; }
        internal static Image GetFourteenthResource() { return null; }
        internal static Image GetFifteenthResource() { return null; }
        internal static Image GetSixteenthResource() { return null; }
    }
}
