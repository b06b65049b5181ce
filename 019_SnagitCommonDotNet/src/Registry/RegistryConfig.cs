/*
 * Static entry point that forwards bool, int and string reads and writes and key checks to the
 * IRegistryConfig registered in the dependency container.
 */
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Registry
{
    public static class RegistryConfig
    {
        private static IRegistryConfig _config;
    
        /// <summary>
        /// Resolved on first use and then cached, so a registration replaced afterwards is not
        /// picked up.
        /// </summary>
        private static IRegistryConfig Config => _config ?? (_config = DependencyContainer.Resolve<IRegistryConfig>());

        public static bool GetValue(BoolItem item)
        {
            return Config.GetValue(item);
        }

        public static int GetValue(IntItem item)
        {
            return Config.GetValue(item);
        }

        public static string GetValue(StringItem item)
        {
            return Config.GetValue(item);
        }

        public static void SetValue(BoolItem item, bool value)
        {
            Config.SetValue(item, value);
        }

        public static void SetValue(IntItem item, int value)
        {
            Config.SetValue(item, value);
        }

        public static void SetValue(StringItem item, string value)
        {
            Config.SetValue(item, value);
        }

        public static bool KeyExists(RegistryKeyPath keyPath, RegistryKeyRoot keyRoot)
        {
            return Config.KeyExists(keyPath, keyRoot);
        }

        // Misc
        public static int PREF_HIDEONCAPTURE = 0b00100000; // 0x0020
    }
}
