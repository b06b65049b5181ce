/*
 * Wraps one AccountControllerImpl, built in the constructor, and passes nearly every call straight
 * to it, so sign-in, sign-out, trial data, windows, keys, surveys and the profile cache all share
 * that one object's state. The shorter constructor builds a TrialButtonLabelsProvider from the
 * same profile and product and hands off to the longer one. The longer constructor also gives the
 * impl a new PkceGenerator and a null message displayer. ShowKeyNotFound is the only member that
 * combines two impl calls. EncryptToken and DecryptToken are static and go to Crypto without
 * touching the impl.
 */
using Identity.Product.Services.Impl;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI.Controls;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.Interfaces.Window;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Identity.Product.Services {
  public sealed class AccountController : IAccountController {
    #region Constructors

    /// <summary>
    /// Callers that have no label provider of their own use this overload, and the labels are then
    /// derived from the same profile and product passed to the impl.
    /// </summary>
    public AccountController(
      ProductData product,
      UserProfile profile,
      ITrialManager trialManager,
      IUserAction action,
      IUnlocker unlocker,
      IAccountListener listener,
      IContentProvider provider,
      SignInControl signInControl,
      IWindowFactory wndFactory,
      Func<IntPtr> parentWindowProvider,
      IServerAccess serverAccess,
      ServerEnum server,
      IKeyConveyor keyConveyor,
      IBrowser browser)
    : this(
        product,
        profile,
        trialManager,
        action,
        unlocker,
        listener,
        provider,
        new TrialButtonLabelsProvider(profile, product),
        signInControl,
        wndFactory,
        parentWindowProvider,
        serverAccess,
        server,
        keyConveyor,
        browser) {
    }

    /// <summary>
    /// The PkceGenerator and the null message displayer are fixed here, so no caller of this class
    /// can supply its own.
    /// </summary>
    public AccountController(
      ProductData product,
      UserProfile profile,
      ITrialManager trialManager,
      IUserAction action,
      IUnlocker unlocker,
      IAccountListener listener,
      IContentProvider provider,
      global::UI.Interfaces.IButtonLabelsProvider buttonLabelsProvider,
      SignInControl signInControl,
      IWindowFactory wndFactory,
      Func<IntPtr> parentWindowProvider,
      IServerAccess serverAccess,
      ServerEnum server,
      IKeyConveyor keyConveyor,
      IBrowser browser) {
      _impl = new AccountControllerImpl(
        product,
        profile,
        trialManager,
        action,
        unlocker,
        listener,
        provider,
        buttonLabelsProvider,
        signInControl,
        wndFactory,
        parentWindowProvider,
        serverAccess,
        server,
        keyConveyor,
        browser,
        new PkceGenerator(),
        messageDisplayer: null);
    }

    #endregion // Constructors

    #region Method

    public int TrialDaysRemaining {
      get {
        return _impl.TrialDaysRemaining;
      }
    }

    public bool TrialExtended {
      get {
        return _impl.TrialExtended;
      }
    }

    public void SignInToAccount() {
      _impl.SignInToAccount();
    }

    public async Task RefreshSignInAsync() {
      await _impl.RefreshSignInAsync();
    }

    /// <summary>
    /// Forwards with forceSignOut set to false; the overload below lets the caller set that flag
    /// too.
    /// </summary>
    public bool SignOut(bool signOutOfBrowser) {
      return _impl.SignOutOfAccount(signOutOfBrowser, forceSignOut: false);
    }

    public bool SignOut(bool signOutOfBrowser, bool forceSignOut) {
      return _impl.SignOutOfAccount(signOutOfBrowser, forceSignOut);
    }

    public bool SignInNeedsRefresh() {
      return _impl.SignInNeedsRefresh();
    }

    public bool IsSignedIn() {
      return _impl.IsSignedIn();
    }

    /// <summary>
    /// Exposed as a method but reads a property of the impl.
    /// </summary>
    public bool EnabledLimitedAccess() {
      return _impl.EnabledLimitedAccess;
    }

    public bool HasAccount() {
      return _impl.HasAccount();
    }

    public bool IsOffline() {
      return _impl.IsOffline();
    }

    public void ShowAccountDropdown(string forcedSubscriptionUrl = null) {
      _impl?.ShowAccountDropdown(forcedSubscriptionUrl);
    }

    public string GetToken(TokenEnum token) {
      return _impl.GetToken(token);
    }

    public Token GetFullAccessToken() {
      return _impl.GetFullAccessToken();
    }

    /// <summary>
    /// Static, so it needs no instance and shares no state with _impl; DecryptToken below is the
    /// matching call for reversing the result.
    /// </summary>
    public static string EncryptToken(string tokenToEncrypt) {
      return Crypto.Encrypt(tokenToEncrypt);
    }

    public static string DecryptToken(string encryptedToken) {
      return Crypto.Decrypt(encryptedToken);
    }

    public void ShowWindow(WindowEnum wnd) { // public IAccountController, but placed here for convenient comparison w other controllers.
      _impl.ShowWindow(wnd);
    }

    public IIdentity GetIdentityWindow() {
      return _impl.GetIdentityWindow();
    }

    public void HideWindow(WindowEnum wnd) { // public IAccountController, but placed here for convenient comparison w other controllers.
      _impl.HideWindow(wnd);
    }

    public string SelectFromItems(IList<string> items) {
      return _impl.SelectFromItems(items);
    }

    public async Task SendKeyAsync() {
      await _impl.SendKeyAsync();
    }

    /// <summary>
    /// Passes null as the impl's single argument; no overload here lets a caller supply that value.
    /// </summary>
    public async Task KeyPollingAsync() {
      await _impl.KeyPollingAsync(null);
    }

    public async Task GetSurveysWantedAsync() {
      await _impl.GetSurveysWantedAsync();
    }

    public async Task<bool> SendSurveyAsync() {
      // ConfigureAwait(false) lets the remainder run off the caller's synchronization context;
      // nothing follows except returning the impl's result.
      return await _impl.SendSurveyAsync().ConfigureAwait(false);
    }

    public async Task<bool> SendEmailAsync() {
      return await _impl.SendEmailAsync().ConfigureAwait(false);
    }

    public void CacheUserProfile() {
      _impl.CacheUserProfile();
    }

    public void DeleteCachedUserProfile() {
      _impl.DeleteCachedUserProfile();
    }

    public void RestoreUserProfileFromCache() {
      _impl.RestoreUserProfileFromCache();
    }

    public UserProfile ProfileData {
      get {
        return _impl.ProfileData;
      }
    }

    /// <summary>
    /// The impl shows the key-not-found message first, and the SoftwareKey window opens only when
    /// that call returns true, so the dialog never appears before the message.
    /// </summary>
    public void ShowKeyNotFound() {
      var showSoftwareKeyDialog = _impl.ShowKeyNotFoundMessage();
      if(showSoftwareKeyDialog) {
        _impl.ShowWindow(WindowEnum.SoftwareKey);
      }
    }

    public void SetServerEnvironment(ServerEnum server) {
      _impl.SetServerEnvironment(server);
    }

    public void SetSignInControl(SignInControl signInControl) {
      _impl.SetSignInControl(signInControl);
    }

    public async Task CompleteAuthenticationAsync(string authCode) {
      await _impl.CompleteAuthenticationAsync(authCode);
    }

    public void ShowIdentityWindowAtStartUp() {
      _impl.ShowIdentityWindowAtStartUp();
    }

    public void Purchase() {
      _impl.Purchase();
    }

    public void HandlePurchaseUrl(string url) {
      _impl.HandlePurchaseUrl(url);
    }

    public void RenewSubscription() {
      _impl.RenewSubscription();
    }

    public void SetProductUpdateNotifier(IProductUpdateNotifier productUpdateNotifier) {
      _impl.SetProductUpdateNotifier(productUpdateNotifier);
    }

    #endregion // Method

    #region Nested Types

    /// <summary>
    /// Chosen at construction and changeable later through SetServerEnvironment.
    /// </summary>
    public enum ServerEnum {
      Development,
      Stage,
      Live
    }

    /// <summary>
    /// Passed to GetToken to choose which token string the impl returns.
    /// </summary>
    public enum TokenEnum {
      Unspecified,
      Access,
      SignIn
    }
    #endregion // Nested Types

    #region Data Members

    /// <summary>
    /// Assigned only in the constructor and readonly, so all instance members reach the same impl
    /// for the controller's whole life.
    /// </summary>
    private readonly AccountControllerImpl _impl;
    #endregion // Data Members
  }
}
