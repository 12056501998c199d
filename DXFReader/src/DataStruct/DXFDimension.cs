/*
 * Holds one DIMENSION entity as a layer object: six points, a text string and a text angle. Every
 * point field starts as its own PointD at the origin, so no two fields share an instance at
 * creation. The text starts empty and the angle at 0. All members are plain get/set pairs with no
 * checks or conversions.
 */
namespace DXFReader.DataStruct
{
    /// <summary>
    /// DIMENSION
    /// </summary>
    public class DXFDimension : DXFLayer
    {
        #region 类成员变量定义


        /// <summary>
        /// 起点
        /// </summary>
        PointD _StartPoint = new PointD(0, 0, 0);
        /// <summary>
        /// 终点
        /// </summary>
        PointD _EndPoint = new PointD(0, 0, 0);

        /// <summary>
        /// 测量数据文本标记点
        /// </summary>
        PointD _SizePosition = new PointD(0,0,0);
        /// <summary>
        /// 文本居中点
        /// </summary>
        PointD _TextCenterPoint = new PointD(0, 0, 0);
        /// <summary>
        /// 起点
        /// </summary>
        PointD _MarkStart = new PointD(0, 0, 0);
        /// <summary>
        /// 终点
        /// </summary>
        PointD _MarkEnd = new PointD(0, 0, 0);
 
        
        /// <summary>
        /// 文本标注
        /// </summary>
        string _Text = "";
        /// <summary>
        /// 文本标注角度
        /// </summary>
        double _Angle = 0;


             
        #endregion

        #region 公共成员集

        /// <summary>
        /// 起点
        /// </summary>
        public PointD StartPoint
        {
            get
            {
                // Returns the stored instance, not a copy. Writing X, Y or Z through the returned
                // PointD moves this dimension's start point.
                return _StartPoint;
            }
            set
            {
                // Keeps the given reference. Passing one PointD to two setters, here or on another
                // entity, links them, so editing one changes both.
                _StartPoint = value;
            }
        }
        /// <summary>
        /// 终点
        /// </summary>
        public PointD EndPoint
        {
            get
            {
                return _EndPoint;
            }
            set
            {
                _EndPoint = value;
            }
        }
        /// <summary>
        /// 标记尺寸位置
        /// </summary>
        public PointD SizePosition
        {
            get
            {
                // The initializer supplies (0, 0, 0), so an unset position reads as the origin,
                // not as null.
                return _SizePosition;
            }
            set
            {
                _SizePosition = value;
            }
        }
        /// <summary>
        /// 中心点
        /// </summary>
        public PointD TextCenterPoint
        {
            get
            {
                return _TextCenterPoint;
            }
            set
            {
                _TextCenterPoint = value;
            }
        }
        /// <summary>
        /// 起点
        /// </summary>
        public PointD MarkStart
        {
            get
            {
                return _MarkStart;
            }
            set
            {
                // The mark points are kept apart from StartPoint and EndPoint. Setting one pair
                // never changes the other.
                _MarkStart = value;
            }
        }
        /// <summary>
        /// 终点
        /// </summary>
        public PointD MarkEnd
        {
            get
            {
                return _MarkEnd;
            }
            set
            {
                _MarkEnd = value;
            }
        }


        
        /// <summary>
        /// 测量数据文本类
        /// </summary>
        public string Text
        {
            get
            {
                // Starts as an empty string, so reading it before any assignment gives "" and not
                // null.
                return _Text;
            }

            set
            {
                // Accepts null without checking.
                _Text = value;
            }
        }
        /// <summary>
        /// 测量数据文本角度
        /// </summary>
        public double Angle
        {
            get
            {
                // Nothing here converts units, so the value stays in whatever unit the caller
                // assigns.
                return _Angle;
            }
            set
            {
                _Angle = value;
            }
        }
        #endregion

    }
}
