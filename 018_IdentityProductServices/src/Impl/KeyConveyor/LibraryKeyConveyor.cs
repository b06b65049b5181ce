/*
 * Reads and stores the signed-in account's product keys on the library server. RetrieveKeysAsync
 * and SendKeyAsync both go through SendAsync. SendAsync gets authorization headers for the
 * profile's token and builds the keys address from the server setting and the profile's ObsaDex
 * id. It then returns the response body. Retrieved entries without a key item are dropped, and the
 * rest become License objects; the key that is sent is the one in the profile's License.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Identity.Product.Services.Impl.ServerAccess;
using Identity.Product.Services.Impl.ServerUri;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Newtonsoft.Json;

namespace Identity.Product.Services.Impl.KeyConveyor
{
    /// <summary>
    /// Keys of the signed-in account in the library service: GET and POST api/v1/keys/{account id},
    /// with the account's bearer token (refreshed when expired). A refused request throws.
    /// </summary>
    internal sealed class LibraryKeyConveyor : IKeyConveyor
    {
        private readonly string _productName;
        private readonly string _productVersion;
        private readonly OAuth2Credentials _credentials;
        private readonly UserProfile _profile;
        private readonly IHttpClientFactory _httpClientFactory;

        public LibraryKeyConveyor(string productName, string productVersion, OAuth2Credentials credentials, UserProfile profile, IHttpClientFactory httpClientFactory)
        {
            _productName = productName;
            _productVersion = productVersion;
            _credentials = credentials;
            _profile = profile;
            _httpClientFactory = httpClientFactory;
        }

        public async Task<List<License>> RetrieveKeysAsync()
        {
            // The product name is escaped into the query, so a space becomes %20; a null name
            // gives an empty product value.
            var json = await SendAsync(HttpMethod.Get, "?product=" + Uri.EscapeDataString(_productName ?? ""), null).ConfigureAwait(false);
            // A body of the JSON literal null deserializes to null, and falls back to an empty key
            // set instead of a null reference.
            var keys = JsonConvert.DeserializeObject<UserKeys>(json) ?? new UserKeys();
            return keys.Where(k => k?.KeyItem != null).Select(k => new License
            {
                Key = k.Key,
                KeyType = k.KeyItem.KeyType,
                ProductVersion = k.KeyItem.Version,
                IsCounterfeitKey = k.KeyItem.IsCounterfeitKey
            }).ToList();
        }

        public Task SendKeyAsync()
        {
            var key = new ProductKey
            {
                Key = _profile.License.Key,
                KeyItem = new KeyItem { Product = _productName, Version = _productVersion, KeyType = _profile.License.KeyType }
            };
            // An empty query posts to the bare account address, and the key object goes as JSON in
            // the body.
            return SendAsync(HttpMethod.Post, string.Empty, key);
        }

        private async Task<string> SendAsync(HttpMethod method, string query, object body)
        {
            var httpClient = _httpClientFactory.GetHttpClient();
            // A new token provider is built for every request from the profile's token, the
            // product credentials and the shared client.
            var headers = await OAuthObjectFactory.AccessTokenProvider(OAuthObjectFactory.ObsaDexAccessToken(_profile), _credentials, httpClient).GetAuthorizationHeadersAsync().ConfigureAwait(false);
            var uri = new Uri(new Uri(Library.Instance.GetServerUriFromSettings().AbsoluteUri.TrimEnd('/') + "/"), "api/v1/keys/" + Uri.EscapeDataString(_profile.Token.ObsaDexId ?? "") + query);
            using (var request = new HttpRequestMessage(method, uri))
            {
                headers.PopulateRequestHeaders(request);
                if (body != null)
                {
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                }
                using (var response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    // A non-success status throws HttpRequestException before the body is read, so
                    // an error body is never parsed as keys.
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
        }
    }
}
