/*
 * Defines the abstract base for marks placed on a map view. Each subclass draws itself into a
 * device context through a coordinate layer, hit-tests against a pixel point or a pixel rectangle,
 * reports its geographic extent and clones itself. The base holds three flags that drawing and
 * hit-testing share: selected, display enabled, and whether the last draw actually rendered the
 * mark.
 */
using System;

namespace SurveyLib
{
    /// <summary>
    /// 实地标记抽象类
    /// </summary>
    public abstract partial class Mark
    {
        /// <summary>
        /// Set from outside through IsSeleted; MarkPoint draws blue corner brackets around itself
        /// while this is true.
        /// </summary>
        protected bool _isSelected;
        /// <summary>
        /// Written only by subclass Draw and read-only to callers; MarkPoint clears it at the start
        /// of a draw and sets it once rendering finishes.
        /// </summary>
        protected bool _isShown;
        protected bool _isDisplay;

        protected Mark()
        {
            // New marks are drawable by default until IsDisplay is set false.
            _isDisplay = true;
        }

        /// <summary>
        /// 在设备上下文中绘制
        /// </summary>
        public abstract void Draw(IntPtr hdc, Collector.CoordinateLayer coord);
        /// <summary>
        /// 测试是否选中
        /// </summary>
        /// <param name="pt">窗口中的像素点</param>
        /// <param name="coord">层对象</param>
        /// <returns>是否选中</returns>
        public abstract bool Select(System.Drawing.Point pt, Collector.CoordinateLayer coord);
        /// <summary>
        /// 测试是否选中
        /// </summary>
        /// <param name="rect">窗口中的矩形区域</param>
        /// <param name="coord">层对象</param>
        /// <returns>是否选中</returns>
        public abstract bool Select(System.Drawing.Rectangle rect, Collector.CoordinateLayer coord);
        /// <summary>
        /// 标记地理坐标范围矩形
        /// </summary>
        public abstract Collector.AreaRect GetAreaRect(Collector.CoordinateLayer coord);
        /// <summary>
        /// 克隆
        /// </summary>
        public abstract Mark Clone();
        public bool IsSeleted
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }
        public bool IsShown
        {
            get { return _isShown; }
        }
        public bool IsDisplay
        {
            get { return _isDisplay; }
            set { _isDisplay = value; }
        }
    }
}
