namespace SettingsCache
{
    /// <summary>
    /// Whether SettingCache has read its settings section yet.
    /// </summary>
    internal enum InitState
    {
        NotInitialized,
        Initializing,
        Initialized,
    }
}
