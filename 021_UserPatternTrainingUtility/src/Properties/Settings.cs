/*
 * Handles the settings class's SettingsSaving event. Mono's settings provider writes a setting that
 * still holds its default value (never set in this run) as an empty value, which the next start
 * would read in place of the default (an empty predefined profile fails to load). Setting each
 * value to itself before the save makes the provider write the value itself.
 */
namespace UserPatternTrainingUtility.Properties
{
    using System.Configuration;

    internal sealed partial class Settings
    {
        public Settings()
        {
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsProperty property in Properties)
                {
                    this[property.Name] = this[property.Name];
                }
            };
        }
    }
}
