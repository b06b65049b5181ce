/*
 * Obtains tokens with the OAuth client-credentials grant and can tag the headers with an id to act
 * on behalf of. It bypasses the base refresh path: when the held token is missing or close to
 * expiry, it simply runs the grant again, and a refresh request does the same. Its cache key is
 * built from the client id and audience plus an optional suffix.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public class ClientCredentialAccessTokenProvider : AbstractTokenProvider
    {
        /// <summary>
        /// Kept here because the base class's copy is private.
        /// </summary>
        private readonly int _expirationOffsetInSeconds;
        private readonly string _obsaDexId;
        /// <summary>
        /// Computed once, on first request, from ClientId and Audience.
        /// </summary>
        private readonly Lazy<string> _cacheKey;

        public ClientCredentialAccessTokenProvider(OAuthClientConfig config, HttpClient httpClient, string obsadexId) : this(config, httpClient, DefaultExpirationOffsetInSeconds, obsadexId)
        {
        }

        public ClientCredentialAccessTokenProvider(OAuthClientConfig config, HttpClient httpClient) : this(config, httpClient, DefaultExpirationOffsetInSeconds)
        {

        }

        public ClientCredentialAccessTokenProvider(OAuthClientConfig config, HttpClient httpClient, int expirationOffsetInSeconds, string obsadexId) : this(config, httpClient, expirationOffsetInSeconds)
        {
            _obsaDexId = obsadexId;
        }

        public ClientCredentialAccessTokenProvider(OAuthClientConfig config, HttpClient httpClient, int expirationOffsetInSeconds) : base(config, httpClient, expirationOffsetInSeconds)
        {
            _expirationOffsetInSeconds = expirationOffsetInSeconds;

            _cacheKey = new Lazy<string>(() => $"Client_{ClientId}_{Audience}");
        }

        public override async Task<AuthorizationHeaders> GetAuthorizationHeadersAsync()
        {
            // With a 30 second offset, a token expiring within 30 seconds is replaced by a new
            // grant; no refresh token is involved.
            if (ObsaDexAccessToken == null || ObsaDexAccessToken.WillBeExpiredIn(TimeSpan.FromSeconds(_expirationOffsetInSeconds)))
            {
                var accessToken = await GetObsaDexAccessTokenAsync().ConfigureAwait(false);
                ObsaDexAccessToken = accessToken;
            }

            var response = new AuthorizationHeaders(ObsaDexAccessToken);
            // When an id is set, it overrides the id copied from the token and also becomes the
            // On-Behalf-Of value; otherwise the token's id stays and no header is added.
            if (!string.IsNullOrWhiteSpace(_obsaDexId))
            {
                response.ObsaDexId = _obsaDexId;
                response.OnBehalfOfObsaDexId = _obsaDexId;
            }

            return response;
        }

        protected override async Task<ObsaDexAccessToken> GetObsaDexAccessTokenAsync()
        {
            // Scopes is never assigned for this provider, so it is passed as null.
            var requestBody = new TokenRequest {ClientId = ClientId, GrantType = "client_credentials",  Scopes = Scopes, Audience = Audience, ClientSecret = ClientSecret};
            return await SubmitTokenRequestInternalAsync(requestBody).ConfigureAwait(false);
        }

        public override async Task<ObsaDexAccessToken> RefreshAccessTokenAsync()
        {
            // Refreshing just runs the client-credentials grant again.
            return await GetObsaDexAccessTokenAsync().ConfigureAwait(false);
        }

        public override string GetCacheKey(string suffix)
        {
            // Example: ClientId abc, Audience api and suffix prod give Client_abc_api_prod, and a
            // blank suffix gives Client_abc_api.
            var key = _cacheKey.Value;
            if (!string.IsNullOrWhiteSpace(suffix))
            {
                key += "_" + suffix;
            }
            return key;
        }
    }
}
