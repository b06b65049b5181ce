/*
 * Holds what the identity windows bind to and fills the profile's licence and trial fields from
 * the licensing controller. Populate creates the product data and an empty profile only when they
 * are still null, so a repeat call keeps the existing objects, and then refreshes. RefreshUserData
 * replaces LicenseInfo on every call. It then copies the trial fields into UserData, but stops
 * right after LicenseInfo when there is no profile or no trial info.
 */
using System.Globalization;
using Identity.Product.Services.Model;
using SnagitCommonDotNet.Licensing;

namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// What the identity windows show: the product, the user's profile and the licence. Populate
    /// builds it once; RefreshUserData copies the licence engine's current licence and trial state
    /// into the profile, so every decision still comes from the engine.
    /// </summary>
    public class IdentityModel : IIdentityModel
    {
        private readonly ILicensingWrapperController _licensingController;

        public IdentityModel(ILicensingWrapperController licensingController)
        {
            _licensingController = licensingController;
        }

        public ProductData ProductData { get; set; }
        public UserProfile UserData { get; set; }
        public SnagitLicenseInfo LicenseInfo { get; set; }
        public SignInType ActiveSignInType { get; set; }
        public bool SignInRefused { get; set; }
        public bool SnagitIsClosing { get; set; }

        public void Populate()
        {
            if (ProductData == null)
            {
                ProductData = new ProductData
                {
                    Name = SnagitVersionConstants.ProductName,
                    Version = SnagitVersionConstants.CurrVersion,
                    LanguageCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
                    Credentials = new OAuth2Credentials()
                };
            }

            if (UserData == null)
            {
                UserData = new UserProfile();
            }

            RefreshUserData();
        }

        public void RefreshUserData()
        {
            // Assigned before the early return below, so LicenseInfo follows the controller even
            // when the profile is left alone, and becomes null when the controller is null.
            LicenseInfo = _licensingController?.GetLicenseInfo();
            SnagitTrialInfo trialInfo = _licensingController?.GetTrialInfo();
            if (UserData == null || trialInfo == null)
            {
                return;
            }

            UserData.IsRegistered = trialInfo.IsRegistered;
            UserData.TrialIsStarted = trialInfo.IsTrialStarted;
            UserData.TrialLength = trialInfo.EvaluationDaysInTrial;
            // An expired trial reports zero days left, whatever DaysToExpiration still holds.
            UserData.TrialDaysLeft = trialInfo.IsExpired ? 0 : trialInfo.DaysToExpiration;
            UserData.TrialExtensionDays = trialInfo.ExtensionDaysCount;
            // With no licence info the profile keeps whatever licence error it had before; only a
            // present LicenseInfo overwrites it.
            if (LicenseInfo != null)
            {
                UserData.LicenseError = IdentityService.ToIdentityLicenseErrorCode(LicenseInfo.ErrorCode);
            }
        }
    }
}
