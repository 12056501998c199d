/*
 * Message with no payload whose constructor presets its Id to ReStart.
 */
namespace SounderCollection._2.DataStructs.USVDataStuct
{
    public class ReStartMessage
    {
        public MessageId Id { get; set; }
        public ReStartMessage()
        {
            Id = MessageId.ReStart; 
        }
    }
}
