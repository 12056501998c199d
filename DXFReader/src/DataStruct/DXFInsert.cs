/*
 * Holds the data of one block insertion: block name and content, insertion point, per-axis scale
 * and rotation, plus the inherited layer fields. It also carries the key pairs naming each value's
 * row, but no method here reads rows, so the values arrive only through the public properties.
 */
using System;

namespace DXFReader.DataStruct
{
    /// <summary>
    /// 块插入
    /// </summary>
    public class DXFInsert : DXFLayer
    {
        private string _blockName;
        /// <summary>
        /// 块名
        /// </summary>
        public string BlockName
        {
            get { return _blockName; }
            set { _blockName = value; }
        }
        private string _blockContent;
        /// <summary>
        /// 块内容
        /// </summary>
        public string BlockContent
        {
            get { return _blockContent; }
            set { _blockContent = value; }
        }

        /// <summary>
        /// Starts as a default PointD, so the property is non-null before anything assigns it.
        /// </summary>
        private PointD _insertPosition = new PointD();
        /// <summary>
        /// 块容器插入点
        /// </summary>
        public PointD InsertPosition
        {
            get { return _insertPosition; }
            set { _insertPosition = value; }
        }

        /// <summary>
        /// X and Y hold the per-axis scale factors; 1 where the file gives none.
        /// </summary>
        PointD _scale = new PointD(1, 1, 1);
        /// <summary>
        /// 缩放比例
        /// </summary>
        public PointD Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        /// <summary>
        /// Left at 0 when nothing assigns it.
        /// </summary>
        private Double _rotate;
        /// <summary>
        /// 旋转角度
        /// </summary>
        public Double Rotate
        {
            get { return _rotate; }
            set { _rotate = value; }
        }

        /// <summary>
        /// Nothing in this class compares rows against these pairs; they only name the keys for
        /// code that reads the rows.
        /// </summary>
        public string[] Flag_StartInsert = { "0DXFReader_START_INSERT", "StartInsertInfo" };                        //标识块插入数据开始-自定义

        #region 文件DXFReader是否遗漏了属性数据-DXFReader格式
        public string[] Flag_BlockReference = { "0insert", "INSERT" };   //块引用对象开始标识-0INSERT
        public string[] Flag_BlockName = { "2blockname", "BlockName" };   //块名-2
        public string[] Flag_InsertPositionX = { "10insertpositionx", "InsertPositionX" };   //块插入点X坐标-10
        public string[] Flag_InsertPositionY = { "20insertpositiony", "InsertPositionY" }; //块插入点Y坐标-20
        public string[] Flag_InsertPositionZ = { "30insertpositionz", "InsertPositionZ" }; //块插入点Z坐标-30
        public string[] Flag_ScaleX = { "41scalex", "ScaleX" };   //缩放比例X轴向缩放-41
        public string[] Flag_ScaleY = { "42scaley", "ScaleY" };  //缩放比例Y轴向缩放-42
        public string[] Flag_ScaleZ = { "43scalez", "ScaleZ" };  //缩放比例Z轴向缩放-43
        public string[] Flag_Rotate = { "50rotate", "Rotate" };  //旋转角度
        #endregion
    }
}
