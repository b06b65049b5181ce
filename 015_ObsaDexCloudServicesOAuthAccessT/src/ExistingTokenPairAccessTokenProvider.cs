/*
 * Wraps a token pair the caller already holds; renewal can only come from its refresh token, since
 * the grant simply returns the held token.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public class ExistingTokenPairAccessTokenProvider : AbstractTokenProvider
    {
        public ExistingTokenPairAccessTokenProvider(OAuthClientConfig config, HttpClient httpClient, ObsaDexAccessToken tscAccessToken) : base(config, httpClient)
        {
            ObsaDexAccessToken = tscAccessToken;
        }

        protected override Task<ObsaDexAccessToken> GetObsaDexAccessTokenAsync()
        {
            // When no refresh token is available, the base fallback lands here and gets back the
            // same held token.
            return Task.FromResult(ObsaDexAccessToken);
        }

        public override string GetCacheKey(string suffix)
        {
            // Throwing here makes the caching wrapper's constructor fail, so this provider cannot
            // be cached.
            throw new NotImplementedException("ExistingTokenPairAccessTokenProvider should not be cached.");
        }
    }
}
