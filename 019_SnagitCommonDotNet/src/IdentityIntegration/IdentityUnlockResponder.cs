/*
 * Implements the identity UI's unlock operations against licensing: unlocking with a key,
 * activating with an account id and token, activating at startup, refreshing, reporting errors and
 * deactivating. Each operation stores its latest ActivationErrorCode in _errorCode, which
 * LicenseError converts for the identity side. Successful activations refresh user data and may
 * show the registration window, and account activations also show a tracking disclosure if needed.
 * The account controller and identity service are resolved lazily on first use.
 */
using System;
using System.Threading.Tasks;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Trackerbird;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.FeatureSwitch;
using static ObsaDex.DependencyInjection.Dependency;
using Identity.Product.Services.Interfaces;
using Identity.Product.UI;
using Identity.Product.UI.Interfaces;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using SnagitCommonDotNet.Registry;

namespace SnagitCommonDotNet.IdentityIntegration
{
    internal sealed class IdentityUnlockResponder : IUnlocker
    {
        private readonly IIdentityController _identityController;
        private readonly IIdentityModel _model;
        private readonly IAppUtilsController _applicationController;
        private readonly ILicensingWrapperController _licensingController;
        private readonly IFeatureSwitch _featureSwitch;
        private readonly ITrackerbirdController _trackerbirdController;
        private readonly IRedirect _redirect;
        private readonly IParentWindowWrapper _parentWindow;
        private readonly IRegistryConfig _registry;
        private readonly Lazy<IAccountController> _lazyAccountController;
        private readonly Lazy<IIdentityService> _lazyIdentityService;

        /// <summary>
        /// Holds the most recent activation result; codes below LICENSE_NO_ERROR count as failure,
        /// and the constructor seeds it from the current license info.
        /// </summary>
        private ActivationErrorCode _errorCode;

        public IdentityUnlockResponder(IIdentityController identityController, 
                                       IIdentityModel model,
                                       IAppUtilsController applicationController,
                                       ILicensingWrapperController licensingController, 
                                       IFeatureSwitch featureSwitch,
                                       ITrackerbirdController trackerbirdController,
                                       IRedirect redirect,
                                       IParentWindowWrapper parentWindow,
                                       IRegistryConfig registry)
        {
            _identityController = identityController;
            _model = model;
            _applicationController = applicationController;
            _licensingController = licensingController;
            _trackerbirdController = trackerbirdController;
            _redirect = redirect;
            _parentWindow = parentWindow;
            _registry = registry;
            _featureSwitch = featureSwitch;
            // These two services are taken from the container only when first needed.
            _lazyAccountController = new Lazy<IAccountController>(DependencyContainer.Resolve<IAccountController>);
            _lazyIdentityService = new Lazy<IIdentityService>(DependencyContainer.Resolve<IIdentityService>);

            _errorCode = _licensingController.GetLicenseInfo().ErrorCode;
        }

        public bool UnlockThreadSafe(string key, UnlockContext unlockContext)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return false;
            }

            // Whether the context is Unlocker is passed as a flag to both the key unlock and the
            // registration-dialog check.
            _errorCode = _identityController.UnlockWithKey(key, unlockContext == UnlockContext.Unlocker);
            _model.RefreshUserData();

