/*
 * Strings read by name from IdentityProductSDK.resx (English).
 */
namespace CommonManagedRes {
    using System.Globalization;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class IdentityProductSDK {
        private static ResourceManager resourceMan;

        internal IdentityProductSDK() {
        }

        public static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CommonManagedRes.IdentityProductSDK", typeof(IdentityProductSDK).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string BuyNowButton => ResourceManager.GetString("BuyNowButton", Culture);
        public static string CheckingForLicenseLabel => ResourceManager.GetString("CheckingForLicenseLabel", Culture);
        public static string CheckingForLicenseText => ResourceManager.GetString("CheckingForLicenseText", Culture);
        public static string EnterSoftwareKeyLabel_SaaS => ResourceManager.GetString("EnterSoftwareKeyLabel_SaaS", Culture);
        public static string GetStartedTrialLabel => ResourceManager.GetString("GetStartedTrialLabel", Culture);
        public static string LearnWhereFindKeyLabel => ResourceManager.GetString("LearnWhereFindKeyLabel", Culture);
        public static string LeaseExpiredBody => ResourceManager.GetString("LeaseExpiredBody", Culture);
        public static string LeaseExpiredLabel => ResourceManager.GetString("LeaseExpiredLabel", Culture);
        public static string LicenseNotFoundLabel => ResourceManager.GetString("LicenseNotFoundLabel", Culture);
        public static string OfflineActivationKeyInputBody => ResourceManager.GetString("OfflineActivationKeyInputBody", Culture);
        public static string OfflineActivationKeyInputLabel => ResourceManager.GetString("OfflineActivationKeyInputLabel", Culture);
        public static string PurchaseNowLabel => ResourceManager.GetString("PurchaseNowLabel", Culture);
        public static string RegistrationContentData_Body => ResourceManager.GetString("RegistrationContentData_Body", Culture);
        public static string RegistrationContentData_Headline => ResourceManager.GetString("RegistrationContentData_Headline", Culture);
        public static string Sign_In_Welcome_Headline => ResourceManager.GetString("Sign_In_Welcome_Headline", Culture);
        public static string StartFreeTrialButtonText => ResourceManager.GetString("StartFreeTrialButtonText", Culture);
        public static string StartTrialButtonText => ResourceManager.GetString("StartTrialButtonText", Culture);
        public static string SubscriptionExpiredBody => ResourceManager.GetString("SubscriptionExpiredBody", Culture);
        public static string SubscriptionExpiredLabel => ResourceManager.GetString("SubscriptionExpiredLabel", Culture);
        public static string SubscriptionExpiredPassiveBody => ResourceManager.GetString("SubscriptionExpiredPassiveBody", Culture);
        public static string SubscriptionHardExpiredExtendText => ResourceManager.GetString("SubscriptionHardExpiredExtendText", Culture);
        public static string ToGetMoreOutTrialLabel => ResourceManager.GetString("ToGetMoreOutTrialLabel", Culture);
        public static string TokenIssuerUnreachableBody => ResourceManager.GetString("TokenIssuerUnreachableBody", Culture);
        public static string TokenIssuerUnreachableHeader => ResourceManager.GetString("TokenIssuerUnreachableHeader", Culture);
        public static string TrialExpiredLabel => ResourceManager.GetString("TrialExpiredLabel", Culture);
        public static string TryAgainOrGoBackLabel => ResourceManager.GetString("TryAgainOrGoBackLabel", Culture);
        public static string UseInTrialButton => ResourceManager.GetString("UseInTrialButton", Culture);
        public static string WeCouldNotFindLicenseLabel => ResourceManager.GetString("WeCouldNotFindLicenseLabel", Culture);
        public static string WelcomeContentData_Body => ResourceManager.GetString("WelcomeContentData_Body", Culture);
        public static string WelcomeContentData_Headline => ResourceManager.GetString("WelcomeContentData_Headline", Culture);
        public static string YourTrialExpiresDaysLabel => ResourceManager.GetString("YourTrialExpiresDaysLabel", Culture);
    }
}
