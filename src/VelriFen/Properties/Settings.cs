namespace VelriFen.Properties
{
    /// <summary>
    /// User settings of the application, kept by the .NET settings provider.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Read before each tag write so that TagLib treats Latin-1 text the same way BASS does.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("False")]
        public bool UseBrokenLatin1
        {
            get { return (bool)this["UseBrokenLatin1"]; }
            set { this["UseBrokenLatin1"] = value; }
        }
    }
}
