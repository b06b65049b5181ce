using System.Threading.Tasks;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    /// <summary>
    /// Hands out the authorization headers (bearer token, on-behalf-of id) for calls to the cloud services.
    /// </summary>
    public interface IOauth2AccessTokenProvider
    {
        string ClientId { get; }

        Task<AuthorizationHeaders> GetAuthorizationHeadersAsync();

        /// <summary>
        /// The key under which a caching provider stores this provider's headers.
        /// </summary>
        string GetCacheKey(string suffix);
    }
}
