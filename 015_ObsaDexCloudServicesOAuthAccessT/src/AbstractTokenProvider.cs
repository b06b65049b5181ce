/*
 * Obtains OAuth2 access tokens from a token endpoint, keeps the current token in memory and turns
 * it into authorization headers. Subclasses supply the initial grant through
 * GetObsaDexAccessTokenAsync and a cache key, while this base class decides between refreshing and
 * acquiring again, sends the form-encoded POST, parses the response and maps OAuth error bodies to
 * specific exceptions. GetAuthorizationHeadersAsync calls GetAccessTokenAsync, which may call
 * RefreshAccessTokenAsync or the subclass grant. Both paths end in
 * SubmitTokenRequestInternalAsync, which also overwrites the held token. The held token and the
 * expiration offset are the state shared across calls.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public abstract class AbstractTokenProvider : IOauth2AccessTokenProvider
    {
        /// <summary>
        /// Refreshing will happen if the token expires within 30sec.
        /// This value can be overridden using the constructor, but should usually be kept at the default value.
        /// </summary>
        public const int DefaultExpirationOffsetInSeconds = 30;
        /// <summary>
        /// Supplied by the caller and never disposed here, so its lifetime belongs to whoever
        /// constructed the provider.
        /// </summary>
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Performs the subclass's own grant to get a fresh token; it is called when no token is
        /// held yet, and as the fallback when a refresh yields null.
        /// </summary>
        protected abstract Task<ObsaDexAccessToken> GetObsaDexAccessTokenAsync();
        /// <summary>
        /// The caching wrapper calls this once in its constructor with the configured suffix to
        /// build the key its entries are stored under.
        /// </summary>
        public abstract string GetCacheKey(string suffix);
        /// <summary>
        /// Standard OAuth scope value; the password-grant subclass appends it to its scopes.
        /// </summary>
        protected static string OfflineAccessScope { get { return "offline_access"; } }
        public const string ScopesDelimiter = " "; // As defined by OAuth2

        protected virtual Uri AccessTokenUrl { get; set; }
        public virtual string ClientId { get; protected set; }
        protected virtual string ClientSecret { get; set; }
        /// <summary>
        /// Not set in this class, so it stays null unless a subclass assigns it.
        /// </summary>
        protected IEnumerable<string> Scopes { get; set; }
        protected virtual string Audience { get; set; }
        /// <summary>
        /// The single token this instance holds; each successful token request overwrites it, and
        /// the refresh path reads its refresh token.
        /// </summary>
        protected virtual ObsaDexAccessToken ObsaDexAccessToken { get; set; }
        /// <summary>
        /// Private, so subclasses that need the offset keep their own copy.
        /// </summary>
        private readonly int _expirationOffsetInSeconds;

        protected AbstractTokenProvider(OAuthClientConfig config, HttpClient httpClient)
            : this(config, httpClient, DefaultExpirationOffsetInSeconds)
        { }

        protected AbstractTokenProvider(OAuthClientConfig config, HttpClient httpClient, int expirationOffsetInSeconds)
        {
            // Values are copied out of the config; the config object itself is not retained.
            ClientId = config.ClientId;
            ClientSecret = config.ClientSecret;
            Audience = config.Audience;
            AccessTokenUrl = config.TokenUrl;
            _httpClient = httpClient;
            _expirationOffsetInSeconds = expirationOffsetInSeconds;
        }

        /// <summary>
        /// Refreshes the access token using the refresh token
        /// </summary>
        /// <returns>A refreshed access token or NULL token if unable to refresh</returns>
        public virtual async Task<ObsaDexAccessToken> RefreshAccessTokenAsync()
        {
            // Returning null rather than throwing tells GetAccessTokenAsync to fall back to a full
            // grant; this covers both no token held and a token without a refresh token.
            if (string.IsNullOrWhiteSpace(ObsaDexAccessToken?.RefreshToken))
            {
                return null;
            }

            // Refresh requests resend the client credentials, scopes and audience alongside the
            // refresh token.
            var requestBody = new TokenRequest
            {
                RefreshToken = ObsaDexAccessToken.RefreshToken,
                ClientId = ClientId,
                ClientSecret = ClientSecret,
                GrantType = "refresh_token",
                Scopes = Scopes,
                Audience = Audience
            };
            return await SubmitTokenRequestInternalAsync(requestBody).ConfigureAwait(false);
        }

        /// <summary>
        /// Submits the given TokenRequest
        /// </summary>
        /// <param name="requestBody">The token request info.</param>
        /// <returns>The access token from the response</returns>
        /// <exception cref="UnexpectedServerResponseException">
        /// If Http response was not 200 OK
        /// as well as unexpected content in response
        /// </exception>
        protected async Task<ObsaDexAccessToken> SubmitTokenRequestInternalAsync(TokenRequest requestBody)
        {
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Post, AccessTokenUrl))
                {
                    // ToFormData output is sent as application/x-www-form-urlencoded, the body
                    // format OAuth2 token endpoints accept.
                    request.Content = new FormUrlEncodedContent(requestBody.ToFormData());

                    using (var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
                    {
                        // A missing body is treated as empty text, so the error handling below
                        // always gets a string.
                        var content = (response.Content != null)
                            ? await response.Content.ReadAsStringAsync().ConfigureAwait(false)
                            : string.Empty;

                        if (!response.IsSuccessStatusCode)
                        {
                            // Tries to raise a specific exception from a known OAuth error body
                            // first; only when that returns does the generic exception with the
                            // status code get thrown.
                            HandleErrorsFromResponse(content);
                            throw new UnexpectedServerResponseException($"Unexpected response from server ({(int)response.StatusCode}). Response content: " + content);
                        }

                        var result = JsonSerializer.Deserialize<TokenResponse>(content);
                        // Stores the new token as current before returning it, so a refresh
                        // updates this provider's state even if the caller ignores the return
                        // value.
                        ObsaDexAccessToken = ObsaDexAccessTokenHelper.ConvertFromStsTokenResponseBody(result);
                        return ObsaDexAccessToken;
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                // Only transport and JSON failures are wrapped; exceptions thrown by
                // HandleErrorsFromResponse pass through unchanged.
                throw new UnexpectedServerResponseException("Unexpected response from server. " + ex.Message, ex);
            }
            catch (JsonException ex)
            {
                // Covers both an unparseable success body and an error body that
                // HandleErrorsFromResponse could not parse as JSON.
                throw new UnexpectedServerResponseException("Unexpected content in response from server. " + ex.Message, ex);
            }
        }

        /// <summary>
        /// The base version always goes through GetAccessTokenAsync, so its refresh-then-reacquire
        /// logic applies to every header request.
        /// </summary>
        public virtual async Task<AuthorizationHeaders> GetAuthorizationHeadersAsync()
        {
            var accessToken = await GetAccessTokenAsync().ConfigureAwait(false);
            return new AuthorizationHeaders(accessToken);
        }

        protected async Task<ObsaDexAccessToken> GetAccessTokenAsync()
        {
            // On the first call no token is held, so the subclass grant runs before the expiry
            // check, and the check below always has a token to test.
            if (ObsaDexAccessToken == null)
            {
                var accessToken = await GetObsaDexAccessTokenAsync().ConfigureAwait(false);
                ObsaDexAccessToken = accessToken;
            }

            // Renews early. With the default offset of 30 seconds, a token expiring in 20 seconds
            // is renewed now, while one expiring in 60 seconds is reused.
            if (ObsaDexAccessToken.WillBeExpiredIn(TimeSpan.FromSeconds(_expirationOffsetInSeconds)))
            {
                // Refresh is tried first; when it returns null for lack of a refresh token, the
                // full grant runs instead.
                var accessToken = await RefreshAccessTokenAsync().ConfigureAwait(false)
                    ?? await GetObsaDexAccessTokenAsync().ConfigureAwait(false);
                ObsaDexAccessToken = accessToken;
            }

            return ObsaDexAccessToken;
        }

        /// <summary>
        /// Handles error content from Oauth2 access token request.
        /// Throws exceptions for known errors. Outsiders should not depend on these exceptions.
        /// </summary>
        /// <param name="responseContent">The response content to parse</param>
        /// <param name="userIdentifier">The user identifier included in the authentication error message</param>
        /// <exception cref="AuthenticationFailedException">When unable to authenticate the user because incorrect username/password.</exception>
        /// <exception cref="InvalidScopeException">When requested scope in access token is incorrect</exception>
        /// <exception cref="UnexpectedServerResponseException">When unknown error is encountered</exception>
        protected static void HandleErrorsFromResponse(string responseContent, string userIdentifier = null)
        {
            // Content that is not JSON makes this throw JsonException.
            AccessTokenErrorResponse accessTokenErrorResponse = AccessTokenErrorResponse.Parse(responseContent);

            // When the parsed Error is None this returns without throwing, and the caller then
            // throws its own exception with the status code.
            if (accessTokenErrorResponse.Error == AccessTokenError.None)
            {
                return;
            }

            if (accessTokenErrorResponse.Error == AccessTokenError.InvalidRequest)
            {
                // For invalid_request, the error_detail value picks the exception; the three
                // credential-related details become AuthenticationFailedException.
                switch (accessTokenErrorResponse.ErrorDetail)
                {
                    case AccessTokenErrorDetail.InvalidCredentials:
                    case AccessTokenErrorDetail.UserUsesGoogleCredentials:
                    case AccessTokenErrorDetail.UserUsesTwitterCredentials:
                        // The identifier is interpolated as given, and
                        // SubmitTokenRequestInternalAsync passes none, so it shows as empty
                        // quotes; the parsed response, including its mapped enum values, is
                        // reserialized into the message.
                        throw new AuthenticationFailedException($"Authentication failed for user. " +
                                                                $"User identifier: '{userIdentifier}'. " +
                                                                $"Response: {JsonSerializer.Serialize(accessTokenErrorResponse)}");
                    case AccessTokenErrorDetail.InvalidScope:
                        throw new InvalidScopeException("Requested scope was incorrect. Response content: " + responseContent);
                    default:
                        // Any other detail, including one Parse did not map, becomes the generic
                        // exception.
                        throw new UnexpectedServerResponseException("Something unexpected went wrong with Access Token request. Response content: " + responseContent);
                }
            }

            if (accessTokenErrorResponse.Error == AccessTokenError.InvalidClient)
            {
                throw new InvalidClientException("Client id or secret was invalid. Response content: " + responseContent);
            }

            if (accessTokenErrorResponse.Error == AccessTokenError.InvalidGrant)
            {
                throw new InvalidGrantException("Grant was invalid. Response content: " + responseContent);
            }

            // Reached for any Error value other than None and the three handled above.
            throw new UnexpectedServerResponseException("Something unexpected went wrong with Access Token request. Response content: " + responseContent);
        }
    }
}
