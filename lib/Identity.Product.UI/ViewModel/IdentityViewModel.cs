/*
 * Runs the identity window as a state machine. Setting CurrentViewState looks up that view's
 * content, rebuilds its buttons and, for the license-wait view, starts a license check. Buttons
 * either move to another view state, call the account controller, trial manager or host, or raise
 * CloseRequested with an Outcome for the window to close on. Update and UpdateTrial refresh
 * sign-in and trial data and rebuild the current buttons, because several buttons depend on that
 * data. OnWindowClosed uses the first view shown to decide whether the trial welcome is complete.
 */
using System;
using System.Collections.Generic;
using Identity.Product.Common.Model;
using Identity.Product.UI.Interfaces;
using UI.Interfaces;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using ViewState = global::UI.ViewModel.LicensingUIViewStates.ViewState;

namespace Identity.Product.UI.ViewModel
{
	/// <summary>
	/// Drives the identity window: each view state has its content from the content provider and
	/// its buttons, which call the account controller (IProductAction), the trial manager or the
	/// host (IUserAction). The first view shown is kept as InitialViewState.
	/// </summary>
	public class IdentityViewModel : ViewModelBase
	{
		/// <summary>
		/// _contentProvider and _userAction are called through null checks. _productAction and
		/// _buttonLabelsProvider are used directly whenever the affected buttons are built or
		/// clicked.
		/// </summary>
		private readonly IContentProvider _contentProvider;
		private readonly IButtonLabelsProvider _buttonLabelsProvider;
		private readonly IProductAction _productAction;
		private readonly ITrialManager _trialManager;
		private readonly IUserAction _userAction;
		private readonly IViewStateController _viewStateController;

		public IdentityViewModel(IContentProvider contentProvider, IButtonLabelsProvider buttonLabelsProvider, IProductAction productAction, ITrialManager trialManager, IUserAction userAction, IViewStateController viewStateController)
		{
			_contentProvider = contentProvider;
			_buttonLabelsProvider = buttonLabelsProvider;
			_productAction = productAction;
			_trialManager = trialManager;
			_userAction = userAction;
			_viewStateController = viewStateController;
		}

		/// <summary>
		/// Asks the window to close with the given outcome.
		/// </summary>
		public event EventHandler<Outcome> CloseRequested;

		/// <summary>
		/// Created once with the view model and never replaced; ProfileVm starts with null
		/// arguments.
		/// </summary>
		public ProductViewModel ProductVm { get; } = new ProductViewModel();
		public ProfileViewModel ProfileVm { get; } = new ProfileViewModel(null, null);
		public PurchaseViewModel PurchaseVm { get; } = new PurchaseViewModel();

		public bool SignedIn { get; set; }
		public string OriginalKey { get; set; }
		public ActivationType ActivationType { get; set; }
		public bool IsUnlocked { get; set; }
		public bool ActivatedWithFoundKeyAutomatically { get; set; }
		public ViewState InitialViewState { get; set; }
		public ViewState PriorViewState { get; set; }

		private string _key;
		public string Key { get => _key; set => SetProperty(ref _key, value); }

		private bool _onlyFoundOlderKeys;
		public bool OnlyFoundOlderKeys { get => _onlyFoundOlderKeys; set => SetProperty(ref _onlyFoundOlderKeys, value); }

		private bool _keyRefused;
		public bool KeyRefused { get => _keyRefused; set => SetProperty(ref _keyRefused, value); }

		private IContent _content;
		public IContent Content { get => _content; private set => SetProperty(ref _content, value); }

		/// <summary>
		/// Buttons is always replaced by a new list rather than edited, so bindings see a property
		/// change.
		/// </summary>
		private IList<ButtonViewModel> _buttons = new List<ButtonViewModel>();
		public IList<ButtonViewModel> Buttons { get => _buttons; private set => SetProperty(ref _buttons, value); }

		/// <summary>
		/// Computed, so the setter below raises its change notification by hand.
		/// </summary>
		public bool ShowKeyInput => CurrentViewState == ViewState.SoftwareKeyView || CurrentViewState == ViewState.OfflineActivationKeyInputView;

		private ViewState _currentViewState;
		public ViewState CurrentViewState
		{
			get => _currentViewState;
			set
			{
				// Runs before the equality check and latches only the first non-None state. For
				// example, TrialWelcomeView followed by SoftwareKeyView leaves InitialViewState at
				// TrialWelcomeView.
				if (value != ViewState.None && InitialViewState == ViewState.None)
				{
					InitialViewState = value;
				}
				// Re-setting the same state returns here, so content and buttons are not rebuilt
				// and the license-wait view does not start a second check.
				if (!SetProperty(ref _currentViewState, value))
				{
					return;
				}
				// Content becomes null for states without content, such as None, or when no
				// provider was given.
				Content = ContentFor(value) is ContentType type ? _contentProvider?.GetContent(type) : null;
				Buttons = ButtonsFor(value);
				OnPropertyChanged(nameof(ShowKeyInput));
				if (value == ViewState.LicenseWaitView)
				{
					// The wait view looks for the licence itself, since the window is modal.
					_productAction.CheckForLicense(true);
				}
			}
		}

