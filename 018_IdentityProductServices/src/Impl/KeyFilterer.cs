using System.Collections.Generic;
using System.Linq;
using Identity.Product.Services.Model;

namespace Identity.Product.Services.Impl
{
    /// <summary>
    /// Sorts the keys found in the account: a key unlocks this product only when it is genuine,
    /// not an evaluation key, and made for this major version or a later one.
    /// </summary>
    internal static class KeyFilterer
    {
        /// <summary>
        /// Version of the running product; set when the key conveyor is made for it.
        /// </summary>
        public static string ProductVersion { get; set; }

        public static IReadOnlyCollection<License> ValidKeysForVersion(List<License> keys)
        {
            return (keys ?? new List<License>()).Where(k => IsGenuine(k) && Helpers.MajorVersionGtEq(k.ProductVersion, ProductVersion)).ToList();
        }

        /// <summary>
        /// The genuine key of the highest older version, or null when there is none.
        /// </summary>
        public static License InvalidKeyWithHighestVersion(List<License> keys)
        {
            return (keys ?? new List<License>())
                .Where(k => IsGenuine(k) && !Helpers.MajorVersionGtEq(k.ProductVersion, ProductVersion))
                .Aggregate((License)null, (best, k) => best == null || Helpers.VersionCompare(k.ProductVersion, best.ProductVersion, (x, y) => x > y) ? k : best);
        }

        private static bool IsGenuine(License key)
        {
            return !string.IsNullOrEmpty(key?.Key) && !key.IsCounterfeitKey && key.KeyType != KeyType.Evaluation;
        }
    }
}
