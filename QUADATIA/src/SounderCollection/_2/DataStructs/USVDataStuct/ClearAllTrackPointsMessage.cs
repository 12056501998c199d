namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// Unlike the other command messages, this constructor sets no Id, so it keeps the enum's
    /// default value until a caller sets it.
    /// </summary>
    public class ClearAllTrackPointsMessage
    {
        public MessageId Id { get; set; }
        public ClearAllTrackPointsMessage()
        {
        }
    }
}
