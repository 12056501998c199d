namespace DeviceDriver.IntegratedDriver
{
    using HCollector.DataSturct;

    public static class IntegratedFactory
    {
        /// <summary>
        /// Returns null for 未知 (no unit chosen); every known unit type gets a device.
        /// </summary>
        public static IntegratedDevice CreateIntegratedDevice(IntegratedDeviceType msgType)
        {
            IntegratedDriver driver = new IntegratedDriver();

            if (msgType == IntegratedDeviceType.未知)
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
