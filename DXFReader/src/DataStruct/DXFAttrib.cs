/*
 * Holds the data of one ATTRIB entity as a layer object: angle, attribute value, text type,
 * insertion point, height, width scale, a second reference point and a justification. All typed
 * members are plain get/set pairs with no checks. A merge list and a set of string arrays sit
 * beside them as bare public fields.
 */
using System.Collections.Generic;


/// <summary>
/// ATTRIB,可能为设备名称
/// </summary>
namespace DXFReader.DataStruct
{
    /// <summary>
    /// Each default is set by a field initializer. Both strings start empty rather than null, and
    /// both points are separate origin instances.
    /// </summary>
    public class DXFAttrib : DXFLayer
    {
        #region 类成员变量定义


        /// <summary>
        /// ATTRIB角度
        /// </summary>
        double _Angle = 0;
        /// <summary>
        /// 属性值
        /// </summary>
        string _AttribValue = "";
        /// <summary>
        /// TEXT类型
        /// </summary>
        string _TextType = "";
        /// <summary>
        /// ATTRIB开始点
        /// </summary>
        PointD _Position = new PointD();
        /// <summary>
        ///ATTRIB文字高度
        /// </summary>
        double _TextHeight = 0;
        /// <summary>
        ///ATTRIB文字长宽比例
        /// </summary>
        double _TextScale = 0;
        /// <summary>
        /// ATTRIB二参照点
        /// </summary>
        PointD _TextAlignment = new PointD();
        /// <summary>
        /// ATTRIB1234 bottom middle top 
        /// 对齐方式
        /// </summary>
        TextJustifyType _Justify = new TextJustifyType();


        #endregion


        #region 公共成员集



        /// <summary>
        /// 起始角度
        /// </summary>
        public double Angle
        {
            get
            {
                return _Angle;
            }
            set
            {
                _Angle = value;
            }
        }

        /// <summary>
        /// 属性值
        /// </summary>
        public string AttribValue
        {
            get { return _AttribValue; }
            set { _AttribValue = value; }
        }

        /// <summary>
        /// 文字类型
        /// </summary>
        public string TextType
        {
            get { return _TextType; }
            set { _TextType = value; }
        }

        /// <summary>
        /// 起始点
        /// </summary>
        public PointD Position
        {
            get
            {
                // PointD is a mutable class, so this returns the stored instance. Changing X, Y or
                // Z on it changes this attribute's position directly.
                return _Position;
            }
            set
            {
                // Stores the reference without copying, so a PointD shared with another entity
                // stays linked to it.
                _Position = value;
            }

        }

        /// <summary>
        /// 文字高度
        /// </summary>
        public double TextHeight
        {
            get
            {
                return _TextHeight;
            }
            set
            {
                _TextHeight = value;
            }
        }

        /// <summary>
        /// 文字长宽比例
        /// </summary>
        public double TextScale
        {
            get
            {
                // The field starts at 0, not 1, so an attribute whose scale is never set carries a
                // zero width factor.
                return _TextScale;
            }
            set
            {
                _TextScale = value;
            }
        }

        /// <summary>
        /// 对齐方式
        /// </summary>
        public PointD TextAlignment
        {
            get
            {
                // Despite the property name, this is a point. It returns the stored instance,
                // which starts at (0, 0, 0) until set.
                return _TextAlignment;
            }
            set
            {
                _TextAlignment = value;
            }
        }

        /// <summary>
        /// 对齐类型
        /// </summary>
        public TextJustifyType Justify
        {
            get
            {
                return _Justify;
            }
            set
            {
                _Justify = value;
            }
        }

        #endregion

        #region 属性合并
        /// <summary>
        /// This class never creates the list, so it is null until a caller assigns it.
        /// </summary>
        public System.Collections.Generic.List<string> m_AttribValueMerge;

        /// <summary>
        /// These arrays, through Flag_TextAlignVertical, are public fields with no properties or
        /// initializers, so each stays null until assigned. Nothing in this class reads them.
        /// </summary>
        public string[] Flag_StartAttrib;
        public string[] Flag_AttribText;
        public string[] Flag_Attribute;
        public string[] Flag_TextStartPositionX;
        public string[] Flag_TextStartPositionY;
        public string[] Flag_TextStartPositionZ;
        public string[] Flag_TextHeight;
        public string[] Flag_AttribValue;
        public string[] Flag_TextScale;
        public string[] Flag_TextStyle;
        public string[] Flag_TextAlignX;
        public string[] Flag_TextAlignY;
        public string[] Flag_TextAlignZ;
        public string[] Flag_AttribFlag;
        public string[] Flag_AttribFlagValue;
        public string[] Flag_TextAlignVertical;
        #endregion
    }
}
