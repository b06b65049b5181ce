/*
 * Backs a small window whose single button signs the user in to Dropbox or out of it, next to a
 * text that shows the signed-in email. Signing in opens the default browser through
 * DefaultBrowserAuthenticator and reads the authorization code from the redirect. It then
 * exchanges the code for tokens and saves them, together with the account email, to the shared
 * preferences. Signed-in state is judged only by a non-empty AccessToken3, and SetControlState
 * refreshes the button and the text.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using Dropbox.Api;
using PluginCommon.Utils;
using CommonManagedRes;
using System.Globalization;
using System.Web;
using System.Threading.Tasks;
using ObsaDex.ExtensibilityFramework.Plugins;


namespace Dropbox.Windows
{
	/// <summary>
	/// The window that allows the user to sign in or sign out
	/// </summary>
	internal sealed partial class AccountWindow : Window
	{
        /// <summary>
        /// Scopes passed to the authorize URI; they limit what the issued access token may do.
        /// </summary>
        private static readonly string[] ScopeList =
        {
            "account_info.read",
            "files.metadata.write",
            "files.metadata.read",
            "files.content.write",
            "files.content.read",
            "sharing.write",
            "sharing.read",
            "file_requests.write",
            "file_requests.read", 
        };

        /// <summary>
        /// When true, a successful sign-in sets DialogResult to true and closes the window instead
        /// of refreshing it.
        /// </summary>
        private readonly bool                          _autoClose;
        private readonly string                        _productDisplayName;
        /// <summary>
        /// Set only while a browser sign-in is in progress, so OnClosed can cancel it; it is reset
        /// to null afterwards.
        /// </summary>
        private PluginCommon.Utils.DefaultBrowserAuthenticator _authenticator;

        /// <summary>
        /// Constructor for Account Window
        /// </summary>
		public AccountWindow(bool autoClose, string productDisplayName)
		{
			_autoClose          = autoClose;
            _productDisplayName = productDisplayName;
            InitializeComponent();
			SetControlState();
		}

        private static bool IsAuthenticated => !String.IsNullOrEmpty( PreferencesManager.Preferences.AccessToken3 );

        /// <summary>
        /// Called when Sign In/Sign Out button is clicked
        /// </summary>
        private async void OnAuthClicked( object sender, RoutedEventArgs e )
		{
			if( IsAuthenticated )
			{
				// Resetting the shared settings empties AccessToken3, so the refresh shows the
				// sign-in state again.
				PreferencesManager.ClearPreferences();
				PreferencesManager.Write();
                SetControlState();
            }
			else
			{
				string authCode = String.Empty;

                String successHtml = String.Format(CultureInfo.InvariantCulture, PluginResources.SIGNIN_RESPONSE_HTML, _productDisplayName);
                String errorHtml = String.Format(CultureInfo.InvariantCulture, PluginResources.ERROR_RESPONSE_HTML, _productDisplayName);

                string redirectUrl;
                using (_authenticator = new PluginCommon.Utils.DefaultBrowserAuthenticator("/?code", successHtml, errorHtml))
                {
                    redirectUrl = _authenticator.GetRedirectUrl();
                                               
                    // The same redirectUrl must be passed again when the code is exchanged, as
                    // OAuth 2.0 requires the two to match.
                    var authUrl = DropboxOAuth2Helper.GetAuthorizeUri( OAuthResponseType.Code, Constants.ApiKey, new Uri( redirectUrl ), scopeList: ScopeList, tokenAccessType: TokenAccessType.Online );
                    // SignIn returns a thread that waits for the browser redirect. Joining it on a
                    // worker thread keeps the UI responsive, and the await resumes on the UI
                    // thread.
                    await Task.Run( () => { _authenticator.SignIn( authUrl ).Join(); } );  

                    if( _authenticator.SignInSuccess)
					{
                        NameValueCollection authParams = HttpUtility.ParseQueryString( _authenticator.AuthParams ); 
                        // The redirect's parameters are parsed with the same "/?code" key that the
                        // authenticator was given.
                        authCode = authParams["/?code"];
                    }
                }
                // Cleared after disposal so OnClosed does not cancel an authenticator that is
                // already disposed.
                _authenticator = null;
                    
				// An empty code means the browser sign-in did not succeed, so nothing is saved.
				if( !String.IsNullOrEmpty( authCode ) )
				{
					var resp = await DropboxOAuth2Helper.ProcessCodeFlowAsync( authCode, Constants.ApiKey, Constants.AppSecret, redirectUrl );
                    SaveLoginInfo( resp );
                    this.ForegroundAndActivate();

					if (_autoClose && resp != null)
					{
                        DialogResult = true;
						Close();
					}
                    else
                    {
                        SetControlState();
                    }
				}
			}
		}

        private void OnLoaded( object sender, RoutedEventArgs e )
        {
            SetControlState();
        }

        private void OnClosed( object sender, EventArgs e )
        {
            _authenticator?.CancelSignIn();
        }

        private void SetControlState()
        {
            if( IsAuthenticated )
            {
                AuthButton.Content = CommonManagedRes.PluginResources.ButtonTextSignOut;
                EmailTextBlock.Text = PreferencesManager.Preferences.UserEmail;
            }
            else
            {
                AuthButton.Content = CommonManagedRes.PluginResources.ButtonTextSignIn;
                EmailTextBlock.Text = CommonManagedRes.PluginResources.NotSignedIn;
            }
        }

        /// <summary>
        /// Saves the login information from the response
        /// </summary>
		private static void SaveLoginInfo(OAuth2Response response)
		{
			// A null response writes the preferences unchanged. Otherwise the tokens and user id
			// are stored first, then the email is fetched with a client built from the new tokens,
			// and Write runs last.
			Preferences prefs = PreferencesManager.Preferences;
			if( response != null )
			{
				prefs.AccessToken3 = response.AccessToken;
                prefs.RefreshToken = response.RefreshToken;
                prefs.ExpiresAt    = response.ExpiresAt;
                prefs.UserId       = response.Uid;

                DropboxClient dbx = new DropboxClient( response.AccessToken, response.RefreshToken, response.ExpiresAt ?? DateTime.Now, Constants.ApiKey, Constants.AppSecret );
                Dropbox.Api.Users.FullAccount userInfo = null;
                // The account lookup goes through RequestManager to get its backoff and retry
                // prompt, and .Result blocks until it finishes. On failure UserEmail is left as it
                // was.
                bool success = RequestManager.DoRequest( () =>
                {
                    userInfo = dbx.Users.GetCurrentAccountAsync().Result;
                } );

                if ( success )
				{
                    prefs.UserEmail = userInfo.Email;
				}
			}

			PreferencesManager.Write();
		}
	}
}
