/*
 * Creates token providers from one shared client config, HttpClient and expiration offset, so
 * callers configure these once. Each Create method returns a new provider instance, and each
 * instance keeps its own token, so the providers it returns do not share tokens. The methods are
 * virtual so the caching factories can wrap what this class builds.
 */
using System.Net.Http;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public class AccessTokenProviderFactory : IAccessTokenProviderFactory
    {
        private readonly OAuthClientConfig _oAuthClientConfig;
        private readonly HttpClient _httpClient;
        private readonly int _expirationOffsetInSeconds;

        /// <summary>
        /// The offset defaults to the base provider's 30 seconds and is passed to every provider
        /// created.
        /// </summary>
        public AccessTokenProviderFactory(OAuthClientConfig oAuthClientConfig, HttpClient httpClient, int expirationOffsetInSeconds = AbstractTokenProvider.DefaultExpirationOffsetInSeconds)
        {
            _oAuthClientConfig = oAuthClientConfig;
            _httpClient = httpClient;
            _expirationOffsetInSeconds = expirationOffsetInSeconds;
        }

        public virtual IOauth2AccessTokenProvider CreateClientCredentialAccessTokenProvider()
        {
            return new ClientCredentialAccessTokenProvider(_oAuthClientConfig, _httpClient, _expirationOffsetInSeconds);
        }

        public virtual IOauth2AccessTokenProvider CreateClientCredentialAccessTokenProvider(string obsaDexId)
        {
            // The id is handed to the provider, which puts it into the headers it returns,
            // including as the On-Behalf-Of value.
            return new ClientCredentialAccessTokenProvider(_oAuthClientConfig, _httpClient, _expirationOffsetInSeconds, obsaDexId);
        }

        /// <summary>
        /// This should not be used except upon exception requests that have been reviewed. 
        /// This method is planned to be removed after the M2M is fully built out.
        /// </summary>
        /// <param name="email"></param>
        /// <param name="password"></param>
        /// <param name="scopes"></param>
        /// <returns></returns>
        [System.Obsolete("This method should not be used in production code.")]
        public virtual IOauth2AccessTokenProvider CreateResourceOwnerPasswordCredentialAccessTokenProvider(string email, string password, string[] scopes)
        {
            // Builds a password-grant provider for the given user and scopes, using the same
            // shared config, client and offset.
            return new ResourceOwnerPasswordCredentialAccessTokenProvider(_oAuthClientConfig, _httpClient, _expirationOffsetInSeconds, email, password, scopes);
        }
    }
}
