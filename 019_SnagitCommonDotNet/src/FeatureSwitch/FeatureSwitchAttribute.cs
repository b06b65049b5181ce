/*
 * Attribute placed on switched-feature members, carrying a controller name, a restart flag, help
 * text and resource keys for the public name and descriptions.
 */
using System;

namespace SnagitCommonDotNet.FeatureSwitch
{
    public class FeatureSwitchAttribute : Attribute
    {
        public string Name { get; set; }
        public bool RestartRequired { get; set; }
        public string HelpText { get; set; }
        public string PublicNameKey { get; set; }
        public string PublicDescriptionKey { get; set; }
        public string PublicLongDescriptionKey { get; set; }
    }
}
