/*
 * Connects the host application to the identity library. The constructor only stores its
 * collaborators. Initialize must run before most other members: it populates the model, builds the
 * content provider and the AccountController, applies the auto-update setting, restores the cached
 * profile and registers the controller in the dependency container. After that, each activation of
 * the parent window runs RefreshIdentityWindow, which may show the startup identity window and,
 * for an expired trial, restart the running process of the current application type. Most other
 * public members forward to the AccountController through null-conditional calls, so before
 * Initialize they return a default or do nothing.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using static ObsaDex.DependencyInjection.Dependency;
using Identity.Product.Services;
using Identity.Product.Services.Interfaces;
using Identity.Product.UI;
using Identity.Product.UI.Controls;
using Identity.Product.UI.Interfaces;
using SnagitCommonDotNet.Licensing;
using SnagitCommonDotNet.ObsaDexServerEnvironment;
using SnagitCommonDotNet.Updater;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.IdentityIntegration
{
  /// <summary>
  /// The AccountController field stays null until Initialize runs, so the members that dereference
  /// it without a null check (ExpireAccessToken, CheckAutoUpdateSupport, ShowStartupWindow) throw
  /// before then.
  /// </summary>
  public class IdentityService : IIdentityService
  {
    /// <summary>
    /// Assigned only in Initialize, which is why it is not readonly.
    /// </summary>
    private AccountController _accountController;
    private readonly IParentWindowWrapper _parentWindowWrapper;

    private readonly IIdentityModel _model;
    private readonly IAccountListener _listener;
    private IContentProvider _contentProvider;
    private readonly IUserAction _actionResponder;
    private readonly ITrialManager _trialResponder;
    private readonly IIdentityController _identityController;
    private readonly IUnlocker _unlockResponder;
    private readonly IServerEnvironmentManager _serverEnvironmentManager;
    private readonly Redirect.IRedirectUrl _redirectUrl;
    private readonly IDotNetAppUtils _dotNetAppUtils;
    private readonly ISharedAppConfigController _sharedAppController;
    private readonly ILicensingWrapperController _licensingController;
    private readonly IUpdaterUtils _updaterUtils;
    private readonly ISnagitProcessController _snagitProcessController;
    private readonly IProductUpdateNotifier _productUpdateNotifier;
    private readonly IIdentityLeaseExpirationHandler _leaseExpirationHandler;
    private readonly Registry.IRegistryConfig _registry;

    /// <summary>
    /// Optional interfaces set by SetTestingInterfaces; otherwise they stay null and are passed to
    /// the AccountController as null.
    /// </summary>
    private IWindowFactory _windowFactory;
    private IServerAccess _serverAccess;
    private IKeyConveyor _keyConveyor;
    private IBrowser _browser;

    /// <summary>
    /// Maps a native activation error code onto the identity library's smaller LicenseErrorCode
    /// set. Both success states and LICENSE_NEEDS_LEASE_REFRESH collapse to NoError, so a pending
    /// lease refresh has to be detected from the raw code, as HandleLeaseExpirationIfNeeded does.
    /// For example, LICENSE_HOST_UNREACHABLE yields HostUnreachable.
    /// </summary>
    public static LicenseErrorCode ToIdentityLicenseErrorCode(ActivationErrorCode activationErrorCode)
    {
      try
      {
        switch(activationErrorCode)
        {
          case ActivationErrorCode.LICENSE_NO_ERROR:
          case ActivationErrorCode.SUBSCRIPTION_DATA_NO_ERROR:
          case ActivationErrorCode.LICENSE_NEEDS_LEASE_REFRESH:
            return LicenseErrorCode.NoError;

          // These failure codes have no dedicated counterpart, so after mapping, callers cannot
          // tell them apart.
          case ActivationErrorCode.LICENSE_TOKEN_EXPIRED:
          case ActivationErrorCode.SUBSCRIPTION_DATA_INVALID_OPERATION:
          case ActivationErrorCode.SUBSCRIPTION_DATA_OPERATION_FAILED:
          case ActivationErrorCode.LIBRARY_NOT_FOUND:
          case ActivationErrorCode.LICENSE_INVALID_ARGUMENT:
          case ActivationErrorCode.LICENSE_UNKNOWN_ERROR:
          case ActivationErrorCode.LICENSE_TYPE_UNSUPPORTED:
          case ActivationErrorCode.LICENSE_DEACTIVATION_CERTIFICATE_REQUEST_FAILED:
          case ActivationErrorCode.LICENSE_ACTIVATION_CERTIFICATE_REQUEST_FAILED:
          case ActivationErrorCode.LIBRARY_SETUP_FAILED:
          case ActivationErrorCode.LIBRARY_VALIDATION_FAILED:
          case ActivationErrorCode.LIBRARY_RETURN_FAILED:
            return LicenseErrorCode.UnknownError;

          case ActivationErrorCode.LICENSE_LEASE_EXPIRED:
            return LicenseErrorCode.LeaseExpired;

          case ActivationErrorCode.LICENSE_REQUEST_FAILED:
            return LicenseErrorCode.ActivationFailed;

          case ActivationErrorCode.LICENSE_INVALID_SYSTEM_CLOCK:
            return LicenseErrorCode.SystemClockError;

          case ActivationErrorCode.LICENSE_SUBSCRIPTION_EXPIRED:
            return LicenseErrorCode.SubscriptionExpired;

          case ActivationErrorCode.LICENSE_HOST_UNREACHABLE:
            return LicenseErrorCode.HostUnreachable;

          case ActivationErrorCode.LICENSE_HARD_LIMIT_REACHED:
            return LicenseErrorCode.HardLimit;

          case ActivationErrorCode.LICENSE_METADATA_UNSUPPORTED:
            return LicenseErrorCode.MetadataUnsupported;

          case ActivationErrorCode.LICENSE_VERSION_TOO_LOW:
            return LicenseErrorCode.VersionTooLow;

          case ActivationErrorCode.LICENSE_UNLOCK_FAILED:
            return LicenseErrorCode.UnlockFailed;

          case ActivationErrorCode.LICENSE_SOFT_LIMIT_REACHED:
            return LicenseErrorCode.SoftLimitReached;

          case ActivationErrorCode.LICENSE_SOFT_LIMIT_EXCEEDED:
            return LicenseErrorCode.SoftLimitExceeded;

          case ActivationErrorCode.LICENSE_TOKEN_ISSUER_UNREACHABLE:
            return LicenseErrorCode.TokenIssuerUnreachable;

          case ActivationErrorCode.LICENSE_DISABLED:
            return LicenseErrorCode.LicenseDisabled;

          case ActivationErrorCode.LICENSE_INVALID_KEY:
            return LicenseErrorCode.InvalidKey;

          case ActivationErrorCode.LICENSE_INVALID_ACCOUNT:
            return LicenseErrorCode.InvalidAccount;

          // An unmapped value triggers Debug.Fail, which only acts in debug builds, and then falls
          // back to UnknownError in every build.
          default:
            {
              Debug.Fail($"ActivationErrorCode: {activationErrorCode} is unknown" + Environment.NewLine +
                         "make sure managed ActivationErrorCode.cs is synced with the native side: TSCLicensing/Nalpeiron/include/TSCLicensing/ActivationErrorCode.h");
              return LicenseErrorCode.UnknownError;
            }
        }
      }
      catch
      {
        // The untyped catch turns any exception raised inside the mapping into UnknownError, so
        // none escapes to the caller.
        return LicenseErrorCode.UnknownError;
      }
    }

    /// <summary>
    /// Only stores the injected collaborators; nothing is built or subscribed until Initialize.
    /// </summary>
    public IdentityService(IIdentityModel model, IAccountListener listener, IUserAction actionResponder, ITrialManager trialResponder, IUnlocker unlockResponder, IIdentityController identityController, IParentWindowWrapper parentWindowWrapper, IServerEnvironmentManager serverEnvironmentManager, Redirect.IRedirectUrl redirectUrl, IDotNetAppUtils dotNetAppUtils, ISharedAppConfigController sharedAppController, ILicensingWrapperController licensingController, IUpdaterUtils updaterUtils, ISnagitProcessController snagitProcessController, IProductUpdateNotifier productUpdateNotifier, IIdentityLeaseExpirationHandler leaseExpirationHandler, Registry.IRegistryConfig registry)
    {
      _model = model;
      _listener = listener;
      _actionResponder = actionResponder;
      _trialResponder = trialResponder;
      _unlockResponder = unlockResponder;
      _identityController = identityController;
      _parentWindowWrapper = parentWindowWrapper;
      _serverEnvironmentManager = serverEnvironmentManager;
      _redirectUrl = redirectUrl;
      _dotNetAppUtils = dotNetAppUtils;
      _sharedAppController = sharedAppController;
      _licensingController = licensingController;
      _updaterUtils = updaterUtils;
      _snagitProcessController = snagitProcessController;
      _productUpdateNotifier = productUpdateNotifier;
      _leaseExpirationHandler = leaseExpirationHandler;
      _registry = registry;
    }

    /// <summary>
    /// To take effect this must be called before Initialize, because the four values are read only
    /// when the AccountController is constructed there.
    /// </summary>
    public void SetTestingInterfaces(IWindowFactory windowFactory, IServerAccess serverAccess, IKeyConveyor keyConveyor, IBrowser browser)
    {
      _windowFactory = windowFactory;
      _serverAccess = serverAccess;
      _keyConveyor = keyConveyor;
      _browser = browser;
    }

    /// <summary>
    /// Order matters here. The model is populated first because the content provider and the
    /// controller take its UserData and ProductData. The controller must exist before
    /// CheckAutoUpdateSupport and the profile restore use it. Registration and OnInitialized follow
    /// the restore. The activation handler is attached last, so activation-driven refreshes only
    /// run once the controller exists.
    /// </summary>
    public void Initialize()
    {
      _model.Populate();

      _contentProvider = new IdentityContentProvider(_model.UserData, _model.ProductData, _redirectUrl, _dotNetAppUtils);

      // The parent handle is passed as a lambda, so the controller reads the current handle
      // whenever it needs it rather than the value at this moment. Convert throws
      // ArgumentOutOfRangeException for any environment other than Dev, Stage or Live, which
      // aborts Initialize.
      _accountController = new AccountController(_model.ProductData, _model.UserData, _trialResponder, _actionResponder, _unlockResponder, _listener, _contentProvider, SignInControl.GlobalSignInControl, _windowFactory, () => _parentWindowWrapper.Handle, _serverAccess, Convert(_serverEnvironmentManager.GetServerEnvironment()), _keyConveyor, _browser);

      // The NoAutoUpdateSupport registry flag decides whether the controller receives the update
      // notifier.
      CheckAutoUpdateSupport(_registry.GetValue(Registry.BoolItem.NoAutoUpdateSupport));
      
      _accountController.RestoreUserProfileFromCache();

      // Registered under the library's IAccountController interface, so other code resolving that
      // interface gets this same instance.
      DependencyContainer.RegisterInstance(_accountController as Identity.Product.Services.Interfaces.IAccountController);

      _identityController.OnInitialized();

      _parentWindowWrapper.WindowActivated += ParentWindowWrapperOnWindowActivated;
    }

    /// <summary>
    /// Decides whether to show the startup identity window. It returns early once the subscription
    /// has expired and the post-expiry trial has started. Otherwise the window is shown when the
    /// trial is expired, or when no reminder has been shown today, and in both cases only when the
    /// user is not capturing or recording.
    /// </summary>
    public void RefreshIdentityWindow()
    {
      //RefreshIsExpired so we have the latest trial time when showing the Popup
      _licensingController.RefreshIsExpired();
      var trialInfo = _licensingController.GetTrialInfo();

      bool capturingOrRecording = _updaterUtils.IsCapturingOrRecording();

      //Do not show IdentityPopup on top and block user's Capture/Record action when subscription is expired and user starts 30 days trial
      if (_licensingController.IsSubscriptionExpired() && _licensingController.GetSubscriptionExpiredTrialStarted())
      {
        return;
      }

      // Because && binds tighter than ||, this reads (no reminder today and not expired) or
      // expired, which is true whenever the trial is expired or today's reminder is still due.
      // Example: a trial that is not expired, with a reminder already shown today, gives false ||
      // false, so nothing is shown.
      if (!_licensingController.HasReminderShownToday() && !trialInfo.IsExpired || trialInfo.IsExpired)
      {
        if (!capturingOrRecording)
        {
          ShowIdentityPopup(trialInfo);
        }
      }
    }

    /// <summary>
    /// A deactivation (Activated false) returns early; null event args still lead to a refresh.
    /// </summary>
    private void ParentWindowWrapperOnWindowActivated(object sender, WindowActivatedEventArgs e)
    {
      if (e != null && !e.Activated)
        return;

      RefreshIdentityWindow();
    }

    /// <summary>
    /// Returns false when LicenseInfo is missing or its error code is anything but
    /// LICENSE_NEEDS_LEASE_REFRESH. LICENSE_NO_ERROR additionally clears the lease timers. For a
    /// pending refresh, the timers are started on every call and the result is whatever
    /// ShowExpiredLeaseWindowIfNeeded returns.
    /// </summary>
    public bool HandleLeaseExpirationIfNeeded()
    {
      if (_model.LicenseInfo == null)
        return false;

      // LicenseInfo error code NO_ERROR
      if (_model.LicenseInfo.ErrorCode == ActivationErrorCode.LICENSE_NO_ERROR)
      {
        _leaseExpirationHandler.ClearExpiredLeaseTimers();
        return false;
      }

      // LicenseInfo error code LICENSE_NEEDS_LEASE_REFRESH
      if (_model.LicenseInfo.ErrorCode == ActivationErrorCode.LICENSE_NEEDS_LEASE_REFRESH)
      {
        _leaseExpirationHandler.StartExpiredLeaseTimers();
        return _leaseExpirationHandler.ShowExpiredLeaseWindowIfNeeded();
      }

      return false;
    }

    /// <summary>
    /// Repopulates the model so the window reflects current data. It then records the reminder
    /// time, which the daily check in RefreshIdentityWindow reads, marks the registration window as
    /// shown in the shared configuration, and shows the startup window.
    /// </summary>
    private void ShowIdentityPopup(SnagitTrialInfo trialInfo)
    {
      _model.Populate();

      //regardless of whether it is expired or not, we must set the timer for day
      _licensingController.SetLastTrialReminderToRegistry();

      _sharedAppController.SetRegistrationWindowShown(true);
      ShowStartupWindow();

      // An expired trial also restarts the process matching the current application type, if it is
      // running.
      if (trialInfo.IsExpired)
      {
        RestartOtherAppIfRunning();
      }
    }

    /// <summary>
    /// Does nothing while the model reports that the application is closing. Common and Capture map
    /// to the capture process and Editor to the editor. A null type (for example when
    /// _dotNetAppUtils is null) or any other value reaches the throwing default arm, raising
    /// ArgumentOutOfRangeException.
    /// </summary>
    private void RestartOtherAppIfRunning()
    {
      if (_model.SnagitIsClosing)
      {
        return;
      }

      ApplicationType? applicationType = _dotNetAppUtils?.ApplicationType();

      var snagitProcess = applicationType switch
      {
        ApplicationType.Common => SnagitProcess.Capture,
        ApplicationType.Capture => SnagitProcess.Capture,
        ApplicationType.Editor => SnagitProcess.Editor,
        _ => throw new ArgumentOutOfRangeException()
      };

      if (snagitProcess == SnagitProcess.Editor)
      {
        if (_snagitProcessController.IsEditorRunning())
        {
          _snagitProcessController.RestartSnagitEditor(false);
        }
      }
      else
      {
        if (_snagitProcessController.IsCaptureRunning())
        {
          _snagitProcessController.RestartSnagitCapture();
        }
      }
    }

    /// <summary>
    /// Before Initialize the query members return fallbacks: HasAccount false, IsOffline true,
    /// access and refresh tokens as empty strings, expiry 0, and creation time DateTime.MinValue.
    /// </summary>
    public bool HasAccount()
    {
      return _accountController?.HasAccount() ?? false;
    }

    public bool IsOffline()
    {
      return _accountController?.IsOffline() ?? true;
    }

    public string GetAccessToken()
    {
      return _accountController?.GetToken(AccountController.TokenEnum.Access) ?? string.Empty;
    }

    /// <summary>
    /// Unlike GetAccessToken, this returns null rather than an empty string when there is no
    /// controller.
    /// </summary>
    public string GetSignInToken()
    {
      return _accountController?.GetToken(AccountController.TokenEnum.SignIn);
    }

    /// <summary>
    /// A missing controller and a missing full token both lead to the fallback value.
    /// </summary>
    public string GetRefreshToken()
    {
      return _accountController?.GetFullAccessToken()?.RefreshToken ?? string.Empty;
    }

    public int GetTokenExpiresIn()
    {
      return _accountController?.GetFullAccessToken()?.ExpiresIn ?? 0;
    }

    public DateTime GetTokenCreationTime()
    {
      return _accountController?.GetFullAccessToken()?.CreationTime ?? DateTime.MinValue;
    }

    /// <summary>
    /// The controller, its profile data and the token are dereferenced without checks, so this
    /// requires Initialize to have run and a token to be present; otherwise a
    /// NullReferenceException is thrown.
    /// </summary>
    public void ExpireAccessToken()
    {
      // To expire an Access Token accross multiple applications, we must 
      // rely on the AccountController
      _accountController.ProfileData.Token.ExpiresIn = 0;
    }

    /// <summary>
    /// Called from Initialize with the registry flag. It is also public, but like Initialize it
    /// needs the AccountController to exist.
    /// </summary>
    public void CheckAutoUpdateSupport(bool noAutoUpdateSupport)
    {
      if (noAutoUpdateSupport)
      {
        // Set product update notifier to null to disable the check for product update notifications on every Identity.
        _accountController.SetProductUpdateNotifier(null);
      }
      else
      {
        _accountController.SetProductUpdateNotifier(_productUpdateNotifier);
      }
    }

    public void BringIdentityWindowToFront()
    {
      _accountController?.GetIdentityWindow()?.BringToFront();
    }

    /// <summary>
    /// Sets Negative as the modal result before shutting the window down; the window is looked up
    /// again for the Shutdown call.
    /// </summary>
    public void CloseIdentityWindow()
    {
      var identityWindow = _accountController?.GetIdentityWindow();
      if (identityWindow != null) identityWindow.ModalResult = Outcome.Negative;
      _accountController?.GetIdentityWindow()?.Shutdown();
    } 

    /// <summary>
    /// Clears the refused flag and marks the sign-in as Async before running SignInToAccount on the
    /// thread pool. With no controller, the task finishes without doing anything.
    /// </summary>
    public async Task SignInAsync()
    {
      this._model.SignInRefused = false;
      this._model.ActiveSignInType = SignInType.Async;

      await Task.Run(() => _accountController?.SignInToAccount());
    }

    /// <summary>
    /// Uses the same flag setup as SignInAsync but marks the sign-in as Refresh, and awaits the
    /// controller's own async method directly instead of going through Task.Run.
    /// </summary>
    public async Task RefreshSignInAsync()
    {
      this._model.SignInRefused = false;
      this._model.ActiveSignInType = SignInType.Refresh;

      if (_accountController != null)
      {
        await _accountController.RefreshSignInAsync();
      }
    }

    public bool SignOut(bool signOutOfBrowser)
    {
      return _accountController?.SignOut(signOutOfBrowser) ?? false;
    }

    public bool SignInNeedsRefresh()
    {
      return _accountController?.SignInNeedsRefresh() ?? false;
    }

    public bool IsSignedIn()
    {
      return _accountController?.IsSignedIn() ?? false;
    }

    /// <summary>
    /// TrialWelcome sets the Welcome sign-in type and notifies the identity controller.
    /// TrialReminder picks Refresh when the user is signed in and online, otherwise Async, and
    /// records the reminder time through an IAppUtilsController resolved from the container,
    /// skipped if it does not resolve. When a controller exists, the window value goes through
    /// Convert, which throws for an unmapped value.
    /// </summary>
    public void ShowWindow(WindowEnum wnd)
    {
      if (wnd == WindowEnum.TrialWelcome)
      {
        _model.ActiveSignInType = SignInType.Welcome;
        _identityController.OnTrialWelcomeShown();
      }
      else if (wnd == WindowEnum.TrialReminder)
      {
        _model.ActiveSignInType = _model.UserData.IsSignedIn && !IsOffline() ? SignInType.Refresh : SignInType.Async;
        var appUtils = DependencyContainer.Resolve<IAppUtilsController>();
        if (appUtils != null)
          appUtils.SetLastTrialReminder();
      }

      _accountController?.ShowWindow(Convert(wnd));
    }

    public void HideWindow(WindowEnum wnd)
    {
      _accountController?.HideWindow(Convert(wnd));
    }

    /// <summary>
    /// Throws before Initialize because the controller is dereferenced directly.
    /// </summary>
    public void ShowStartupWindow()
    {
      _accountController.ShowIdentityWindowAtStartUp();
    }

    /// <summary>
    /// These wrappers run the controller call on the thread pool; with no controller, the lambda
    /// does nothing.
    /// </summary>
    public async Task SendKeyAsync()
    {
      await Task.Run(() => _accountController?.SendKeyAsync());
    }

    public async Task KeyPollingAsync()
    {
      await Task.Run(() => _accountController?.KeyPollingAsync());
    }

    public async Task GetSurveysWantedAsync()
    {
      await Task.Run(() => _accountController?.GetSurveysWantedAsync());
    }

    public async Task<bool> SendSurveyAsync()
    {
      return await Task.Run(() => _accountController?.SendSurveyAsync());
    }

    /// <summary>
    /// With no controller this returns null instead of a Task, so callers must check the result
    /// before awaiting it.
    /// </summary>
    public Task CompleteAuthenticationAsync(string authCode)
    {
      return _accountController?.CompleteAuthenticationAsync(authCode);
    }

    /// <summary>
    /// Load, save and delete act on the cached profile through the controller; Initialize already
    /// performs one load.
    /// </summary>
    public void LoadUserProfile()
    {
      _accountController?.RestoreUserProfileFromCache();
    }

    public void SaveUserProfile()
    {
      _accountController?.CacheUserProfile();
    }

    public void DeleteUserProfile()
    {
      _accountController?.DeleteCachedUserProfile();
    }

    public void Purchase()
    {
      _accountController?.Purchase();
    }

    /// <summary>
    /// Maps the configured server environment to the controller's enum; any other value throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private AccountController.ServerEnum Convert(ServerEnvironment serverEnvironment)
    {
      switch (serverEnvironment)
      {
        case ServerEnvironment.Dev:
          return AccountController.ServerEnum.Development;
        case ServerEnvironment.Stage:
          return AccountController.ServerEnum.Stage;
        case ServerEnvironment.Live:
          return AccountController.ServerEnum.Live;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Maps the host window enum one-to-one onto the identity library's enum; LeaseExpiration maps
    /// to the differently named LeaseExpired. An unmapped value throws, and the exception carries
    /// that value.
    /// </summary>
    private static Identity.Product.Services.WindowEnum Convert(WindowEnum wnd)
    {
      switch (wnd)
      {
        case WindowEnum.None:
          return Identity.Product.Services.WindowEnum.None;
        case WindowEnum.Account:
          return Identity.Product.Services.WindowEnum.Account;
        case WindowEnum.Registration:
          return Identity.Product.Services.WindowEnum.Registration;
        case WindowEnum.SoftwareKey:
          return Identity.Product.Services.WindowEnum.SoftwareKey;
        case WindowEnum.TrialReminder:
          return Identity.Product.Services.WindowEnum.TrialReminder;
        case WindowEnum.TrialWelcome:
          return Identity.Product.Services.WindowEnum.TrialWelcome;
        case WindowEnum.SignedInWelcome:
          return Identity.Product.Services.WindowEnum.SignedInWelcome;
        case WindowEnum.LeaseExpiration:
          return Identity.Product.Services.WindowEnum.LeaseExpired;
        case WindowEnum.SubscriptionExpired:
          return Identity.Product.Services.WindowEnum.SubscriptionExpired;
        default:
          throw new ArgumentOutOfRangeException(nameof(wnd), wnd, null);
      }
    }
  }
}
