namespace HCollector.DataSturct
{
    /// <summary>
    /// Where the devices sit on the ship, in metres from the ship's centre (X forward, Y starboard, H up):
    /// GNSS antenna, transducer and motion sensor, and the mounting offsets of heading, pitch and roll in
    /// degrees.
    /// </summary>
    public class DevicePosition
    {
        public float GpsPosX;
        public float GpsPosY;
        public float TransducerPosX;
        public float TransducerPosY;
        public float PRHPosX;
        public float PRHPosY;
        public float PRHPosH;
        public float HeadingOffset;
        public float PitchOffset;
        public float RollOffset;
    }
}
