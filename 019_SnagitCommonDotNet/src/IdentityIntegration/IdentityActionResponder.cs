using Identity.Product.UI.Impl;
using Identity.Product.UI.Interfaces;
using SnagitCommonDotNet.About;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Trackerbird;
using SnagitCommonDotNet.Updater;
using SnagitCommonDotNet.UI.Constants;
using SnagitCommonDotNet.Utilities;
using System;
using System.Collections.Generic;
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.IdentityIntegration
{
    /// <summary>
    /// Receive commands from the Identity library UI and launches libraries
    /// </summary>
    public sealed class IdentityActionResponder : IUserAction
    {
        /// <summary>
        /// Services are resolved lazily from the container on first use, so constructing this class
        /// needs no registrations. A missing registration only fails when its action is invoked.
        /// </summary>
        private Lazy<IRedirect> _lazyRedirect;
        private Lazy<ILicensingWrapperController> _lazyLicensingController;
        private Lazy<IUpdaterViewModel> _lazyUpdater;
        private Lazy<ITrackerbirdController> _lazyTrackerbirdController;
        private Lazy<Identity.Product.Services.Interfaces.IAccountController> _lazyAccountController;
        private Lazy<IIdentityService> _lazyIdentityService;
        private Lazy<IParentWindowWrapper> _lazyParentWindowWrapper;
        private Lazy<AboutDialogViewModel> _lazyAboutDialogVm;

        public IdentityActionResponder()
        {
            _lazyRedirect = new Lazy<IRedirect>(DependencyContainer.Resolve<IRedirect>);
            _lazyLicensingController = new Lazy<ILicensingWrapperController>(DependencyContainer.Resolve<ILicensingWrapperController>);
            _lazyUpdater = new Lazy<IUpdaterViewModel>(DependencyContainer.Resolve<IUpdaterViewModel>);
            _lazyTrackerbirdController = new Lazy<ITrackerbirdController>(DependencyContainer.Resolve<ITrackerbirdController>);
            _lazyAccountController = new Lazy<Identity.Product.Services.Interfaces.IAccountController>(DependencyContainer.Resolve<Identity.Product.Services.Interfaces.IAccountController>);
            _lazyIdentityService = new Lazy<IIdentityService>(DependencyContainer.Resolve<IIdentityService>);
            _lazyParentWindowWrapper = new Lazy<IParentWindowWrapper>(DependencyContainer.Resolve<IParentWindowWrapper>);
            _lazyAboutDialogVm = new Lazy<AboutDialogViewModel>(DependencyContainer.Resolve<AboutDialogViewModel>);
        }

        /// <summary>
        /// Track Conversion Events
        /// 15(+15 when trial is extended) - TrialDaysRemaining = [days_into_trial]
        /// </summary>
        private void TrackConversionEventWithDaysIntoTrial(TrackerEvent trackerEvent)
        {
            // days_into_trial = 15 - TrialDaysRemaining, plus 15 when the trial was extended. For
            // example, 10 days remaining on an extended trial gives 15 - 10 + 15 = 20. The account
            // controller is dereferenced without null checks, so a null resolution throws before
            // tracking.
            var daysIntoTrial = new TrackerNameValue { name = "days_into_trial", value = (15 - this._lazyAccountController.Value.TrialDaysRemaining + (this._lazyAccountController.Value.TrialExtended ? 15 : 0)).ToString() };
            List<TrackerNameValue> nameValueList = new List<TrackerNameValue> { daysIntoTrial };
            this._lazyTrackerbirdController?.Value?.TrackEventUnderGroupWithCustomValues(TrackerGroup.Conversion, trackerEvent, nameValueList);
        }

        /// <summary>
        /// Initial a purchase of the application
        /// </summary>
        public void Purchase()
        {
            // The conversion event is recorded before Buy, so it is logged even if the purchase
            // flow fails.
            TrackConversionEventWithDaysIntoTrial(TrackerEvent.TrialDialog_BuyNow);

            _lazyLicensingController.Value.Buy();
        }

        public void ShowMyAccount()
        {
            _lazyRedirect.Value.LaunchRedirect(Redirects.IdentityMyAccount);
        }

        public void LearnWhereToFindYourSoftwareKey()
        {
            _lazyRedirect.Value.LaunchRedirect(RedirectConstants.LearnWhereToFindYourSoftwareKeyTarget);
        }

        /// <summary>
        /// Take the user to a page where they can find the links for our free tutorials
        /// </summary>
        public void Tutorial()
        {
            TrackConversionEventWithDaysIntoTrial(TrackerEvent.TrialDialog_FreeTutorials);
            // This is the only redirect here that null-conditions the redirect service. Every
            // other redirect method throws if the service resolves to null.
            _lazyRedirect?.Value?.LaunchRedirect(RedirectConstants.GetMoreOutOfYourTrialTutorialTarget);
        }

        /// <summary>
        /// Take the user to a page where they can renew their subscription
        /// </summary>
        public void RenewSubscription()
        {
            _lazyRedirect.Value.LaunchRedirect(RedirectConstants.RenewSubscriptionTarget);
        }

        /// <summary>
        /// Take the user to a page where they can find the links on how to solve "license key" troubles.
        /// </summary>
        public void HavingTrouble()
        {
            _lazyRedirect.Value.LaunchRedirect(RedirectConstants.TscLicenseKeyHelpTarget);
        }

        /// <summary>
        /// Take the user to our support site to find account help.
        /// </summary>
        public void AccountHelp()
        {
            _lazyRedirect.Value.LaunchRedirect(Redirects.ProdSupport);
        }

        /// <summary>
        /// Take the user to our update center for new updates
        /// </summary>
        public void CheckForUpdates()
        {
            // The returned task is not awaited, so errors from the update check do not reach the
            // caller.
            _lazyUpdater.Value.MenuCheckForUpdatesAsync();
        }

        /// <summary>
        /// User chose to Continue Snagit Trial by clicking Continue Trial on trial splash screen
        /// </summary>
        public void TrialDialogContinueTrialChosen()
        {
            TrackConversionEventWithDaysIntoTrial(TrackerEvent.TrialDialog_Continue);
        }

        /// <summary>
        /// Track when user clicks enter license key on trial splash screen
        /// </summary>
        public void TrialDialogEnterKeyChosen()
        {
            TrackConversionEventWithDaysIntoTrial(TrackerEvent.TrialDialog_EnterKey);
        }


        /// <summary>
        /// Update the Identity LicenseInfo when the User Action window is displayed
        /// </summary>
        /// <returns>Updated License Information</returns>
        public SimpleLicenseInfo UpdateLicenseInfo()
        {
            var liLicenseInfo = _lazyLicensingController.Value.GetLicenseInfo();
            DateTime expDate = DateTime.MinValue;

            LicenseTypeInterop LicenseType = liLicenseInfo.LicenseType;

            // An expired subscription is reported to Identity as a trial. Its expiration date then
            // comes from the trial info below, not from the licence.
            if (liLicenseInfo.ErrorCode == ActivationErrorCode.LICENSE_SUBSCRIPTION_EXPIRED)
            {
                LicenseType = LicenseTypeInterop.Trial; // Treat expired subscription as trial among Identity's perspectives. For detail: R4S-54845
            }
            else
            {
                // A failed parse leaves expDate at DateTime.MinValue.
                DateTime.TryParse(liLicenseInfo.ExpirationDate, out expDate);
            }
            
            // Any licence type not matched below, including unknown values, is reported as
            // Perpetual.
            Identity.Product.UI.Impl.LicenseType type = Identity.Product.UI.Impl.LicenseType.Perpetual;

            if (LicenseType == LicenseTypeInterop.Trial)
            {
                type = Identity.Product.UI.Impl.LicenseType.Trial;
                var trailInfo = _lazyLicensingController.Value.GetTrialInfo();
                // The trial expiry is today plus DaysToExpiration. For example, 5 days gives today
                // + 5, which overrides any date parsed above.
                expDate = DateTime.Today.AddDays(trailInfo.DaysToExpiration);
            }
            else if (LicenseType == LicenseTypeInterop.Subscription)
            {
                type = Identity.Product.UI.Impl.LicenseType.Subscription;
            }
            else if (LicenseType == LicenseTypeInterop.FREE)
            {
                type = Identity.Product.UI.Impl.LicenseType.Free;
            }

            return new SimpleLicenseInfo()
            {
                LicenseType = type,
                IsBusinessLicense = liLicenseInfo.IsBusinessLicense,
                HasMaintenance = !string.IsNullOrEmpty(liLicenseInfo.MaintID),
                ExpirationDate = expDate,
                SubscriptionWebViewUrl = liLicenseInfo.SubscriptionWebViewUrl,
            };
        }

        public void ShowLicenseDetails()
        {
            _lazyAboutDialogVm.Value.ShowAboutDialog(_lazyParentWindowWrapper.Value.Handle);
        }

        public void LeaseExpiredHavingTrouble()
        {
            _lazyRedirect.Value.LaunchRedirect(RedirectConstants.LeaseExpiredHelpTarget);
        }

        public void AskMeLater()
        {
            _lazyIdentityService.Value.CloseIdentityWindow();
        }

        public void LaunchTarget(string redirectTarget)
        {
            _lazyRedirect.Value.LaunchRedirect(redirectTarget);
        }

        public void SubscriptionExpiredLearnMore()
        {
            _lazyRedirect.Value.LaunchRedirect(Redirects.ExpiredLibraryAccess);
        }
    }
}
