using System.IO;

namespace Collector
{
    // Part of the chart engine stand-in (see MapManager.cs): the engine's data types.

    /// <summary>An installed chart, as the chart library lists it.</summary>
    public struct MapInfo
    {
        /// <summary>The cell's base file in the library (its name without extension is the cell name).</summary>
        public string DataFileName;
        /// <summary>The chart's title; the cell name until renamed.</summary>
        public string MapName;
        public int Scale;
        public string EditionNumber;
        public string UpdateNumber;
        public string IssueDate;
        public string UpdateDate;
        public string Agency;
        public bool IsShow;
        /// <summary>The chart's extent in degrees (east values longitudes, north values latitudes).</summary>
        public AreaRect ShowRect;

        /// <summary>The cell name: the data file's name without extension.</summary>
        internal string CellName
        {
            get { return DataFileName == null ? "" : Path.GetFileNameWithoutExtension(DataFileName); }
        }
    }

    /// <summary>A cell's state on the chart update service, compared with the installed chart.</summary>
    public class MapUpdateInfo
    {
        public string MapCode;
        public string MapName;
        public string EditNumber;
        public string UpdateNumber;
        public string IssueDate;
        public string UpdateDate;
        /// <summary>The cell's version on the service (a number).</summary>
        public string Version;
        public bool HasUpdate;
        /// <summary>What went wrong installing it.</summary>
        public string Mark;
    }

    public enum ChartDataType
    {
        S63,
        SENC64
    }

    /// <summary>Point symbols: paper-chart (ENC) or simplified inland (IENC) style.</summary>
    public enum SymbolShowStyle
    {
        ENC,
        IENC
    }

    public enum ShowStandard
    {
        ECDIS,
        PTAME,
        Diy
    }

    /// <summary>The chart colour table.</summary>
    public enum ColorMode
    {
        day = 0,
        duck = 1,
        night = 2,
        dusk = 3,
        print = 4
    }

    /// <summary>The language of chart texts; the two names of each are the same value.</summary>
    public enum Language
    {
        Chinese = 0,
        English = 1,
        中文 = Chinese,
        英文 = English
    }

    /// <summary>A feature's geometry; P, D and Atta are the short names of point, line and area.</summary>
    public enum FeatureType
    {
        fPOINT = 0,
        fLINE = 1,
        fAREA = 2,
        P = fPOINT,
        D = fLINE,
        Atta = fAREA
    }

    /// <summary>A vertex in degrees: B latitude, L longitude.</summary>
    public struct Vector2DPoint
    {
        public double B;
        public double L;
    }

    /// <summary>A sounding's vertex in degrees.</summary>
    public struct Vector3DPoint
    {
        public double B;
        public double L;
    }

    /// <summary>Depths (metres) of the chart display.</summary>
    public struct DepthSetting
    {
        public float ShallowWater;
        public float SafeWater;
        public float DeepContour;
        /// <summary>Two depth shades instead of four.</summary>
        public bool DeepTwoColor;
    }

    /// <summary>The chart's feature groups shown.</summary>
    public struct ChartGroup
    {
        public bool UnknowObj;
        public bool DataCover;
        public bool LandFeatures;
        public bool LessSafeyContour;
        public bool WaterFeature;
        public bool TraficRoute;
        public bool CautionaryArea;
        public bool InfomationArea;
        public bool LightAndBeacons;
        public bool FogSignal;
        public bool ChartData;
        public bool Soundings;
        public bool DepthAndCurrents;
        public bool SeabedAnObstructions;
        public bool Services;
    }

    /// <summary>The chart texts shown.</summary>
    public struct TextDisplay
    {
        public bool GeographicNameText;
        public bool ImportText;
        public bool MagneticText;
        public bool OtherText;
        public bool SeabedText;
    }

    /// <summary>The chart display settings (a value: a changed copy is told apart with Equals).</summary>
    public struct MapParams
    {
        public bool ShowWorldMap;
        public bool LightShowInf;
        public bool ShallowFill;
        public bool ShowPrimitive;
        public bool ShowDeepWaterWay;
        public DepthSetting depthSetting;
        public ChartGroup chartGroup;
        public TextDisplay textDisplay;
        public SymbolShowStyle SymbolStyle;
        public ShowStandard ShowMode;
        public ColorMode MapColorMode;
    }

    /// <summary>An S-63 exchange set found by SetupS63Data.SearchSetupDirectory.</summary>
    public class SetupInfo
    {
        /// <summary>The folder holding the exchange set's catalogue (CATALOG.031).</summary>
        public string Directory;
        public string CatalogueFile;
    }
}
