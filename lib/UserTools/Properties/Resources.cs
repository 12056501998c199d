using System.Drawing;
using System.Globalization;
using System.Resources;

namespace UserTools.Properties
{
    /// <summary>
    /// Resources of UserTools: the readable entries come from Properties/Resources.resx beside the part
    /// (CalcSeven takes the names of its controls from them); the images are blank; the entries below the
    /// readable ones (MeridianKind*, the messages, GpsStateImage, HugeNumberText) are a hidden table and return
    /// no text (or no image).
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
                    resourceMan = new ResourceManager("UserTools.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap Close { get { return new Bitmap(16, 16); } }

        internal static Bitmap Line { get { return new Bitmap(16, 16); } }

        internal static Bitmap GpsStateImage { get { return null; } }

        internal static string Seven { get { return ResourceManager.GetString("Seven", Culture); } }
        internal static string Three { get { return ResourceManager.GetString("Three", Culture); } }
        internal static string Single { get { return ResourceManager.GetString("Single", Culture); } }
        internal static string Four { get { return ResourceManager.GetString("Four", Culture); } }
        internal static string Unknow { get { return ResourceManager.GetString("Unknow", Culture); } }
        internal static string Inloss { get { return ResourceManager.GetString("Inloss", Culture); } }
        internal static string Fix { get { return ResourceManager.GetString("Fix", Culture); } }
        internal static string CalusType4Pt { get { return ResourceManager.GetString("CalusType4Pt", Culture); } }
        internal static string CalusType5Pt { get { return ResourceManager.GetString("CalusType5Pt", Culture); } }
        internal static string CalusType3Pt { get { return ResourceManager.GetString("CalusType3Pt", Culture); } }
        internal static string LengthCategory { get { return ResourceManager.GetString("LengthCategory", Culture); } }
        internal static string SpeedCategory { get { return ResourceManager.GetString("SpeedCategory", Culture); } }
        internal static string AngleCategory { get { return ResourceManager.GetString("AngleCategory", Culture); } }
        internal static string Kilometer { get { return ResourceManager.GetString("Kilometer", Culture); } }
        internal static string Meter { get { return ResourceManager.GetString("Meter", Culture); } }
        internal static string Decimeter { get { return ResourceManager.GetString("Decimeter", Culture); } }
        internal static string Centimeter { get { return ResourceManager.GetString("Centimeter", Culture); } }
        internal static string Millimeter { get { return ResourceManager.GetString("Millimeter", Culture); } }
        internal static string NauticalMile { get { return ResourceManager.GetString("NauticalMile", Culture); } }
        internal static string Mile { get { return ResourceManager.GetString("Mile", Culture); } }
        internal static string Foot { get { return ResourceManager.GetString("Foot", Culture); } }
        internal static string Inch { get { return ResourceManager.GetString("Inch", Culture); } }
        internal static string KilometersPerHour { get { return ResourceManager.GetString("KilometersPerHour", Culture); } }
        internal static string MetersPerSecond { get { return ResourceManager.GetString("MetersPerSecond", Culture); } }
        internal static string Knot { get { return ResourceManager.GetString("Knot", Culture); } }
        internal static string MilesPerHour { get { return ResourceManager.GetString("MilesPerHour", Culture); } }
        internal static string FeetPerSecond { get { return ResourceManager.GetString("FeetPerSecond", Culture); } }
        internal static string Degree { get { return ResourceManager.GetString("Degree", Culture); } }
        internal static string DegMinSec { get { return ResourceManager.GetString("DegMinSec", Culture); } }
        internal static string Radian { get { return ResourceManager.GetString("Radian", Culture); } }
        internal static string Format { get { return ResourceManager.GetString("Format", Culture); } }
        internal static string ComboConvertArith { get { return ResourceManager.GetString("ComboConvertArith", Culture); } }
        internal static string ConvertArith { get { return ResourceManager.GetString("ConvertArith", Culture); } }
        internal static string ListPoints { get { return ResourceManager.GetString("ListPoints", Culture); } }
        internal static string HP_Name { get { return ResourceManager.GetString("HP_Name", Culture); } }
        internal static string Longitude { get { return ResourceManager.GetString("Longitude", Culture); } }
        internal static string Latitude { get { return ResourceManager.GetString("Latitude", Culture); } }
        internal static string GPSH { get { return ResourceManager.GetString("GPSH", Culture); } }
        internal static string x { get { return ResourceManager.GetString("x", Culture); } }
        internal static string Y { get { return ResourceManager.GetString("Y", Culture); } }
        internal static string ZH { get { return ResourceManager.GetString("ZH", Culture); } }
        internal static string SmallALL { get { return ResourceManager.GetString("SmallALL", Culture); } }
        internal static string SmallLL { get { return ResourceManager.GetString("SmallLL", Culture); } }
        internal static string ButtonAddEstimates { get { return ResourceManager.GetString("ButtonAddEstimates", Culture); } }
        internal static string ButtonMod { get { return ResourceManager.GetString("ButtonMod", Culture); } }
        internal static string ButtonCalc { get { return ResourceManager.GetString("ButtonCalc", Culture); } }
        internal static string ButtonCancel { get { return ResourceManager.GetString("ButtonCancel", Culture); } }
        internal static string HFixArith { get { return ResourceManager.GetString("HFixArith", Culture); } }
        internal static string ComboHFixArith { get { return ResourceManager.GetString("ComboHFixArith", Culture); } }
        internal static string CalcSeven { get { return ResourceManager.GetString("CalcSeven", Culture); } }
        internal static string LackData { get { return ResourceManager.GetString("LackData", Culture); } }
        internal static string OnlyOnePoint { get { return ResourceManager.GetString("OnlyOnePoint", Culture); } }
        internal static string CalcFail { get { return ResourceManager.GetString("CalcFail", Culture); } }
        internal static string SelectPoint { get { return ResourceManager.GetString("SelectPoint", Culture); } }
        internal static string SelectItemFirst { get { return ResourceManager.GetString("SelectItemFirst", Culture); } }
        internal static string NoSelectionMessage { get { return ResourceManager.GetString("NoSelectionMessage", Culture); } }
        internal static string TooFewPointsMessage { get { return ResourceManager.GetString("TooFewPointsMessage", Culture); } }
        internal static string HFixPointsNotEnough { get { return ResourceManager.GetString("HFixPointsNotEnough", Culture); } }
        internal static string CalusHFixFail { get { return ResourceManager.GetString("CalusHFixFail", Culture); } }
        internal static string GPSConnectFail { get { return ResourceManager.GetString("GPSConnectFail", Culture); } }
        internal static string MsgTrunSuccSave { get { return ResourceManager.GetString("MsgTrunSuccSave", Culture); } }
        internal static string MsgTrunSuccSaveOK { get { return ResourceManager.GetString("MsgTrunSuccSaveOK", Culture); } }
        internal static string Bin_ZhunJu { get { return ResourceManager.GetString("Bin_ZhunJu", Culture); } }
        internal static string ZhiHang_GG { get { return ResourceManager.GetString("ZhiHang_GG", Culture); } }
        internal static string GpsPositionTitle { get { return ResourceManager.GetString("GpsPositionTitle", Culture); } }
        internal static string FitTypeContinuous { get { return ResourceManager.GetString("FitTypeContinuous", Culture); } }
        internal static string CollectStatus1 { get { return ResourceManager.GetString("CollectStatus1", Culture); } }
        internal static string CollectStatus2 { get { return ResourceManager.GetString("CollectStatus2", Culture); } }
        internal static string CollectStatus3 { get { return ResourceManager.GetString("CollectStatus3", Culture); } }
        internal static string CollectStatus4 { get { return ResourceManager.GetString("CollectStatus4", Culture); } }

        internal static string MeridianSetMessage { get { return ""; } }
        internal static string MeridianKindUtm { get { return ""; } }
        internal static string NoGpsPositionMessage { get { return ""; } }
        internal static string MeridianSetCaption { get { return ""; } }
        internal static string MeridianKindCustom { get { return ""; } }
        internal static string MeridianKindGK3 { get { return ""; } }
        internal static string MeridianKindGK6 { get { return ""; } }

        internal static string EmptyNameMessage() { return ""; }
        internal static string InvalidCoordMessage() { return ""; }
        internal static string HugeNumberText() { return ""; }
    }
}
