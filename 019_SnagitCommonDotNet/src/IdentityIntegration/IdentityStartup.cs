/*
 * Decides at startup whether the application may proceed, running a licensing and sign-in sequence
 * and returning false when it should stop. Run initializes the identity service and reads trial
 * info, then branches: passive licensing settles early, a disabled license is returned and its
 * files deleted, and a qualifying unregistered trial shows the welcome window. Otherwise it syncs
 * sign-in with another running process, refreshes sign-in, hands user credentials to licensing,
 * activates through the unlocker, and finally chooses which trial, reminder or startup windows to
 * show. Several checks read model data that earlier RefreshUserData calls updated, so the order of
 * steps matters.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Identity.Product.UI;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.Logging;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Trackerbird;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using SnagitCommonDotNetRes;
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.IdentityIntegration
{
    public class IdentityStartup : IIdentityStartup
    {
        private readonly IIdentityService _identityService;
        private readonly IIdentityModel _model;
        private readonly IIdentityController _identityController;
        private readonly IIdentitySignInContext _identitySignInContext;
        private readonly IDotNetAppUtils _application;
        private readonly IAppUtilsController _appController;
        private readonly ISharedAppConfigController _sharedAppController;
        private readonly ILicensingWrapperController _licensingController;
        private readonly IIPCNotifyController _ipcNotifyController;
        private readonly IRedirect _redirect;
        private readonly IMessageBoxFactory _messageBoxFactory;
        private readonly Identity.Product.UI.Interfaces.IUnlocker _identityUnlocker;

        public IdentityStartup(IIdentityService identityService,
            IIdentityModel model,
            IIdentityController identityController,
            IIdentitySignInContext identitySignInContext,
            IDotNetAppUtils application,
            IAppUtilsController appController,
            ISharedAppConfigController sharedAppController,
            ILicensingWrapperController licensingController,
            IIPCNotifyController ipcNotifyController,
            IMessageBoxFactory messageBoxFactory,
            Identity.Product.UI.Interfaces.IUnlocker identityUnlocker,
            IRedirect redirect)
        {
            _identityService = identityService;
            _model = model;
            _identityController = identityController;
            _identitySignInContext = identitySignInContext;
            _application = application;
            _appController = appController;
            _sharedAppController = sharedAppController;
            _licensingController = licensingController;
            _ipcNotifyController = ipcNotifyController;
            _messageBoxFactory = messageBoxFactory;
            _identityUnlocker = identityUnlocker;
            _redirect = redirect;
        }

        public bool Run()
        {
            // Loads the user profile before checking IsSignedIn. Because of && short-circuiting at
            // its call site, it runs only when another process of the matching type is running.
            bool OtherProcessSignedIn()
            {
                _identityService.LoadUserProfile();
                return _identityService.IsSignedIn();
            }

            _identityService.Initialize();

            var trialInfo = _licensingController.GetTrialInfo();
            // Without trial info none of the later checks can be made, so startup stops.
            if (trialInfo == null)
            {
                return false;
            }

            var userRegistered = trialInfo.IsRegistered;

            // Either we are in expired state
            // or we have to consume another capture. In both cases we want to allow activation.
            var doneWithTrial = _sharedAppController.CaptureCount() > 0 || _model?.LicenseInfo?.ErrorCode == ActivationErrorCode.LICENSE_LEASE_EXPIRED || _model?.LicenseInfo?.ErrorCode == ActivationErrorCode.LICENSE_SUBSCRIPTION_EXPIRED;

            // The welcome path needs all three false: not registered, HasAccount false, and no
            // capture count or expired lease or subscription. Example: registered false,
            // HasAccount false, CaptureCount 0 and no error code give true.
            var noAccount = _model.UserData.HasAccount;
            var showRegistrationWindow = !userRegistered && !noAccount && !doneWithTrial;

            // Passive licensing ends Run here. An expired subscription shows the startup window
            // unless the app is hidden, and returns whether it is hidden; otherwise registration
            // alone decides, with an invalid-license message before returning false.
            if (_licensingController.UsePassiveLicensing())
            {
                if (_licensingController.GetLicenseInfo()?.ErrorCode == ActivationErrorCode.LICENSE_SUBSCRIPTION_EXPIRED)
                {
                    if (!_appController.IsHidden())
                    {
                        _identityService.ShowStartupWindow();
                    }

                    return _appController.IsHidden();
                }

                if (userRegistered)
                {
                    return true;
                }

                _messageBoxFactory.ShowMessageBox(MessageBoxType.PassiveLicenseInvalid);
                return false;
            }

            // A disabled license does not stop startup: after the message, where No opens the
            // contact redirect, the license is returned, its files deleted, and Run continues.
            if (_licensingController.GetLicenseInfo()?.ErrorCode == ActivationErrorCode.LICENSE_DISABLED)
            {
                var messageBoxResponse = _messageBoxFactory.ShowMessageBox(MessageBoxType.LicenseDisabled);
                if (messageBoxResponse.MessageBoxResponse == MessageBoxResponse.No)
                {
                    _redirect.LaunchRedirect(Redirects.TSContact);
                }

                _licensingController.ReturnLicense();
                _licensingController.DeleteLicensingFiles();
            }

            bool IsRegistered()
            {
                return _licensingController.GetTrialInfo()?.IsRegistered ?? false;
            }

            if (showRegistrationWindow)
            {
                // Gives licensing empty credentials, refreshes user data and records that the
                // registration window was shown, all before the trial welcome window opens.
                _licensingController.ProvideABLCredentials(string.Empty, string.Empty);
                _model.RefreshUserData();
                _sharedAppController.SetRegistrationWindowShown(true);
                _identityService.ShowWindow(WindowEnum.TrialWelcome);

                // Stops if the model reports closing after the welcome window; otherwise
                // registration is read again instead of reusing userRegistered.
                if (_model.SnagitIsClosing)
                {
                    return false;
                }

                var isRegistered = IsRegistered();
                _identitySignInContext.ShowOnboardingWindowsIfNeeded(isRegistered);
                return true;
            }

            ApplicationType visibleWindowsType = _application.ApplicationType();
            SnagitProcess processType;

            // Common and Capture both map to the capture process; any other type throws
            // ArgumentOutOfRangeException.
            switch (visibleWindowsType)
            {
                case ApplicationType.Common:
                    processType = SnagitProcess.Capture;
                    break;
                case ApplicationType.Capture:
                    processType = SnagitProcess.Capture;
                    break;
                case ApplicationType.Editor:
                    processType = SnagitProcess.Editor;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // When another process of this type is running and reports signed in, the user's
            // display name and picture URL are passed to NotifySignInRefresh.
            if (_ipcNotifyController.IsOtherProcessRunning(processType) && OtherProcessSignedIn())
            {
                _identityController.NotifySignInRefresh(_model.UserData?.User?.DisplayName, _model.UserData?.User?.ProfilePictureUrl);
            }

            // The editor always refreshes, as does any process whose sign-in needs it; the refresh
            // task is waited on synchronously, and a null task is skipped.
            if (_identityService.SignInNeedsRefresh() || visibleWindowsType == ApplicationType.Editor)
            {
                _model.RefreshUserData();
                _identityService.RefreshSignInAsync()?.Wait();
            }

            // User-activated licenses receive the token's id and access token, with empty strings
            // for missing values, and user data is refreshed afterwards.
            if (_model.LicenseInfo?.ActivationType == ActivationType.User)
            {
                string obsaDexId = string.Empty;
                string accessToken = string.Empty;
                obsaDexId = _model.UserData?.Token?.ObsaDexId ?? string.Empty;
                accessToken = _model.UserData?.Token?.AccessToken ?? string.Empty;
                _licensingController.ProvideABLCredentials(obsaDexId, accessToken);
                _model.RefreshUserData();
            }

            // Passes the token values as they are, possibly null, to the unlocker's startup
            // activation.
            _identityUnlocker.ActivateOnStartup(_model.UserData?.Token?.ObsaDexId, _model.UserData?.Token?.AccessToken);

            if (_identityService.HandleLeaseExpirationIfNeeded())
            {
                // User must make a choice 
                return true;
            }

            bool subscriptionExpired()
            {
                return _model.LicenseInfo.ErrorCode == ActivationErrorCode.LICENSE_SUBSCRIPTION_EXPIRED;
            }

            bool licenseBelowMinimumVersion()
            {
                bool result = false;

                // Compares the model's LicenseError, cast to int, with the named constant 14; a
                // null LicenseError gives false.
                const int combinationOfVersionTooLowErrorAndErrorCode = 14;

                if (_model.UserData?.LicenseError != null && ((int)_model.UserData?.LicenseError == combinationOfVersionTooLowErrorAndErrorCode))
                {
                    result = true;
                }

                return result;
            }

            // Registration is read again here instead of reusing userRegistered, since the
            // licensing calls above may have changed it.
            var regGuid = _licensingController.GetTrialInfo()?.IsRegistered ?? false;
            var subExpired = subscriptionExpired();
            var lvle = licenseBelowMinimumVersion();

            // An expired subscription whose subscription-expired trial has started, while the
            // trial is not expired, continues without any window.
            if (subExpired && _licensingController.GetSubscriptionExpiredTrialStarted() && !trialInfo.IsExpired)
            {
                return true;
            }

            // For an expired subscription with no such trial started, the started flag is written
            // as false and user data refreshed before the window logic.
            if (subExpired && !_licensingController.GetSubscriptionExpiredTrialStarted())
            {
                _licensingController.SetSubscriptionExpiredTrialStarted(false);
                _model.RefreshUserData();
            }

            // When the app is hidden no windows are shown and Run returns true.
            if (!_appController.IsHidden())
            {
                // Handles a started trial that is neither registered nor below the minimum
                // version; the reminder is limited to once a day unless the subscription expired.
                if (trialInfo.IsTrialStarted && !regGuid && !lvle)
                {
                    if (!_licensingController.HasReminderShownToday() || subExpired)
                    {
                        if (!subExpired)
                        {
                            _licensingController.SetLastTrialReminderToRegistry();
                            _sharedAppController.SetRegistrationWindowShown(true);
                            _identityService.ShowStartupWindow();
                        }
                        else
                        {
                            // With an expired subscription, an expired trial gets the trial
                            // reminder. Otherwise the startup window opens, and a user who became
                            // signed in during it, with no subscription-expired trial started,
                            // also sees the subscription-expired window.
                            if (trialInfo.IsExpired)
                            {
                                _identityService.ShowWindow(WindowEnum.TrialReminder);
                            }
                            else
                            {
                                var signedInBefore = _identityService.IsSignedIn();
                                _identityService.ShowStartupWindow();
                                _model.RefreshUserData();
                                if (subExpired && !signedInBefore && _identityService.IsSignedIn() && !_licensingController.GetSubscriptionExpiredTrialStarted())
                                {
                                    _identityService.ShowWindow(WindowEnum.SubscriptionExpired);
                                }
                            }

                            // If the subscription is still expired and no trial was started after
                            // those windows, startup stops.
                            if (_model.LicenseInfo.ErrorCode == ActivationErrorCode.LICENSE_SUBSCRIPTION_EXPIRED &&
                                !_licensingController.GetSubscriptionExpiredTrialStarted())
                            {
                                return false;
                            }
                        }

                        return true;
                    }

                    // If a reminder was already shown today, an unexpired trial continues
                    // silently, while an expired one falls through to the startup window.
                    if (!trialInfo.IsExpired)
                    {
                        return true;
                    }
                }

                // Covers every other visible case by showing the startup window. It stops if the
                // app is closing or an expired subscription still has no trial started, and
                // otherwise shows onboarding based on regGuid.
                _sharedAppController.SetRegistrationWindowShown(true);
                _identityService.ShowStartupWindow();
                if (_model.SnagitIsClosing || (subExpired && !_licensingController.GetSubscriptionExpiredTrialStarted()))
                {
                    return false;
                }

                _identitySignInContext.ShowOnboardingWindowsIfNeeded(regGuid);
            }

            return true;
        }
    }
}
