using System.Configuration;

namespace DrariTo.DialogueFlowchart.Properties
{
    /// <summary>
    /// The user's settings, kept between runs.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());
        public static Settings Default { get { return defaultInstance; } }

        /// <summary>
        /// Where new projects are made and projects are opened from; empty until Main sets it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DocumentsDirectory
        {
            get { return (string)this["DocumentsDirectory"]; }
            set { this["DocumentsDirectory"] = value; }
        }
    }
}
