#region Using


#endregion

namespace DXFReader
{
    /// <summary>
    /// 表示文本对象类
    /// </summary>
    public class DXFText : DXFLayer
    {

        #region 属性

        /// <summary>
        /// 文本角度，DXF 组码:50
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// 文本内容, DXF 组码1
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 文本位置，DXF 组码10，20，30
        /// </summary>
        public PointD Position { get; set; } = new PointD();

        /// <summary>
        /// 文本高度，DXF 组码40
        /// </summary>
        public double TextHeight { get; set; }

        /// <summary>
        /// 文本的宽度与其高度的比值, DXF 组码41
        /// </summary>
        public double TextXScale { get; set; }

        /// <summary>
        /// 文本对齐方式, DXF 组码 11，21，31, 当 某 组 值 大 于 0 时 ， 文 本 对 齐 方 式 按 Justify 指 定 的 进 行 指 定 ， 否 则 可 忽 略 ， 如
        /// 右 对 齐 时 的 排 序 基 点 (11，21，31) 值 应 为 (0 ， 0)）
        /// </summary>
        public PointD TextAlignment { get; set; } = new PointD();

        /// <summary>
        /// 文本在排序时的位置排序，DXF 组码72指定
        ///   1——左对齐
        ///   2——居中
        ///   3——右对齐
        /// </summary>
        public TextJustifyType Justify { get; set; }

        #endregion
    }
}
