using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Logging;
using System;
using System.Text.Json;
using System.Threading.Tasks;
using ObsaDex.CloudServices.OAuthAccessTokenProvider.Log;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    internal class CachingOAuthAccessTokenProvider : IOauth2AccessTokenProvider
    {
        internal const int DefaultCacheExpirationOffsetInSeconds = 50;
        private readonly IOauth2AccessTokenProvider _backingStore;
        private readonly string _obsaDexId;
        private readonly int _cacheExpirationOffsetInSeconds;
        private readonly ILogger<CachingOAuthAccessTokenProvider> _logger;
        private readonly string _cacheKey;
        public string ClientId { get { return _backingStore.ClientId; } }
        private readonly IDistributedCache _cache;

        public CachingOAuthAccessTokenProvider(ILoggerFactory loggerFactory, IOauth2AccessTokenProvider backingStore, IDistributedCache cache, string cacheKeySuffix, int cacheExpirationOffsetInSeconds = DefaultCacheExpirationOffsetInSeconds)
        {
            _logger = loggerFactory.CreateLogger<CachingOAuthAccessTokenProvider>();
            _backingStore = backingStore;
            _cache = cache;
            _cacheKey = _backingStore.GetCacheKey(cacheKeySuffix);
            _cacheExpirationOffsetInSeconds = cacheExpirationOffsetInSeconds; // How many seconds before the cache would normally expire, it will expire. This is a Time-of-check, Time-of-use mitigation.
        }

        public CachingOAuthAccessTokenProvider(ILoggerFactory loggerFactory, ClientCredentialAccessTokenProvider backingStore, IDistributedCache cache, string cacheKeySuffix, string obsaDexId, int cacheExpirationOffsetInSeconds = DefaultCacheExpirationOffsetInSeconds) : this(loggerFactory, (IOauth2AccessTokenProvider)backingStore, cache, cacheKeySuffix, cacheExpirationOffsetInSeconds)
        {
            _obsaDexId = obsaDexId;
        }

        public async Task<AuthorizationHeaders> GetAuthorizationHeadersAsync()
        {
            var data = await GetFromCacheAsync().ConfigureAwait(false);

            if (data == null)
            {
                data = await _backingStore.GetAuthorizationHeadersAsync().ConfigureAwait(false);

                await AddToCacheAsync(data).ConfigureAwait(false);
            }
            data.OnBehalfOfObsaDexId = string.IsNullOrWhiteSpace(_obsaDexId) ? null : _obsaDexId;
            return data;
        }

        private async Task<AuthorizationHeaders> GetFromCacheAsync()
        {
            string content = await GetCacheStringAsync().ConfigureAwait(false);
            if (!string.IsNullOrWhiteSpace(content))
            {
                var result = JsonSerializer.Deserialize<AuthorizationHeaders>(content);
                result.ObsaDexId = null;
                result.OnBehalfOfObsaDexId = null;
                return result;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Stores result into cache, so that it can be fetched using <see cref="GetFromCacheAsync">GetFromCacheAsync</see>.
        /// </summary>
        /// <param name="authorizationHeaders"></param>
        private async Task AddToCacheAsync(AuthorizationHeaders authorizationHeaders)
        {
            var content = JsonSerializer.Serialize(authorizationHeaders.CloneWithoutOnBehalfOf());
            await SetCacheStringAsync(
                content,
                authorizationHeaders.AccessToken.AbsoluteExpirationRelativeToNow
                    .Subtract(TimeSpan.FromSeconds(_cacheExpirationOffsetInSeconds))).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets string from cache.
        /// </summary>
        /// <returns>Serialized data retrieved from cache, or null if it was not available in cache</returns>
        private async Task<string> GetCacheStringAsync()
        {
            var data = await _cache.GetStringAsync(_cacheKey).ConfigureAwait(false);

            //Logging
            if (string.IsNullOrWhiteSpace(data))
            {
                _logger.CacheMiss(_cacheKey);
            }
            else
            {
                _logger.CacheHit(_cacheKey);
            }

            return data;
        }

        /// <summary>
        /// Set cache string with the specified expiration. <see cref="GetCacheStringAsync">GetCacheStringAsync</see> can be used to retrieve the stored data.
        /// </summary>
        /// <param name="value">The data to store in cache.</param>
        /// <param name="absoluteExpirationRelativeToNow">Absolute expiration relative to now. Item will not be cached if the time is not a positive value in the future.</param>
        private async Task SetCacheStringAsync(string value, TimeSpan absoluteExpirationRelativeToNow)
        {
            if (absoluteExpirationRelativeToNow <= TimeSpan.Zero)
            {
                _logger.CacheNotSet(_cacheKey, absoluteExpirationRelativeToNow);
                return;
            }

            //Only set cache with a positive time. Any other time means there's a problem with the access token expiration time or the configuration
            var options = new DistributedCacheEntryOptions { AbsoluteExpirationRelativeToNow = absoluteExpirationRelativeToNow };
            _logger.CacheSet(_cacheKey, absoluteExpirationRelativeToNow);
            await _cache.SetStringAsync(_cacheKey, value, options).ConfigureAwait(false);
        }


        public string GetCacheKey(string suffix)
        {
            return _cacheKey;
        }
    }
}
