namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /// <summary>
    /// Like the other command messages, the constructor presets the Id to ClearAllTrackPoints.
    /// </summary>
    public class ClearAllTrackPointsMessage
    {
        public MessageId Id { get; set; }
        public ClearAllTrackPointsMessage()
        {
            Id = MessageId.ClearAllTrackPoints;
        }
    }
}