		/// <summary>
		/// Pairs of views share content: TrialWelcome and SignInWait both give Welcome, and
		/// LicenseWait and LicenseRetry both give WaitingForLicense. None gives null.
		/// </summary>
		private static ContentType? ContentFor(ViewState state)
		{
			switch (state)
			{
				case ViewState.TrialWelcomeView:
				case ViewState.SignInWaitView: return ContentType.Welcome;
				case ViewState.SignedInWelcomeView: return ContentType.SignedInWelcome;
				case ViewState.TrialReminderView: return ContentType.ContinueTrial;
				case ViewState.TrialEndedView: return ContentType.TrialEnded;
				case ViewState.TrialExpiredView: return ContentType.Expired;
				case ViewState.SoftwareKeyView: return ContentType.EnterKey;
				case ViewState.RegistrationView: return ContentType.Registration;
				case ViewState.LicenseWaitView:
				case ViewState.LicenseRetryView: return ContentType.WaitingForLicense;
				case ViewState.LeaseExpiredView: return ContentType.LeaseExpired;
				case ViewState.SubscriptionExpiredView: return ContentType.SubscriptionExpired;
				case ViewState.SubscriptionExpiredPassiveView: return ContentType.SubscriptionExpiredPassive;
				case ViewState.OfflineActivationKeyInputView: return ContentType.OfflineActivationKeyInput;
				case ViewState.TokenIssuerUnreachableView: return ContentType.TokenIssuerUnreachable;
				default: return null;
			}
		}

		/// <summary>
		/// Builds a fresh list in the order the buttons are added. Purchase, free-use and renewal
		/// captions come from the label provider; the rest are fixed English text. A state with no
		/// case, such as None, gets an empty list.
		/// </summary>
		private IList<ButtonViewModel> ButtonsFor(ViewState state)
		{
			var buttons = new List<ButtonViewModel>();
			void Add(string label, Action action) => buttons.Add(new ButtonViewModel(label, new RelayCommand(action)));
			// Records the current view as PriorViewState before asking for the key view, so that
			// Back in the key view can return here.
			void AddEnterKey() => Add("Enter software key", () => { PriorViewState = CurrentViewState; _userAction?.TrialDialogEnterKeyChosen(); _productAction.UnlockProductRequest(this); });
			// Adds the sign-in button only while signed out. Update rebuilds the buttons, so the
			// button appears or disappears as SignedIn changes.
			void AddSignIn() { if (!SignedIn) Add("Sign in", SignIn); }

			switch (state)
			{
				case ViewState.TrialWelcomeView:
					// Unlike AddSignIn, the welcome view shows Sign in even when SignedIn is true.
					Add("Sign in", SignIn);
					AddEnterKey();
					Add("Not now", () => CloseRequested?.Invoke(this, Outcome.Deny));
					break;
				case ViewState.SignInWaitView:
					Add("Cancel", () => _productAction.CancelIdentitySignIn(true));
					break;
				case ViewState.SignedInWelcomeView:
					Add(_buttonLabelsProvider.StartProductFreeButtonLabel, _productAction.StartTrial);
					AddEnterKey();
					break;
				case ViewState.TrialReminderView:
					AddSignIn();
					Add("Continue trial", () => CloseRequested?.Invoke(this, Outcome.Cancel));
					Add(_buttonLabelsProvider.SubscriptionExpiredBuyButtonLabel, _productAction.Purchase);
					AddEnterKey();
					break;
				case ViewState.TrialEndedView:
					// Extendable is read when the buttons are built; UpdateTrial rebuilds them so
					// the button follows it.
					if (PurchaseVm.Extendable)
					{
						Add("Extend trial", () => _trialManager.ExtendTrial());
					}
					Add(_buttonLabelsProvider.SubscriptionExpiredBuyButtonLabel, _productAction.Purchase);
					AddEnterKey();
					break;
				case ViewState.TrialExpiredView:
					AddSignIn();
					Add(_buttonLabelsProvider.SubscriptionExpiredBuyButtonLabel, _productAction.Purchase);
					AddEnterKey();
					if (PurchaseVm.EnabledLimitedAccess)
					{
						Add("Continue with limited access", _trialManager.ContinueLimitedAccess);
					}
					break;
				case ViewState.SoftwareKeyView:
					Add("Unlock", UnlockWithKey);
					Add("Find my key", _productAction.SignInToRetrieveKey);
					Add("Where is my key?", () => _userAction?.LearnWhereToFindYourSoftwareKey());
					Add("Back", () =>
					{
						// Closes with Cancel when there is no earlier view or the earlier view was
						// this one; otherwise goes back. For example, TrialReminderView, then
						// Enter software key, then Back returns to TrialReminderView.
						if (PriorViewState == ViewState.None || PriorViewState == ViewState.SoftwareKeyView)
						{
							CloseRequested?.Invoke(this, Outcome.Cancel);
						}
						else
						{
							CurrentViewState = PriorViewState;
						}
					});
					break;
				case ViewState.RegistrationView:
					Add("OK", () => CloseRequested?.Invoke(this, Outcome.Ok));
					break;
				case ViewState.LicenseWaitView:
					Add("Cancel", _productAction.CancelCheckingForLicense);
					break;
				case ViewState.LicenseRetryView:
					// Moving to LicenseWaitView makes the setter start CheckForLicense(true)
					// again.
					Add("Try again", () => CurrentViewState = ViewState.LicenseWaitView);
					Add("Cancel", () => CloseRequested?.Invoke(this, Outcome.Cancel));
					break;
				case ViewState.LeaseExpiredView:
					Add("Try again", () => _productAction.RefreshLicenseAsync());
					Add("Sign out", () => { _productAction.SignOutOfAccount(true, false); CloseRequested?.Invoke(this, Outcome.Close); });
					Add("Having trouble?", () => _userAction?.LeaseExpiredHavingTrouble());
					break;
				case ViewState.SubscriptionExpiredView:
				case ViewState.SubscriptionExpiredPassiveView:
					Add(_buttonLabelsProvider.SubscriptionExpiredBuyButtonLabel, _productAction.RenewSubscription);
					Add(_buttonLabelsProvider.SubscriptionExpiredContinueProductFreeButtonLabel, () => _trialManager.ExtendTrial());
					Add("Learn more", () => _userAction?.SubscriptionExpiredLearnMore());
					AddEnterKey();
					break;
				case ViewState.OfflineActivationKeyInputView:
					Add("Activate", () =>
					{
						// Only when the account controller does not handle offline activation
						// itself is the typed Key passed to ActivateOffline.
						if (!_productAction.HandleOfflineActivation())
						{
							_productAction.ActivateOffline(Key);
						}
					});
					Add("Cancel", () => CloseRequested?.Invoke(this, Outcome.Cancel));
					break;
				case ViewState.TokenIssuerUnreachableView:
					Add("Try again", () => _productAction.RefreshLicenseAsync());
					Add(_buttonLabelsProvider.NoNetworkConnectionUseProductFreeButtonLabel, _trialManager.ContinueLimitedAccess);
					break;
			}
			return buttons;
		}

