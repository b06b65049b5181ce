using System.Linq;
using System.Resources;

namespace SnagitCommonDotNet.FeatureSwitch
{
    /// <summary>
    /// Reads FeatureSwitchAttribute metadata from SwitchedFeature members, with defaults when
    /// absent.
    /// </summary>
    public static class FeatureSwitchConstants
    {
        /// <summary>
        /// Convenience method to get the feature's name for the feature switch controller.
        /// </summary>
        /// <param name="feature">SwitchedFeature</param>
        /// <returns>name of the SwitchedFeature, default to SwitchedFeature.ToString()</returns>
        public static string GetFeatureName(this SwitchedFeature feature)
        {
            // Without an attribute or Name the enum member name is used, so renaming a member
            // changes its stored key.
            return GetFeatureAttribute(feature)?.Name ?? feature.ToString();
        }

        /// <summary>
        /// Convenience method to get whether the application respond to a change in the feature state requring restart.
        /// </summary>
        /// <param name="feature">SwitchedFeature</param>
        /// <returns>whether the feature requires restart</returns>
        public static bool GetRestartRequired(this SwitchedFeature feature)
        {
            return GetFeatureAttribute(feature)?.RestartRequired ?? false;
        }

        /// <summary>
        /// Convenience method to get help text describing feature's user visible function.
        /// </summary>
        /// <param name="feature">SwitchedFeature</param>
        /// <returns>help text name of the SwitchedFeature, default to null</returns>
        public static string GetHelpText(this SwitchedFeature feature)
        {
            return GetFeatureAttribute(feature)?.HelpText;
        }

        /// <summary>
        /// Convenience method to get the resource name for the public name for the feature.
        /// </summary>
        /// <param name="feature">SwitchedFeature</param>
        /// <returns>public name string from resource for the SwitchedFeature, default to null</returns>
        public static string GetPublicName(this SwitchedFeature feature)
        {
            string key = GetFeatureAttribute(feature)?.PublicNameKey;
            if (key != null)
            {
                // Returns null when the key has no resource entry.
                return SnagitCommonDotNetRes.Resources.ResourceManager?.GetString(key);
            }
            return null;
        }

        /// <summary>
        /// Convenience method to get the resource name for the public description for the feature.
        /// </summary>
        /// <param name="feature">SwitchedFeature</param>
        /// <returns>public description string from resource for the SwitchedFeature, default to null</returns>
        public static string GetPublicDescription(this SwitchedFeature feature)
        {
            string key = GetFeatureAttribute(feature)?.PublicDescriptionKey;
            if (key != null)
            {
                return SnagitCommonDotNetRes.Resources.ResourceManager?.GetString(key);
            }
            return null;
        }

        /// <summary>
        /// Convenience method to get the public long description for the feature.
        /// </summary>
        /// <param name="feature">SwitchedFeature</param>
        /// <returns>public long description string for the SwitchedFeature, default to null</returns>
        public static string GetPublicLongDescription(this SwitchedFeature feature)
        {
            string key = GetFeatureAttribute(feature)?.PublicLongDescriptionKey;
            if (key != null)
            {
                return SnagitCommonDotNetRes.Resources.ResourceManager?.GetString(key);
            }
            return null;
        }

        private static FeatureSwitchAttribute GetFeatureAttribute(SwitchedFeature feature)
        {
            // Values not matching a declared member, such as combined or undefined values, find no
            // field and give null.
            var fieldInfos = feature.GetType().GetField(feature.ToString())?.GetCustomAttributes(typeof(FeatureSwitchAttribute), false) as FeatureSwitchAttribute[];
            // Only exactly one attribute counts; none or several are treated as no metadata.
            if (fieldInfos != null && fieldInfos.Length == 1)
            {
                return fieldInfos[0];
            }

            return null;
        }
    }
}
