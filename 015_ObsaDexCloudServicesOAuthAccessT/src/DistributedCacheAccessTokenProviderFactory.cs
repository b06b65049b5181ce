/*
 * Extends the plain factory so every provider it creates is wrapped in
 * CachingOAuthAccessTokenProvider, which stores authorization headers in a distributed cache under
 * a key taken from the inner provider's GetCacheKey. The base factory builds the real provider,
 * and this class adds the cache, the logger, the key suffix and the offset.
 */
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Logging;
using System;
using System.Net.Http;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public class DistributedCacheAccessTokenProviderFactory : AccessTokenProviderFactory
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly IDistributedCache _cache;
        private readonly string _cacheKeySuffix;
        private readonly int _cacheExpirationOffsetInSeconds;

        /// <summary>
        /// The same offset, 50 seconds by default, goes to the base factory as the token renewal
        /// offset and to the caching wrapper, which subtracts it from the token's remaining
        /// lifetime to get the cache expiry; a token reporting 40 seconds left gives minus 10 and
        /// is not cached at all.
        /// </summary>
        public DistributedCacheAccessTokenProviderFactory(ILoggerFactory loggerFactory, OAuthClientConfig oAuthClientConfig, HttpClient httpClient, IDistributedCache distributedCache, string cacheKeySuffix = null, int cacheExpirationOffsetInSeconds = CachingOAuthAccessTokenProvider.DefaultCacheExpirationOffsetInSeconds) : base(oAuthClientConfig, httpClient, cacheExpirationOffsetInSeconds)
        {
            _loggerFactory = loggerFactory;
            // Null becomes empty, which GetCacheKey treats as no suffix.
            _cacheKeySuffix = cacheKeySuffix ?? string.Empty;
            _cache = distributedCache;
            _cacheExpirationOffsetInSeconds = cacheExpirationOffsetInSeconds;
        }

        public override IOauth2AccessTokenProvider CreateClientCredentialAccessTokenProvider()
        {
            return new CachingOAuthAccessTokenProvider(_loggerFactory, base.CreateClientCredentialAccessTokenProvider(), _cache, _cacheKeySuffix, _cacheExpirationOffsetInSeconds);
        }

        public override IOauth2AccessTokenProvider CreateClientCredentialAccessTokenProvider(string obsaDexId)
        {
            // Uses the wrapper constructor that takes an id, so the wrapper sets
            // OnBehalfOfObsaDexId on every header object it returns, including ones read back from
            // cache, where the stored ids are cleared.
            return new CachingOAuthAccessTokenProvider(_loggerFactory, (ClientCredentialAccessTokenProvider)base.CreateClientCredentialAccessTokenProvider(obsaDexId), _cache, _cacheKeySuffix, obsaDexId, _cacheExpirationOffsetInSeconds);
        }

        /// <summary>
        /// This should not be used except upon exception requests that have been reviewed. 
        /// This method is planned to be removed after the M2M is fully built out.
        /// </summary>
        /// <param name="email"></param>
        /// <param name="password"></param>
        /// <param name="scopes"></param>
        /// <returns></returns>
        [Obsolete("This method should not be used in production code.")]
        public override IOauth2AccessTokenProvider CreateResourceOwnerPasswordCredentialAccessTokenProvider(string email, string password, string[] scopes)
        {
            // The password-grant provider's key includes the hashed email and scopes, so different
            // users do not share an entry.
            return new CachingOAuthAccessTokenProvider(_loggerFactory, base.CreateResourceOwnerPasswordCredentialAccessTokenProvider(email, password, scopes), _cache, _cacheKeySuffix, _cacheExpirationOffsetInSeconds);
        }
    }
}
