using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;

namespace DeviceDriver.PPS
{
    /// <summary>
    /// Receiver of the POS MV pulse records (PPSPulseDriver into PPSPulseProtocol).
    /// </summary>
    public class PPSPulseDevice : ReceiveEx<PPSPulseDriver, PPSPulseProtocol>
    {
        public PPSPulseDevice(PPSPulseDriver driver)
            : base(driver)
        {
        }

        public PPSPulseDevice(PPSPulseDriver driver, ICommunication comm)
            : base(driver, comm)
        {
        }

        public bool Open()
        {
            return Open(null, null);
        }
    }
}
