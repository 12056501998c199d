/*
 * Static helpers on the partial DXFDataReader take an untyped object, cast it to a concrete
 * entity, list or reader, and read or write one property, so code holding plain object values can
 * fill DXF entities field by field. Every cast is a direct cast, so an argument of the wrong type
 * throws InvalidCastException instead of yielding null. Below the helpers, DXFLayer carries layer
 * name, colour, line type, line width and code-string pairs. DXFEllipse, DXFLine, DXFLWPolyline
 * and DXFPoint inherit it and add their geometry. DXFLWPolyline keeps per-node data in private
 * lists and exposes them as arrays that are copied on every get and set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
namespace DXFReader
{
    public partial class DXFDataReader
    {
        #region << Ellipse accessors >>
        /// <summary>
        /// For a newly constructed DXFEllipse this returns the PointD created by its field
        /// initializer, not null.
        /// </summary>
        internal static object GetEllipseCenter(object o)
        {
            return ((DXFEllipse)o).Center;
        }
        internal static object GetEllipseDelta(object o)
        {
            return ((DXFEllipse)o).Delta;
        }
        /// <summary>
        /// Writes the Radio property; no range check is applied, so negative or zero radii are
        /// stored as given.
        /// </summary>
        internal static void SetEllipseRadius(object o, double value)
        {
            ((DXFEllipse)o).Radio = value;
        }
        internal static void SetEllipseStartAngle(object o, double value)
        {
            ((DXFEllipse)o).StartAngle = value;
        }
        internal static void SetEllipseEndAngle(object o, double value)
        {
            ((DXFEllipse)o).EndAngle = value;
        }
        /// <summary>
        /// Wraps Math.Abs for double, so -2.5 yields 2.5 and NaN stays NaN.
        /// </summary>
        internal static double AbsoluteValue(double o)
        {
            return Math.Abs(o);
        }
        internal static double GetEllipseRadius(object o)
        {
            return ((DXFEllipse)o).Radio;
        }
        /// <summary>
        /// Casts s to PointD, so any other type throws InvalidCastException.
        /// </summary>
        internal static void SetEllipseStartPoint(object o, object s)
        {
            ((DXFEllipse)o).StartPoint = (PointD)s;
        }
        internal static void SetEllipseEndPoint(object o, object s)
        {
            ((DXFEllipse)o).EndPoint = (PointD)s;
        }
        #endregion
        #region << LWPolyline accessors >>
        /// <summary>
        /// Casts to string before parsing, so a boxed int throws InvalidCastException. "12" gives
        /// 12, "1.5" throws FormatException, a value beyond the int range throws OverflowException
        /// and null throws ArgumentNullException.
        /// </summary>
        internal static int ParseInt(object o)
        {
            return int.Parse((string)o);
        }
        /// <summary>
        /// Stored as given; nothing here checks it against the length of NodePoint.
        /// </summary>
        internal static void SetLwPolylineNodeCount(object o, int value)
        {
            ((DXFLWPolyline)o).NodeCount = value;
        }
        internal static void SetLwPolylineFlag(object o, int value)
        {
            ((DXFLWPolyline)o).Flag = value;
        }
        internal static void SetLwPolylineFixWidth(object o, double value)
        {
            ((DXFLWPolyline)o).FixWidth = value;
        }
        internal static int GetLwPolylineNodeCount(object o)
        {
            return ((DXFLWPolyline)o).NodeCount;
        }
        internal static int GetLwPolylineFlag(object o)
        {
            return ((DXFLWPolyline)o).Flag;
        }
        /// <summary>
        /// Casts s to double[]. The property setter then copies it into a new list, so later
        /// changes to the caller's array are not seen, and a null array throws
        /// ArgumentNullException from AddRange.
        /// </summary>
        internal static void SetLwPolylineStartWidth(object o, object s)
        {
            ((DXFLWPolyline)o).StartWidth = (double[])s;
        }
        internal static void SetLwPolylineEndWidth(object o, object s)
        {
            ((DXFLWPolyline)o).EndWidth = (double[])s;
        }
        internal static void SetLwPolylineConvexity(object o, object s)
        {
            ((DXFLWPolyline)o).Converxity = (double[])s;
        }
        /// <summary>
        /// Returns a fresh array on each call, so editing the result does not change the polyline.
        /// NodePoint must have been assigned first, because its backing list is created only by the
        /// setter.
        /// </summary>
        internal static object GetLwPolylineNodePoint(object o)
        {
            return ((DXFLWPolyline)o).NodePoint;
        }
        internal static object GetLwPolylineConvexity(object o)
        {
            return ((DXFLWPolyline)o).Converxity;
        }
        internal static object GetLwPolylineStartWidth(object o)
        {
            return ((DXFLWPolyline)o).StartWidth;
        }
        internal static object GetLwPolylineEndWidth(object o)
        {
            return ((DXFLWPolyline)o).EndWidth;
        }
        /// <summary>
        /// Copies the list into a new array. For example, a list of 3 points gives a 3-element
        /// array that does not track later additions to the list.
        /// </summary>
        internal static object ListPointsToArray(object o)
        {
            return ((List<PointD>)o).ToArray();
        }
        internal static void SetLwPolylineNodePoints(object o, object s)
        {
            ((DXFLWPolyline)o).NodePoint = (PointD[])s;
        }
        #endregion
        #region << Polyline accessors >>
        internal static void SetPolylineFlag(object o, int value)
        {
            ((DXFPolyline)o).Flag = value;
        }
        internal static void SetPolylineSmoothType(object o, int value)
        {
            ((DXFPolyline)o).SmoothType = value;
        }
        /// <summary>
        /// Snapshot copy of the vertex list, in the same way as ListPointsToArray.
        /// </summary>
        internal static object ListVerticesToArray(object o)
        {
            return ((List<DXFVertex>)o).ToArray();
        }
        /// <summary>
        /// Expects the DXFVertex[] produced by ListVerticesToArray; a List&lt;DXFVertex&gt; passed
        /// directly throws InvalidCastException.
        /// </summary>
        internal static void SetPolylineVertices(object o, object s)
        {
            ((DXFPolyline)o).Vertexs = (DXFVertex[])s;
        }
        #endregion
        #region << Spline accessors >>
        internal static void SetSplineFlag(object o, int value)
        {
            ((DXFSpline)o).Flag = value;
        }
        internal static void SetSplineControlPointCount(object o, int value)
        {
            ((DXFSpline)o).ControlPointCount = value;
        }
        internal static void SetSplineFittingPointCount(object o, int value)
        {
            ((DXFSpline)o).FittingPointCount = value;
        }
        internal static object GetSplineStartVertex(object o)
        {
            return ((DXFSpline)o).StartVertor;
        }
        internal static object GetSplineEndVertex(object o)
        {
            return ((DXFSpline)o).EndVertor;
        }
        internal static int GetSplineControlPointCount(object o)
        {
            return ((DXFSpline)o).ControlPointCount;
        }
        /// <summary>
        /// Only the array is stored; ControlPointCount is set separately and is not derived from
        /// this array's length.
        /// </summary>
        internal static void SetSplineControlPoints(object o, object s)
        {
            ((DXFSpline)o).ControlPoints = (PointD[])s;
        }
        internal static int GetSplineFlag(object o)
        {
            return ((DXFSpline)o).Flag;
        }
        internal static int GetSplineFittingPointCount(object o)
        {
            return ((DXFSpline)o).FittingPointCount;
        }
        /// <summary>
        /// As with control points, FittingPointCount is kept separately from the array stored here.
        /// </summary>
        internal static void SetSplineFittingPoints(object o, object s)
        {
            ((DXFSpline)o).FittingPoints = (PointD[])s;
        }
        #endregion
        #region << Layer helpers >>
        /// <summary>
        /// Each component must lie in 0–255, otherwise Color.FromArgb throws ArgumentException. For
        /// example, (255, 255, 0, 0) is opaque red.
        /// </summary>
        internal static Color ColorFromArgb(int alpha, int red, int green, int blue)
        {
            return Color.FromArgb(alpha, red, green, blue);
        }
        internal static Color GetLayerColor(object o)
        {
            return ((DXFLayer)o).LayerColor;
        }
        /// <summary>
        /// The cast requires a List&lt;DXFLayer&gt;; an array of layers throws
        /// InvalidCastException.
        /// </summary>
        internal static int GetLayerCount(object o)
        {
            return ((List<DXFLayer>)o).Count;
        }
        /// <summary>
        /// Returns at most count bytes. It returns fewer near the end of the stream and an empty
        /// array at the end, and a negative count throws ArgumentOutOfRangeException.
        /// </summary>
        internal static object ReadBytes2(object o, int count)
        {
            return ((BinaryReader)o).ReadBytes(count);
        }
        #endregion
    }
    #region <<Entity Basic Definition>>
    /// <summary>
    /// Ellipse entity that inherits the layer fields from DXFLayer and adds centre, delta, radius,
    /// angles and end points.
    /// </summary>
    public class DXFEllipse : DXFLayer
    {
        /// <summary>
        /// Center and Delta start as new PointD instances. StartPoint and EndPoint keep their
        /// default value until they are assigned.
        /// </summary>
        private PointD m_Center = new PointD(),
            m_StartPoint,
            m_EndPoint,
            m_Delta = new PointD();
        /// <summary>
        /// Angles and radius default to 0 until they are set through the accessors.
        /// </summary>
        private double m_Radio;
        private double m_StartAngle;
        private double m_EndAngle;
        public PointD Center
        {
            get
            {
                return m_Center;
            }
            set
            {
                m_Center = value;
            }
        }
        public PointD StartPoint
        {
            get
            {
                return m_StartPoint;
            }
            set
            {
                m_StartPoint = value;
            }
        }
        public PointD EndPoint
        {
            get
            {
                return m_EndPoint;
            }
            set
            {
                m_EndPoint = value;
            }
        }
        public PointD Delta
        {
            get
            {
                return m_Delta;
            }
            set {
                m_Delta = value;
            }
        }
        public double Radio
        {
            get
            {
                return m_Radio;
            }
            set
            {
                m_Radio = value;
            }
        }
        public double StartAngle
        {
            get
            {
                return m_StartAngle;
            }
            set
            {
                m_StartAngle = value;
            }
        }
        public double EndAngle
        {
            get {
                return m_EndAngle;
            } 
            set
            {
                m_EndAngle = value;
            }
        }
    }
    /// <summary>
    /// Base for every entity type here, so each entity carries its own layer name, colour, line
    /// type, width and code pairs.
    /// </summary>
    public class DXFLayer
    {
        private string m_LayerName;
        private Color m_LayerColor;
        private string m_LayerLineType;
        private float m_LayerLineWidth;
        /// <summary>
        /// Public mutable arrays. Each holds a code string in slot 0 and a value slot in slot 1,
        /// and any holder can overwrite both.
        /// </summary>
        public string[] Flag_Handle;
        public string[] Flag_EntityFlag;
        public string[] Flag_LayerName;
        public string[] Flag_LayerLineType;
        public string[] Flag_LayerColor;
        public float LayerLineWidth
        {
            get
            {
                return m_LayerLineWidth;
            }
            set
            {
                m_LayerLineWidth = value;
            }
        }
        public string LayerLineType
        {
            get
            {
                return m_LayerLineType;
            }
            set { 
                m_LayerLineType = value; 
            }
        }
        public Color LayerColor
        {
            get
            {
                return m_LayerColor;
            }
            set
            {
                m_LayerColor = value;
            }
        }
        public string LayerName
        {
            get
            {
                return m_LayerName;
            }
            set { m_LayerName = value; }
        }
        /// <summary>
        /// Every code pair starts with an empty value slot. The name and line type strings stay
        /// null until they are assigned.
        /// </summary>
        public DXFLayer()
        {
            Flag_Handle = new string[] { "5", string.Empty };
            Flag_LayerName = new string[] { "8", string.Empty };
            Flag_LayerColor = new string[] { "62", string.Empty };
            Flag_LayerLineType = new string[] { "6", string.Empty };
            // Unlike the other pairs, both slots hold codes here rather than a code and an empty
            // value.
            Flag_EntityFlag = new string[] { "0", "100" };
            // Default colour is opaque red (alpha 255, red 255), and the default width is 0.1.
            m_LayerColor = Color.FromArgb(255, 255, 0, 0);
            m_LayerLineWidth = 0.1f;//Default 
        }
    }
    /// <summary>
    /// Line entity whose two endpoints are created at construction, so they are never null on a new
    /// instance.
    /// </summary>
    public class DXFLine : DXFLayer
    {
        private PointD m_StartPoint = new PointD();
        private PointD m_EndPoint = new PointD();
        public PointD StartPoint
        {
            get
            {
                return m_StartPoint;
            }
            set
            {
                m_StartPoint = value;
            }
        }
        public PointD EndPoint
        {
            get
            {
                return m_EndPoint;
            }
            set
            {
                m_EndPoint = value;
            }
        }
    }
    /// <summary>
    /// Lightweight polyline whose node points, convexity and start and end widths are parallel
    /// sequences kept in lists; nothing here forces their lengths to match.
    /// </summary>
    public class DXFLWPolyline : DXFLayer
    {
        /// <summary>
        /// These code arrays are not initialized by any constructor shown, so they stay null until
        /// assigned.
        /// </summary>
        public string[] Flag_PositionX;
        public string[] Flag_PositionY;
        public string[] Flag_PositionZ;
        /// <summary>
        /// All four lists stay null until the matching array property is set.
        /// </summary>
        private List<PointD> m_NodePoint;
        private List<double> m_Converxity;
        private double m_FixWidth;
        private List<double> m_StartWidth;
        private List<double> m_EndWidth;
        private int m_NodeCount;
        private int m_Flag;
        /// <summary>
        /// The setter replaces the whole list rather than appending, so assigning twice keeps only
        /// the second array.
        /// </summary>
        public double[] Converxity
        {
            get { return (double[])m_Converxity.ToArray(); }
            set
            {
                m_Converxity = new List<double>();
                m_Converxity.AddRange(value);
            }
        }
        public PointD[] NodePoint
        {
            get
            {
                return (PointD[])m_NodePoint.ToArray();
            }
            set
            {
                m_NodePoint = new List<PointD>();
                m_NodePoint.AddRange(value);
            }
        }
        /// <summary>
        /// A single width value kept apart from the per-node StartWidth and EndWidth arrays.
        /// </summary>
        public double FixWidth
        {
            get
            {
                return m_FixWidth;
            }
            set { m_FixWidth = value; }
        }
        public double[] StartWidth
        {
            get
            {
                return (double[])m_StartWidth.ToArray();
            }
            set
            {
                m_StartWidth = new List<double>();
                m_StartWidth.AddRange(value);
            }
        }
        public double[] EndWidth
        {
            get
            {
                return (double[])m_EndWidth.ToArray();
            }
            set
            {
                m_EndWidth = new List<double>();
                m_EndWidth.AddRange(value);
            }
        }
        public int NodeCount
        {
            get
            {
                return m_NodeCount;
            }
            set
            {
                m_NodeCount = value;
            }
        }
        /// <summary>
        /// Stored as a raw integer; no bits are interpreted here.
        /// </summary>
        public int Flag
        {
            get
            {
                return m_Flag;
            }
            set
            {
                m_Flag = value;
            }
        }
    }
    /// <summary>
    /// Point entity holding one PointD, created at construction.
    /// </summary>
    public class DXFPoint : DXFLayer
    {
        private PointD m_Point = new PointD();
        public PointD Point
        {
            get
            {
                return m_Point;
            }
            set
            {
                m_Point = value;
            }
        }
    }
    #endregion
}
