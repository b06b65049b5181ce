/*
 * Same caching factory, but backed by a local IMemoryCache, wrapped in an adapter that exposes it
 * as IDistributedCache, so cached headers live only in this process.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using System.Net.Http;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public class MemoryCacheAccessTokenProviderFactory : DistributedCacheAccessTokenProviderFactory
    {
        public MemoryCacheAccessTokenProviderFactory(ILoggerFactory loggerFactory, OAuthClientConfig oAuthClientConfig, HttpClient httpClient, IMemoryCache memoryCache, string cacheKeySuffix = null, int cacheExpirationOffsetInSeconds = CachingOAuthAccessTokenProvider.DefaultCacheExpirationOffsetInSeconds) : base(loggerFactory, oAuthClientConfig, httpClient, new MemoryCacheIDistributedAdapter(memoryCache), cacheKeySuffix, cacheExpirationOffsetInSeconds)
        {
        }
    }
}
