namespace DeviceDriver.IntegratedDriver
{
    using HCollector.DataSturct;

    public static class IntegratedFactory
    {
        /// <summary>
        /// Returns null for any msgType other than 未知, so callers must check the result.
        /// </summary>
        public static IntegratedDevice CreateIntegratedDevice(IntegratedDeviceType msgType)
        {
            IntegratedDriver driver = new IntegratedDriver();

            if (msgType != IntegratedDeviceType.未知)
            {
                return null;
            }

            IntegratedDevice device = new IntegratedDevice(driver);
            // Runs the device in non-message mode.
            device.IsMessageMode = false;
            return device;
        }
    }
}
