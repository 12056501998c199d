using SurveyLib;
using System.Drawing;
using Collector;
using System.IO;

namespace SurveyLib
{
    #region MarkLine
    /// <summary>
    /// Values follow declaration order: None is 10 and AreaLine is 11, so None is not the last or
    /// highest value.
    /// </summary>
    public enum LineType
    {
        CrossLine,
        CrossLineParDot,
        CrossLineCroDot,
        SectorLine,
        SemiLine,
        ParralLineLeft,
        ParralLineRight,
        ParralLineParDot,
        ParralLineCroDot,
        BaseLine,
        None,
        AreaLine
    }

    public enum MarkLineShape
    {
        PolyLine,
        Circle,
        Curve
    }
    #endregion
    #region MarkArea

    public enum MarkAreaStyle
    {
        UnFill,
        Solid,
        Patten
    }

    public enum MarkAreaShape
    {
        Polygon,
        Rectangle,
        Circle
    }
    #endregion
    public enum GridCoordType
    {
        Type_XYZ,
        Type_NEH,
        Type_BLH
    }

    public enum GridDrawType
    {
        Type_Dot,
        Type_Cross
    }

    #region PressingType
    /// <summary>
    /// The lowercase none is 2, not 0, so a default PressingType is start rather than none.
    /// </summary>
    public enum PressingType
    {
        start,
        end,
        none,
        parLeftCenter,
        parRightCenter,
        crossInter,
        parStart,
        parEnd,
        crossStart,
        crossLeft,
        crossRight,
        crossEnd,
        lineObject,
        baseLineCoord,
        areaCenter,
        semiCenter,
        parLeftInter,
        parRigthInter,
        areaAngle, 
        areaInterval,
        sectorInterRidus,
        sectorOuterRidus,
        setorLeftInter,
        settorInterval,
        setorStartAngle,
        setorEndAngle,
        sectorCenter
    }
    #endregion

    /// <summary>
    /// Default is Delete (0); a freshly created value reads as Delete, not Other.
    /// </summary>
    public enum StatusRe
    {
        Delete,
        Modify,
        Add,
        Other
    }

    #region interface
    public interface IReaderWriter
    {
        /// <summary>
        /// Returns the whole record as bytes; bBL is the same flag FromFileStream takes.
        /// </summary>
        byte[] ToFileStream(bool bBL);
        /// <summary>
        /// Reads from the reader's current position, which is left after the record.
        /// </summary>
        void FromFileStream(BinaryReader br,bool bBL);
    }

    public interface MouseOperationH
    {
        /// <summary>
        /// Mouse down takes a screen Point, while move and up take a PointXY.
        /// </summary>
        bool MouseDownS(Point pos);
        bool MouseMoveS(PointXY pos);
        bool MouseUpS(PointXY pos);
    }
    #endregion
}
