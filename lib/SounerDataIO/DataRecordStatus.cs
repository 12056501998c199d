namespace SounerDataIO._1.DataRecord
{
    /// <summary>
    /// State of a SounderDataRecord: None until started, Recording after StartRecord, Stop after
    /// StopRecord (the file stays open), End after EndRecord (the file is closed).
    /// </summary>
    public enum DataRecordStatus
    {
        None,
        Recording,
        Stop,
        End
    }
}
