/*
 * Declares a nested enum of cursor modes that only BaseForm and its derived forms can see.
 */
using WeifenLuo.WinFormsUI.Docking;

namespace Survey
{
    public partial class BaseForm : DockContent
    {
        /// <summary>
        /// Members take numbers from zero in declaration order, so inserting a member renumbers
        /// every member after it.
        /// </summary>
        protected enum CursorType
        {
            Select,
            Pan,
            ZoomIn,
            ZoomOut,
            Search,
            Ruler,
            Mark,
            Draw,
            Add,
            Edit,
            Delete,
            Move,
            DeleteCursor,
            SetCursor
        }
    }
}
