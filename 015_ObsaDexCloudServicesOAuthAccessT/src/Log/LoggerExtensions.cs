/*
 * Extension methods on ILogger for the access token cache, each writing the key as the structured
 * CacheKey field. Hits, misses and successful stores go out at debug level, and a store with its
 * lifetime is logged too. A store that is skipped because the expiration is not in the future goes
 * out at warning level.
 */
using System;
using Microsoft.Extensions.Logging;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider.Log
{
    /// <summary>
    /// Log lines of the token cache.
    /// </summary>
    internal static class LoggerExtensions
    {
        public static void CacheMiss(this ILogger logger, string key)
        {
            logger.LogDebug("Access token cache miss for key {CacheKey}", key);
        }

        public static void CacheHit(this ILogger logger, string key)
        {
            logger.LogDebug("Access token cache hit for key {CacheKey}", key);
        }

        /// <summary>
        /// Takes the same TimeSpan as CacheSet, so the warning shows how far past expiry the token
        /// was, e.g. -00:00:05.
        /// </summary>
        public static void CacheNotSet(this ILogger logger, string key, TimeSpan absoluteExpirationRelativeToNow)
        {
            logger.LogWarning("Access token not cached for key {CacheKey}: expiration {Expiration} is not in the future", key, absoluteExpirationRelativeToNow);
        }

        public static void CacheSet(this ILogger logger, string key, TimeSpan absoluteExpirationRelativeToNow)
        {
            logger.LogDebug("Access token cached for key {CacheKey} for {Expiration}", key, absoluteExpirationRelativeToNow);
        }
    }
}
