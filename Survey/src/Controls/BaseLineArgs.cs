using System;
namespace Survey.Controls
{
    /// <summary>
    /// 基线事件数据
    /// </summary>
    public class BaseLineArgs : EventArgs
    {
        /// <summary>
        /// 是否是新设计的线
        /// </summary>
        public bool IsNewLine = false;
        /// <summary>
        /// 是否删除导致的变更
        /// </summary>
        public bool IsDelete = false;
    }

}
