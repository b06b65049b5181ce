/*
 * Gets OAuth tokens and calls the profile API for the identity product. It exchanges a PKCE
 * authorization code for a token, refreshes tokens stored in a UserProfile, and fetches or sends
 * user, survey and marketing-email data. Each profile API method first awaits
 * RefreshAccessTokenAsync. That call writes a refreshed token back into profile.Token, so later
 * reads of profile.Token.ObsaDexId see the new values. The method then takes an HttpClient from
 * the factory, wraps the token in an access token provider, and builds a ProfileApi whose base URL
 * comes from settings. The code exchange and the debug token are mapped through the injected JWT
 * converter, while the refresh paths use the static Convert.
 */
using Identity.Product.Services.Impl.ServerAccess.Profile;
using Identity.Product.Services.Impl.ServerUri;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI.Utils;
using NeverTranslateNS;
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Threading.Tasks;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;
using ObsaDex.Logging;
using Identity.Product.UI.Interfaces;
using System.Globalization;
using System.Net.Http;

namespace Identity.Product.Services.Impl.ServerAccess
{
    [ExcludeFromCodeCoverage] // Network calls don't need coverage, just the wrapping layer.
    internal sealed class ObsaDexServer : IServerAccess, IConnection
    {
        /// <summary>
        /// Client credentials passed to every OAuthObjectFactory call, both for the code-exchange
        /// client config and for each refresh or API token provider.
        /// </summary>
        private readonly OAuth2Credentials _oauthCredentials;
        /// <summary>
        /// Used only by the code exchange and the debug environment token; refreshed tokens are
        /// mapped by the static Convert instead.
        /// </summary>
        private readonly IJwtToModelTokenConverter _jwtConverter;
        /// <summary>
        /// A client is requested at the start of each operation; no HttpClient is kept in a field.
        /// </summary>
        private readonly IHttpClientFactory _httpClientFactory;

        public ObsaDexServer(OAuth2Credentials credentials,
                               IJwtToModelTokenConverter jwtConverter,
                               IHttpClientFactory httpClientFactory)
        {
            _oauthCredentials = credentials;
            _jwtConverter = jwtConverter;
            _httpClientFactory = httpClientFactory;
        }

        #region Connection
        /// <summary>
        /// Availability comes entirely from the static Connection class; no state of this instance
        /// affects the answer.
        /// </summary>
        public bool Available() => Connection.Available();
        #endregion

        public async Task<Token> GetTokenAsync(string authcode, Uri redirectUri, string codeVerifier)
        {
            return await GetAuth0TokenAsync(authcode, redirectUri, codeVerifier);
        }

        /// <summary>
        /// Makes no network call. It reads a JSON token response from the user-scope environment
        /// variable with this name, deserializes it with System.Text.Json, and maps it through the
        /// JWT converter. If the variable is unset, the null string makes Deserialize throw
        /// ArgumentNullException.
        /// </summary>
        public Token GetDebugEnvironmentToken(string envVariable)
        {
            var technSmithAccessToken = (ObsaDexAccessToken) ObsaDexAccessTokenHelper.ConvertFromStsTokenResponseBody(System.Text.Json.JsonSerializer.Deserialize<TokenResponse>(Environment.GetEnvironmentVariable(envVariable, EnvironmentVariableTarget.User)));
            return _jwtConverter.Convert(technSmithAccessToken);
        }

