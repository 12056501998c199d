/*
 * Plain message holders whose constructors preset the Id: GeneralMessage starts as Heartbeat and
 * carries position, motion, status and power readings, and GeneralBLMessage starts as SysStatus
 * and carries a point number with one L/B pair.
 */
namespace SounderCollection._2.DataStructs.USVDataStuct
{
    public class GeneralMessage
    {
        public MessageId Id { get; set; }
        /// <summary>
        /// Backing fields for L through Preserve; x holds L and y holds B.
        /// </summary>
        private double x;
        private double y;
        private float height;
        private float speed;
        private byte mode;
        private byte armed;
        private byte failsafe;
        private byte satellites;
        private byte fixType;
        private float voltage;
        private uint preserve;
        
        /// <summary>
        /// X and Y are auto-properties with their own storage, so setting them leaves L and B
        /// unchanged, and the reverse.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public double L { get { return x; } set { x = value; } }
        public double B { get { return y; } set { y = value; } }
        public float Height { get { return height; } set { height = value; } }
        public float Speed { get { return speed; } set { speed = value; } }
        public byte Mode { get { return mode; } set { mode = value; } }
        public byte Armed { get { return armed; } set { armed = value; } }
        public byte Failsafe { get { return failsafe; } set { failsafe = value; } }
        public byte Satellites { get { return satellites; } set { satellites = value; } }
        public byte FixType { get { return fixType; } set { fixType = value; } }
        public float Voltage { get { return voltage; } set { voltage = value; } }
        public uint Preserve { get { return preserve; } set { preserve = value; } }
        public GeneralMessage()
        {
            Id = MessageId.Heartbeat;
        }
    }

    public class GeneralBLMessage
    {
        public MessageId Id { get; set; }

        public ushort PointNumber { get; set; }
        
        public double L { get; set; }
        public double B { get; set; }
        /// <summary>
        /// Id defaults to SysStatus, unlike GeneralMessage, which defaults to Heartbeat.
        /// </summary>
        public GeneralBLMessage()
        {
            this.Id = MessageId.SysStatus;
        }      


    }


}
