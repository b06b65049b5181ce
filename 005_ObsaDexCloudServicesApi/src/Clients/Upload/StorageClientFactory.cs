/*
 * Creates StorageClient instances that share one HttpClient and one storage base URL, copying the
 * per-client MultiplexingHint and SharedStorageId from a StorageClientConfig.
 */
using System.Net.Http;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    public class StorageClientFactory : IStorageClientFactory
    {
        private readonly string _baseStorageUrl;
        private readonly HttpClient _httpClient;

        /// <summary>
        /// A null baseStorageUrl is allowed; StorageClient then falls back to
        /// ApiUrls.StorageBaseUrl.
        /// </summary>
        public StorageClientFactory(string baseStorageUrl, HttpClient httpClient)
        {
            _baseStorageUrl = baseStorageUrl;
            _httpClient = httpClient;
        }

        public IStorageClient Create(IOauth2AccessTokenProvider accessTokenProvider, StorageClientConfig storageClientConfig)
        {
            // storageClientConfig is dereferenced here and must not be null. A null
            // accessTokenProvider makes the StorageClient constructor throw
            // InvalidOperationException.
            var storageClient = new StorageClient(_httpClient, accessTokenProvider, _baseStorageUrl)
            {
                MultiplexingHint = storageClientConfig.MultiplexingHint,
                SharedStorageId = storageClientConfig.SharedStorageId
            };
            return storageClient;
        }
        public IStorageClient Create(IOauth2AccessTokenProvider accessTokenProvider)
        {
            return Create(
                accessTokenProvider,
                new StorageClientConfig());
                }
            }
        }
