/*
 * Responds to trial actions from the identity UI: extending, resetting, finishing the welcome flow
 * and continuing limited access. The licensing controller is resolved lazily from the dependency
 * container on first use, and successful changes refresh the identity model's user data.
 * ContinueLimitedAccess does nothing.
 */
using System;
using SnagitCommonDotNet.Licensing;
using static ObsaDex.DependencyInjection.Dependency;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using Identity.Product.Services.Model;
using Identity.Product.UI.Interfaces;

namespace SnagitCommonDotNet.IdentityIntegration
{
    public class IdentityTrialResponder : ITrialManager
    {
        private readonly IIdentityModel _model;
        private readonly IIdentitySignInContext _identitySignInContext;
        private readonly IMessageBoxFactory _messageBoxFactory;
        private Lazy<ILicensingWrapperController> _lazyLicensingController;

        public IdentityTrialResponder(IIdentityModel model, IIdentitySignInContext identitySignInContext, IMessageBoxFactory messageBoxFactory)
        {
            _model = model;
            _identitySignInContext = identitySignInContext;
            // Resolution is deferred until the first call, so the container does not need the
            // licensing controller when this object is built.
            _lazyLicensingController = new Lazy<ILicensingWrapperController>(() => DependencyContainer.Resolve<ILicensingWrapperController>());
            _messageBoxFactory = messageBoxFactory;
        }

        public bool ExtendTrial()
        {
            // An expired subscription with no subscription-expired trial started takes a separate
            // extension path and reports success without touching TrialExtended.
            if (_model?.LicenseInfo?.ErrorCode == ActivationErrorCode.LICENSE_SUBSCRIPTION_EXPIRED &&
                !_lazyLicensingController.Value.GetSubscriptionExpiredTrialStarted())
            {
                _lazyLicensingController.Value.ExtendTrialSubscriptionExpired();
                _model.RefreshUserData();
                return true;
            }

            if(!_lazyLicensingController.Value.ExtendTrial())
            {
                return false;
            }

            if (_model.UserData == null)
            {
                return false;
            }

            // Marks the extension for announcement and sets days left to the extension length.
            // False is returned instead when licensing refuses or UserData is null.
            _model.UserData.TrialExtended = TrialExtendedEnum.YesNeedsAnnouncement;
            _model.UserData.TrialDaysLeft = _model.UserData.TrialExtensionDays;
            return true;
        }

        public bool TrialReset()
        {
            var trialInfo = _lazyLicensingController.Value.GetTrialInfo();
            if(trialInfo == null)
            {
                return false;
            }

            // A reset needs all four conditions: not registered, expired, already extended and not
            // yet reset. Any other state shows the reset-failure message and returns false.
            if (!trialInfo.IsRegistered && trialInfo.IsExpired && _lazyLicensingController.Value.HasTrialBeenExtended() && !_lazyLicensingController.Value.HasTrialBeenReset())
            {
                _lazyLicensingController.Value.ResetTrial();
                _model.RefreshUserData();
                return true;
            }

            _messageBoxFactory.ShowMessageBox(MessageBoxType.LicenseTrialResetFailure);
            return false;
        }

        public void OnTrialWelcomeComplete()
        {
            // If sign-in was refused, the onboarding windows are skipped.
            if (_model.SignInRefused)
            {
                return;
            }

            bool IsRegistered()
            {
                return _lazyLicensingController.Value.GetTrialInfo()?.IsRegistered ?? false;
            }

            var isRegistered = IsRegistered() ;
            _identitySignInContext.ShowOnboardingWindowsIfNeeded(isRegistered);
        }

        public void ContinueLimitedAccess()
        {
        }
    }
}
