/*
 * Declares the contracts between the identity windows and the host: window kinds and close
 * outcomes, content and link lookup, licensing, trial control, host button actions, account events
 * and messages. IdentityViewModel maps its view states to ContentType values and calls
 * IProductAction, ITrialManager and IUserAction from its buttons.
 */
using System;
using System.Threading.Tasks;
using Identity.Product.UI.Impl;
using Identity.Product.UI.ViewModel;

namespace Identity.Product.UI.Interfaces
{
	/// <summary>
	/// IWindowFactory.GetWindow takes one of these values, and each has a window interface in the
	/// Window namespace.
	/// </summary>
	public enum WindowType
	{
		Account,
		Identity,
		ListSelection
	}

	/// <summary>
	/// How a window was closed.
	/// </summary>
	public enum Outcome
	{
		/// <summary>
		/// IdentityViewModel closes with Deny from "Not now", Cancel from the cancel and back
		/// paths, Ok from registration and Close after signing out.
		/// </summary>
		Ok,
		OkClicked,
		Cancel,
		Deny,
		Save,
		Close,
		Negative
	}

	/// <summary>
	/// IdentityViewModel.ContentFor produces these values. Several view states can share one value,
	/// for example both license-wait views use WaitingForLicense.
	/// </summary>
	public enum ContentType
	{
		Welcome,
		SignedInWelcome,
		ContinueTrial,
		EnterKey,
		Registration,
		Expired,
		TrialEnded,
		WaitingForLicense,
		LeaseExpired,
		SubscriptionExpired,
		SubscriptionExpiredPassive,
		OfflineActivationKeyInput,
		TokenIssuerUnreachable
	}

	public enum AssistanceType
	{
		FindingSoftwareKey,
		Uninstalling
	}

	public interface IWindow
	{
		object ViewModel { get; set; }
		Outcome ModalResult { get; set; }
		IntPtr ParentHwnd { get; set; }
		event EventHandler Closed;
		void Shutdown();
		bool ShowModal();
		void ShowModeless();
		void BringToFront();
		void InvokeOnMainThread(Action action);
	}

	public interface IWindowFactory
	{
		IWindow GetWindow(WindowType windowType);
	}

	/// <summary>
	/// Text and image of one identity view.
	/// </summary>
	public interface IContent
	{
		string Headline { get; }
		string BodyText { get; }
	}

	public interface IContentProvider
	{
		IContent GetContent(ContentType contentType);
		Uri GetHelpLink(AssistanceType linkType);
		Uri GetPreviousVersionDownloadLink();
		Uri GetRedirectLink();
		Uri GetSignInLink();
		Uri GetSignOutLink();
		Uri GetSignOutRedirectLink();
		Uri GetUpgradeCenterLink();
	}

	/// <summary>
	/// The host's licensing: unlock by key or account, and the licence state.
	/// </summary>
	public interface IUnlocker
	{
		/// <summary>
		/// UnlockContext tells the unlocker whether the key was auto-used, picked, typed or comes
		/// from the unlocker itself.
		/// </summary>
		bool UnlockThreadSafe(string key, UnlockContext unlockContext);
		Task<bool> RefreshLicenseAsync();
		bool Activate(string obsadexId, string accessToken);
		bool ActivateOnStartup(string obsadexId, string accessToken);
		/// <summary>
		/// The result uses LicenseErrorCode, whose numbers are compared as integers by hosts.
		/// </summary>
		LicenseErrorCode LicenseError();
		void ActivateOffline(string key);
	}

	public interface ITrialManager
	{
		bool ExtendTrial();
		bool TrialReset();
		void OnTrialWelcomeComplete();
		void ContinueLimitedAccess();
	}

	/// <summary>
	/// What the host does for the buttons of the identity windows.
	/// </summary>
	public interface IUserAction
	{
		void TrialDialogContinueTrialChosen();
		void TrialDialogEnterKeyChosen();
		SimpleLicenseInfo UpdateLicenseInfo();
		void RenewSubscription();
		void Purchase();
		void ShowMyAccount();
		void LearnWhereToFindYourSoftwareKey();
		void CheckForUpdates();
		void LeaseExpiredHavingTrouble();
		void SubscriptionExpiredLearnMore();
	}

	public interface IAccountListener
	{
		void OnStartedSignIn();
		void OnSignInRefused();
		void OnScopeMismatch(bool scopeAddedNeeded, bool scopeRemovedNeeded);
		void OnSurveysReceived();
		void OnSignedIn();
		void OnSignInCanceled();
		void OnSignInError(string message);
		bool CanSignOut();
		void OnForcedSignedOut(string email);
		void OnSignedOut();
		void OnSignInAuthenticated();
		void OnStartedTrial();
	}

	public interface IMessageDisplayer
	{
		/// <summary>
		/// True when the user asked to enter a key instead.
		/// </summary>
		bool ShowKeyNotFoundMessage();
		void ShowNoInternetMessage();
		void ShowOfflineActivationDisabledMessage();
	}

	/// <summary>
	/// The account actions the identity views start.
	/// </summary>
	public interface IProductAction
	{
		void SignIn();
		void CancelIdentitySignIn(bool shouldShutdown);
		bool SignOutOfAccount(bool signOutOfBrowser, bool forceSignOut);
		void StartTrial();
		Task<bool> UnlockProductFromKeyAsync(string key);
		void UnlockProductRequest(IdentityViewModel pvm);
		void SignInToRetrieveKey();
		void Purchase();
		void RenewSubscription();
		/// <summary>
		/// The license-wait view calls this with true each time it becomes current.
		/// </summary>
		void CheckForLicense(bool doPreliminaryCheck);
		void CancelCheckingForLicense();
		Task<bool> RefreshLicenseAsync();
		/// <summary>
		/// The offline Activate button calls ActivateOffline only when this returns false.
		/// </summary>
		bool HandleOfflineActivation();
		void ActivateOffline(string key);
		/// <summary>
		/// Checked right after SignIn; when true, the identity view does not switch to the sign-in
		/// wait view.
		/// </summary>
		bool IsOffline();
	}
}
