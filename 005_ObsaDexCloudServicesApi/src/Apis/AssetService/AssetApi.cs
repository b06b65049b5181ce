/*
 * Calls the asset service's asset endpoints over a shared HttpClient, sending each request with
 * the injected OAuth token provider and reading a typed JSON body. All urls come from one
 * collections root built once in the constructor, and AssetsUrl escapes the collection name and
 * key before joining them under it. Lists come back in an OData envelope whose Value holds the
 * items, and each response is disposed once its body has been read.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Models.AssetService;
using ObsaDex.CloudServices.Api.SystemExtensions;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Apis.AssetService
{
    /// <summary>
    /// The assets of the asset service's collections: base + api/v1/collections/{name}/assets.
    /// </summary>
    public class AssetApi : IAssetApi
    {
        private readonly IOauth2AccessTokenProvider _accessTokenProvider;
        private readonly HttpClient _httpClient;
        private readonly Uri _collectionsUrl;

        public AssetApi(IOauth2AccessTokenProvider accessTokenProvider, ApiConfig config, HttpClient httpClient)
        {
            _accessTokenProvider = accessTokenProvider;
            _httpClient = httpClient;
            // The trailing slash matters: Uri joining treats collections/ as a folder, so relative
            // paths are appended to it instead of replacing its last segment.
            _collectionsUrl = new Uri(new Uri(config.BaseUrl), "api/v1/collections/");
        }

        public async Task<Asset> GetAssetAsync(string collectionName, string assetKey)
        {
            using (var response = await _httpClient.ExecuteRequestAsync<Asset>(
                AssetsUrl(collectionName, assetKey), HttpMethod.Get, accessTokenProvider: _accessTokenProvider).ConfigureAwait(false))
            {
                return response.Body;
            }
        }

        public async Task<List<Asset>> GetAssetsInCollectionAsync(string collectionName, string filter)
        {
            var url = AssetsUrl(collectionName, null);
            if (!string.IsNullOrWhiteSpace(filter))
            {
                // A null, empty or whitespace filter sends no $filter option, so every asset of
                // the collection is listed.
                url = url.AddQueryString("$filter", filter);
            }

            using (var response = await _httpClient.ExecuteRequestAsync<ODataResponse<List<Asset>>>(
                url, HttpMethod.Get, accessTokenProvider: _accessTokenProvider).ConfigureAwait(false))
            {
                return response.Body.Value;
            }
        }

        public async Task<Asset> CreateAssetAsync(CreateAssetRequest request)
        {
            using (var response = await _httpClient.ExecuteRequestAsync<Asset>(
                AssetsUrl(request.CollectionName, null), HttpMethod.Post, request, _accessTokenProvider).ConfigureAwait(false))
            {
                return response.Body;
            }
        }

        public async Task DeleteAssetAsync(string collectionName, string assetKey)
        {
            // No body is read; the empty using only disposes the response once the request has
            // finished.
            using (await _httpClient.ExecuteRequestAsync(
                AssetsUrl(collectionName, assetKey), HttpMethod.Delete, accessTokenProvider: _accessTokenProvider).ConfigureAwait(false))
            {
            }
        }

        private Uri AssetsUrl(string collectionName, string assetKey)
        {
            // A null key yields the collection's list url ending in assets/; for example,
            // collection "my docs" with key "k1" gives collections/my%20docs/assets/k1.
            return new Uri(_collectionsUrl, Uri.EscapeDataString(collectionName) + "/assets/" + (assetKey == null ? string.Empty : Uri.EscapeDataString(assetKey)));
        }
    }
}
