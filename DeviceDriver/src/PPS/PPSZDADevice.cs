using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;

namespace DeviceDriver.PPS
{
    /// <summary>
    /// Receiver of the ZDA time sentence (PPSZDADriver into PPSZDAProtocol).
    /// </summary>
    public class PPSZDADevice : ReceiveEx<PPSZDADriver, PPSZDAProtocol>
    {
        public PPSZDADevice(PPSZDADriver driver)
            : base(driver)
        {
        }

        public PPSZDADevice(PPSZDADriver driver, ICommunication comm)
            : base(driver, comm)
        {
        }

        public bool Open()
        {
            return Open(null, null);
        }
    }
}
