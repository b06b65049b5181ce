/*
 * Strings read by name from WPFCommonControls.resx (English).
 */
namespace CommonManagedRes {
    using System.Globalization;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class WPFCommonControls {
        private static ResourceManager resourceMan;

        internal WPFCommonControls() {
        }

        public static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CommonManagedRes.WPFCommonControls", typeof(WPFCommonControls).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string ExpiresOn => ResourceManager.GetString("ExpiresOn", Culture);
        public static string MaintenanceId => ResourceManager.GetString("MaintenanceId", Culture);
        public static string ProductMaintenanceSubscriber => ResourceManager.GetString("ProductMaintenanceSubscriber", Culture);
        public static string ProductMaintenanceSubscriptionExpired => ResourceManager.GetString("ProductMaintenanceSubscriptionExpired", Culture);
        public static string SubscriptionExpiredOn => ResourceManager.GetString("SubscriptionExpiredOn", Culture);
        public static string SubscriptionRenewalOn => ResourceManager.GetString("SubscriptionRenewalOn", Culture);
    }
}
