/*
 * Signs the user in to OneDrive and keeps the access token that the shared request helper attaches
 * to calls. SignInAsync first tries the token it holds or the cached one by loading the current
 * user. If that fails it signs out, runs the authorization code flow on a local redirect, trades
 * the code for a token, saves the token and loads the user again. SignOut clears the token in
 * memory, in the helper and in the cache file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json.Linq;
using ObsaDex.ExtensibilityFramework.Plugins;
using OneDrive.Utilities;
using PluginCommon.Utils;
using Routines.Utils;
using PluginResources = CommonManagedRes.PluginResources;

namespace OneDrive.Authentication
{
    /// <summary>
    /// Signs the user in to Microsoft (authorization code through the default browser, the token
    /// kept by TokenCacheHelper) and hands out the request helper that carries the token. After
    /// sign-in Prefs holds the user's e-mail and the id of his drive's root.
    /// </summary>
    internal sealed class AuthenticationManager : IDisposable
    {
        /// <summary>
        /// The same key marks the code in the redirect and reads it back from the returned
        /// parameters.
        /// </summary>
        private const string CodeKey = "/?code";
        private readonly IPluginContext _pluginContext;
        private readonly RequestHelper _requestHelper;
        private SecureCredential _accessToken;

        public AuthenticationManager(IPluginContext pluginContext)
        {
            _pluginContext = pluginContext;
            _requestHelper = new RequestHelper(pluginContext, PluginResources.OneDrive_ErrorDialogTitle);
        }

        /// <summary>
        /// The current token is attached on every call, so a token from sign-in or from the cache
        /// reaches the helper; with no token the helper is returned unchanged.
        /// </summary>
        public RequestHelper GetAuthenticatedRequestHelper()
        {
            if (_accessToken != null)
            {
                _requestHelper.AuthenticateRequests(_accessToken);
            }
            return _requestHelper;
        }

        /// <summary>
        /// True once a user is signed in: with the cached token if it still works, else through
        /// the browser.
        /// </summary>
        public async Task<bool> SignInAsync()
        {
            // Memory first, then the cache file; a token counts only if the user request made with
            // it succeeds.
            _accessToken = _accessToken ?? TokenCacheHelper.Load();
            if (_accessToken != null && await LoadUserAsync())
            {
                return true;
            }

            // A rejected token is cleared everywhere, cache file included, before the browser flow
            // starts.
            SignOut();
            string code;
            string redirectUrl;
            var product = _pluginContext.GetProductDisplayName();
            using (var authenticator = new DefaultBrowserAuthenticator(CodeKey,
                string.Format(CultureInfo.InvariantCulture, PluginResources.SIGNIN_RESPONSE_HTML, product),
                string.Format(CultureInfo.InvariantCulture, PluginResources.ERROR_RESPONSE_HTML, product)))
            {
                redirectUrl = authenticator.GetRedirectUrl();
                // The login URL's fixed localhost redirect is swapped for the authenticator's own
                // escaped URL; the same URL must be sent again when the code is redeemed.
                var loginUrl = Endpoints.LoginUrl.Replace("redirect_uri=http://localhost", "redirect_uri=" + Uri.EscapeDataString(redirectUrl));
                // The sign-in thread is joined on a pool thread, so the caller's thread is not
                // blocked while the browser is open.
                await Task.Run(() => authenticator.SignIn(new Uri(loginUrl)).Join());
                // Example: AuthParams "/?code=abc&state=x" parses to "abc" under the key "/?code".
                code = authenticator.SignInSuccess ? HttpUtility.ParseQueryString(authenticator.AuthParams)[CodeKey] : null;
            }

            // Short-circuits: an empty code, a failed redemption or a failed user load gives
            // false, and the later steps are skipped.
            return !string.IsNullOrEmpty(code) && await RedeemCodeAsync(code, redirectUrl) && await LoadUserAsync();
        }

        public void SignOut()
        {
            _accessToken?.Dispose();
            _accessToken = null;
            _requestHelper.ClearAuthentication();
            TokenCacheHelper.Clear();
        }

        private async Task<bool> RedeemCodeAsync(string code, string redirectUrl)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "client_id", ApiKeys.OneDriveClientId },
                { "grant_type", "authorization_code" },
                { "code", code },
                { "redirect_uri", redirectUrl }
            });
            var json = await _requestHelper.SendPostRequestAsync(Endpoints.TokenUrl, form);
            // An empty reply and a reply without access_token both give false; a reply that is not
            // JSON throws from JObject.Parse.
            var token = string.IsNullOrEmpty(json) ? null : JObject.Parse(json)["access_token"]?.Value<string>();
            if (string.IsNullOrEmpty(token))
            {
                return false;
            }
            _accessToken = new SecureCredential(token.ToCharArray());
            // The token is saved at once, so the next start can skip the browser.
            TokenCacheHelper.Save(_accessToken);
            return true;
        }

        private async Task<bool> LoadUserAsync()
        {
            var json = await GetAuthenticatedRequestHelper().SendGetRequestAsync(Endpoints.CurrentUserEndpoint);
            if (string.IsNullOrEmpty(json))
            {
                return false;
            }
            var user = JObject.Parse(json);
            var prefs = PreferencesManager.Prefs;
            // Uses mail, and userPrincipalName when the account has no mail value.
            prefs.UserEmail = user["mail"]?.Value<string>() ?? user["userPrincipalName"]?.Value<string>();
            // UserInfoProvider is given this manager, so its request carries the token that was
            // just set.
            prefs.RootFolderId = await new UserInfoProvider(this).GetRootFolderIdAsync();
            PreferencesManager.Write();
            return true;
        }

        public void Dispose()
        {
            _requestHelper.Dispose();
            _accessToken?.Dispose();
        }
    }
}
