using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Survey.Properties
{
    /// <summary>
    /// Resources of Survey: the texts come from Properties/Resources.resx beside the part; the images
    /// (toolbar icons, cursor pictures) are blank; the entries read through methods (at the end) are a hidden
    /// table and return no text (UnitButtonImage: no image).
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
                    resourceMan = new ResourceManager("Survey.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Area { get { return ResourceManager.GetString("Area", Culture); } }
        internal static string AreaUnitKM { get { return ResourceManager.GetString("AreaUnitKM", Culture); } }
        internal static string AreaUnitNM { get { return ResourceManager.GetString("AreaUnitNM", Culture); } }
        internal static string AreaUnitSM { get { return ResourceManager.GetString("AreaUnitSM", Culture); } }
        internal static string Azimuth { get { return ResourceManager.GetString("Azimuth", Culture); } }
        internal static string BweatherInformation { get { return ResourceManager.GetString("BweatherInformation", Culture); } }
        internal static string Bottomproperties { get { return ResourceManager.GetString("Bottomproperties", Culture); } }
        internal static string Compassrose { get { return ResourceManager.GetString("Compassrose", Culture); } }
        internal static string CoordOutOfRange { get { return ResourceManager.GetString("CoordOutOfRange", Culture); } }
        internal static string CoordOutofRange { get { return CoordOutOfRange; } }
        internal static string CoordUnitDEG { get { return ResourceManager.GetString("CoordUnitDEG", Culture); } }
        internal static string CoordUnitDMM { get { return ResourceManager.GetString("CoordUnitDMM", Culture); } }
        internal static string CoordUnitDMS { get { return ResourceManager.GetString("CoordUnitDMS", Culture); } }
        internal static string Correctiondata { get { return ResourceManager.GetString("Correctiondata", Culture); } }
        internal static string Coverland { get { return ResourceManager.GetString("Coverland", Culture); } }
        internal static string Daohang { get { return ResourceManager.GetString("Daohang", Culture); } }
        internal static string Dataconfidence { get { return ResourceManager.GetString("Dataconfidence", Culture); } }
        internal static string Deepfillcolor { get { return ResourceManager.GetString("Deepfillcolor", Culture); } }
        internal static string Depthandtheflow { get { return ResourceManager.GetString("Depthandtheflow", Culture); } }
        internal static string Depthlines { get { return ResourceManager.GetString("Depthlines", Culture); } }
        internal static string Distance { get { return ResourceManager.GetString("Distance", Culture); } }
        internal static string DistanceUnitKM { get { return ResourceManager.GetString("DistanceUnitKM", Culture); } }
        internal static string DistanceUnitNM { get { return ResourceManager.GetString("DistanceUnitNM", Culture); } }
        internal static string DistanceUnitSM { get { return ResourceManager.GetString("DistanceUnitSM", Culture); } }
        internal static string Easting { get { return ResourceManager.GetString("Easting", Culture); } }
        internal static string Geographicalname { get { return ResourceManager.GetString("Geographicalname", Culture); } }
        internal static string Hydrographiclines { get { return ResourceManager.GetString("Hydrographiclines", Culture); } }
        internal static string InfomationCaption { get { return ResourceManager.GetString("InfomationCaption", Culture); } }
        internal static string Infomationre { get { return ResourceManager.GetString("Infomationre", Culture); } }
        internal static string Latitude { get { return ResourceManager.GetString("Latitude", Culture); } }
        internal static string Lightinformation { get { return ResourceManager.GetString("Lightinformation", Culture); } }
        internal static string Longitude { get { return ResourceManager.GetString("Longitude", Culture); } }
        internal static string Longtitude { get { return ResourceManager.GetString("Longtitude", Culture); } }
        internal static string MarkLineDeletePointHint { get { return ResourceManager.GetString("MarkLineDeletePointHint", Culture); } }
        internal static string MarkLineSetPointHint { get { return ResourceManager.GetString("MarkLineSetPointHint", Culture); } }
        internal static string NoResult { get { return ResourceManager.GetString("NoResult", Culture); } }
        internal static string NorthGrid { get { return ResourceManager.GetString("NorthGrid", Culture); } }
        internal static string NorthTrue { get { return ResourceManager.GetString("NorthTrue", Culture); } }
        internal static string Northing { get { return ResourceManager.GetString("Northing", Culture); } }
        internal static string Otherinformation { get { return ResourceManager.GetString("Otherinformation", Culture); } }
        internal static string Prompt { get { return ResourceManager.GetString("Prompt", Culture); } }
        internal static string Publicfacilities { get { return ResourceManager.GetString("Publicfacilities", Culture); } }
        internal static string SaveFailed { get { return ResourceManager.GetString("SaveFailed", Culture); } }
        internal static string SaveSucceeded { get { return ResourceManager.GetString("SaveSucceeded", Culture); } }
        internal static string SelectLayerObjectHint { get { return ResourceManager.GetString("SelectLayerObjectHint", Culture); } }
        internal static string Shallowcolorfill { get { return ResourceManager.GetString("Shallowcolorfill", Culture); } }
        internal static string Signcolor { get { return ResourceManager.GetString("Signcolor", Culture); } }
        internal static string Soundngs { get { return ResourceManager.GetString("Soundngs", Culture); } }
        internal static string SpeedUnitKMH { get { return ResourceManager.GetString("SpeedUnitKMH", Culture); } }
        internal static string SpeedUnitKTS { get { return ResourceManager.GetString("SpeedUnitKTS", Culture); } }
        internal static string SpeedUnitMPH { get { return ResourceManager.GetString("SpeedUnitMPH", Culture); } }
        internal static string TextDrawLine { get { return ResourceManager.GetString("TextDrawLine", Culture); } }
        internal static string TextMaps { get { return ResourceManager.GetString("TextMaps", Culture); } }
        internal static string TextNode { get { return ResourceManager.GetString("TextNode", Culture); } }
        internal static string TextRuler { get { return ResourceManager.GetString("TextRuler", Culture); } }
        internal static string TextSearch { get { return ResourceManager.GetString("TextSearch", Culture); } }
        internal static string Textobject { get { return ResourceManager.GetString("Textobject", Culture); } }
        internal static string Tip { get { return ResourceManager.GetString("Tip", Culture); } }
        internal static string Trafficlanes { get { return ResourceManager.GetString("Trafficlanes", Culture); } }
        internal static string Unknowobstructions { get { return ResourceManager.GetString("Unknowobstructions", Culture); } }
        internal static string WarningRegion { get { return ResourceManager.GetString("WarningRegion", Culture); } }
        internal static string WorldMap { get { return ResourceManager.GetString("WorldMap", Culture); } }
        internal static string XCoordlabelText { get { return ResourceManager.GetString("XCoordlabelText", Culture); } }
        internal static string YCoordlabelText { get { return ResourceManager.GetString("YCoordlabelText", Culture); } }
        internal static string objectsandlight { get { return ResourceManager.GetString("objectsandlight", Culture); } }

        internal static Bitmap IconDrawLine { get { return new Bitmap(32, 32); } }
        internal static Bitmap IconMaps { get { return new Bitmap(32, 32); } }
        internal static Bitmap IconNode { get { return new Bitmap(32, 32); } }
        internal static Bitmap IconPan { get { return new Bitmap(32, 32); } }
        internal static Bitmap IconRuler { get { return new Bitmap(32, 32); } }
        internal static Bitmap IconSearch { get { return new Bitmap(32, 32); } }
        internal static Bitmap IconSelect { get { return new Bitmap(32, 32); } }
        internal static Bitmap IconZoomAll { get { return new Bitmap(32, 32); } }
        internal static Bitmap IconZoomIn { get { return new Bitmap(32, 32); } }
        internal static Bitmap IconZoomOut { get { return new Bitmap(32, 32); } }
        internal static Bitmap Cross { get { return new Bitmap(32, 32); } }
        internal static Bitmap Polygon3_plug { get { return new Bitmap(32, 32); } }
        internal static Bitmap cancel_d { get { return new Bitmap(32, 32); } }
        internal static Bitmap reload { get { return new Bitmap(32, 32); } }
        internal static Bitmap icon_coordLib { get { return new Bitmap(32, 32); } }
        internal static Bitmap line3_catch_middle { get { return new Bitmap(32, 32); } }
        internal static Bitmap line3_catch_point { get { return new Bitmap(32, 32); } }
        internal static Bitmap line3_insert { get { return new Bitmap(32, 32); } }
        internal static Bitmap line3_move { get { return new Bitmap(32, 32); } }
        internal static Bitmap line3_plug { get { return new Bitmap(32, 32); } }
        internal static Bitmap line3_start_end { get { return new Bitmap(32, 32); } }
        internal static Bitmap polygon2_catch_middle { get { return new Bitmap(32, 32); } }
        internal static Bitmap Hollow { get { return new Bitmap(32, 32); } }
        internal static Bitmap depthsetting { get { return new Bitmap(32, 32); } }
        internal static Bitmap Delete { get { return new Bitmap(32, 32); } }
        internal static Bitmap NO { get { return new Bitmap(32, 32); } }
        internal static Bitmap SwitchUnit { get { return new Bitmap(32, 32); } }
        internal static Bitmap DecodeTarget { get { return new Bitmap(32, 32); } }

        internal static string CoordRangeMessage() { return string.Empty; }
        internal static string YLabelText() { return string.Empty; }
        internal static string HQkyACx9FK() { return string.Empty; }
        internal static string InvalidNameMessage() { return string.Empty; }
        internal static string XLabelText() { return string.Empty; }
        internal static string BLabelText() { return string.Empty; }
        internal static string CoordRangeCaption() { return string.Empty; }
        internal static string SKm0nyAA2H() { return string.Empty; }
        internal static string PickButtonIdleText() { return string.Empty; }
        internal static string NameExistsMessage() { return string.Empty; }
        internal static string h5l0AZuRNA() { return string.Empty; }
        internal static string LastTwoPointsMessage() { return string.Empty; }
        internal static string PickButtonPickingText() { return string.Empty; }
        internal static string lTL3vuAAkg() { return string.Empty; }
        internal static string CollapseButtonText() { return string.Empty; }
        internal static string ExpandButtonText() { return string.Empty; }
        internal static string LLabelText() { return string.Empty; }
        internal static Bitmap UnitButtonImage() { return null; }
    }
}
