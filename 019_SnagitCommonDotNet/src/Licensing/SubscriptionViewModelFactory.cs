/*
 * Builds a MaintenanceSubscriptionViewModel for a license from the license info together with the
 * signed-in state and user profile read from the identity services. The expiry string is parsed
 * once. It is used both for the ExpirationDate property and for the status lines.
 * BuildLicenseSubscriptionInfo chooses those lines from the license type, the auto-renewal flag,
 * and whether the current local time is past expiry. The finished view model is returned typed as
 * object.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;

using ObsaDex.DependencyInjection;

using Resources = CommonManagedRes;

using SnagitCommonDotNet.IdentityIntegration;

namespace SnagitCommonDotNet.Licensing
{
    public class SubscriptionViewModelFactory : ISubscriptionViewModelFactory
    {
        public object MakeViewModel(SnagitLicenseInfo licenseInfo)
        {
            bool signedIn = (Dependency.DependencyContainer?.Resolve<IIdentityService>()).IsSignedIn();

            IIdentityModel identityModel = Dependency.DependencyContainer?.Resolve<IIdentityModel>();

            // A null or whitespace URL means no avatar. Otherwise a BitmapImage is created from
            // this URL, and the Uri constructor here accepts only an absolute address.
            string userProfilePicUrl = identityModel.UserData?.User?.ProfilePictureUrl;

            // Each name part falls back to an empty string. With no profile the result is a single
            // space, and a missing last name leaves a trailing space.
            var fullName = (identityModel.UserData?.User?.FirstName ?? string.Empty) + " " +
                           (identityModel.UserData?.User?.LastName ?? string.Empty);

            string userEmail = identityModel.UserData?.User?.EmailAddress ?? string.Empty;

            // The parse result is not checked. An empty or unreadable date leaves expirationDate
            // at DateTime.MinValue, which the status logic treats as already past.
            // AdjustToUniversal converts a date that carries a zone or offset to UTC.
            DateTime.TryParse(licenseInfo.ExpirationDate, CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal, out DateTime expirationDate);

            return new MaintenanceSubscriptionViewModel
            {
                MaintenanceIdentifier = licenseInfo.MaintID,
                ExpirationDate = expirationDate,
                MaintenanceInfoUrl = licenseInfo.SubscriptionWebViewUrl,
                MaintenanceIsAutoRenewing = licenseInfo.SubscriptionIsAutoRenewing,
                UserFullName = fullName,
                UserEmail = userEmail,
                UserAvatar = string.IsNullOrWhiteSpace(userProfilePicUrl)? null: new System.Windows.Media.Imaging.BitmapImage( new Uri(userProfilePicUrl) ),
                LicenseMaintenanceInfo = BuildLicenseSubscriptionInfo(licenseInfo, expirationDate),
                SignedIn = signedIn
            };
        }

        private ObservableCollection<string> BuildLicenseSubscriptionInfo(SnagitLicenseInfo licenseInfo, DateTime expirationDate)
        {
            var licenseMaintenanceInfo = new ObservableCollection<string>();

            // Non-subscribers get an empty collection, so no status lines are shown.
            if (IsSubscriber(licenseInfo))
            {
                if (licenseInfo.LicenseType == LicenseTypeInterop.PerpetualMaintenanceSubscriber)
                {
                    // An auto-renewing maintenance license shows the subscriber line and the
                    // renewal date, even if that date has passed. Otherwise expiry is compared
                    // with DateTime.Now to choose between the expired and active wording.
                    if (licenseInfo.SubscriptionIsAutoRenewing)
                    {
                        // The product name fills the placeholder in the localized format strings.
                        licenseMaintenanceInfo.Add(string.Format(Resources.WPFCommonControls.ProductMaintenanceSubscriber, "Snagit"));
                        licenseMaintenanceInfo.Add(string.Format(Resources.WPFCommonControls.SubscriptionRenewalOn,
                            expirationDate.ToShortDateString()));
                    }
                    else if (DateTime.Now > expirationDate)
                    {
                        licenseMaintenanceInfo.Add(
                            string.Format(Resources.WPFCommonControls.ProductMaintenanceSubscriptionExpired, "Snagit"));
                        licenseMaintenanceInfo.Add(
                            string.Format(Resources.WPFCommonControls.SubscriptionExpiredOn, expirationDate.ToShortDateString()));
                    }
                    else
                    {
                        licenseMaintenanceInfo.Add(string.Format(Resources.WPFCommonControls.ProductMaintenanceSubscriber, "Snagit"));
                        licenseMaintenanceInfo.Add(string.Format(Resources.WPFCommonControls.ExpiresOn,
                            expirationDate.ToShortDateString()));
                    }

                    // The maintenance ID line is added in all three perpetual maintenance cases,
                    // always as the last of three lines.
                    licenseMaintenanceInfo.Add(string.Format(Resources.WPFCommonControls.MaintenanceId,
                        licenseInfo.MaintID));
                }
                else if (licenseInfo.LicenseType == LicenseTypeInterop.Subscription)
                {
                    if (DateTime.Now > expirationDate)
                    {
                        // The subscription status lines are fixed text rather than localized
                        // resource strings.
                        licenseMaintenanceInfo.Add("Expired Subscription License");
                    }
                    else
                    {
                        licenseMaintenanceInfo.Add("Active Subscription License");
                    }
                }
            }

            return licenseMaintenanceInfo;
        }

        private bool IsSubscriber(SnagitLicenseInfo licenseInfo)
        {
            // IsNullOrEmpty is used here, so a whitespace-only maintenance ID still counts as a
            // subscriber. A subscription license counts whatever its ID. For example, a perpetual
            // maintenance license with an empty ID returns false and gets no status lines.
            if (!string.IsNullOrEmpty(licenseInfo.MaintID) &&
                licenseInfo.LicenseType == LicenseTypeInterop.PerpetualMaintenanceSubscriber)
            {
                return true;
            }

            return licenseInfo.LicenseType == LicenseTypeInterop.Subscription;
        }
    }
}
