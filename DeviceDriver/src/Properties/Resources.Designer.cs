namespace DeviceDriver.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The device driver's messages and port names, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("DeviceDriver.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Alert
        {
            get { return ResourceManager.GetString("Alert", resourceCulture); }
        }

        internal static string Gpsopenfail
        {
            get { return ResourceManager.GetString("Gpsopenfail", resourceCulture); }
        }

        internal static string GpsPortNotSet
        {
            get { return ResourceManager.GetString("GpsPortNotSet", resourceCulture); }
        }

        internal static string PortNone
        {
            get { return ResourceManager.GetString("PortNone", resourceCulture); }
        }

        internal static string PortEmpty
        {
            get { return ResourceManager.GetString("PortEmpty", resourceCulture); }
        }

        internal static string PortClosed
        {
            get { return ResourceManager.GetString("PortClosed", resourceCulture); }
        }

        internal static string Sounderopenfail
        {
            get { return ResourceManager.GetString("Sounderopenfail", resourceCulture); }
        }

        internal static string Compassopenfail
        {
            get { return ResourceManager.GetString("Compassopenfail", resourceCulture); }
        }

        internal static string IntegratedOpenFail
        {
            get { return ResourceManager.GetString("IntegratedOpenFail", resourceCulture); }
        }
    }
}
