/*
 * Message with no payload whose constructor presets its Id to Other.
 */
namespace SounderCollection._2.DataStructs.USVDataStuct
{
    public class OtherMessage
    {
        public MessageId Id { get; set; }
        public OtherMessage()
        {
            Id = MessageId.Other; 
        }
    }
}
