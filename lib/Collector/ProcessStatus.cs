namespace Collector
{
    /// <summary>State of a background job: a layer's drawing thread, a chart import or a conversion.</summary>
    public enum ProcessStatus
    {
        Finished,
        Working,
        Finish,
        Waiting,
        Running,
        Done,
        Message,
        Error,
        RUN,
        STOP
    }
}
