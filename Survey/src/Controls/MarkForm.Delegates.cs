/*
 * Declares delegate types nested in MarkForm for reporting changes to mark areas, lines, points
 * and types, point-catch toggling, and mark operations.
 */
namespace Survey.Controls
{
    using Collector;
    using HCollector.Controls;
    using SurveyLib;
    using Survey;
    using Survey.Properties;
    using System.Windows.Forms;

    public partial class MarkForm : Form
    {
        public delegate void MarkAreaStatusChangedHandler(MarkArea ar);

        /// <summary>
        /// Passes only the new on/off flag for point catching, not the line it applies to.
        /// </summary>
        public delegate void MarkLinePointCatchStatusChangedHandler(bool isUsingPointCatch);

        public delegate void MarkLineStatusChangedHandler(MarkLine ln);

        /// <summary>
        /// Pairs the operation with a PointXY position, while every other handler here takes a
        /// single argument.
        /// </summary>
        public delegate void MarkOperationHandler(MarkOperation operation, PointXY pos);

        public delegate void MarkPointStatusChangedHandler(MarkPoint pt);

        public delegate void MarkTypeChangedHandler(MarkType tp);
    }
}
