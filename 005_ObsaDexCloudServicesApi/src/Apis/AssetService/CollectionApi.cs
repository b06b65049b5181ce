/*
 * Lists, creates and deletes asset collections through the collections root of the asset service,
 * authenticating with the injected OAuth token provider. The root is built once from the config's
 * base url. The list call unwraps an OData envelope and returns its Value, while create and delete
 * read no body and only dispose the response.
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
    /// The asset service's collections: base + api/v1/collections.
    /// </summary>
    public class CollectionApi : ICollectionApi
    {
        private readonly IOauth2AccessTokenProvider _accessTokenProvider;
        private readonly HttpClient _httpClient;
        private readonly Uri _collectionsUrl;

        public CollectionApi(IOauth2AccessTokenProvider accessTokenProvider, ApiConfig config, HttpClient httpClient)
        {
            _accessTokenProvider = accessTokenProvider;
            _httpClient = httpClient;
            // Ends in a slash so that a collection name resolves beneath it rather than replacing
            // its last segment.
            _collectionsUrl = new Uri(new Uri(config.BaseUrl), "api/v1/collections/");
        }

        public async Task<List<AssetCollection>> GetAllCollectionsAsync()
        {
            using (var response = await _httpClient.ExecuteRequestAsync<ODataResponse<List<AssetCollection>>>(
                _collectionsUrl, HttpMethod.Get, accessTokenProvider: _accessTokenProvider).ConfigureAwait(false))
            {
                return response.Body.Value;
            }
        }

        public async Task CreateCollectionAsync(CreateCollectionRequest request)
        {
            using (await _httpClient.ExecuteRequestAsync(_collectionsUrl, HttpMethod.Post, request, _accessTokenProvider).ConfigureAwait(false))
            {
            }
        }

        public async Task DeleteCollectionAsync(string name)
        {
            // The name is escaped so that spaces and reserved characters stay within one path
            // segment; for example, "a b" becomes a%20b.
            var url = new Uri(_collectionsUrl, Uri.EscapeDataString(name));
            using (await _httpClient.ExecuteRequestAsync(url, HttpMethod.Delete, accessTokenProvider: _accessTokenProvider).ConfigureAwait(false))
            {
            }
        }
    }
}
