/*
 * Declares the enums and interfaces shared by the survey drawing code: mark-line kinds, mark
 * shapes and fill styles, grid coordinate and draw types, the handle pressed while editing, record
 * status, binary read-write and mouse handling. Several enum members are aliases of earlier ones,
 * so two names can share one int. Each alias also changes where the following implicit values
 * start counting.
 */
using SurveyLib;
using System.Drawing;
using Collector;
using System.IO;

namespace SurveyLib
{
    #region MarkLine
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
        AreaLine,
        // The names the plan-line kinds (PlanLine) write and draw; values are saved as ints, so the ones above keep
        // theirs. The renderers draw under another name what the models write: those names share a value.
        vline,
        cline,
        rline,
        hline,
        eline,
        line,
        lline,
        Straight = vline,
        Parallel = cline,
        ParallelPoint = rline,
        ParallelAssist = hline,
        ParallelAssistPoint = eline,
        CrossAssist = line,
        CrossAssistPoint = lline,
        /// <summary>
        /// DoubleLine follows CrossAssistPoint, which equals lline (18), so it takes 19. CENTERLINE
        /// is set explicitly to lline + 2 = 20 to land after it, and Point through Mark then take
        /// 21 to 25.
        /// </summary>
        DoubleLine,
        StraightLine = DoubleLine,
        /// <summary>
        /// Area shares AreaLine's value 11, so both names save and load as the same int.
        /// </summary>
        Area = AreaLine,
        CENTERLINE = lline + 2,
        Point,
        Circle,
        Arc,
        Text,
        Mark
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
        sectorCenter,
        // The names the plan-line kinds (PlanLine) press their handles under. The base class's whole-line drag
        // (lineObject) and vertex drag (baseLineCoord) go on under the kinds' names for them.
        pressParallLeftWidth,
        pressParallRightWidth,
        pressParallStart,
        pressParallEnd,
        pressParallLeftInterval,
        pressParallRightInterval,
        pressCrossStart,
        pressCrossMove,
        pressCrossEnd,
        pressCrossLeft,
        pressCrossRight,
        pressCrossandParal = baseLineCoord,
        /// <summary>
        /// After an alias, implicit counting continues from the aliased value. Without this
        /// explicit start, MoveAngle would follow pressCrossandParal (13) and take 14, the value of
        /// areaCenter. Starting from pressCrossRight gives 37 + 1 = 38, and MoveCenter and
        /// MoveInter take 39 and 40.
        /// </summary>
        MoveAngle = pressCrossRight + 1,
        MoveCenter,
        MoveInter,
        Parallel = lineObject,
        Inter = baseLineCoord,
        /// <summary>
        /// Restarted after MoveInter (40) for the same reason, since Inter equals baseLineCoord
        /// (13). This makes ScopeInInsert 41 through ScopeMove 46, and SEMI_BASELINE_MID 47.
        /// </summary>
        ScopeInInsert = MoveInter + 1,
        ScopeOutInsert,
        ScopeRotateInterval,
        ScopeRotateLeft,
        ScopeRotateRight,
        ScopeMove,
        Move = lineObject,
        SEMI_BASELINE_MID = ScopeMove + 1
    }
    #endregion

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
        byte[] ToFileStream(bool bBL);
        void FromFileStream(BinaryReader br,bool bBL);
    }

    public interface MouseOperationH
    {
        bool MouseDownS(Point pos);
        bool MouseMoveS(PointXY pos);
        bool MouseUpS(PointXY pos);
    }
    #endregion
}
