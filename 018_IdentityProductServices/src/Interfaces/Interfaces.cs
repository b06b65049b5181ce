/*
 * Contracts between the identity services, their hosts and their helpers: the account controller
 * that hosts call, per-environment server addresses, server access for tokens, user, survey and
 * e-mail, product-key transfer, PKCE, HTTP client supply, token conversion and opening a browser.
 * PkceGenerator implements IPkceGenerator, and JwtToModelTokenConverter implements
 * IJwtToModelTokenConverter.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Identity.Product.Services.Model;
using Identity.Product.UI.Controls;
using Identity.Product.UI.Interfaces.Window;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace Identity.Product.Services.Interfaces
{
	/// <summary>
	/// The account controller as hosts see it.
	/// </summary>
	public interface IAccountController
	{
		int TrialDaysRemaining { get; }
		bool TrialExtended { get; }
		UserProfile ProfileData { get; }
		void SignInToAccount();
		Task RefreshSignInAsync();
		bool SignOut(bool signOutOfBrowser);
		bool SignOut(bool signOutOfBrowser, bool forceSignOut);
		bool SignInNeedsRefresh();
		bool IsSignedIn();
		bool EnabledLimitedAccess();
		bool HasAccount();
		bool IsOffline();
		void ShowAccountDropdown(string forcedSubscriptionUrl = null);
		string GetToken(AccountController.TokenEnum token);
		Token GetFullAccessToken();
		void ShowWindow(WindowEnum wnd);
		IIdentity GetIdentityWindow();
		void HideWindow(WindowEnum wnd);
		string SelectFromItems(IList<string> items);
		Task SendKeyAsync();
		Task KeyPollingAsync();
		Task GetSurveysWantedAsync();
		Task<bool> SendSurveyAsync();
		Task<bool> SendEmailAsync();
		void CacheUserProfile();
		void DeleteCachedUserProfile();
		void RestoreUserProfileFromCache();
		void ShowKeyNotFound();
		void SetServerEnvironment(AccountController.ServerEnum server);
		void SetSignInControl(SignInControl signInControl);
		/// <summary>
		/// authCode is the authorization code returned by the browser sign-in; redeeming it needs
		/// the PKCE verifier whose challenge started that sign-in.
		/// </summary>
		Task CompleteAuthenticationAsync(string authCode);
		void ShowIdentityWindowAtStartUp();
		void Purchase();
		void HandlePurchaseUrl(string url);
		void RenewSubscription();
		void SetProductUpdateNotifier(IProductUpdateNotifier productUpdateNotifier);
	}

	/// <summary>
	/// Marks the controller implementation.
	/// </summary>
	public interface IAccountControllerImpl
	{
	}

	/// <summary>
	/// One service address per server environment.
	/// </summary>
	public interface IServerUri
	{
		Uri GetUri(AccountController.ServerEnum server);
		Uri GetServerUriFromSettings();
	}

	/// <summary>
	/// Token, user, survey and e-mail calls to the identity servers.
	/// </summary>
	public interface IServerAccess
	{
		bool Available();
		/// <summary>
		/// Exchanges an authorization code for a Token; under OAuth PKCE the redirect URI and code
		/// verifier must match the sign-in request, so the verifier is the one kept in
		/// IPkceGenerator.CurrentCodeVerifier.
		/// </summary>
		Task<Token> GetTokenAsync(string authcode, Uri redirectUri, string codeVerifier);
		void GetAccessToken(UserProfile profile);
		Task<User> GetUserAsync(UserProfile profile);
		Task<Survey> GetSurveyAsync(ProductData product, UserProfile profile);
		Task<bool> SendSurveyAsync(ProductData product, UserProfile profile);
		Task<bool> SendEmailAsync(ProductData product, UserProfile profile);
		/// <summary>
		/// TokenConstants.Auth0AccessTokenEnvVariable is a variable name meant for this call; that
		/// variable holds a JSON token response.
		/// </summary>
		Token GetDebugEnvironmentToken(string envVariable);
	}

	public interface IConnection
	{
		bool Available();
	}

	/// <summary>
	/// Carries product keys between this install and the user's account.
	/// </summary>
	public interface IKeyConveyor
	{
		Task SendKeyAsync();
		Task<List<License>> RetrieveKeysAsync();
	}

	public interface IProductUpdateNotifier
	{
		event EventHandler<ProductUpdateAvailableChangedEventArgs> ProductUpdateAvailableChanged;
	}

	/// <summary>
	/// PKCE: a new code verifier per sign-in and its challenge.
	/// </summary>
	public interface IPkceGenerator
	{
		/// <summary>
		/// Holds the verifier from the latest GetCodeVerifier call; in PkceGenerator it is null
		/// before the first call.
		/// </summary>
		string CurrentCodeVerifier { get; }
		string GetCodeVerifier();
		/// <summary>
		/// The S256 challenge of the given verifier; the same verifier always yields the same
		/// challenge.
		/// </summary>
		string GetCodeChallenge(string codeVerifier);
	}

	public interface IHttpClientFactory
	{
		HttpClient GetHttpClient();
	}

	public interface IJwtToModelTokenConverter
	{
		/// <summary>
		/// In JwtToModelTokenConverter, null gives an empty Token, and a missing account id or
		/// activation state falls back to the access token's claims.
		/// </summary>
		Token Convert(ObsaDexAccessToken accessToken);
	}

	public interface IBrowser
	{
		void OpenNewWindow(Uri uri);
	}
}
