/*
 * The utility's user settings (Settings.settings): the last image folder and the recognition
 * profile that loadProfile loads, saved when the application exits.
 */
namespace UserPatternTrainingUtility.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImagesFolder
        {
            get { return ((string)(this["ImagesFolder"])); }
            set { this["ImagesFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public string PredefinedProfile
        {
            get { return ((string)(this["PredefinedProfile"])); }
            set { this["PredefinedProfile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseUserProfileFile
        {
            get { return ((bool)(this["UseUserProfileFile"])); }
            set { this["UseUserProfileFile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProfileLocation
        {
            get { return ((string)(this["ProfileLocation"])); }
            set { this["ProfileLocation"] = value; }
        }
    }
}
