/*
 * Turns a hatch's key/value rows into boundary polylines, where each row is a string array with
 * element 0 as the key and element 1 as the value. ReadHatchData fills the current instance, while
 * ReadAndGetHatchData fills and returns a new DXFHatch and also records its HatchName; both set
 * the inherited layer name and line type. Rows are buffered from a hatch-name row whose value is
 * listed in listHatchChildStart up to the end-marker row. Each buffer then goes to
 * CreatePolyline_FromData, which pairs X and Y rows into points. The Flag_ arrays supply the keys
 * that the readers compare against.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DXFReader.DataStruct
{
    /// <summary>
    /// 填充类
    /// </summary>
    public class DXFHatch : DXFLayer
    {
        /// <summary>
        /// Hatch-name values that start buffering of boundary rows; both readers look up the row
        /// value here with Array.IndexOf, which is an exact, case-sensitive match.
        /// </summary>
        private List<string> listHatchChildStart = new List<string>();

        private string _hatchName;
        /// <summary>
        /// 填充名称
        /// </summary>
        public string HatchName
        {
            get { return _hatchName; }
            set { _hatchName = value; }
        }
        private string _hatchFlag;
        /// <summary>
        /// 填充属性
        /// </summary>
        public string HatchFlag
        {
            get { return _hatchFlag; }
            set { _hatchFlag = value; }
        }

        private int _boundaryCount;
        /// <summary>
        /// 边界路径数量
        /// </summary>
        public int BoundaryCount
        {
            get { return _boundaryCount; }
            set { _boundaryCount = value; }
        }

        /// <summary>
        /// Gets one polyline for each end-marker row that ReadHatchData meets; ReadAndGetHatchData
        /// fills the list of the hatch it creates instead of this one.
        /// </summary>
        private List<DXFLWPolyline> _list_blPolyline = new List<DXFLWPolyline>();
        /// <summary>
        /// 边界路径
        /// </summary>
        public DXFLWPolyline[] BoundaryArray
        {
            // ToArray returns a new array on every read.
            get { return _list_blPolyline.ToArray(); }
        }

        /// <summary>
        /// In this file only element 0 of a flag pair is ever compared, against arr[0] of a row;
        /// element 1 is not read here.
        /// </summary>
        public string[] Flag_StartHatch = { "0DXFReader_START_HATCHBLOCK", "StartHatchBlock" };                           //标识填充数据开始-自定义

        #region 文件DXFReader是否遗漏了数据-DXFReader格式
        public string[] Flag_Hatch = { "0hatch", "HATCH" };                                   //hatch对象标识
        public string[] Flag_ElevationPointX = { "10elevationPointx", "ElevationPointX" };          //定位点X坐标
        public string[] Flag_ElevationPointY = { "20elevationPointy", "ElevationPointY" };          //定位点Y坐标
        public string[] Flag_ElevationPointZ = { "30elevationPointz", "ElevationPointZ" };          //定位点Z坐标
        public string[] Flag_StretchingX = { "212asStretchinGxx", "Stretching X" };                        //拉伸方向X坐标
        public string[] Flag_StretchingY = { "222asStretchinGyy", "Stretching Y" };                        //拉伸方向Y坐标
        public string[] Flag_StretchingZ = { "232asStretchinGzz", "Stretching Z" };                        //拉伸方向Z坐标
        public string[] Flag_HatchName = { "2hatchboundaryname", "HatchBoundaryName" };                    //hatch块名称
        public string[] Flag_HatchFlag = { "70Hatchsolidornotflag", "HatchSolidOrNotFlag" };                //实体或线型填充标识(0-用图案填充，1-用实体填充)
        public string[] Flag_HatchColor = { "62hatchcolor", "HatchColor" };                              //hatch颜色
        public string[] Flag_RelationFlag = { "71relationflag", "renderingFaces" };                        //关联性标识(只有用于边界的多段线为关联时才使用，0-不关联，1-关联)
        public string[] Flag_BoundaryCount = { "2boundaryobjectcount", "BoundaryObjectCount" };            //边界路径数量（封闭区域数量，至少一个）
        public string[] Flag_BoundaryRouteTypeFlag = { "92boundaryroutetypeflag", "BoundaryRouteTypeFlag" };     //边界路径类型标识符(1-默认，2-外部，16-派生，32-文本框，64-外部对象)
        public string[] Flag_Boundary_Polyline_CrownFlag = { "72polylinecrownflag", "PolylineCrownFlag" };        //单段线是否出现鼓线标识(默认为0，1-有)
        public string[] Flag_Boundary_Polyline_CloseFlag = { "73polygonclosedflag", "PolygonClosedFlag" };       //单段线是否闭合标志(0-开放，1-闭合)
        public string[] Flag_Boundary_Polyline_VertexCount = { "93polylinevertexcount", "PolylineVertexCount" };    //单段线顶点数量
        public string[] Flag_Boundary_Polyline_VertexX = { "10polylinevertexx", "LineVertexX" };  //单段线顶点X坐标
        public string[] Flag_Boundary_Polyline_VertexY = { "20polylinevertexy", "LineVertexY" };  //单段线顶点Y坐标
        public string[] Flag_Boundary_Polyline_CrownValue = { "42polylinecrownvalue", "PolylineCrownValue" };      //单段线某点的膨胀值（一般不使用）
        public string[] Flag_BoundaryRouteCount = { "97boundaryroutepathcount", "BoundaryRoutePathCount" };        //某一边界路径中的对象数量
        public string[] Flag_BoundaryRouteType = { "-92boundaryroutetype", "BoundaryRouteType" };             //边界路径类型
        public string[] Flag_Boundary_Line_StartX = { "10LineStartpointx", "LineStartPointX" };     //直线边界开始点X坐标
        public string[] Flag_Boundary_Line_StartY = { "20LineStartpointy", "LineStartPointY" };     //直线边界开始点Y坐标
        public string[] Flag_Boundary_Line_NodeX = { "11LineEndpointx", "LineEndPointX" };        //直线边界结束点X坐标
        public string[] Flag_Boundary_Line_NodeY = { "21LineEndpointy", "LineEndPointY" };        //直线边界结束点Y坐标
        public string[] Flag_Boundary_Arc_CenterX = { "10arccenterpointx", "ArcCenterPointX" };      //圆弧边界中心点X坐标
        public string[] Flag_Boundary_Arc_CenterY = { "20arccenterpointy", "ArcCenterPointY" };      //圆弧边界中心点Y坐标
        public string[] Flag_Boundary_Arc_Radius = { "40arcradiusvalue", "ArcRadiusValue" };       //圆弧边界半径
        public string[] Flag_Boundary_Arc_StartAngle = { "50arcstartangle", "ArcStartAngle" };     //圆弧边界开始角度
        public string[] Flag_Boundary_Arc_EndAngle = { "51arcendangle", "ArcEndAngle" };          //圆弧边界结束角度
        public string[] Flag_Boundary_Arc_AnticlockwiseFlag = { "73arcisanticlockwiseflag", "ArcIsAnticlockwiseFlag" };      //圆弧边界是否逆时针(1-是，0-否)
        public string[] Flag_Boundary_Ellipse_CenterX = { "10ellipcenterpointx", "EllipCenterPointX" }; //椭圆边界中心点X坐标
        public string[] Flag_Boundary_Ellipse_CenterY = { "20ellipcenterpointy", "EllipCenterPointY" }; //椭圆边界中心点Y坐标
        public string[] Flag_Boundary_Ellipse_LongShaftX = { "11ellipshortmajorpointx", "EllipShortMajorPointX" };  //椭圆边界长轴短轴X坐标
        public string[] Flag_Boundary_Ellipse_LongShaftY = { "21ellipshortmajorpointy", "EllipShortMajorPointY" };  //椭圆边界长轴短轴Y坐标
        public string[] Flag_Boundary_Ellipse_ShortShaftValue = { "40ellipshrotvalue", "EllipseShortValue" };    //椭圆边界短轴值
        public string[] Flag_Boundary_Ellipse_StartAngle = { "50ellipstartangle", "EllipseStartAngle" };      //椭圆边界开始角度
        public string[] Flag_Boundary_Ellipse_EndAngle = { "51ellipendangle", "EllipseEndAngle" };           //椭圆边界结束角度
        public string[] Flag_Boundary_Ellipse_AnticlockwiseFlag = { "73ellipisanticlockwiseflag", "EllipseIsAnticlockwiseFlag" };   //椭圆边界是否逆时针(1-是，0-否)
        public string[] Flag_Boundary_SplineCurve_Order = { "94spliineorder", "SplineOrder" };         //样条曲线边界阶数
        public string[] Flag_Boundary_SplineCurve_Rational = { "73spliineflagrational", "SplineFlagRational" };     //样条曲线是否有理(0-否，1-是)
        public string[] Flag_Boundary_SplineCurve_Cycle = { "43splinecycle", "SplineCycle" };    //样条曲线是否是循环样条
        public string[] Flag_Boundary_SplineCurve_NodeCount = { "95splinenodecount", "SplineNodeCount" };  //样条曲线边界节点数量
        public string[] Flag_Boundary_SplineCurve_ControlPointCount = { "96splincontrolpointcount", "SplineControlPointCount" };   //样条曲线边界控制点数量
        public string[] Flag_Boundary_SplineCurve_NodeValue = { "40splinenodevalue", "SplineNodeValue" };  //样条曲线边界节点值
        public string[] Flag_Boundary_SplineCurve_ControlPointX = { "10splinecontrolpointx", "SplineControlPointX" };   //样条曲线边界控制点X坐标
        public string[] Flag_Boundary_SplineCurve_ControlPointY = { "20splinecontrolpointy", "SplineControlPointY" };   //样条曲线边界控制点Y坐标
        public string[] Flag_Boundary_SplineCurve_Weight = { "42splineweight", "SplineWeight" }; //样条曲线边界权值
        /// <summary>
        /// Although the name suggests a count, both readers use element 0 of this pair as the
        /// marker that closes the boundary being buffered.
        /// </summary>
        public string[] Flag_BoundaryRouteObjectCount = { "0boundaryendflag", "BoundaryEndFlag" };            //END-标识这个边界区域数据结束
        public string[] Flag_BoundaryRouteObjectReference = { "330boundaryroutepathobjectreference", "BoundaryRoutePathObjectReference" };
        public string[] Flag_HatchStyle = { "75hatchstyle", "HatchStyle" };    //填充样式（0-正常奇数，1-最外环，2-整个区域）
        public string[] Flag_HatchType = { "76hatchtype", "HatchType" };       //66<仅图案填充>/76<实体填充>/77<渐变填充>/78<自定义填充>
        public string[] Flag_HatchAngle = { "52hatchangle", "HatchAngle" };    //填充角度
        public string[] Flag_HatchSpace = { "41hatchspace", "HatchSpace" };    //填充间距
        public string[] Flag_BoundaryNoteFlag = { "79doublehatchflag", "DoubleHatchFlag" }; //是否进行双向标记（0-否，1-是）
        public string[] Flag_Rotate = { "47hatchpatternrotate", "HatchPatternRotate" };
        public string[] Flag_PatternCount = { "78hatchpatterncount", "HatchPatternCount" };
        public string[] Flag_Pattern_Angle = { "53hatchpatternangle", "HatchPatternRotate" };
        public string[] Flag_Pattern_PositionX = { "43hatchpatternpositionx", "HatchPatternPositionX" };
        public string[] Flag_Pattern_PositionY = { "44hatchpatternpositiony", "HatchPatternPositionY" };
        public string[] Flag_Pattern_DeviationX = { "45hatchpatterndeviationx", "HatchPatternDeviationX" };
        public string[] Flag_Pattern_DeviationY = { "46hatchpatterndeviationy", "HatchPatternDeviationY" };
        public string[] Flag_DashedCount = { "79hatchedusedashnumbercount", "HatchedUseDashNumberCount" };
        public string[] Flag_DashedValue = { "49hatcheddashlengthvalue", "HatchedDashLengthValue" };
        public string[] Flag_PatternMathod = { "66patterndefinationlinemathod", "PatternDefinationLineMathod" };
        public string[] Flag_SeedCount = { "98seedpointcount", "SeedPointCount" };
        public string[] Flag_MPolygonDeviation = { "47mpolygondeviationvalue", "MPolygonDeviationValue" };
        public string[] Flag_MPolygonCount = { "97mpolyobjectcount", "MPolyObjectCount" };
        public string[] Flag_SeedPointX = { "10seedpointx", "SeedPointX" };
        public string[] Flag_SeedPointY = { "20seedpointy", "SeedPointY" };
        public string[] Flag_HatchFlag2 = { "75hatchoriginalflag", "HatchOriginalFlag" };
        public string[] Flag_Reserve = { "98reserve", "Reserve" };
        public string[] Flag_GradientColor = { "63hatchGradientedColor", "HatchGradientedColor" };
        public string[] Flag_GradientType = { "470hatchgradienttype", "HatchGradientType" };
        public string[] Flag_GradientAngle = { "471hatchgradientangle", "HatchGradientAngle" };
        public string[] Flag_GradientDefine = { "451hatchgradientdefine", "HatchGradientDefine" };
        public string[] Flag_Tone = { "460hatchtinttone", "HatchTintTone" };
        public string[] Flag_Reserve2 = { "0reserve", "Reserve" };
        public string[] Flag_GradientLinear = { "450hatchgradientlinearclear", "HatchGradientLinearClear" };
        #endregion

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public bool ReadHatchData(List<string[]> strData)
        {
            // Nothing in the loop changes this flag, so the method reports no failure through its
            // return value; bad input shows up only as an exception from indexing or from
            // Double.Parse.
            bool startFlag = true;              //填充数据开始标识
            // Gates buffering of rows: a hatch-name row with a listed value sets it, and an
            // end-marker row clears it.
            bool blPolylineStart = false;


            // Holds the rows of the boundary in progress and is reused for the next boundary by
            // clearing rather than by allocating a new list.
            List<string[]> listBoundaryArr = new List<string[]>();    //填充边界数组
            foreach (var arr in strData)
            {
                // A row with fewer than two elements throws IndexOutOfRangeException once a
                // matched branch reads arr[1], and an empty row throws here.
                string flag = arr[0];
                // Layer keys are tested first in an else-if chain, so a layer row is never
                // buffered, even while a boundary is being collected.
                if (flag == Flag_LayerName[0])  //1
                {
                    LayerName = arr[1];
                }
                else if (flag == Flag_LayerLineType[0])  //6
                {
                    LayerLineType = arr[1];
                }
                else
                {
                    // The flag is set before the buffering test below, so the starting name row is
                    // buffered too; CreatePolyline_FromData ignores every key other than X and Y.
                    if (flag == Flag_HatchName[0]) //2
                    {
                        if (Array.IndexOf(listHatchChildStart.ToArray(), arr[1]) != -1)
                        {
                            blPolylineStart = true;
                        }
                    }
                    // The end marker is handled before the buffering test, so the marker row
                    // itself is never buffered. A marker with nothing buffered still adds a
                    // polyline with an empty NodePoint array. Rows after the last marker are
                    // dropped when the loop ends.
                    if (flag == Flag_BoundaryRouteObjectCount[0]) //0
                    {
                        // Appends to this instance's list, so two calls keep the boundaries of
                        // both inputs, in call order.
                        _list_blPolyline.Add(CreatePolyline_FromData(listBoundaryArr));
                        blPolylineStart = false;
                        // Clearing is safe because CreatePolyline_FromData has already copied the
                        // points into the polyline's own array with ToArray.
                        listBoundaryArr.Clear();
                    }
                    if (blPolylineStart)
                    {
                        listBoundaryArr.Add(arr);
                    }
                }
            }
            return startFlag;
        }

        /// <summary>
        /// 要素中读取
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public DXFHatch ReadAndGetHatchData(List<string[]> strData)
        {
            // The result goes into a new DXFHatch, and boundaries accumulate in that hatch's
            // own list.
            bool blPolylineStart = false;
            // The lookup of the starting name below uses listHatchChildStart of the instance
            // making the call, not that of this new hatch.
            DXFHatch hatch = new DXFHatch();

            List<string[]> listBoundaryArr = new List<string[]>();    //填充边界数组
            foreach (var arr in strData)
            {
                string flag = arr[0];
                if (flag == Flag_LayerName[0])  //1
                {
                    hatch.LayerName = arr[1];
                }
                else if (flag == Flag_LayerLineType[0])  //6
                {
                    hatch.LayerLineType = arr[1];
                }
                else
                {
                    // Unlike ReadHatchData, every hatch-name row sets HatchName, whether or not
                    // its value starts buffering, so when there are several such rows the last one
                    // wins.
                    if (flag == Flag_HatchName[0]) //2
                    {
                        if (Array.IndexOf(listHatchChildStart.ToArray(), arr[1]) != -1)
                        {
                            blPolylineStart = true;
                        }
                        hatch.HatchName = arr[1];
                    }
                    if (flag == Flag_BoundaryRouteObjectCount[0]) //0
                    {
                        // The list belongs to the returned hatch, so each call keeps its
                        // boundaries apart from other calls.
                        hatch._list_blPolyline.Add(CreatePolyline_FromData(listBoundaryArr));
                        // As in ReadHatchData, collecting stops here, and rows after this point
                        // are ignored until another listed hatch-name row starts a new boundary.
                        blPolylineStart = false;
                        listBoundaryArr.Clear();
                    }
                    if (blPolylineStart)
                    {
                        listBoundaryArr.Add(arr);
                    }
                }
            }
            return hatch;
        }

        /// <summary>
        /// 获取边界数据
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        private DXFLWPolyline CreatePolyline_FromData(List<string[]> strData)
        {
            // Builds one polyline by pairing X and Y rows into points in input order; for example,
            // the rows X=1, Y=2, X=3, Y=4 give the points (1,2) and (3,4).
            DXFLWPolyline polyline = new DXFLWPolyline();
            List<PointD> dloPoints = new List<PointD>();
            PointD dlo = new PointD();
            foreach (var arr in strData)
            {
                // Keys are matched against the polyline's own position flags, not against the
                // boundary-vertex flags declared in this class.
                String flag = arr[0];
                if (flag == polyline.Flag_PositionX[0])
                {
                    // Each X row starts a fresh point, so an X followed by another X drops the
                    // first value.
                    dlo = new PointD();
                    // Double.Parse uses the invariant culture and throws on text that is not a
                    // number, so one bad coordinate stops the whole read.
                    dlo.X = Double.Parse(arr[1], CultureInfo.InvariantCulture);
                }
                else if (flag == polyline.Flag_PositionY[0])
                {
                    dlo.Y = Double.Parse(arr[1], CultureInfo.InvariantCulture);
                    // A point is added only when its Y row arrives, so a trailing X with no Y
                    // after it produces no point.
                    dloPoints.Add(dlo);
                }
            }
            // The polyline gets its own array from ToArray, independent of the local list.
            polyline.NodePoint = dloPoints.ToArray();
            return polyline;
        }
    }
}
