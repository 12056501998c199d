using PlanLine.FunctionClass;

namespace PlanLine
{
    /// <summary>The plan-line settings the set forms read.</summary>
    public static class AppConfig
    {
        /// <summary>
        /// The kinds a plan line (BaseLine.lineType) is drawn as: the value of the tool (DrawLineOperation) that
        /// made it.
        /// </summary>
        public static class LocalLineType
        {
            public const int BLCrossParallelLine = (int)DrawLineOperation.DoChannelLine;
            public const int ParallelLine = (int)DrawLineOperation.DoParallelLine;
            public const int ParallelLinePlus = (int)DrawLineOperation.DoVerticlalLine;
        }
    }

    /// <summary>The messages the plan-line window shows when a file operation fails.</summary>
    public static class StandardMessages
    {
        public static string FileOperError
        {
            get { return Properties.Resources.FileOperError; }
        }
    }
}
