using System.Collections.Generic;

namespace SnagitBA
{
    /// <summary>
    /// Values shared with the bundle: the ids of the product's MSI packages in its chain (as named in
    /// BootstrapperApplicationData.xml) and the on and off values of the TSC_FEATURE_* variables.
    /// </summary>
    public static class Constants
    {
        public static readonly IReadOnlyList<string> SnagitInstallerPackageId = new[] { "ProductMsi" };

        public const string TSC_FEATURE_ON = "1";
        public const string TSC_FEATURE_OFF = "0";
    }
}
