/*
 * Token provider for the authorization code grant with PKCE. The code, redirect URI and code
 * verifier given at construction become one authorization_code token request, which is sent
 * through the base class's SubmitTokenRequestInternalAsync. GetCacheKey throws, so a caching
 * provider can't store this provider's headers.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    /// <summary>
    /// Exchanges a one-time authorization code and its PKCE code verifier for a token pair,
    /// then refreshes that pair like the other providers.
    /// </summary>
    public class SimplePkceAccessTokenProvider : AbstractTokenProvider
    {
        private readonly string _authcode;
        private readonly Uri _redirectUri;
        private readonly string _codeVerifier;

        public SimplePkceAccessTokenProvider(string authcode, OAuthClientConfig config, Uri redirectUri, HttpClient httpClient, string codeVerifier) : base(config, httpClient)
        {
            // The authorization code is kept and reused on every call of
            // GetObsaDexAccessTokenAsync; nothing here clears it.
            _authcode = authcode;
            _redirectUri = redirectUri;
            _codeVerifier = codeVerifier;
        }

        protected override async Task<ObsaDexAccessToken> GetObsaDexAccessTokenAsync()
        {
            // A null redirect URI leaves RedirectUri null, and TokenRequest.ToFormData then drops
            // redirect_uri from the form.
            var requestBody = new TokenRequest
            {
                ClientId = ClientId,
                ClientSecret = ClientSecret,
                GrantType = "authorization_code",
                Code = _authcode,
                RedirectUri = _redirectUri?.OriginalString,
                CodeVerifier = _codeVerifier,
                Audience = Audience
            };
            return await SubmitTokenRequestInternalAsync(requestBody).ConfigureAwait(false);
        }

        public override string GetCacheKey(string suffix)
        {
            // Throws for every suffix, so any caller asking for a cache key gets
            // NotImplementedException instead of a key.
            throw new NotImplementedException("SimplePkceAccessTokenProvider should not be cached.");
        }
    }
}
