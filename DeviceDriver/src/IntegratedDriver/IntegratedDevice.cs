/*
 * Wraps an IntegratedDriver in ReceiveEx so it can receive IntegratedProtocol data, opening with
 * both base arguments left null.
 */
namespace DeviceDriver.IntegratedDriver
{
    using HCollector.FunctionClass;

    public class IntegratedDevice : ReceiveEx<IntegratedDriver, IntegratedProtocol>
    {
        public IntegratedDevice(IntegratedDriver driver)
            : base(driver)
        {
        }

        public override bool Close()
        {
            return base.Close();
        }

        public bool Open()
        {
            return base.Open(null, null);
        }

    }
}
