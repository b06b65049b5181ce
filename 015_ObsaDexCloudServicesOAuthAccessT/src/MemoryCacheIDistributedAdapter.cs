/*
 * Lets code written against IDistributedCache use an in-process IMemoryCache; each async method
 * runs its synchronous counterpart and ignores the cancellation token.
 */
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using System.Threading;
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    /// <summary>
    /// Adapts a concrete implementation of <see cref="IMemoryCache"/> to the IDistributedCache interface.
    /// </summary>
    sealed internal class MemoryCacheIDistributedAdapter : IDistributedCache
    {
		private readonly IMemoryCache _memoryCache;

		public MemoryCacheIDistributedAdapter(IMemoryCache memoryCache)
		{
			_memoryCache = memoryCache;
		}

		public byte[] Get(string key)
		{
            // A missing key leaves result null, so this returns null; values under these keys are
            // expected to be byte arrays, as Set stores them.
            _memoryCache.TryGetValue(key, out var result);
            return (byte[])result;
		}

		public Task<byte[]> GetAsync(string key, CancellationToken token = default)
		{
            return Task.FromResult(Get(key));
		}

		public void Refresh(string key)
		{
            // Only reads the entry; in MemoryCache a read renews sliding expiration, which is all
            // a refresh needs to do.
            _memoryCache.TryGetValue(key, out _);
		}

		public Task RefreshAsync(string key, CancellationToken token = default)
		{
            Refresh(key);
            return Task.CompletedTask;
		}

		public void Remove(string key)
		{
            _memoryCache.Remove(key);
		}

		public Task RemoveAsync(string key, CancellationToken token = default)
		{
            Remove(key);
            return Task.CompletedTask;
		}

		public void Set(string key, byte[] value, DistributedCacheEntryOptions options)
		{
            // The entry is committed to the cache when it is disposed, so the value and options
            // must be set inside this block.
            using (var entry = _memoryCache.CreateEntry(key))
            {
                // Null options leave the entry with no expiration; otherwise all three expiration
                // settings are copied across.
                if (options != null)
                {
                    entry.SetOptions(new MemoryCacheEntryOptions
                    {
                        AbsoluteExpiration = options.AbsoluteExpiration,
                        AbsoluteExpirationRelativeToNow = options.AbsoluteExpirationRelativeToNow,
                        SlidingExpiration = options.SlidingExpiration
                    });
                }

                entry.Value = value;
            }
		}

		public Task SetAsync(string key, byte[] value, DistributedCacheEntryOptions options, CancellationToken token = default)
		{
            Set(key, value, options);
            return Task.CompletedTask;
		}

	}
}