        private async Task<Token> GetAuth0TokenAsync(string authcode, Uri redirectUri, string codeVerifier)
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(GetAuth0TokenAsync)));

            OAuthClientConfig oAuthClientConfig = OAuthObjectFactory.OAuthClientConfig(_oauthCredentials);

            HttpClient httpClient = _httpClientFactory.GetHttpClient();
            // The authorization code and code verifier must be the pair from the same
            // authorization request. The token is obtained below by asking this provider for
            // authorization headers.
            var oauth2AccessTokenProvider = new SimplePkceAccessTokenProvider(authcode, oAuthClientConfig, redirectUri, httpClient, codeVerifier);

            var headers = await oauth2AccessTokenProvider.GetAuthorizationHeadersAsync();
            ObsaDexAccessToken accessToken = headers.AccessToken;

            return _jwtConverter.Convert(accessToken);
        }

        /// <summary>
        /// Maps through the static Convert, not the JWT converter. After a refresh, the returned
        /// Token holds the same values that were just copied into profile.Token.
        /// </summary>
        public async Task<Token> GetTokenAsync(UserProfile profile)
        {
            ObsaDexAccessToken accessToken = await RefreshAccessTokenAsync(profile);
            return await ConvertAsync(accessToken);
        }

        public async Task<User> GetUserAsync(UserProfile profile)
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(GetUserAsync)));

            ObsaDexAccessToken accessToken = await RefreshAccessTokenAsync(profile);

            HttpClient httpClient = _httpClientFactory.GetHttpClient();
            var ioauth2AccessTokenProvider = OAuthObjectFactory.AccessTokenProvider(accessToken, _oauthCredentials, httpClient);

            // The base URL is read from the settings singleton on every call, so a changed server
            // setting takes effect on the next request.
            ProfileApi api = new ProfileApi(new ProfileApiConfiguration(ioauth2AccessTokenProvider), httpClient)
            {
                BaseUrl = MyAccount.Instance.GetServerUriFromSettings().AbsoluteUri
            };

            // An empty or null ProfileName falls back to the profile's DefaultProfileName. The
            // chosen name is both sent to the API and stamped onto the returned User.
            string profileName = string.IsNullOrEmpty(profile.User.ProfileName)
                ? NeverTranslateClass.NeverTranslate(profile.DefaultProfileName)
                : profile.User.ProfileName;
            Log.Info(NeverTranslateClass.NeverTranslate($"Profile URL: {api.BaseUrl}; Name: { profileName }"));

            // The ObsaDexId read here comes from profile.Token, which RefreshAccessTokenAsync
            // has just updated if the token had expired.
            object apiResponse = await api.GetProfileAsync(profile.Token.ObsaDexId, profileName);

            return ConvertObjectToUser(apiResponse, profileName);
        }

        /// <summary>
        /// Builds a token from the profile. If it is not expired, that token is returned and the
        /// profile is left untouched. If it is expired, the token is handed to a provider to obtain
        /// a fresh one, which is copied into profile.Token and returned.
        /// </summary>
        private async Task<ObsaDexAccessToken> RefreshAccessTokenAsync(UserProfile profile)
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(RefreshAccessTokenAsync)));

            ObsaDexAccessToken accessToken = OAuthObjectFactory.ObsaDexAccessToken(profile);
            if (accessToken.IsExpired())
            {
                Log.Info(NeverTranslateClass.NeverTranslate("Access token expired - getting new token"));

                HttpClient httpClient = _httpClientFactory.GetHttpClient();
                var iOAuth2AccessTokenProvider = OAuthObjectFactory.AccessTokenProvider(accessToken, _oauthCredentials, httpClient);

                var headers = await iOAuth2AccessTokenProvider.GetAuthorizationHeadersAsync();
                var freshAccessToken = headers.AccessToken;
                // The copy has to happen before returning, because callers read
                // profile.Token.ObsaDexId right after this call and need the refreshed id.
                profile.Token.Copy(await ConvertAsync(freshAccessToken));
                return freshAccessToken;
            }

            return accessToken;
        }

        /// <summary>
        ///  Gets a survey asynchronously 
        /// </summary>
        /// <returns>Empty Survey if no surveyWanted was configured, otherswise, the results of the survey request </returns>
        public async Task<Survey> GetSurveyAsync(ProductData product, UserProfile profile)
        {
            // A null list, an empty list, or a list holding exactly one blank entry returns an
            // empty Survey without refreshing the token or touching the network.
            if (product.SurveysWanted is null || product.SurveysWanted.Count == 0 || (product.SurveysWanted.Count == 1 && string.IsNullOrWhiteSpace(product.SurveysWanted[0])))
            {
                return new Survey();
            }

            ObsaDexAccessToken accessToken = await RefreshAccessTokenAsync(profile);

            HttpClient httpClient = _httpClientFactory.GetHttpClient();
            var ioauth2AccessTokenProvider = OAuthObjectFactory.AccessTokenProvider(accessToken, _oauthCredentials, httpClient);
            var profileApi = new ProfileApi(new ProfileApiConfiguration(ioauth2AccessTokenProvider), httpClient)
            {
                BaseUrl = MyAccount.Instance.GetServerUriFromSettings().AbsoluteUri
            };

            // Only the first wanted survey id is requested, even when several are configured.
            var surveyResponses = await profileApi.GetSurveyAsync(product.SurveysWanted[0], profile.Token.ObsaDexId, product.Name);
            return Convert(surveyResponses);
        }

        /// <summary>
        /// Sends answers to a survey to the api
        /// </summary>
        public async Task<bool> SendSurveyAsync(ProductData product, UserProfile profile)
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(SendSurveyAsync)));

            // A null profile, a null survey, null responses or zero responses all give false, with
            // a warning.
            if (profile?.Survey?.SurveyResponses is null || profile.Survey?.SurveyResponses?.Count == 0 )
            {
                Log.Warning(NeverTranslateClass.NeverTranslate("No Survey responses"));
                return false;
            }

            // Only a survey named "trial" is sent; any other name returns false without logging or
            // any network call.
            if(profile.Survey.Name != NeverTranslateClass.NeverTranslate("trial"))
            {
                return false;
            }

            ObsaDexAccessToken accessToken = await RefreshAccessTokenAsync(profile);

            HttpClient httpClient = _httpClientFactory.GetHttpClient();
            var ioauth2AccessTokenProvider = OAuthObjectFactory.AccessTokenProvider(accessToken, _oauthCredentials, httpClient);
            var profileApi = new ProfileApi(new ProfileApiConfiguration(ioauth2AccessTokenProvider), httpClient)
            {
                BaseUrl = MyAccount.Instance.GetServerUriFromSettings().AbsoluteUri
            };

            // Only the first question and answer are sent, however many responses the survey
            // holds.
            var response = new TrialSurveyRequestModel
            {
                QuestionText = profile.Survey.SurveyResponses[0].QuestionText,
                AnswerText = profile.Survey.SurveyResponses[0].AnswerText,
                ClientId = product.Credentials.ClientIdentifier,
                Language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
                Product = product.Name,
                Platform = Platform.Windows.ToString() //Call to profile service requires this for all client apps.
            };
            // Because of ConfigureAwait(false), the rest of the method may resume off the caller's
            // context. A failing store call surfaces as an exception, not as false.
            await profileApi.StoreSurveyAsync(response).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Send the marketing email agreement status to the server
        /// </summary>
        public async Task<bool> SendEmailAsync(ProductData product, UserProfile profile)
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(SendEmailAsync)));

            ObsaDexAccessToken accessToken = await RefreshAccessTokenAsync(profile);

            HttpClient httpClient = _httpClientFactory.GetHttpClient();
            var ioauth2AccessTokenProvider = OAuthObjectFactory.AccessTokenProvider(accessToken, _oauthCredentials, httpClient);
            var profileApi = new ProfileApi(new ProfileApiConfiguration(ioauth2AccessTokenProvider), httpClient)
            {
                BaseUrl = MyAccount.Instance.GetServerUriFromSettings().AbsoluteUri
            };

            // No field of the profile goes into this request; the profile is used only to obtain
            // the access token.
            var response = new TrialEmailRequestModel
            {
                ClientId = product.Credentials.ClientIdentifier,
                Language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
                Platform = Platform.Windows.ToString(), //Call to profile service requires this for all client apps.
                Product = product.Name
            };

            await profileApi.StoreEmailAsync(response).ConfigureAwait(false);
            // True means only that the store call completed; failures propagate as exceptions.
            return true;
        }

        /// <summary>
        /// The survey id becomes the Survey name, and each returned response is copied in server
        /// order.
        /// </summary>
        private static Survey Convert(SurveyControllerResponseModel surveyResponses)
        {
            var survey = new Survey
            {
                Name = surveyResponses.SurveyId
            };

            foreach (var answer in surveyResponses.SurveyResponses)
            {
                survey.SurveyResponses.Add(new SurveyResponse
                {
                    AnswerText = answer.AnswerText,
                    QuestionText = answer.QuestionText
                });
            }

            return survey;
        }

        private static User ConvertObjectToUser(object apiResponse, string profileName)
        {
            try
            {
                // Newtonsoft parses the response's string form. A null response, malformed JSON,
                // or the text "null" (which gives a null user) all end in the catch. The caller
                // then gets an empty User without the profile name.
                var user = JsonConvert.DeserializeObject<User>(apiResponse.ToString());
                user.ProfileName = profileName;
                return user;
            }
            catch(Exception e)
            {
                Log.Exception(e);
                return new User();
            }
        }
        #region IServerAccess

        /// <summary>
        /// Synchronous counterpart of RefreshAccessTokenAsync that updates profile.Token but
        /// returns nothing. Because it blocks on .Result, a failed refresh is thrown wrapped in an
        /// AggregateException.
        /// </summary>
        public void GetAccessToken(UserProfile profile)
        {
            Log.Verbose(NeverTranslateClass.NeverTranslate(nameof(GetAccessToken)));

            ObsaDexAccessToken accessToken = OAuthObjectFactory.ObsaDexAccessToken(profile);
            if (accessToken.IsExpired())
            {
                Log.Info(NeverTranslateClass.NeverTranslate("Access token expired - getting new token"));
                HttpClient httpClient = _httpClientFactory.GetHttpClient();
                var iOAuth2AccessTokenProvider = OAuthObjectFactory.AccessTokenProvider(accessToken, _oauthCredentials, httpClient);

                profile.Token.Copy(Convert(iOAuth2AccessTokenProvider.GetAuthorizationHeadersAsync().Result.AccessToken));
            }
        }

        /// <summary>
        /// Returns an already completed task; the conversion runs synchronously on the calling
        /// thread.
        /// </summary>
        private static Task<Token> ConvertAsync(ObsaDexAccessToken token)
        {
            TaskCompletionSource<Token> tcs = new TaskCompletionSource<Token>();
            tcs.SetResult(Convert(token));
            return tcs.Task;
        }

        /// <summary>
        /// A null token maps to an empty Token rather than throwing.
        /// </summary>
        private static Token Convert(ObsaDexAccessToken token)
        {
            if (token is null)
            {
                return new Token();
            }

            // IsActivated is text. bool.TryParse accepts "True" or "true" in any case, while null,
            // "1" or "yes" leave activated false.
            bool.TryParse(token.IsActivated, out bool activated);

            return new Token
            {
                AccessToken = token.AccessToken,
                RefreshToken = token.RefreshToken,
                CreationTime = token.CreationTime,
                ExpiresIn = token.ExpiresIn,
                Scope = token.Scope,
                TokenType = token.TokenType,
                ObsaDexId = token.ObsadexId,
                IsActivated = activated
            };
        }

        #endregion

        /// <summary>
        /// Its single member's name, "Windows", is the platform string sent with the survey and
        /// email requests.
        /// </summary>
        private enum Platform
        {
            Windows
        }
    }
}
