namespace UI.Interfaces
{
	/// <summary>
	/// Captions of the trial buttons.
	/// </summary>
	public interface IButtonLabelsProvider
	{
		string StartProductFreeButtonLabel { get; }
		string SubscriptionExpiredContinueProductFreeButtonLabel { get; }
		string SubscriptionExpiredBuyButtonLabel { get; }
		string NoNetworkConnectionUseProductFreeButtonLabel { get; }
	}

	/// <summary>
	/// Picks the identity view that follows a sign-in.
	/// </summary>
	public interface IViewStateController
	{
		global::UI.ViewModel.LicensingUIViewStates.ViewState NextViewAfterSignIn(global::UI.ViewModel.LicensingUIViewStates.ViewState initialViewState);
		global::UI.ViewModel.LicensingUIViewStates.ViewState NextViewBasedOnUserProfile();
	}
}

namespace UI.ViewModel
{
	public static class LicensingUIViewStates
	{
		/// <summary>
		/// The views of the identity window. The short names are the same views under the names the
		/// account controller uses.
		/// </summary>
		public enum ViewState
		{
			None,
			TrialWelcomeView,
			SignInWaitView,
			SignedInWelcomeView,
			TrialReminderView,
			TrialEndedView,
			TrialExpiredView,
			SoftwareKeyView,
			RegistrationView,
			LicenseWaitView,
			LicenseRetryView,
			LeaseExpiredView,
			SubscriptionExpiredView,
			SubscriptionExpiredPassiveView,
			OfflineActivationKeyInputView,
			TokenIssuerUnreachableView,

			SignIn = SignInWaitView,
			TrialReminderViewTrialState1 = SignInWaitView,
			Word = SignedInWelcomeView,
			TrialInProgress = TrialReminderView,
			TrialEnded = TrialEndedView,
			TrialExpired = TrialExpiredView,
			SoftwareKey = SoftwareKeyView,
			WaitingForLicense = LicenseWaitView,
			OfflineActivationKeyInput = OfflineActivationKeyInputView
		}
	}
}
