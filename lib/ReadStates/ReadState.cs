namespace ReadStates
{
    /// <summary>
    /// Where a RecordReader stands: a new one is Ready.
    /// </summary>
    internal enum ReadState
    {
        Ready,
    }
}