            // Any code below LICENSE_NO_ERROR fails, and a version-too-low key also opens the
            // software key window.
            if (_errorCode < ActivationErrorCode.LICENSE_NO_ERROR)
            {
                if (_errorCode == ActivationErrorCode.LICENSE_VERSION_TOO_LOW)
                {
                    _lazyIdentityService.Value?.ShowWindow(WindowEnum.SoftwareKey);
                }
                return false;
            }
            // On success the key is sent through the identity service, then the registration
            // window opens if the app controller allows it.
            _lazyIdentityService.Value.SendKeyAsync();
            if (_applicationController.AllowRegistrationDialog(unlockContext == UnlockContext.Unlocker))
            {
                _lazyIdentityService.Value.ShowWindow(WindowEnum.Registration);
            }
            return true;
        }

        public bool Activate(string obsadexId, string accessToken)
        {
            // Both values must be non-blank before any licensing call.
            if (string.IsNullOrWhiteSpace(obsadexId) || string.IsNullOrWhiteSpace(accessToken))
            {
                return false;
            }

            // The third argument is false here and true in ActivateOnStartup; otherwise the two
            // paths handle the result the same way.
            _errorCode = _identityController.UnlockWithAccount(obsadexId, accessToken, false);
            _model.RefreshUserData();

            if (_errorCode < ActivationErrorCode.LICENSE_NO_ERROR)
            {
                return false;
            }

            if (_errorCode == ActivationErrorCode.LICENSE_NEEDS_LEASE_REFRESH)
            {
                // Case 119943 : If we get a LEASE_NEEDED code, we want to show the "Please sign-in" window because
                // - If we are in online, we will attempt a full activation silently in the background
                // - If we are in offline, we will invoke the dialog which asks the user to either try again or sign-out
                return true; // So that we don't return a false error code
            }

            if (_applicationController.AllowRegistrationDialog(false))
            {
                _lazyIdentityService.Value.ShowWindow(WindowEnum.Registration);
            }

            // A new disclosure object is built for each activation and decides from the refreshed
            // license info whether to show its dialog.
            TrackingDisclosure t = new TrackingDisclosure(_redirect, _parentWindow, _trackerbirdController, _registry, _lazyAccountController.Value);
            t.ShowDialogIfNeeded(_model.LicenseInfo);

            return true;
        }

        public bool ActivateOnStartup(string obsadexId, string accessToken)
        {
            // Account activation at startup is tried only when licensing reports unregistered and
            // the identity service is signed in; a blank id or token then returns false.
            if (!_licensingController.GetTrialInfo().IsRegistered && _lazyIdentityService.Value.IsSignedIn())
            {
                if (string.IsNullOrWhiteSpace(obsadexId) || string.IsNullOrWhiteSpace(accessToken))
                {
                    return false;
                }

                _errorCode = _identityController.UnlockWithAccount(obsadexId, accessToken, true);
                _model.RefreshUserData();

                if (_errorCode < ActivationErrorCode.LICENSE_NO_ERROR)
                {
                    return false;
                }

                if (_errorCode == ActivationErrorCode.LICENSE_NEEDS_LEASE_REFRESH)
                {
                    // Case 119943 : If we get a LEASE_NEEDED code, we want to show the "Please sign-in" window because
                    // - If we are in online, we will attempt a full activation silently in the background
                    // - If we are in offline, we will invoke the dialog which asks the user to either try again or sign-out
                    return true; // So that we don't return a false error code
                }

                if (_applicationController.AllowRegistrationDialog(false))
                {
                    _lazyIdentityService.Value.ShowWindow(WindowEnum.Registration);
                }

                TrackingDisclosure t = new TrackingDisclosure(_redirect, _parentWindow, _trackerbirdController, _registry, _lazyAccountController.Value);
                t.ShowDialogIfNeeded(_model.LicenseInfo);

                return true;
            }

            // When already registered or signed out, no unlock happens: the error code is reloaded
            // from license info and the call reports success.
            _errorCode = _licensingController.GetLicenseInfo().ErrorCode;
            _model.RefreshUserData();
            return true;
        }

        public Task<bool> RefreshLicenseAsync()
        {
            // Runs the refresh synchronously and wraps the result in a completed task, true only
            // for LICENSE_NO_ERROR; the refresh code is not stored in _errorCode.
            return Task.FromResult(_licensingController.RefreshLicense(false) == ActivationErrorCode.LICENSE_NO_ERROR);
        }

        public LicenseErrorCode LicenseError()
        {
            // Maps the most recently stored code, whichever operation set it.
            return IdentityService.ToIdentityLicenseErrorCode(_errorCode);
        }

        public void DeactivateUser()
        {
            // Stores the return result so that LicenseError reports it; ActivateOffline below does
            // nothing.
            _errorCode = _licensingController.ReturnLicense();
        }
        public void ActivateOffline(string key)
        {
        }
    }
}
