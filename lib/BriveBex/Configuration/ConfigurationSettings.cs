namespace BriveBex.Configuration
{
    /// <summary>
    /// The configuration sections of the program (its .config file), read through the framework's
    /// configuration system.
    /// </summary>
    internal static class ConfigurationSettings
    {
        internal static object GetConfig(string sectionName)
        {
            return System.Configuration.ConfigurationManager.GetSection(sectionName);
        }

        /// <summary>
        /// Whether the configuration system is busy loading (a section must not be read meanwhile); the
        /// framework's system loads on demand, so it never is.
        /// </summary>
        internal static bool IsConfigurationLoading()
        {
            return false;
        }
    }
}
