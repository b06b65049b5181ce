/*
 * Runs a product's account and licensing flow: browser sign-in with PKCE, token refresh and forced
 * sign-out, background retrieval of product keys and unlocking with them, trials, surveys, and the
 * modal and modeless windows that show these states. Browser sign-in is split in two calls: SignIn
 * builds the authorization URL and stores the redirect URI and PKCE state, and
 * CompleteAuthenticationAsync later exchanges the returned code and loads the user. Results flow
 * into the shared UserProfile, which the sign-in control, the identity window view model and the
 * account listener read. Work arriving on other threads is sent to the UI thread through
 * InvokeOnMainThread. Key polling is gated by a KeyPollingMonitor so that only one retrieval runs
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Media;
using Identity.Product.Services.Impl;
using Identity.Product.Services.Impl.KeyConveyor;
using Identity.Product.Services.Impl.ServerAccess;
using Identity.Product.Services.Impl.TokenConverter;
using Identity.Product.Services.Impl.TokenConverter.Metadata;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI;
using Identity.Product.UI.Controls;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.Interfaces.Window;
using Identity.Product.UI.ViewModel;
using NeverTranslateNS;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;
using ObsaDex.Logging;

namespace Identity.Product.Services.Impl
{
    /// <summary>
    /// Implements the account controller, the product-action callbacks used by the identity view
    /// model (it passes itself twice to that view model), and ITrialManager, whose trial calls
    /// mostly delegate to the injected _trialManager and then refresh or close the identity window.
    /// </summary>
    internal sealed class AccountControllerImpl : IAccountControllerImpl, IProductAction, ITrialManager
    {
        readonly IServerAccess _server;
        readonly WindowAccess<IAccount> _accountWindow;
        readonly WindowAccess<IIdentity> _identityWindow;
        readonly IMessageDisplayer _messageDisplayer;
        readonly WindowAccess<ISelection> _selectionWindow;
        readonly IUserAction _userAction;
        readonly ITrialManager _trialManager;
        readonly IUnlocker _unlocker;
        readonly ProductData _product;
        /// <summary>
        /// Shared mutable profile: sign-in, key unlocks, trial calls and sign-out all write here,
        /// and every UI refresh reads from it.
        /// </summary>
        UserProfile _profile;
        readonly IAccountListener _accountListener;
        readonly IContentProvider _provider;
        readonly global::UI.Interfaces.IButtonLabelsProvider _buttonLabelsProvider;
        readonly IKeyConveyor _keyConveyor;
        readonly IPkceGenerator _pkceGenerator;
        readonly IHttpClientFactory _httpClientFactory;
        readonly ViewStateController _viewStateController;
        /// <summary>
        /// Set by SignIn and read again by CompleteAuthenticationAsync, so the token exchange sends
        /// the same redirect URI that the authorization request used.
        /// </summary>
        Uri _redirectUri;
        readonly IBrowser _browser;
        /// <summary>
        /// Tracks whether a key retrieval is in flight and holds the actions to run if it ends in
        /// denial; Active stops a second retrieval from starting while one is pending.
        /// </summary>
        readonly KeyPollingMonitor _keyPollingMonitor;
        SignInControl _signInControl;
        /// <summary>
        /// Set by SignInToRetrieveKey so that the next empty key result shows the key-not-found
        /// message and key view instead of being treated as a silent denial; cleared after each
        /// retrieval.
        /// </summary>
        bool _shouldHandleKeyNotFound;
        /// <summary>
        /// Set by CancelIdentitySignIn and cleared by SignIn, so an authorization code that arrives
        /// after the user cancelled is dropped by CompleteAuthenticationAsync.
        /// </summary>
        bool _isSignInCancelled;
        readonly LicenseChecker _licenseChecker;
        IProductUpdateNotifier _productUpdateNotifier;
        /// <summary>
        /// Lazily built map from WindowEnum to the action that shows that window; read only through
        /// the WindowExhibitor property.
        /// </summary>
        Dictionary<WindowEnum, Action> _windowExhibitor;
        /// <summary>
        /// Reset to false before GetServerAccessForTokenRetrieval launches sign-in; that method
        /// waits on _signInCompletionEvent only if the flag is true once SignIn returns.
        /// </summary>
        bool _signInTaskBegun;

        /// <summary>
        /// Static, so it is shared by every controller instance; GetServerAccessForTokenRetrieval
        /// replaces it with a fresh unsignaled event before each sign-in it starts.
        /// </summary>
        static AutoResetEvent _signInCompletionEvent = new AutoResetEvent(false);

        /// <exception cref="ArgumentNullException">product or profile parameters are null.</exception>
        public AccountControllerImpl(ProductData product, UserProfile profile, ITrialManager trialManager, IUserAction userAction, IUnlocker unlocker, IAccountListener listener, IContentProvider provider, SignInControl signInControl, IWindowFactory wndFactory, Func<IntPtr> parentWindowProvider, IServerAccess serverAccess, AccountController.ServerEnum server, IKeyConveyor keyConveyor, IBrowser browser, IPkceGenerator pkceGenerator, IMessageDisplayer messageDisplayer)
            : this(product, profile, trialManager, userAction, unlocker, listener, provider, new TrialButtonLabelsProvider(profile, product), signInControl, wndFactory, parentWindowProvider, serverAccess, server, keyConveyor, browser, pkceGenerator, messageDisplayer)
        {
        }

        /// <summary>
        /// Captured when the object is constructed, so the thread that creates the controller is
        /// treated as the UI thread by InvokeOnMainThread.
        /// </summary>
        readonly Thread _mainThread = Thread.CurrentThread;

        /// <exception cref="ArgumentNullException">product or profile parameters are null.</exception>
        public AccountControllerImpl(ProductData product, UserProfile profile, ITrialManager trialManager, IUserAction userAction, IUnlocker unlocker, IAccountListener listener, IContentProvider provider, global::UI.Interfaces.IButtonLabelsProvider buttonLabelsProvider, SignInControl signInControl, IWindowFactory wndFactory, Func<IntPtr> parentWindowProvider, IServerAccess serverAccess, AccountController.ServerEnum server, IKeyConveyor keyConveyor, IBrowser browser, IPkceGenerator pkceGenerator, IMessageDisplayer messageDisplayer)
        {
            // Trial manager, user action, unlocker, PKCE generator, product, profile and labels
            // provider are required and throw ArgumentNullException; listener and content provider
            // are stored as given.
            _trialManager = trialManager ?? throw new ArgumentNullException(nameof(trialManager));
            _userAction = userAction ?? throw new ArgumentNullException(nameof(userAction));
            _unlocker = unlocker ?? throw new ArgumentNullException(nameof(unlocker));
            _pkceGenerator = pkceGenerator ?? throw new ArgumentNullException(nameof(pkceGenerator));

			_product = product ?? throw new ArgumentNullException(nameof(product));
			_profile = profile ?? throw new ArgumentNullException(nameof(profile));

			_accountListener = listener;
			_provider = provider;
            _buttonLabelsProvider = buttonLabelsProvider ?? throw new ArgumentNullException(nameof(buttonLabelsProvider));

            // Missing factories and services are replaced with defaults here, so tests or hosts
            // can inject any of them and leave the rest null.
            wndFactory ??= new WindowFactory();
            _httpClientFactory = new HttpClientFactory();
            _viewStateController = new ViewStateController(_profile, _product);
			// The account window is created with the last argument true and the identity and
			// selection windows with false; the three share the factory and parent window
			// provider.
			_accountWindow = new WindowAccess<IAccount>(wndFactory, WindowType.Account, parentWindowProvider, true);

			_identityWindow = new WindowAccess<IIdentity>(wndFactory, WindowType.Identity, parentWindowProvider, false);
            // Message boxes are parented to the identity window while it exists, so they appear
            // over it; otherwise they fall back to the host's parent window.
            Func<IntPtr> messageDisplayerParentWindowProvider = () =>
            {
                if (_identityWindow.HasWindow)
                {
                    var helper = new System.Windows.Interop.WindowInteropHelper((System.Windows.Window)_identityWindow.Window);
                    return helper.Handle;
                }
                return parentWindowProvider();
            };
            _messageDisplayer = messageDisplayer ?? new MessageDisplayer(_provider, messageDisplayerParentWindowProvider, product);

            _selectionWindow = new WindowAccess<ISelection>(wndFactory, WindowType.ListSelection, parentWindowProvider, false);
            // Settings.Server is static, so constructing a controller changes the server
            // environment for every other user of Settings as well.
            Settings.Server = server;

			_server = serverAccess ?? new ObsaDexServer(_product.Credentials, new JwtToModelTokenConverter(new JwtSecurityTokenWrapper()), _httpClientFactory);
            // Key polling needs a conveyor only when the product allows it; otherwise _keyConveyor
            // stays null and any retrieval attempt fails through the catch in
            // RetrieveProductKeysAsync.
            _keyConveyor = _product.AllowKeyPolling ? keyConveyor ?? KeyConveyor.Factory.GetKeyConveyor(_product, _profile, _httpClientFactory) : null;
            _keyPollingMonitor = new KeyPollingMonitor();

            _browser = browser ?? new Browser();

            // Setting Language on a throwaway ProductViewModel applies the product's language
            // code; an empty or null code leaves the current language unchanged.
            if (!String.IsNullOrEmpty(_product.LanguageCode))
            {
                new ProductViewModel(this).Language = _product.LanguageCode;
            }

            // Runs before _licenseChecker is assigned and before any update notifier is set, so
            // the initial profile view model starts with CanCheckForUpdates false.
            SetSignInControl(signInControl);
            _licenseChecker = new LicenseChecker(this, _unlocker, profile, _identityWindow);
        }

        /// <summary>
        /// Starts browser sign-in: it returns early when already signed in or when the stage debug
        /// token is present, otherwise it notifies the listener, builds the authorization URL and
        /// opens it; the flow finishes later in CompleteAuthenticationAsync.
        /// </summary>
        public void SignIn()
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(SignIn)));

            if (_profile.IsSignedIn)
            {
                Log.Warning(NeverTranslateClass.NeverTranslate("Already signed in"));
                return;
            }

			// With the stage work-around token present no browser is opened;
			// CompleteAuthenticationAsync reads the token from the environment instead.
			if (UsingOAuthWorkAroundAccessToken())
			{
                // RETURN EARLY
				return;
			}

            _accountListener.OnStartedSignIn();
            // Clears any earlier cancellation so this attempt's authorization code is accepted.
            _isSignInCancelled = false;

            _redirectUri = _provider.GetRedirectLink();
            // Without a provider redirect link the loopback address with port 0 is used as the
            // redirect URI.
            if (_redirectUri is null)
            {
                var uriBuilder = new UriBuilder
                {
                    Host = System.Net.IPAddress.Loopback.ToString(),
                    Port = 0,
                };
                _redirectUri = uriBuilder.Uri;
            }

            // A new verifier is generated for each sign-in and only its challenge goes into the
            // URL; CompleteAuthenticationAsync sends _pkceGenerator.CurrentCodeVerifier with the
            // code, and under PKCE the server rejects the exchange unless that verifier matches
            // this challenge.
            string pkce = _pkceGenerator.GetCodeChallenge(_pkceGenerator.GetCodeVerifier());
            var builder = new UriBuilder(_provider.GetSignInLink());
            string separator = NeverTranslateClass.NeverTranslate(" ");

            // Existing query parameters of the provider's sign-in link are kept and these keys are
            // added or overwritten; ToString on the parsed collection URL-encodes the values.
            var query = HttpUtility.ParseQueryString(builder.Query);
            query[NeverTranslateClass.NeverTranslate("client_id")] = _product.Credentials.ClientIdentifier;
            query[NeverTranslateClass.NeverTranslate("ui_locales")] = CultureInfo.CurrentUICulture.Name;
            query[NeverTranslateClass.NeverTranslate("redirect_uri")] = _redirectUri.ToString();
            query[NeverTranslateClass.NeverTranslate("code_challenge")] = pkce;
            // OAuth scopes are space separated, so for Scopes {openid, profile} this sends "openid
            // profile".
            query[NeverTranslateClass.NeverTranslate("scope")] = String.Join(separator, _product.Credentials.Scopes);
            builder.Query = query.ToString();

            _browser.OpenNewWindow(builder.Uri);
            Log.Info(NeverTranslateClass.NeverTranslate("Browser sign in launched"));
        }

		/// <summary>
		/// Reports the profile's RefreshableToken flag, which tells the caller whether
		/// RefreshSignInAsync can be used instead of a full browser sign-in.
		/// </summary>
		public bool SignInNeedsRefresh()
		{
			return _profile.RefreshableToken;
		}

		public bool IsSignedIn()
		{
			return _profile.IsSignedIn;
		}

		public bool HasAccount()
		{
			return _profile.HasAccount;
		}

		/// <summary>
		/// Offline means the server access object reports itself unavailable; each call queries it
		/// again rather than using a cached value.
		/// </summary>
		public bool IsOffline()
		{
			return !_server.Available();
		}

        /// <summary>
        /// Cancels a sign-in in progress: the flag makes CompleteAuthenticationAsync ignore a late
        /// code, the Cancel result is what ShowIdentityWindow reads after its modal loop returns,
        /// and the listener is told the sign-in was canceled.
        /// </summary>
        public void CancelIdentitySignIn(bool shouldShutdown)
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(CancelIdentitySignIn)));

            _isSignInCancelled = true;

            if (_identityWindow.HasWindow)
            {
                _identityWindow.Window.ModalResult = Outcome.Cancel;
            }

            if (shouldShutdown)
            {
                _identityWindow?.Shutdown(Outcome.Cancel);
            }

            OnUnsuccessfulSignIn();
        }

		/// <summary>
		/// Switches the identity window to the waiting-for-license view and then starts a full
		/// (non-preliminary) license check.
		/// </summary>
		public void WaitForLicense()
		{
			ShowIdentityWindow(WindowEnum.WaitingForLicense);
			CheckForLicense(false);
		}

        public void CheckForLicense(bool doPreliminaryCheck)
        {
            _licenseChecker?.CheckForLicense(doPreliminaryCheck);
        }

		/// <summary>
		/// Stops the license checker; if the identity window was opened in the waiting-for-license
		/// state it is closed, otherwise the view model moves to the view that follows sign-in and
		/// the window is shown.
		/// </summary>
		public void CancelCheckingForLicense()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(CancelCheckingForLicense)));
            _licenseChecker?.Cancel();

            IdentityViewModel vm = GetIdentityViewModel();
            if (vm != null && vm.InitialViewState == global::UI.ViewModel.LicensingUIViewStates.ViewState.WaitingForLicense)
            {
                _identityWindow?.Shutdown(Outcome.Save);
            }
            else
            {
                vm.CurrentViewState = _viewStateController.NextViewAfterSignIn(global::UI.ViewModel.LicensingUIViewStates.ViewState.SignIn);
                ShowIdentityWindow(vm);
            }
		}

		public void HandleCheckForLicenseFailed()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(HandleCheckForLicenseFailed)));
			ShowIdentityWindow(WindowEnum.LicenseRetry);
		}

		/// <summary>
		/// Returns the requested token string, or String.Empty when the token cannot be produced;
		/// errors never propagate to the caller but change sign-in state instead.
		/// </summary>
		public string GetToken(AccountController.TokenEnum token)
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate($"{nameof(GetToken)}: {token}"));

            try
            {
                // A null result means offline or still not signed in after an attempted sign-in;
                // in both cases the cached access token is returned as is.
                IServerAccess server = GetServerAccessForTokenRetrieval();
                if (server is null)
                {
                    // Offline
                    return _profile.Token.AccessToken;
                }

                switch (token)
                {
                    case AccountController.TokenEnum.Access:
                        // GetAccessToken refreshes the token inside _profile, so the value
                        // returned is read back from the profile after the call.
                        server.GetAccessToken(_profile);
                        return _profile.Token.AccessToken;

                    case AccountController.TokenEnum.SignIn:
                        return String.Empty;

                    default:
                        // Unknown token kinds throw here, but the general catch below turns that
                        // into an unsuccessful sign-in and an empty result.
                        throw new NotImplementedException(NeverTranslateClass.NeverTranslate($"{nameof(GetToken)}: {token}"));
                }
            }
            catch (AggregateException e) when (e.InnerExceptions.Any(x => x is InvalidGrantException))
            {
                OnForceSignOut(HandleException(e));
                return String.Empty;
            }
            catch (InvalidGrantException e)
            {
                OnForceSignOut(HandleException(e));
                return String.Empty;
            }
            catch (Exception e)
            {
                OnUnsuccessfulSignIn(HandleException(e));
                return String.Empty;
            }
        }

		/// <summary>
		/// Same flow as GetToken for the access token but returns the whole Token object; when the
		/// server is unavailable the cached token is returned unrefreshed, and null is returned
		/// after any error.
		/// </summary>
		public Token GetFullAccessToken()
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(GetFullAccessToken)));
			try
			{
				IServerAccess server = GetServerAccessForTokenRetrieval();

				server?.GetAccessToken(_profile);

				return _profile.Token;
			}
			catch (AggregateException e) when (e.InnerExceptions.Any(x => x is InvalidGrantException))
			{
				OnForceSignOut(HandleException(e));
				return null;
			}
			catch (InvalidGrantException e)
			{
				OnForceSignOut(HandleException(e));
				return null;
			}
			catch (Exception e)
			{
				OnUnsuccessfulSignIn(HandleException(e));
				return null;
			}
		}

		/// <summary>
		/// Looks up the action in WindowExhibitor and runs it on the UI thread; a value without an
		/// entry, such as WindowEnum.None, throws KeyNotFoundException.
		/// </summary>
		public void ShowWindow(WindowEnum wnd)
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate($"{nameof(ShowWindow)}: {wnd}"));

            InvokeOnMainThread(() => WindowExhibitor[wnd]());
		}

		public void HideWindow(WindowEnum wnd)
		{
			if (wnd == WindowEnum.Account)
			{
				_accountWindow.Shutdown(Outcome.Save);
			}
		}

		/// <summary>
		/// The identity window is closed first so the selection window is the only modal dialog;
		/// returns the chosen item, or null when the dialog is dismissed without a selection.
		/// </summary>
		public string SelectFromItems(IList<string> items)
		{
			_identityWindow.Shutdown(Outcome.Save);

			var vm = new ItemSelectionViewModel();
			vm.ProductVm.Copy(_product);

			foreach (string i in items)
			{
				vm.Items.Add(new Item { Name = i });
			}

			_selectionWindow.Window.ViewModel = vm;
            // ShowModal returns true only for a confirmed choice, and the selection window is shut
            // down in both cases so the next use starts fresh.
            var result = _selectionWindow.Window.ShowModal() ? _selectionWindow.Window.SelectedItem : null;

            _selectionWindow.Shutdown(Outcome.Save);
            return result;
		}

		/// <summary>
		/// Starts key polling only for a signed-in, unregistered profile on a product that allows
		/// polling, with polling not disabled and the server reachable; keyDenialAction runs if
		/// polling ends without an unlock.
		/// </summary>
		public async Task KeyPollingAsync(Action keyDenialAction)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(KeyPollingAsync)));

            // This guard and the synchronous start of RetrieveProductKeysAsync run before the
            // first real await, so callers that do not await can still check
            // _keyPollingMonitor.Active right after the call.
            if (!_profile.IsSignedIn || _profile.IsRegistered || !_product.AllowKeyPolling || _profile.KeyPollingDisabled || !_server.Available())
            {
                return;
            }

            await RetrieveProductKeysAsync(keyDenialAction);
		}

		public async Task GetSurveysWantedAsync()
		{
			if (IsSignedIn() && !IsOffline())
			{
				await RetrieveSurveyDataAsync();
			}
		}

		/// <summary>
		/// Returns false when there is no survey to send (null survey, blank name or no responses)
		/// or when signed out or offline; true means the send was attempted, even if the server
		/// reported failure or threw.
		/// </summary>
		public async Task<bool> SendSurveyAsync()
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(SendSurveyAsync)));

			if (_profile.Survey == null || string.IsNullOrWhiteSpace(_profile.Survey.Name) || _profile.Survey.SurveyResponses.Count == 0)
			{
				return false;
			}

			if (!IsSignedIn() || IsOffline())
			{
				Log.Warning(NeverTranslateClass.NeverTranslate("User not signed in or is offline"));
				return false;
			}

			Log.Verbose(NeverTranslateClass.NeverTranslate("Send survey data '" + _profile.Survey.Name + "'"));

			try
			{
				// ConfigureAwait(false) lets the remainder run on a pool thread; the code after it
				// only logs and returns, so it does not touch the UI.
				if (!await _server.SendSurveyAsync(_product, _profile).ConfigureAwait(false))
				{
					Log.Error(NeverTranslateClass.NeverTranslate("Send survey task failed."));
				}
			}
			catch (Exception e)
			{
				HandleException(e);
			}

			return true;
		}

		/// <summary>
		/// Same contract as SendSurveyAsync: false only for signed-out or offline users, true once
		/// the server call has been attempted.
		/// </summary>
		public async Task<bool> SendEmailAsync()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(SendEmailAsync)));

            if (!IsSignedIn() || IsOffline())
            {
                Log.Warning(NeverTranslateClass.NeverTranslate("User not signed in or is offline"));
                return false;
            }

            try
            {
                if (!await _server.SendEmailAsync(_product, _profile).ConfigureAwait(false))
                {
                    Log.Error(NeverTranslateClass.NeverTranslate("Send email task failed."));
                }
            }
            catch (Exception e)
            {
                HandleException(e);
            }

            return true;
		}

		/// <summary>
		/// Renews the signed-in state from stored tokens: both access and refresh tokens must be
		/// present, the server is checked off the UI thread, and the user data is reloaded, which
		/// updates the sign-in control and notifies the listener.
		/// </summary>
		public async Task RefreshSignInAsync()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(RefreshSignInAsync)));

			if (String.IsNullOrEmpty(_profile.Token?.AccessToken) || String.IsNullOrEmpty(_profile.Token.RefreshToken))
			{
                Log.Warning(NeverTranslateClass.NeverTranslate("Missing Access or Refresh token"));
				OnUnsuccessfulSignIn();
				return;
			}

            // Puts the sign-in control into its updating state; the later UpdateSignInControl from
            // a success or failure path refreshes it with the result.
            _signInControl?.BeginUpdate();

			try
			{
                if (!await CheckServerAvailableAsync())
                {
                    Log.Warning(NeverTranslateClass.NeverTranslate("Server unavailable"));
                    // After the await this may be on another thread, so the failure handling is
                    // marshaled back to the UI thread.
                    InvokeOnMainThread(OnUnsuccessfulSignIn);
                    return;
                }

                await RetrieveUserDataAsync();
            }
			catch (AggregateException e) when (e.InnerExceptions.Any(x => x is InvalidGrantException))
			{
				OnForceSignOut(HandleException(e));
			}
			catch (InvalidGrantException e)
			{
				OnForceSignOut(HandleException(e));
			}
			catch (Exception e)
			{
				OnUnsuccessfulSignIn(HandleException(e));
			}
		}

		/// <summary>
		/// Availability is checked on a pool thread because the check may block on the network.
		/// </summary>
		Task<bool> CheckServerAvailableAsync()
		{
			return Task.Run(_server.Available);
		}

		/// <summary>
		/// Built on first access and cached in _windowExhibitor; trial reminder, ended and expired
		/// go through ShowTrialStateWindow, Account through the modeless account window, and most
		/// others through the identity window set to the matching view state.
		/// </summary>
		Dictionary<WindowEnum, Action> WindowExhibitor
		{
			get
			{
				Dictionary<WindowEnum, Action> result = _windowExhibitor;
				if (result == null)
				{
                    result = new Dictionary<WindowEnum, Action>
                    {
                        [WindowEnum.Account] = ShowAccountWindow,
                        [WindowEnum.Registration] = () => ShowIdentityWindow(WindowEnum.Registration),
                        [WindowEnum.SoftwareKey] = ShowEnterKeyWindow,
                        [WindowEnum.TrialReminder] = () => ShowTrialStateWindow(global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialInProgress),
                        [WindowEnum.TrialWelcome] = ShowTrialWelcomeWindow,
                        [WindowEnum.SignedInWelcome] = () => ShowIdentityWindow(WindowEnum.SignedInWelcome),
                        [WindowEnum.TrialEnded] = () => ShowTrialStateWindow(global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialEnded),
                        [WindowEnum.TrialExpired] = () => ShowTrialStateWindow(global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialExpired),
                        [WindowEnum.WaitingForLicense] = () => ShowIdentityWindow(WindowEnum.WaitingForLicense),
                        [WindowEnum.LicenseRetry] = () => ShowIdentityWindow(WindowEnum.LicenseRetry),
                        [WindowEnum.LeaseExpired] = () => ShowIdentityWindow(WindowEnum.LeaseExpired),
                        [WindowEnum.SubscriptionExpired] = () => ShowIdentityWindow(WindowEnum.SubscriptionExpired),
                        [WindowEnum.SubscriptionExpiredPassive] = () => ShowIdentityWindow(WindowEnum.SubscriptionExpiredPassive),
                        [WindowEnum.OfflineActivationKeyInput] = () => ShowIdentityWindow(WindowEnum.OfflineActivationKeyInput),
                        [WindowEnum.TokenIssuerUnreachable] = () => ShowIdentityWindow(WindowEnum.TokenIssuerUnreachable),
                    };
					_windowExhibitor = result;
				}
				return result;
			}
		}

		/// <summary>
		/// Maps the window enum to a view state and shows it; when the identity window is already
		/// open, GetIdentityViewModel returns that window's view model, so setting CurrentViewState
		/// switches the open window in place and the show call returns at once.
		/// </summary>
		void ShowIdentityWindow(WindowEnum windowEnum)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate($"{nameof(ShowIdentityWindow)}: {windowEnum}"));

			var state = ViewStateController.WindowEnumToLicensingUIViewStates(windowEnum);
			Log.Info( NeverTranslateClass.NeverTranslate($"Licensing view state: {state}"));
			IdentityViewModel vm = GetIdentityViewModel();
			vm.CurrentViewState = state;
            ShowIdentityWindow(vm);
		}

		/// <summary>
		/// A trial reminder request for an expired trial is redirected: for example,
		/// TrialInProgress with TrialExpired true and TrialExtended CanExtendTrial shows
		/// TrialEnded, and with any other extension state shows TrialExpired; other view states
		/// pass through unchanged.
		/// </summary>
		void ShowTrialStateWindow(global::UI.ViewModel.LicensingUIViewStates.ViewState viewState)
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(ShowTrialStateWindow)));

			if (viewState == global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialInProgress && _profile?.TrialExpired == true)
			{
				switch (_profile.TrialExtended)
				{
					case TrialExtendedEnum.CanExtendTrial:
					case TrialExtendedEnum.HasExtendedTrial:
						viewState = global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialEnded;
						break;
					default:
						viewState = global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialExpired;
						break;
				}
			}

			ShowTrialWindow(viewState);
		}

		/// <summary>
		/// Shows the account dropdown modelessly, built from the current profile and product;
		/// returns without change if it is already open.
		/// </summary>
		void ShowAccountWindow()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(ShowAccountWindow)));

            if (_accountWindow.HasWindow)
            {
                return;
            }

			var vm = new ProfileViewModel(this, _userAction)
            {
                ProductName = _product.Name,
                Loading = false
            };

            if (_product.ProductColors.AccountDropdownCornerColorBrush != null)
            {
                vm.ProductColor = new SolidColorBrush((Color)_product.ProductColors.AccountDropdownCornerColorBrush);
            }

            vm.Update(_profile.IsSignedIn, _profile.User.DisplayName, _profile.User.EmailAddress, _profile.User.ProfilePictureUrl, _userAction?.UpdateLicenseInfo());

			_accountWindow.Window.ViewModel = vm;
			_accountWindow.Window.ShowModeless();
		}

		/// <summary>
		/// Shows the software key view, but first tries key polling for a signed-in user; the local
		/// function is registered as the denial action, so if polling finds no usable key the key
		/// view is shown when it ends.
		/// </summary>
		void ShowEnterKeyWindow()
		{
            void ShowEnterKeyWndAction()
            {
                ShowIdentityWindow(WindowEnum.SoftwareKey);
            }

            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(ShowEnterKeyWindow)));

			if (!_keyPollingMonitor.Active && _profile.IsSignedIn)
			{
				// Polling is re-enabled because the user has asked for the key window, even if an
				// earlier denial had turned polling off.
				_profile.KeyPollingDisabled = false;
				// Not awaited: KeyPollingAsync sets Active synchronously when it starts a
				// retrieval, so the check below tells whether polling is now in flight and the key
				// view should wait for its result.
				KeyPollingAsync(ShowEnterKeyWndAction);
				if (_keyPollingMonitor.Active)
				{
					return;
				}
			}

			// Reached when polling was already running or could not start; registering the denial
			// action makes a running poll show the key view on denial.
			_keyPollingMonitor.RegisterDenialAction(ShowEnterKeyWndAction);

			// With no poll running there is nothing to wait for, so the key view is shown
			// immediately.
			if (!_keyPollingMonitor.Active)
			{
				ShowEnterKeyWndAction();
			}
		}

		/// <summary>
		/// Registered users never see the trial views; for signed-in users a background key poll is
		/// started without a denial action before the view is shown.
		/// </summary>
		void ShowTrialWindow(global::UI.ViewModel.LicensingUIViewStates.ViewState viewiewState)
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(ShowTrialWindow)));

			if (_profile.IsRegistered)
			{
				return;
			}

			if (!_keyPollingMonitor.Active && _profile.IsSignedIn)
			{
				KeyPollingAsync(null);
			}

			IdentityViewModel vm = GetIdentityViewModel();
			vm.CurrentViewState = viewiewState;
            ShowIdentityWindow(vm);
		}

		/// <summary>
		/// Wraps the welcome view in the same error mapping as the token calls, and also tells the
		/// listener that sign-in was refused when a general error occurs.
		/// </summary>
		void ShowTrialWelcomeWindow()
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(ShowTrialWelcomeWindow)));

            try
            { 
                ShowIdentityWindow(WindowEnum.TrialWelcome);
            }
            catch (AggregateException e) when (e.InnerExceptions.Any(x => x is InvalidGrantException))
            {
                OnForceSignOut(HandleException(e));
            }
            catch (InvalidGrantException e)
            {
                OnForceSignOut(HandleException(e));
            }
            catch (Exception e)
            {
                OnUnsuccessfulSignIn(HandleException(e));
                _accountListener?.OnSignInRefused();
            }
        }

		/// <summary>
		/// Returns the server only when it is available and the profile is signed in, launching
		/// sign-in first if needed; null tells callers to fall back to cached tokens.
		/// </summary>
		IServerAccess GetServerAccessForTokenRetrieval()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(GetServerAccessForTokenRetrieval)));

			if (!_server.Available())
			{
				Log.Warning(NeverTranslateClass.NeverTranslate("Server unavailable"));
				return null;
			}

			if (!_profile.IsSignedIn)
			{
				Log.Info(NeverTranslateClass.NeverTranslate("User not signed in, launching sign-in"));
                // The event and flag are reset before SignIn so that a signal or flag left from an
                // earlier attempt is not taken as completion of this one.
                _signInCompletionEvent = new AutoResetEvent(false);
                _signInTaskBegun = false;
                SignIn();
                if (_signInTaskBegun)
                {
                    _signInTaskBegun = false;
                    // WaitOne without a timeout blocks this thread until the event is set.
                    if (!_signInCompletionEvent.WaitOne())
                    {
                        return null;
                    }
                }

                // Browser sign-in usually completes asynchronously, so the profile can still be
                // signed out here; callers then receive null.
                if (!_profile.IsSignedIn)
                {
                    return null;
                }
            }

			if (!_profile.IsSignedIn)
			{
				return null;
			}

			return _server;
		}

		/// <summary>
		/// The profile data will be cached, so it can be restored from disk pending re-verification with the server.
		/// </summary>
		public void CacheUserProfile()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(CacheUserProfile)));
            ProfileCache.Write(_profile, _product);
		}

		/// <summary>
		/// A started trial keeps its cached profile; otherwise the cache is removed and the
		/// in-memory user is cleared and marked as having no account.
		/// </summary>
		public void DeleteCachedUserProfile()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(DeleteCachedUserProfile)));

			if (_profile.TrialIsStarted)
            {
                Log.Warning(NeverTranslateClass.NeverTranslate("Cache not deleted because user started trial"));
                return;
            }

			ProfileCache.DeleteProfile(_profile, _product);

            _profile.User = new User();
            _profile.HasAccount = false;
		}

		/// <summary>
		/// Restore the previously saved profile data - no validation is performed.
		/// </summary>
		public void RestoreUserProfileFromCache()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(RestoreUserProfileFromCache)));

            // After restoring, the token's scopes are compared with the product's and the sign-in
            // control is refreshed from the restored data.
            ProfileCache.Restore(_profile, _product);
			CheckScopeMismatch();
			UpdateSignInControl();
		}

		/// <summary>
		/// Tells the listener when the scopes granted in the cached token differ from the scopes
		/// the product now requests, for example token scope "openid profile" with product scopes
		/// {openid, email} reports both an added and a removed scope.
		/// </summary>
		void CheckScopeMismatch()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(CheckScopeMismatch)));

			if (!_profile.IsSignedIn)
			{
                return;
            }

			var scopeRemovedNeeded = false;
			var scopeAddedNeeded = false;

			// A token with no recorded scope counts as needing additions whenever the product
			// requests any scope; no removals can be detected in that case.
			if (String.IsNullOrEmpty(_profile.Token.Scope))
			{
				scopeAddedNeeded = _product.Credentials.Scopes.Any();
			}
			else
			{
				// Both commas and spaces are treated as separators when splitting the stored scope
				// string.
				char[] delim = { ',', ' ' };
				var scopes = _profile.Token.Scope.Split(delim);

				scopeAddedNeeded = _product.Credentials.Scopes.Except(scopes).Any();
				scopeRemovedNeeded = scopes.Except(_product.Credentials.Scopes).Any();
			}

			if (scopeAddedNeeded || scopeRemovedNeeded)
			{
				_accountListener?.OnScopeMismatch(scopeAddedNeeded, scopeRemovedNeeded);
			}
        }

		public UserProfile ProfileData
        {
            get { return _profile; }
        }

		/// <summary>
		/// Returns the live view model of the open identity window, or a new one seeded from the
		/// profile, license and product with no view state set; a new one is shown only when the
		/// caller passes it to ShowIdentityWindow.
		/// </summary>
		IdentityViewModel GetIdentityViewModel()
		{
            if (_identityWindow.HasWindow)
            {
                return (IdentityViewModel)_identityWindow.Window.ViewModel;
            }

            var vm = new IdentityViewModel(_provider, _buttonLabelsProvider, this, this, _userAction, _viewStateController)
            {
                SignedIn = _profile.IsSignedIn,
                Key = _profile.License.Key,
                OriginalKey = _profile.License.Key,
                ActivationType = _profile.License.ActivationType,
                CurrentViewState = global::UI.ViewModel.LicensingUIViewStates.ViewState.None,
            };

            vm.ProductVm.Copy(_product);
            vm.ProfileVm.Copy(_profile);
            vm.PurchaseVm.Copy(_profile);
            // Carries the limited-access choice from the last closed identity window into the new
            // view model.
            vm.PurchaseVm.EnabledLimitedAccess = EnabledLimitedAccess;
			vm.ProfileVm.ProductName = _product.Name;

            return vm;
		}

		public IIdentity GetIdentityWindow()
		{
			return _identityWindow.HasWindow ? _identityWindow.Window : null;
		}

		/// <summary>
		/// Shows the identity window modally with the given view model and handles its result once
		/// it closes; if a window is already open it returns immediately and the caller's changes
		/// to that window's view model take effect there.
		/// </summary>
		void ShowIdentityWindow(IdentityViewModel vm)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(ShowIdentityWindow)));

            if (_identityWindow.HasWindow)
            {
                return;
            }

			_identityWindow.Window.ViewModel = vm;
			UpdateIdentityWindow();
            WindowAccess<IIdentity> wa = _identityWindow;
            IIdentity wnd = wa.Window;
            // ShowModal blocks until the window closes; the result may have been set by other
            // calls meanwhile, such as CancelIdentitySignIn or SignInToAccount.
            wnd.ShowModal();
			switch (wnd.ModalResult)
			{
				case Outcome.Cancel:
                    // Cancelling out of the trial reminder means the user chose to keep using the
                    // trial.
                    if (vm.CurrentViewState == global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialInProgress)
                    {
                        _userAction?.TrialDialogContinueTrialChosen();
                    }
					break;

				case Outcome.Deny:
                    _accountListener?.OnSignInRefused();
                    Log.Warning(NeverTranslateClass.NeverTranslate("Sign-in (or unlock on trial expiration) refused"));
					break;
			}

			// The limited-access choice is read back before shutdown so the next view model
			// created by GetIdentityViewModel starts with it.
			EnabledLimitedAccess = vm.PurchaseVm.EnabledLimitedAccess;

            wa.Shutdown(Outcome.Save);
		}

        /// <summary>
        /// Exchanges the authorization code, redirect URI and PKCE verifier for tokens, copies them
        /// into the profile's token and continues the sign-in.
        /// </summary>
        async Task RetrieveAccessTokenAsync(string authcode, Uri redirectUri, string codeVerifier)
		{
            var token = await _server.GetTokenAsync(authcode, redirectUri, codeVerifier);
			_profile.Token.Copy(token);
			await OnAccessTokenRetrievedAsync();
		}

		/// <summary>
		/// Order matters: the account flag is set first, the user data load then updates the
		/// sign-in control and notifies the listener, and an unregistered user gets a license check
		/// before the identity window moves to its next view.
		/// </summary>
		async Task OnAccessTokenRetrievedAsync()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(OnAccessTokenRetrievedAsync)));

            _profile.HasAccount = true;

            await RetrieveUserDataAsync();

            if (!_profile.IsRegistered)
            {
                Log.Info(NeverTranslateClass.NeverTranslate("User not registered - checking license"));
                await _licenseChecker.CheckLicenseAsync(null);
            }

            UpdateIdentityWindowOnSuccessfulSignIn();
		}

		/// <summary>
		/// Sends the key through the conveyor for a signed-in, registered profile; a null conveyor
		/// is skipped by awaiting a completed task, and errors are logged only.
		/// </summary>
		public async Task SendKeyAsync()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(SendKeyAsync)));

			if (IsSignedIn())
			{
                if (_profile.IsRegistered)
                {
                    try
                    {
                        await (_keyConveyor?.SendKeyAsync() ?? Task.CompletedTask);
                    }
                    catch (Exception e)
                    {
                        HandleException(e);
                    }
                }
			}
		}

		/// <summary>
		/// Retrieves keys from the server once at a time: every caller's denial action is
		/// registered, but only the first caller, which sets Active, starts the retrieval.
		/// </summary>
		async Task RetrieveProductKeysAsync(Action keyDenialAction)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(RetrieveProductKeysAsync)));

            if (!_product.AllowKeyPolling || _profile.KeyPollingDisabled)
            {
                Log.Info(NeverTranslateClass.NeverTranslate("Key polling disabled"));
                return;
            }

            // Registered before the Active check so a caller that arrives while a retrieval is
            // pending still gets its denial action run.
            _keyPollingMonitor.RegisterDenialAction(keyDenialAction);

            if (_keyPollingMonitor.Active)
            {
                return;
            }

            _keyPollingMonitor.Active = true;

            Log.Verbose(NeverTranslateClass.NeverTranslate("Retrieve software key from server"));
            try
            {
                // When _keyConveyor is null, awaiting the null task throws NullReferenceException,
                // which the catch logs and counts as a denial.
                var keys = await _keyConveyor?.RetrieveKeysAsync();
                OnProductKeysRetrieved(keys);
            }
            catch (Exception e)
            {
                HandleException(e);
                // A failed retrieval counts as a denial, and the denial actions run on the UI
                // thread because they usually show windows.
                InvokeOnMainThread(_keyPollingMonitor.Denied);
            }
		}

		/// <summary>
		/// Splits the retrieved keys into ones valid for this product version; with any valid key
		/// the unlock path runs, otherwise the invalid key with the highest version (which may be
		/// null) is passed to the not-found path.
		/// </summary>
		void OnProductKeysRetrieved(List<License> keys)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(OnProductKeysRetrieved)));

            IReadOnlyCollection<License> validKeys = KeyFilterer.ValidKeysForVersion(keys);
            if (validKeys.Count > 0)
            {
                InvokeOnMainThread(() => KeyFound(validKeys));
            }
            else
            {
                License invalidKey = KeyFilterer.InvalidKeyWithHighestVersion(keys);
                InvokeOnMainThread(() => KeyNotFound(invalidKey));
            }

            // Cleared here so the special key-not-found handling requested by SignInToRetrieveKey
            // applies to only one retrieval.
            _shouldHandleKeyNotFound = false;
		}

		/// <summary>
		/// Unlocks with the found key: a single key is used automatically, several keys are offered
		/// to the user, and an empty choice disables polling and runs the denial actions.
		/// </summary>
		void KeyFound(IReadOnlyCollection<License> validKeys)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(KeyFound)));

            var singleKeyFound = validKeys.Count == 1;
            string key = singleKeyFound ? validKeys.First().Key : LetUserChooseKey(validKeys);
            UnlockContext unlockContext = singleKeyFound ? UnlockContext.Auto : UnlockContext.User;

            // An empty key means the user dismissed the selection, so polling stays off until
            // something re-enables it.
            _profile.KeyPollingDisabled = String.IsNullOrEmpty(key);
            if (_profile.KeyPollingDisabled)
            {
                // User denied
                _keyPollingMonitor.Denied();
                return;
            }

            Log.Info(NeverTranslateClass.NeverTranslate("Chosen server key: '" + HelpersImpl.MaskedKey(key) + "'"));
            if (_unlocker != null)
            {
                // On success the monitor is reset, the profile marked registered and the view
                // model flagged unlocked; the identity window closes unless it is showing offline
                // key input.
                if (_unlocker.UnlockThreadSafe(key, unlockContext))
                {
                    UpdateSignInControl();
                    _keyPollingMonitor.Reset();
                    _profile.IsRegistered = true;
                    IdentityViewModel vm = GetIdentityViewModel();
                    vm.IsUnlocked = true;
                    if (unlockContext == UnlockContext.Auto)
                    {
                        vm.ActivatedWithFoundKeyAutomatically = true;
                    }
                    if (_identityWindow.HasWindow && vm.CurrentViewState != global::UI.ViewModel.LicensingUIViewStates.ViewState.OfflineActivationKeyInput)
                    {
                        _identityWindow.Shutdown(Outcome.Save);
                    }
                }
                else
                {
                    // When the key does not unlock, the window matching the current license state
                    // is queued as a denial action and denial is signaled at once.
                    _keyPollingMonitor.RegisterDenialAction(ShowIdentityLicenseWindow);
                    _keyPollingMonitor.Denied();
                }
            }
            else
            {
                _keyPollingMonitor.Reset();
            }
		}

		/// <summary>
		/// With key-not-found handling requested, the monitor is reset and the user is told: no key
		/// at all shows a message, an older key only sets OnlyFoundOlderKeys; without the request
		/// this counts as a plain denial.
		/// </summary>
		void KeyNotFound(License invalidKey)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(KeyNotFound)));

            if (_shouldHandleKeyNotFound)
			{
				_keyPollingMonitor.Reset();

				IdentityViewModel vm = GetIdentityViewModel();

                var messageDialogIsShown = false;
                if (invalidKey == null)
                {
                    messageDialogIsShown = ShowKeyNotFoundMessage();
                }
                else
                {
                    vm.OnlyFoundOlderKeys = true;
                }

				// The key view is opened only if the trial is expired or the not-found message was
				// shown; otherwise nothing more is displayed.
				if (_profile.TrialExpired || messageDialogIsShown)
				{
					vm.CurrentViewState = global::UI.ViewModel.LicensingUIViewStates.ViewState.SoftwareKey;
					ShowIdentityWindow(vm);
				}
			}
			else
			{
				_keyPollingMonitor.Denied();
			}
		}

		/// <summary>
		/// Lets the user pick one of several keys; returns String.Empty for an empty list or a
		/// dismissed dialog, which KeyFound treats as denial.
		/// </summary>
		string LetUserChooseKey(IReadOnlyCollection<License> licenses)
		{
			if (licenses.Count == 0)
			{
				return String.Empty;
			}

			var vm = new ItemSelectionViewModel();
			vm.ProductVm.Copy(_product);

			foreach (License license in licenses)
			{
				vm.Items.Add(new Item { Name = license.Key });
			}

			_selectionWindow.Window.ViewModel = vm;

			// The modal identity window is closed first so the selection dialog is not hidden
			// behind it.
			if (_identityWindow.HasWindow)
			{
				_identityWindow.Shutdown(Outcome.Save);
			}

			var result = _selectionWindow.Window.ShowModal() ? _selectionWindow.Window.SelectedItem : String.Empty;

			_selectionWindow.Shutdown(Outcome.Save);

			return result;
		}

		/// <summary>
		/// Loads a survey only when the product wants surveys; on failure the profile gets a new
		/// Survey object instead of keeping a stale one.
		/// </summary>
		async Task RetrieveSurveyDataAsync()
		{
			if (_product.SurveysWanted.Count == 0)
			{
				return;
			}

			Log.Verbose(NeverTranslateClass.NeverTranslate("Retrieve survey data"));

			try
			{
				_profile.Survey = await _server.GetSurveyAsync(_product, _profile);
				// The survey is assigned on the continuation thread, but the listener callback is
				// marshaled to the UI thread.
				InvokeOnMainThread(() => _accountListener?.OnSurveysReceived());
			}
			catch (Exception e)
			{
				_profile.Survey = new Survey();
				HandleException(e);
			}
		}

		async Task RetrieveUserDataAsync()
		{
            User user = await _server.GetUserAsync(_profile);
			OnUserDataRetrieved(user);
		}

        /// <summary>
        /// Replaces the profile's user data, then refreshes the sign-in control and notifies the
        /// listener that sign-in succeeded.
        /// </summary>
        void OnUserDataRetrieved(User user)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate("User data retrieved"));

			_profile.User = user;
            Log.Verbose(NeverTranslateClass.NeverTranslate("Successful sign-in"));
			UpdateSignInControl();
            _accountListener?.OnSignedIn();
		}

		/// <summary>
		/// After a sign-in, updates the open identity window: the next view is derived from the
		/// view the window opened with, and None closes the window unless offline key input is
		/// showing.
		/// </summary>
		void UpdateIdentityWindowOnSuccessfulSignIn()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(UpdateIdentityWindowOnSuccessfulSignIn)));

            if (!_profile.IsSignedIn || !_identityWindow.HasWindow)
			{
                Log.Warning(NeverTranslateClass.NeverTranslate("User not signed in or no window"));
				return;
			}

			var vm = (IdentityViewModel)_identityWindow.Window.ViewModel;
			vm.ProfileVm.Copy(_profile);
			vm.SignedIn = true;

            global::UI.ViewModel.LicensingUIViewStates.ViewState nextView = _viewStateController.NextViewAfterSignIn(vm.InitialViewState);
			Log.Info(NeverTranslateClass.NeverTranslate($"NextView: {nextView}"));

            if (nextView == global::UI.ViewModel.LicensingUIViewStates.ViewState.None)
			{
                if (vm.CurrentViewState != global::UI.ViewModel.LicensingUIViewStates.ViewState.OfflineActivationKeyInput)
				{
					_identityWindow.Shutdown(Outcome.Save);
				}
			}
			else
			{
                // A window currently on the software key view stays there; if the trial was not
                // started its PriorViewState is set to Word.
                if (vm.CurrentViewState != global::UI.ViewModel.LicensingUIViewStates.ViewState.SoftwareKey)
                {
                    vm.CurrentViewState = nextView;
                }
				else if (!_profile.TrialIsStarted)
				{
                    vm.PriorViewState = global::UI.ViewModel.LicensingUIViewStates.ViewState.Word;
				}

                _identityWindow.Window.BringToFront();
			}

			UpdateSignInControl();
		}

		/// <summary>
		/// Signs out without a browser window and with force, which bypasses the listener's
		/// CanSignOut veto and reports a forced sign-out.
		/// </summary>
		void OnForceSignOut(string errorMessage)
		{
			Log.Warning(NeverTranslateClass.NeverTranslate("Forced to sign-out: " + errorMessage));
			SignOutOfAccount(false, true);
		}

		/// <summary>
		/// Used when sign-in ends without an error, for example cancellation or missing tokens:
		/// only the listener and sign-in control are updated, and tokens are kept.
		/// </summary>
		void OnUnsuccessfulSignIn()
		{
            Log.Warning(NeverTranslateClass.NeverTranslate("Sign-in canceled"));
			_accountListener?.OnSignInCanceled();
			UpdateSignInControl();
		}

		/// <summary>
		/// Used for sign-in errors: the identity window is closed, the listener receives the
		/// message, and the profile's token is revoked so the failed session is not reused.
		/// </summary>
		void OnUnsuccessfulSignIn(string message)
		{
            Log.Warning(NeverTranslateClass.NeverTranslate("Unsuccessful sign-in: " + message));
			_identityWindow.Shutdown(Outcome.Close);
			_accountListener?.OnSignInError(message);
			_profile.Token.Revoke();
			UpdateSignInControl();
		}

		/// <summary>
		/// Finishes a successful manual key entry; the literal key "reset", in any letter case,
		/// returns false before any window state changes.
		/// </summary>
		bool OnSuccessfulKeyEntry(string key)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(OnSuccessfulKeyEntry)));

			if (key.ToLower(CultureInfo.InvariantCulture) == "reset")
			{
				return false;
			}

			var vm = (IdentityViewModel)_identityWindow.Window.ViewModel;
			// OriginalKey is set to the profile's license key, so the view model treats that key
			// as the saved one.
			vm.OriginalKey = _profile.License.Key;
			vm.IsUnlocked = true;
			UpdateSignInControl();

            if (vm.CurrentViewState != global::UI.ViewModel.LicensingUIViewStates.ViewState.OfflineActivationKeyInput)
			{
				_identityWindow.Shutdown(Outcome.Save);
			}

			return true;
		}

        /// <summary>
        /// Forwards update availability to the sign-in control's profile view model; nothing
        /// happens if there is no control or its data context is another type.
        /// </summary>
        void OnProductUpdateAvailableChanged(object sender, ProductUpdateAvailableChangedEventArgs e)
        {
            var vm = _signInControl?.DataContext is ProfileViewModel viewModel ? viewModel : null;
            if (vm != null)
            {
                vm.IsProductUpdateAvailable = e.UpdateAvailable;
            }
        }

		/// <summary>
		/// Runs the action on the UI thread: inline when already on the constructing thread,
		/// otherwise through the identity window, the sign-in control's dispatcher, the application
		/// dispatcher, or inline as a last resort.
		/// </summary>
		void InvokeOnMainThread(Action action)
		{
			if (Environment.CurrentManagedThreadId == _mainThread.ManagedThreadId)
			{
				action();
				return;
			}

			if (_identityWindow.HasWindow)
			{
				_identityWindow.Window.InvokeOnMainThread(action);
			}
			else if (_signInControl != null)
			{
				// BeginInvoke queues the action and returns immediately, so code after
				// InvokeOnMainThread may run before the action does.
				_signInControl.Dispatcher.BeginInvoke(action);
			}
            else if (Application.Current?.Dispatcher != null)
            {
                Application.Current.Dispatcher.BeginInvoke(action);
            }
			else
			{
				action();
			}
		}

		public bool ShowKeyNotFoundMessage()
		{
			return _messageDisplayer.ShowKeyNotFoundMessage();
		}

        /// <summary>
        /// Changing the server environment signs the user out without force, because tokens from
        /// one environment do not belong to another; the listener may refuse the sign-out, but the
        /// new setting is kept.
        /// </summary>
        public void SetServerEnvironment(AccountController.ServerEnum server)
		{
			if (server != Settings.Server)
			{
				Settings.Server = server;
				SignOutOfAccount(false, false);
			}
		}

        /// <summary>
        /// Attaches a new sign-in control; null or the same control is ignored, and the profile
        /// view model of the previous control is carried over so its state survives the swap.
        /// </summary>
        public void SetSignInControl(SignInControl signInControl)
        {
            if (signInControl == null || signInControl.Equals(_signInControl))
            {
                return;
            }

            var profileVm = (ProfileViewModel)_signInControl?.DataContext;

            _signInControl = signInControl;

            var productVm = new ProductViewModel();
            productVm.Copy(_product);

            if (profileVm == null)
            {
                profileVm = new ProfileViewModel(this, _userAction)
                {
                    ProductName = _product.Name,
                    ProductColor = productVm.Colors?.AccountDropdownCornerColorBrush,
                    Loading = false,
                };
            }

            // Update checking is offered only when a product update notifier has been set.
            profileVm.CanCheckForUpdates = !(_productUpdateNotifier is null);

            _signInControl.DataContext = profileVm;

            UpdateSignInControl();
        }

        public int TrialDaysRemaining
        {
            get { return _profile.TrialDaysLeft; }
        }

        /// <summary>
        /// Pushes the profile's sign-in state, trial-expired flag (no days left) and user details
        /// to the open identity window on the UI thread; without a window it does nothing.
        /// </summary>
        void UpdateIdentityWindow()
        {
            if (!_identityWindow.HasWindow)
            {
                return;
            }

            InvokeOnMainThread(() => _identityWindow.Window.Update(_profile.IsSignedIn, _profile.TrialDaysLeft <= 0, _profile.User.DisplayName, _profile.User.EmailAddress, _profile.User.ProfilePictureUrl));
        }

		void UpdateSignInControl()
		{
            _signInControl?.Update(_profile.IsSignedIn, _profile.User.DisplayName, _profile.User.EmailAddress, _profile.User.ProfilePictureUrl, _userAction?.UpdateLicenseInfo());
        }

        /// <summary>
        /// Logs the exception and builds a message from its text plus one level of inner exception
        /// text; null gives an empty string.
        /// </summary>
        static string HandleException(Exception ex)
        {
            if (ex is null)
            {
                return string.Empty;
            }

            Log.Exception(ex);

            var str = NeverTranslateClass.NeverTranslate($"Exception thrown: {Environment.NewLine}{ex.Message}");
            if (ex.InnerException != null)
            {
                str += $"{Environment.NewLine}{ex.InnerException.Message}";
            }

            return str;
        }

        /// <summary>
        /// Asks the unlocker to refresh the license and closes the identity window when that
        /// succeeds.
        /// </summary>
        public async Task<bool> RefreshLicenseAsync()
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(RefreshLicenseAsync)));
            var response = await _unlocker.RefreshLicenseAsync();
            if (response)
            {
                _identityWindow.Shutdown(Outcome.Save);
            }
            return response;
        }

        /// <summary>
        /// Activates with the profile's token id and access token; false when the unlocker yields
        /// no result, and the unlocker's license error is stored on the profile in both cases.
        /// </summary>
        public bool Activate()
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(Activate)));
            bool result = _unlocker?.Activate(_profile?.Token?.ObsaDexId, _profile?.Token?.AccessToken) ?? false;
            _profile.LicenseError = _unlocker.LicenseError();
            return result;
        }

        /// <summary>
        /// With the identity window open, its result is set to Ok and browser sign-in starts;
        /// otherwise sign-in starts on the UI thread and the window is then opened in the first
        /// trial reminder view.
        /// </summary>
        public void SignInToAccount()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(SignInToAccount)));
            WindowAccess<IIdentity> wa = _identityWindow;

            if (wa != null && wa.HasWindow)
            {
                _identityWindow.Window.ModalResult = Outcome.Ok;
                SignIn();
            }
            else
            {
                // Hosts call this from a pool thread; the window is made on the UI thread.
                InvokeOnMainThread(() =>
                {
                SignIn();
                IdentityViewModel vm = GetIdentityViewModel();
                vm.InitialViewState = global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialReminderViewTrialState1;
                vm.CurrentViewState = global::UI.ViewModel.LicensingUIViewStates.ViewState.TrialReminderViewTrialState1;
                ShowIdentityWindow(vm);
                });
            }
        }

		/// <summary>
		/// Signs in or polls so that a found key unlocks the product; the flag makes a
		/// key-not-found result show the key view and message.
		/// </summary>
		public void SignInToRetrieveKey()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(SignInToRetrieveKey)));
			_profile.KeyPollingDisabled = false;
            _shouldHandleKeyNotFound = true;

			if (_profile.IsSignedIn)
			{
				if (!_server.Available())
				{
					// Without a reachable server the user is told there is no internet and no
					// polling is attempted.
					_messageDisplayer.ShowNoInternetMessage();
                    return; // early exit on error
				}

				// Not awaited; the retrieval continues in the background and reports through
				// KeyFound or KeyNotFound.
				KeyPollingAsync(null);
			}
			else
			{
				SignIn();
			}
        }

		/// <summary>
		/// Signs the user out and returns true, or returns false when a non-forced sign-out is
		/// vetoed by the listener; the profile and UI are cleared before the optional browser
		/// sign-out.
		/// </summary>
		public bool SignOutOfAccount(bool signOutOfBrowser, bool forceSignOut)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(SignOutOfAccount)));

            if (!forceSignOut && !_accountListener.CanSignOut())
			{
                Log.Warning(NeverTranslateClass.NeverTranslate("Unable to sign out"));
				return false;
			}

			_profile.OnSignOut();
			UpdateIdentityWindow();
			UpdateSignInControl();

			// The browser sign-out URL keeps the provider link's query and adds the client id and
			// returnTo redirect; it is opened only when the built URI has a non-empty path.
			if (signOutOfBrowser)
			{
				var builder = new UriBuilder(_provider.GetSignOutLink());
				Uri redirectUri = _provider.GetSignOutRedirectLink();

				var query = HttpUtility.ParseQueryString(builder.Query);
				query[NeverTranslateClass.NeverTranslate("client_id")] = _product.Credentials.ClientIdentifier;
				query[NeverTranslateClass.NeverTranslate("returnTo")] = redirectUri.ToString();
				builder.Query = query.ToString();

				if (!String.IsNullOrEmpty(builder.Uri.AbsolutePath))
				{	
					Log.Info(NeverTranslateClass.NeverTranslate("Launched sign-out browser window"));
					_browser.OpenNewWindow(builder.Uri);
				}
			}

			if (forceSignOut)
			{
				_accountListener?.OnForcedSignedOut(_profile.User.EmailAddress);
			}
			else
			{
				_accountListener?.OnSignedOut();
			}

			return true;
		}

		/// <summary>
		/// Unlocks with a manually entered key on a pool thread; a rejected key opens the window
		/// for the current license state, an accepted one refreshes the trial display and completes
		/// the entry.
		/// </summary>
		public async Task<bool> UnlockProductFromKeyAsync(string key)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(UnlockProductFromKeyAsync)));
            Log.Info(HelpersImpl.MaskedKey(key));
            var unlockResult = await Task.Run(() => _unlocker.UnlockThreadSafe(key, UnlockContext.Manual));
            if (!unlockResult)
            {
				ShowIdentityLicenseWindow();
				return false;
			}

            IIdentity wnd = _identityWindow.Window;
            if (wnd != null)
			{
				wnd.UpdateTrial(_profile.TrialLength, _profile.TrialDaysLeft, _profile.TrialExtended == TrialExtendedEnum.HasExtendedTrial || _profile.TrialExtended == TrialExtendedEnum.CanExtendTrial, _profile.TrialDaysLeft <= 0);
			}

			return OnSuccessfulKeyEntry(key);
		}

		/// <summary>
		/// Shows the window that matches the current license state; None means nothing is shown,
		/// which also keeps None out of the WindowExhibitor lookup.
		/// </summary>
		void ShowIdentityLicenseWindow()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(ShowIdentityLicenseWindow)));
			var type = _viewStateController.LicenseStateWindowType();

			Log.Info(NeverTranslateClass.NeverTranslate($"WindowType {type}"));

			if (type != WindowEnum.None)
			{
                WindowExhibitor[type]();
			}
		}

		public void UnlockProductRequest(IdentityViewModel pvm)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(UnlockProductRequest)));

			IdentityViewModel vm = pvm ?? GetIdentityViewModel();

			vm.CurrentViewState = global::UI.ViewModel.LicensingUIViewStates.ViewState.SoftwareKey;
		}

        /// <summary>
        /// Delegates the trial reset and, when it succeeds, refreshes the trial figures in the
        /// identity window.
        /// </summary>
        public bool TrialReset()
		{
			Log.Info(NeverTranslateClass.NeverTranslate("User has entered special trial reset \"reset\""));
            if (_trialManager.TrialReset())
			{
                IIdentity wnd = _identityWindow.Window;
                if (wnd != null)
				{
                    wnd.UpdateTrial(_profile.TrialLength, _profile.TrialDaysLeft, _profile.TrialExtended == TrialExtendedEnum.HasExtendedTrial || _profile.TrialExtended == TrialExtendedEnum.CanExtendTrial, _profile.TrialDaysLeft <= 0);
				}
                return true;
			}
            return false;
		}

        /// <summary>
        /// Only HasExtendedTrial counts as extended; CanExtendTrial returns false here.
        /// </summary>
        public bool TrialExtended
        {
            get { return _profile.TrialExtended == TrialExtendedEnum.HasExtendedTrial; }
        }

        /// <summary>
        /// Extends the trial through the trial manager and closes the identity window; false when
        /// there is no trial manager or the extension is refused.
        /// </summary>
        public bool ExtendTrial()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(ExtendTrial)));
			if (_trialManager == null)
			{
				return false;
			}

			if (!_trialManager.ExtendTrial())
			{
				return false;
			}
			UpdateIdentityWindow();
            _identityWindow.Shutdown(Outcome.Save);
			return true;
		}

		public void OnTrialWelcomeComplete()
		{
			_trialManager?.OnTrialWelcomeComplete();
		}

		/// <summary>
		/// Records the limited-access choice through the trial manager, refreshes the identity
		/// window and closes it.
		/// </summary>
		public void ContinueLimitedAccess()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(ContinueLimitedAccess)));
			if (_trialManager == null)
			{
				return;
			}

			_trialManager.ContinueLimitedAccess();
			UpdateIdentityWindow();
            _identityWindow.Shutdown(Outcome.Save);
		}

		public void Purchase()
        {
            PurchaseOrRenew(false);
        }

        /// <summary>
        /// A purchase URL carrying the wait-for-license parameter switches to waiting for the
        /// license; other URLs are ignored.
        /// </summary>
        public void HandlePurchaseUrl(string url)
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(HandlePurchaseUrl)));
            if (WaitForLicenseUrlChecker.UrlContainsWaitForLicenseParam(url))
            {
                WaitForLicense();
            }
        }

		public void RenewSubscription()
        {
            PurchaseOrRenew(true);
        }

		/// <summary>
		/// Re-enables key polling before handing off to the purchase or renewal action, and for a
		/// signed-in user shows the waiting-for-license window on the UI thread.
		/// </summary>
		public void PurchaseOrRenew(bool isSubscription)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate($"{nameof(PurchaseOrRenew)}: {isSubscription}"));
            _profile.KeyPollingDisabled = false;
			if (isSubscription)
			{
                _userAction?.RenewSubscription();
            }
			else
			{
                _userAction?.Purchase();
            }

            if (_profile.IsSignedIn)
			{
				ShowWindow(WindowEnum.WaitingForLicense);
			}
		}

        /// <summary>
        /// Opens the account popup through the sign-in control's profile view model, only while the
        /// account window is not already showing.
        /// </summary>
        public void ShowAccountDropdown(string forcedSubscriptionUrl)
        {
            if (_accountWindow != null && !_accountWindow.HasWindow)
            {
                ((ProfileViewModel)_signInControl?.DataContext)?.ShowAccountPopup(forcedSubscriptionUrl);
            }
        }

        /// <summary>
        /// Returns true when offline activation is refused because the server is reachable (after
        /// telling the user), and false when the caller may show the offline key input.
        /// </summary>
        public bool HandleOfflineActivation()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(HandleOfflineActivation)));
			if (_server.Available())
			{
				// 'OfflineActivationKeyInput' is only supported when unconnected to internet.
				_messageDisplayer.ShowOfflineActivationDisabledMessage();

                // Client tried to activate offline unncessarily.  Don't show the input view.
                return true;
			}

            return false;
		}

		public void ActivateOffline(string key)
		{
            _unlocker.ActivateOffline(key);
		}

		/// <summary>
		/// Second half of browser sign-in: drops the code if sign-in was cancelled, marks the
		/// sign-in control as updating, then exchanges the code or, with the stage work-around,
		/// takes the token from the environment.
		/// </summary>
		public async Task CompleteAuthenticationAsync(string authorizationCode)
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(CompleteAuthenticationAsync)));

            if (_isSignInCancelled)
            {
                Log.Verbose(NeverTranslateClass.NeverTranslate("Access token was retrieved but user cancelled sign-in"));
                return;
            }

            InvokeOnMainThread(() =>
            {
                _signInControl?.BeginUpdate();
                _accountListener?.OnSignInAuthenticated();
            });

            // Read before the exchange so it pairs with the challenge sent by the preceding
            // SignIn.
            string codeVerifier = _pkceGenerator.CurrentCodeVerifier;

            if (UsingOAuthWorkAroundAccessToken())
			{
				_profile.Token.Copy(_server.GetDebugEnvironmentToken(TokenConstants.Auth0AccessTokenEnvVariable));
				// The variable is cleared for this process after its token is copied into the
				// profile.
				Environment.SetEnvironmentVariable(TokenConstants.Auth0AccessTokenEnvVariable, null);
				await OnAccessTokenRetrievedAsync();
			}
			else
			{
				await RetrieveAccessTokenAsync(authorizationCode, _redirectUri, codeVerifier);
			}
		}

		/// <summary>
		/// Closes the identity window, marks the trial started (which also keeps
		/// DeleteCachedUserProfile from deleting the cache), starts the welcome email without
		/// awaiting it, and notifies the listener.
		/// </summary>
		public void StartTrial()
		{
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(StartTrial)));

			if (_identityWindow.HasWindow)
			{
				_identityWindow.Shutdown(Outcome.Save);
            }

            _profile.TrialIsStarted = true;
            SendEmailAsync();

            _accountListener.OnStartedTrial();
		}

        /// <summary>
        /// Shows whatever window the view-state controller picks for start-up; None shows nothing.
        /// </summary>
        public void ShowIdentityWindowAtStartUp()
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(ShowIdentityWindowAtStartUp)));

            var type = _viewStateController.StartUpWindowType();

            Log.Info(NeverTranslateClass.NeverTranslate($"Window Type {type}"));

			if (type != WindowEnum.None)
			{
                WindowExhibitor[type]();
            }
        }

        /// <summary>
        /// Set from the identity view model each time its window closes and copied into new view
        /// models, so the limited-access choice persists across windows.
        /// </summary>
        public bool EnabledLimitedAccess { get; private set; }

		/// <summary>
		/// True only on the Stage server with a non-empty user-level token variable; it switches
		/// sign-in to the environment token instead of the browser.
		/// </summary>
		bool UsingOAuthWorkAroundAccessToken()
		{
			return Settings.Server == AccountController.ServerEnum.Stage &&
				   !String.IsNullOrEmpty(Environment.GetEnvironmentVariable(TokenConstants.Auth0AccessTokenEnvVariable, EnvironmentVariableTarget.User));
		}

        /// <summary>
        /// Swaps the update notifier: the handler is removed from the old notifier before it is
        /// added to the new one, so events are not delivered twice, and the control's view model is
        /// told whether update checks are available.
        /// </summary>
        public void SetProductUpdateNotifier(IProductUpdateNotifier productUpdateNotifier)
        {
            if (!(_productUpdateNotifier is null))
            {
                _productUpdateNotifier.ProductUpdateAvailableChanged -= OnProductUpdateAvailableChanged;
            }

            _productUpdateNotifier = productUpdateNotifier;

            if (!(_productUpdateNotifier is null))
            {
                _productUpdateNotifier.ProductUpdateAvailableChanged += OnProductUpdateAvailableChanged;
            }

            var vm = _signInControl?.DataContext is ProfileViewModel profileVm ? profileVm : null;
            if (!(vm is null))
            {
                vm.CanCheckForUpdates = !(_productUpdateNotifier is null);
            }
        }
    }
}
