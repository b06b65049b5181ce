/*
 * Chooses which licensing window to show from a UserProfile and ProductData given at construction,
 * and translates that choice into the UI's ViewState values. StartUpWindowType first asks
 * LicenseStateWindowType for a license-error window, then checks registration, account, sign-in
 * and trial flags in a fixed order. NextViewBasedOnUserProfile runs that decision through
 * WindowEnumToLicensingUIViewStates, and NextViewAfterSignIn either reuses it or jumps to the
 * software key view, depending on where sign-in began.
 */
using Identity.Product.Services.Model;
using System;
using Identity.Product.UI;

namespace Identity.Product.Services.Impl
{
    public class ViewStateController : global::UI.Interfaces.IViewStateController
    {
        private readonly UserProfile _profile = null;
        private readonly ProductData _productData = null;
        /// <summary>
        /// Maps every WindowEnum except Account one-to-one to its ViewState; Account and any value
        /// without a case throw NotImplementedException, so callers wanting the account view pass
        /// its ViewState directly.
        /// </summary>
        public static global::UI.ViewModel.LicensingUIViewStates.ViewState WindowEnumToLicensingUIViewStates(WindowEnum windowEnum)
        {
            switch (windowEnum)
            {
                case WindowEnum.OfflineActivationKeyInput:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.OfflineActivationKeyInputView;
                case WindowEnum.Registration:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.RegistrationView;
                case WindowEnum.SoftwareKey:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.SoftwareKeyView;
                case WindowEnum.TrialReminder:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialReminderView;
                case WindowEnum.TrialWelcome:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialWelcomeView;
                case WindowEnum.WaitingForSignInWindow:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.SignInWaitView;
                case WindowEnum.SignedInWelcome:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.SignedInWelcomeView;
                case WindowEnum.TrialEnded:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialEndedView;
                case WindowEnum.TrialExpired:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialExpiredView;
                case WindowEnum.WaitingForLicense:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.LicenseWaitView;
                case WindowEnum.LicenseRetry:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.LicenseRetryView;
                case WindowEnum.LeaseExpired:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.LeaseExpiredView;
                case WindowEnum.SubscriptionExpired:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.SubscriptionExpiredView;
                case WindowEnum.SubscriptionExpiredPassive:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.SubscriptionExpiredPassiveView;
                case WindowEnum.TokenIssuerUnreachable:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.TokenIssuerUnreachableView;
                case WindowEnum.None:
                    return global::UI.ViewModel.LicensingUIViewStates.ViewState.None;
                case WindowEnum.Account:
                    //Instead of using this method with WindowEnum.Account,
                    //just send ViewState.MyAccount
                    throw new NotImplementedException();
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// A null for either argument throws ArgumentNullException, so the other methods
        /// dereference both fields without checks.
        /// </summary>
        public ViewStateController(UserProfile profile, ProductData productData)
        {
            _profile = profile ?? throw new ArgumentNullException(nameof(profile));
            _productData = productData ?? throw new ArgumentNullException(nameof(productData));
        }

        public WindowEnum StartUpWindowType()
        {
            var licenseViewState = LicenseStateWindowType();
            // License errors take precedence over everything else, including a registered profile.
            if (licenseViewState != WindowEnum.None)
                return licenseViewState;

            if (_profile.IsRegistered)
                return WindowEnum.None;

            var hasAccount = _profile.HasAccount;
            var isSignedIn = _profile.IsSignedIn;
            var trialExpired = _profile.TrialExpired;
            var isUnlimitedTrial = _productData.IsUnlimitedTrial;

            // Shows the trial welcome when there is no account, or when the user is signed out and
            // the trial has either expired or is unlimited. Example: account true, signed in
            // false, expired false, unlimited false gives false, so the code moves on; the same
            // inputs with expired true give TrialWelcome.
            if (!hasAccount || (!isSignedIn && (trialExpired || isUnlimitedTrial)))
            {
                ObsaDex.Logging.Log.Info(NeverTranslateNS.NeverTranslateClass.NeverTranslate($"hasAccount: {hasAccount}; isSignedIn {isSignedIn}; trialExpired: {trialExpired}; isUnlimitedTrial: {isUnlimitedTrial}"));
                return WindowEnum.TrialWelcome;
            }
            // An account holder whose trial has not started sees the signed-in welcome.
            if (!_profile.TrialIsStarted)
            {
                return WindowEnum.SignedInWelcome;
            }
            // Reread from _productData; if it reads the same as at the earlier check, true here
            // can only occur for a signed-in user, since signed-out unlimited trials already
            // returned TrialWelcome.
            if (_productData.IsUnlimitedTrial)
            {
                return WindowEnum.None;
            }
            if (_profile.TrialExpired)
            {
                // CanExtend and CanNotExtend both lead to TrialEnded; Unknown, Extended and any
                // other value fall through to TrialExpired.
                switch (_profile.TrialExtended)
                {
                    case TrialExtendedEnum.CanExtend:    //Done with game
                    case TrialExtendedEnum.CanNotExtend: //Ready to Pay
                        return WindowEnum.TrialEnded;
                    default:
                        //Case TrialExtendedEnum.Unknown and case TrialExtendedEnum.Extended
                        return WindowEnum.TrialExpired;
                }
            }
            return WindowEnum.TrialReminder;
        }

        /// <summary>
        /// LicenseExpired and NoLicenseAvailable share LeaseExpired, SubscriptionExpired splits on
        /// activation type, TokenIssuerUnreachable has its own window, and any other code yields
        /// None, which StartUpWindowType treats as no license problem.
        /// </summary>
        public WindowEnum LicenseStateWindowType()
        {
            if (_profile.LicenseError == Identity.Product.UI.LicenseErrorCode.LicenseExpired ||
                    _profile.LicenseError == Identity.Product.UI.LicenseErrorCode.NoLicenseAvailable)
            {
                return WindowEnum.LeaseExpired;
            }
            else if (_profile.LicenseError == Identity.Product.UI.LicenseErrorCode.SubscriptionExpired)
            {
                // _profile.License is read only for this error, so it must be non-null whenever
                // LicenseError is SubscriptionExpired.
                return _profile.License.ActivationType == Common.Model.ActivationType.Passive ?
                    WindowEnum.SubscriptionExpiredPassive :
                    WindowEnum.SubscriptionExpired;
            }
            else if (_profile.LicenseError == Identity.Product.UI.LicenseErrorCode.TokenIssuerUnreachable)
            {
                return WindowEnum.TokenIssuerUnreachable;
            }

            return WindowEnum.None;
        }

        /// <summary>
        /// Sign-in begun from the trial welcome or waiting view recomputes the window from the
        /// profile; begun from the software key, trial expired or trial ended view, it returns to
        /// the software key view; from any other view it yields None.
        /// </summary>
        public global::UI.ViewModel.LicensingUIViewStates.ViewState NextViewAfterSignIn(global::UI.ViewModel.LicensingUIViewStates.ViewState initialViewState)
        {
            if (initialViewState == global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialWelcomeView ||
                initialViewState == global::UI.ViewModel.LicensingUIViewStates.ViewState.SignInWaitView)
            {
                return NextViewBasedOnUserProfile();
            }
            if (initialViewState == global::UI.ViewModel.LicensingUIViewStates.ViewState.SoftwareKeyView ||
                initialViewState == global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialExpiredView ||
                initialViewState == global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialEndedView)
            {
                return global::UI.ViewModel.LicensingUIViewStates.ViewState.SoftwareKeyView;
            }
            return global::UI.ViewModel.LicensingUIViewStates.ViewState.None;
        }

        public global::UI.ViewModel.LicensingUIViewStates.ViewState NextViewBasedOnUserProfile()
        {
            // Every value StartUpWindowType can return has a case in the mapping, so this path
            // never reaches the NotImplementedException branches.
            return WindowEnumToLicensingUIViewStates(StartUpWindowType());
        }
    }
}
