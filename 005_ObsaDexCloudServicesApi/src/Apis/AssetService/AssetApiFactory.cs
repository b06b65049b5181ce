/*
 * Builds collection and asset API clients for a caller's token provider, so every client it makes
 * shares the one config and HttpClient given at construction while authenticating with its own
 * provider.
 */
using System.Net.Http;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Apis.AssetService
{
    /// <summary>
    /// Creates the asset service APIs on one base url and HttpClient.
    /// </summary>
    public class AssetApiFactory : IAssetApiFactory
    {
        private readonly ApiConfig _config;
        private readonly HttpClient _httpClient;

        public AssetApiFactory(ApiConfig config, HttpClient httpClient)
        {
            _config = config;
            _httpClient = httpClient;
        }

        public ICollectionApi CreateCollectionApi(IOauth2AccessTokenProvider accessTokenProvider)
        {
            // Each call makes a new instance; nothing is cached.
            return new CollectionApi(accessTokenProvider, _config, _httpClient);
        }

        public IAssetApi CreateAssetApi(IOauth2AccessTokenProvider accessTokenProvider)
        {
            return new AssetApi(accessTokenProvider, _config, _httpClient);
        }
    }
}
