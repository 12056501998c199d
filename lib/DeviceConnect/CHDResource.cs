namespace DeviceConnect
{
    /// <summary>
    /// The closing parts of the sounder page's depth lines (the opening parts are in Properties.Resources),
    /// from the same resources.
    /// </summary>
    internal static class CHDResource
    {
        internal static string MKSounderMessageRight
        {
            get { return Properties.Resources.ResourceManager.GetString("MKSounderMessageRight", Properties.Resources.Culture); }
        }

        internal static string JKSounderMessageRight
        {
            get { return Properties.Resources.ResourceManager.GetString("JKSounderMessageRight", Properties.Resources.Culture); }
        }
    }
}
