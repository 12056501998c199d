using System.Drawing;
using System.Globalization;
using System.Resources;

namespace TideCorrect.Properties
{
    /// <summary>
    /// Resources of TideCorrect: the readable entries come from Properties/Resources.resx beside
    /// the part (CoefficientGrid is the co-tidal grid of the two-station method, rows "C,B,L"); the
    /// entries under obfuscated names are a hidden table and return no text. Images are blank.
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
                    resourceMan = new ResourceManager("TideCorrect.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        private static string Get(string name)
        {
            return ResourceManager.GetString(name, Culture);
        }

        internal static string CoefficientGrid { get { return Get("CoefficientGrid"); } }
        internal static string BiasCorrectError { get { return Get("BiasCorrectError"); } }
        internal static string CalculateError { get { return Get("CalculateError"); } }
        internal static string CorrectError { get { return Get("CorrectError"); } }
        internal static string CorrectFailedText { get { return Get("CorrectFailedText"); } }
        internal static string CorrectFinish { get { return Get("CorrectFinish"); } }
        internal static string CorrectStartText { get { return Get("CorrectStartText"); } }
        internal static string CorrectSucceed { get { return Get("CorrectSucceed"); } }
        internal static string CorrectedMark { get { return Get("CorrectedMark"); } }
        internal static string CorrectedText { get { return Get("CorrectedText"); } }
        internal static string Correcting { get { return Get("Correcting"); } }
        internal static string CustomTime { get { return Get("CustomTime"); } }
        internal static string Detail { get { return Get("Detail"); } }
        internal static string Finish { get { return Get("Finish"); } }
        internal static string LoadAreasFailed { get { return Get("LoadAreasFailed"); } }
        internal static string NoTideAreaText { get { return Get("NoTideAreaText"); } }
        internal static string NoTideDataText { get { return Get("NoTideDataText"); } }
        internal static string NorthFormat { get { return Get("NorthFormat"); } }
        internal static string NotFinish { get { return Get("NotFinish"); } }
        internal static string OpRemoveFailed { get { return Get("OpRemoveFailed"); } }
        internal static string OpSaveFaield { get { return Get("OpSaveFaield"); } }
        internal static string OpSaveSucceed { get { return Get("OpSaveSucceed"); } }
        internal static string PointCoordinateError { get { return Get("PointCoordinateError"); } }
        internal static string Remove { get { return Get("Remove"); } }
        internal static string SelectModel { get { return Get("SelectModel"); } }
        internal static string SelectTide { get { return Get("SelectTide"); } }
        internal static string SeparatorText { get { return Get("SeparatorText"); } }
        internal static string UncorrectedMark { get { return Get("UncorrectedMark"); } }
        internal static string OneStation { get { return Get("OneStation"); } }
        internal static string TwoStation { get { return Get("TwoStation"); } }
        internal static string ThreeStation { get { return Get("ThreeStation"); } }
        internal static string TwoStationCJ { get { return Get("TwoStationCJ"); } }
        internal static string MultiStation { get { return Get("MultiStation"); } }
        internal static string InvalidInputMessage { get { return Get("InvalidInputMessage"); } }
        internal static string ReadFailedMessage { get { return Get("ReadFailedMessage"); } }
        internal static string NoStationMessage { get { return Get("NoStationMessage"); } }
        internal static string SaveSucceededMessage { get { return Get("SaveSucceededMessage"); } }

        internal static Bitmap iBtn_Close { get { return new Bitmap(16, 16); } }
        internal static Bitmap DrawIcon { get { return new Bitmap(16, 16); } }
        internal static Bitmap MovePointIcon { get { return new Bitmap(16, 16); } }
        internal static Bitmap CoordLibraryIcon { get { return new Bitmap(16, 16); } }
        internal static Bitmap PanIcon { get { return new Bitmap(16, 16); } }
        internal static Bitmap ZoomInIcon { get { return new Bitmap(16, 16); } }
        internal static Bitmap ZoomOutIcon { get { return new Bitmap(16, 16); } }

        internal static string ObjectResource { get { return ""; } }
        internal static string ImageResource { get { return ""; } }
        internal static string BitmapResource { get { return ""; } }
        internal static string Og0lamH0Ax() { return ""; }
        internal static string lTdlT5iJdi() { return ""; }
        internal static string VR3lbF4S7C() { return ""; }
        internal static string ncfRHn6hl5() { return ""; }
        internal static string OrclmT8MPF() { return ""; }
        internal static string dHylw4gS7N() { return ""; }
        internal static string nMllSsp0T2() { return ""; }
        internal static string vjole3jZk2() { return ""; }
        internal static string bxxRilY61M() { return ""; }
    }
}
