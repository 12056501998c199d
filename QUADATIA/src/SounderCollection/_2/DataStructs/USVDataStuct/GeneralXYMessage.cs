/*
 * Holds a numbered point's X and Y coordinates, with a message id that the constructor sets to
 * SysStatus.
 */
namespace SounderCollection._2.DataStructs.USVDataStuct
{
    public class GeneralXYMessage
    {
        public MessageId Id { get; set; }
        public ushort PointNumber { get; set; }
        public double X { get; set; }
        public double Y { get; set; }

        public GeneralXYMessage()
        {
            Id = MessageId.SysStatus;
        }
    }
}
