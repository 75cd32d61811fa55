using System.Configuration;

namespace BralaDor.Properties
{
    /// <summary>
    /// The user's choices, kept between runs in the per-user configuration store. A first run
    /// has notifications on and shows the running-in-background balloon once (firstRun).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono's settings provider writes a setting that still holds its default as an empty
        /// value, which reads back as "" on the next run. Each value is therefore assigned to
        /// itself first, so every setting is stored with its real value.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string lastVersionRun
        {
            get { return (string)this["lastVersionRun"]; }
            set { this["lastVersionRun"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool firstRun
        {
            get { return (bool)this["firstRun"]; }
            set { this["firstRun"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool notificationsEnabled
        {
            get { return (bool)this["notificationsEnabled"]; }
            set { this["notificationsEnabled"] = value; }
        }
    }
}
