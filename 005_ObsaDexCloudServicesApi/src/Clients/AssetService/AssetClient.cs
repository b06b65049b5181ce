/*
 * Wraps the remote asset service's collection and asset operations behind one client. The
 * constructor can build an OAuth client-credential token provider from the config. The collection
 * and asset API objects are created lazily on first call through ApiFactory, which defaults to an
 * AssetApiFactory bound to BaseAssetUrl and the shared HttpClient. Each public method then
 * forwards to the cached collection or asset API. Create and delete calls first require a token
 * provider, while reads go ahead with whatever provider is set, including null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis;
using ObsaDex.CloudServices.Api.Apis.AssetService;
using ObsaDex.CloudServices.Api.Models.AssetService;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;
using ObsaDex.CloudServices.Api.Models;

namespace ObsaDex.CloudServices.Api.Clients.AssetService
{
    public class AssetClient : IAssetClient
    {
        private readonly AssetConfig _config;
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Stays null when the client is constructed with needsAuth false; VerifyAuthenticated
        /// relies on that null to reject writes.
        /// </summary>
        private IOauth2AccessTokenProvider _accessTokenProvider;

        private ICollectionApi _collectionApi;
        private IAssetApi _assetApi;

        private IAssetApiFactory _apiFactory;
        /// <summary>
        /// The setter accepts a factory only before one exists. Any earlier get, including the
        /// first API call through CreateApisIfNeeded, creates the default factory and makes a later
        /// set throw InvalidOperationException.
        /// </summary>
        public IAssetApiFactory ApiFactory
        {
            get
            {
                return _apiFactory ?? (_apiFactory = new AssetApiFactory(GetApiConfig(), _httpClient));
            }
            set
            {
                if (_apiFactory != null)
                {
                    throw new InvalidOperationException();
                }
                _apiFactory = value ?? throw new ArgumentNullException(nameof(value));
            }
        }

        private ApiConfig GetApiConfig()
        {
            var apiConfig = new ApiConfig(_config.BaseAssetUrl);
            return apiConfig;
        }
        
        /// <summary>
        /// With needsAuth true, the config must hold credentials and an absolute StsUrl. A config
        /// from the parameterless AssetConfig constructor has a null StsUrl, so new Uri throws
        /// during construction.
        /// </summary>
        public AssetClient(AssetConfig config, HttpClient httpClient, bool needsAuth = true)
        {
            _config = config;
            _httpClient = httpClient;

            if (needsAuth)
            {
                Authenticate();
            }
        }

        /// <summary>
        /// Reads skip VerifyAuthenticated, so they also run on an unauthenticated client.
        /// </summary>
        public async Task<List<AssetCollection>> GetAllCollectionsAsync()
        {
            CreateApisIfNeeded();
            return await _collectionApi.GetAllCollectionsAsync().ConfigureAwait(false);
        }

        public async Task CreateCollectionAsync(string name, string title, string description)
        {
            VerifyAuthenticated();

            CreateApisIfNeeded();
            var request = new CreateCollectionRequest
            {
                Name = name,
                Title = title,
                Description = description
            };
            await _collectionApi.CreateCollectionAsync(request).ConfigureAwait(false);
        }

        public async Task DeleteCollectionAsync(string name)
        {
            VerifyAuthenticated();

            CreateApisIfNeeded();
            await _collectionApi.DeleteCollectionAsync(name).ConfigureAwait(false);
        }

        public async Task<Asset> GetAssetAsync(string collectionName, string assetKey)
        {
            CreateApisIfNeeded();
            return await _assetApi.GetAssetAsync(collectionName, assetKey).ConfigureAwait(false);
        }

        public async Task<List<Asset>> GetAssetsInCollectionAsync(string collectionName)
        {
            CreateApisIfNeeded();
            return await _assetApi.GetAssetsInCollectionAsync(collectionName, null).ConfigureAwait(false);
        }

        public async Task<List<Asset>> GetAssetsInCollectionAsync(string collectionName, string filter)
        {
            CreateApisIfNeeded();
            return await _assetApi.GetAssetsInCollectionAsync(collectionName, filter).ConfigureAwait(false);
        }

        public async Task<Asset> CreateAssetAsync(string collectionName, string assetName, DateTime startDate, DateTime endDate, string content)
        {
            VerifyAuthenticated();

            CreateApisIfNeeded();
            // Content is always sent flagged as text; the collection, name and dates pass through
            // unchanged.
            var request = new CreateAssetRequest()
            {
                CollectionName = collectionName,
                Name = assetName,
                IsTextContent = true,
                StartDate = startDate,
                EndDate = endDate,
                Content = content
            };
            return await _assetApi.CreateAssetAsync(request).ConfigureAwait(false);
        }

        public async Task DeleteAssetAsync(string collectionName, string assetKey)
        {
            VerifyAuthenticated();

            CreateApisIfNeeded();
            await _assetApi.DeleteAssetAsync(collectionName, assetKey).ConfigureAwait(false);
        }

        private void Authenticate()
        {
            var tokenProviderConfig = GetOAuthClientConfig();
            _accessTokenProvider = new ClientCredentialAccessTokenProvider(tokenProviderConfig, _httpClient);
        }

        /// <summary>
        /// Each API is built once and reused. Both receive the token provider current at that
        /// moment, so the null provider left by needsAuth false is baked into them.
        /// </summary>
        private void CreateApisIfNeeded()
        {
            if (_collectionApi == null)
            {
                _collectionApi = ApiFactory.CreateCollectionApi(_accessTokenProvider);
            }
            if (_assetApi == null)
            {
                _assetApi = ApiFactory.CreateAssetApi(_accessTokenProvider);
            }
        }

        private OAuthClientConfig GetOAuthClientConfig()
        {
            var clientId = _config.ClientId;
            var clientSecret = _config.ClientSecret;
            var stsUrl = _config.StsUrl;

            // new Uri throws on a null or relative stsUrl, so a bad STS address fails in the
            // constructor rather than at the first call.
            return new OAuthClientConfig(clientId, clientSecret, new Uri(stsUrl));
        }

        private void VerifyAuthenticated()
        {
            if (_accessTokenProvider == null)
            {
                throw new AssetClientException("You are not authenticated.");
            }
        }
    }
}
