/*
 * Delegate signatures for DepthControl's callbacks: mouse-down hands over a ProcessData point, and
 * mouse-move a DepthUpdata with an edit record and index.
 */
using System.Windows.Forms;


namespace DataProcess
{
    /// <summary>
    /// 用于显示深度剖面的User Control。使用DrawDeph类绘制海深数据
    /// </summary>
    public partial class DepthControl : UserControl
    {
        /// <summary>
        /// 鼠标按下时发出事件，出发的事件处理函数用于处理程序中用户插入数据点的功能，如"导航偏移"和插值
        /// </summary>
        public delegate void MouseDownEventHandle(object sender, ProcessData point);
        /// <summary>
        /// 鼠标移动时激发事件
        /// </summary>
        public delegate void MouseMoveEventHandle(DepthUpdata dp,ProcessData depthEdit,int index);
        /// <summary>
        /// Unlike the mouse delegates, this one carries no sender or data object, only four integer
        /// values.
        /// </summary>
        public delegate void SetValue(int count, int coord, int rcdNum,int rcdFst);

    }
}
