/*
 * Nested in the docked StatusInfo panel, this holds one table row's font styling (position, size,
 * style and color), plus an enum of three kinds of selection: size, color and bold.
 */
using System.Drawing;
using System.Windows.Forms;
using SurveyLib;
using WeifenLuo.WinFormsUI.Docking;
using Survey;
using SingleSurvey.Properties;

namespace SingleSurvey.Controls
{
    public partial class StatusInfo : DockContent
    {
        public class DataRowInfo
        {
            /// <summary>
            /// 在表格中的位置
            /// </summary>
            public int Index;
            /// <summary>
            /// 字体大小
            /// </summary>
            public float Size;
            /// <summary>
            /// 字体样式
            /// </summary>
            public FontStyle FontStyle;
            /// <summary>
            /// 字体颜色
            /// </summary>
            public Color Color;
            /// <summary>
            /// Sets nothing, so Index and Size start at 0, FontStyle at Regular and Color at
            /// Color.Empty; callers must set every field.
            /// </summary>
            public DataRowInfo()
            {
            }
        }
        public enum SelectType
        {
            SizeSelect,
            ColorSelect,
            CheckBold
        }
    }
}