		/// <summary>
		/// Starts the sign-in first. When offline, the current view stays; otherwise the view
		/// switches to the wait view, whose Cancel stops the sign-in.
		/// </summary>
		private void SignIn()
		{
			_productAction.SignIn();
			if (_productAction.IsOffline())
			{
				return;
			}
			CurrentViewState = ViewState.SignInWaitView;
		}

		/// <summary>
		/// "reset" asks the trial manager for a trial reset; anything else goes to the unlocker.
		/// </summary>
		private async void UnlockWithKey()
		{
			// A null or blank key does nothing and leaves KeyRefused as it was.
			if (String.IsNullOrWhiteSpace(Key))
			{
				return;
			}
			// Compared after trimming and ignoring case, so " RESET " resets the trial. KeyRefused
			// is left unchanged on this path.
			if (String.Equals(Key.Trim(), "reset", StringComparison.OrdinalIgnoreCase))
			{
				_trialManager.TrialReset();
				return;
			}
			// KeyRefused is set only after the unlock completes: false when it succeeds, true when
			// it fails.
			KeyRefused = !await _productAction.UnlockProductFromKeyAsync(Key.Trim());
		}

		/// <summary>
		/// A window that began with a welcome view ends the trial welcome (the host's onboarding).
		/// </summary>
		public void OnWindowClosed()
		{
			// Checks the first view shown, not the last: a window that opened on TrialWelcomeView
			// and ended on SoftwareKeyView still completes the welcome.
			if (InitialViewState == ViewState.TrialWelcomeView || InitialViewState == ViewState.SignedInWelcomeView)
			{
				_trialManager?.OnTrialWelcomeComplete();
			}
		}

		/// <summary>
		/// The signed-in user, as the account controller reports it.
		/// </summary>
		public void Update(bool signedIn, bool trialExpired, string name, string email, string pictureUrl)
		{
			SignedIn = signedIn;
			PurchaseVm.TrialExpired = trialExpired;
			// Keeps the profile's current licence info, since this call carries none.
			ProfileVm.Update(signedIn, name, email, pictureUrl, ProfileVm.LicenseInfo);
			// Only the buttons are rebuilt; the view state and its content stay unchanged.
			Buttons = ButtonsFor(CurrentViewState);
		}

		public void UpdateTrial(int trialLength, int daysLeft, bool extendable, bool expired)
		{
			PurchaseVm.TrialLength = trialLength;
			PurchaseVm.TrialDaysLeft = daysLeft;
			PurchaseVm.Extendable = extendable;
			PurchaseVm.TrialExpired = expired;
			// Rebuilt so that Extend trial in TrialEndedView follows the new Extendable value.
			Buttons = ButtonsFor(CurrentViewState);
		}
	}
}
