/*
 * Returns the same static HttpClient on every call, so all callers share its connections;
 * disposing it would break every other user.
 */
using System.Net.Http;
using Identity.Product.Services.Interfaces;

namespace Identity.Product.Services.Impl
{
    /// <summary>
    /// Hands out one shared HttpClient.
    /// </summary>
    internal sealed class HttpClientFactory : IHttpClientFactory
    {
        private static readonly HttpClient _httpClient = new HttpClient();

        public HttpClient GetHttpClient()
        {
            return _httpClient;
        }
    }
}
