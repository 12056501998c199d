namespace SounderCollection._2.DataStructs.USVDataStuct
{
    /*
     *   uint8_t workingMode;
         uint8_t manipulationMode;
         uint8_t controlAbnormal;
         uint8_t communicationException;
         uint8_t finishTask;
         uint8_t leakBack;
         uint8_t lowBattery;
         float lowBatteryValue;
         uint8_t highTemperature;
         float highTemperatureValue;
     */
    public class HomeModeSetMessage
    {
        /// <summary>
        /// Id is preset to HomeModeSet by the constructor.
        /// </summary>
        public MessageId Id { get; set; }
        public byte WorkingMode { get; set; }
        public byte ManipulationMode { get; set; }
        public byte ControlAbnormal { get; set; }
        public byte CommunicationException { get; set; }
        public byte FinishTask { get; set; }
        public byte LeakBack { get; set; }
        public byte LowBattery { get; set; }
        /// <summary>
        /// The thresholds are floats while the switch fields beside them are single bytes, matching
        /// the field layout in the comment above.
        /// </summary>
        public float LowBatteryValue { get; set; }
        public byte HighTemperature { get; set; }
        public float HighTemperatureValue { get; set; }
        public HomeModeSetMessage()
        {
            Id = MessageId.HomeModeSet;
        }
    }
}
