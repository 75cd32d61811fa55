using System.Configuration;

namespace rucksack.Properties
{
    /// <summary>
    /// The user's options, kept between runs in the per-user configuration store. Each setting's
    /// default is what a first run uses: logs go to the Logs folder (filled in by Logger_Create),
    /// file names carry a timestamp in the pattern formatLogFilename falls back to, each line is
    /// stamped in the pattern Logger.AppendWithTimestamp falls back to, and the MQTT and Sparkplug
    /// tabs and both tooltip menu items start shown, as the designer sets the menu items. The
    /// space after the line stamp is a quoted literal, because a stored value loses trailing
    /// white space when it is read back.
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
        public string lastCOMConnected
        {
            get { return (string)this["lastCOMConnected"]; }
            set { this["lastCOMConnected"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string lastVersionRun
        {
            get { return (string)this["lastVersionRun"]; }
            set { this["lastVersionRun"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string logDirectory
        {
            get { return (string)this["logDirectory"]; }
            set { this["logDirectory"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Terminal_Log")]
        public string logFilename
        {
            get { return (string)this["logFilename"]; }
            set { this["logFilename"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool logTimestampFilename
        {
            get { return (bool)this["logTimestampFilename"]; }
            set { this["logTimestampFilename"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("_yyyyMMdd_HHmmss")]
        public string logTimestampFilenameFormat
        {
            get { return (string)this["logTimestampFilenameFormat"]; }
            set { this["logTimestampFilenameFormat"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool logTimestampEachLine
        {
            get { return (bool)this["logTimestampEachLine"]; }
            set { this["logTimestampEachLine"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("[MM/dd/yyyy HH:mm:ss.fff]' '")]
        public string logTimestampEachLineFormat
        {
            get { return (string)this["logTimestampEachLineFormat"]; }
            set { this["logTimestampEachLineFormat"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool showAllCOMPorts
        {
            get { return (bool)this["showAllCOMPorts"]; }
            set { this["showAllCOMPorts"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool showMQTT
        {
            get { return (bool)this["showMQTT"]; }
            set { this["showMQTT"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool showSparkPlug
        {
            get { return (bool)this["showSparkPlug"]; }
            set { this["showSparkPlug"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool showTagProperties
        {
            get { return (bool)this["showTagProperties"]; }
            set { this["showTagProperties"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool showToolTips
        {
            get { return (bool)this["showToolTips"]; }
            set { this["showToolTips"] = value; }
        }
    }
}
