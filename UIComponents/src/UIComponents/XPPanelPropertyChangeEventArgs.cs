using System;

namespace UIComponents
{
    /// <summary>
    /// Provides event data for a property change event.
    /// </summary>
    public class XPPanelPropertyChangeEventArgs: EventArgs
    {
        /// <summary>
        /// Holds data for the specific property that was changed.
        /// </summary>
        private readonly XPPanelProperties changeEventProperty;

        /// <summary>
        /// Provides event data for a property change event.
        /// </summary>
        /// <param name="property">The property that has changed.</param>
        public XPPanelPropertyChangeEventArgs(XPPanelProperties property)
        {
            // Stored in a readonly field, so the reported property cannot change after
            // construction, and every handler sharing this instance sees the same value.
            changeEventProperty = property;
        }

        /// <summary>
        /// The property that has changed.
        /// </summary>
        public XPPanelProperties XPPanelProperty
        {
            // No null check is needed, since XPPanelProperties is a value type.
            get { return changeEventProperty; }
        }
    }
}
