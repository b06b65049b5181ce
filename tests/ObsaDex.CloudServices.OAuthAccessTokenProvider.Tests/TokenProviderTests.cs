/*
 * Tests the OAuth token providers, their factories and caches, and the AuthorizationHeaders they
 * return, against a TokenService on a private LocalServer. xUnit creates a class instance per
 * test, so each test gets its own server, token service and HttpClient, and Dispose shuts them
 * down afterwards. The token service knows one client and one registered user, and tests change
 * its ExpiresInSeconds to drive refresh and cache timing. Each test builds providers from Config,
 * asks for headers, and asserts on token strings, identity fields or the exception type raised.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LocalServices;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Xunit;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider.Tests
{
    /// <summary>
    /// The providers as 005 and 018 join them, against the token stand-in on 127.0.0.1.
    /// </summary>
    public class TokenProviderTests : IDisposable
    {
        private const string Email = "user@example.com";
        private const string Password = "password";
        private readonly LocalServer _server = new LocalServer();
        /// <summary>
        /// AddUser registers the only user that the password and code flows sign in as.
        /// </summary>
        private readonly TokenService _tokens = new TokenService("client", "secret").AddUser(Email, Password);
        private readonly HttpClient _httpClient = new HttpClient();

        public TokenProviderTests()
        {
            _server.Add(_tokens);
        }

        /// <summary>
        /// The defaults give a working configuration. A different secret makes a rejected client,
        /// and a different path points at an endpoint the token service does not serve.
        /// </summary>
        private OAuthClientConfig Config(string secret = "secret", string path = "oauth/token")
        {
            return new OAuthClientConfig("client", secret, new Uri(_server.BaseUrl + path));
        }

        [Fact]
        public async Task ClientCredentials_ReadmeExampleFetchesBearerToken()
        {
            var provider = new ClientCredentialAccessTokenProvider(Config(), _httpClient);
            var headers = await provider.GetAuthorizationHeadersAsync();

            Assert.StartsWith("eyJ", headers.AccessToken.AccessToken);
            // With ExpiresInSeconds left unchanged, tokens last 3600 seconds, and the
            // client-credentials grant returns no refresh token.
            Assert.Equal(3600, headers.ExpiresIn);
            Assert.Null(headers.AccessToken.RefreshToken);
            // A second call returns the very same token object, so the provider reuses its token
            // while it is still valid.
            Assert.Same(headers.AccessToken, (await provider.GetAuthorizationHeadersAsync()).AccessToken);
        }

        [Fact]
        public void AuthorizationHeaders_PopulateBearerAndOnBehalfOf()
        {
            var headers = new AuthorizationHeaders(new ObsaDexAccessToken { AccessToken = "abc", ExpiresIn = 60 });
            var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/");
            headers.PopulateRequestHeaders(request);
            Assert.Equal("Bearer abc", request.Headers.Authorization.ToString());
            // No On-Behalf-Of header is added until OnBehalfOfObsaDexId is set. After that, the
            // header carries that single value.
            Assert.False(request.Headers.Contains("On-Behalf-Of"));

            headers.OnBehalfOfObsaDexId = "user-7";
            request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/");
            headers.PopulateRequestHeaders(request);
            Assert.Equal(new[] { "user-7" }, request.Headers.GetValues("On-Behalf-Of"));
        }

        [Fact]
        public async Task Password_GetsUserTokenAndRefreshesNearExpiry()
        {
            _tokens.ExpiresInSeconds = 30; // within the 30 s offset: every call refreshes
            // Passing null scopes yields the default scope "tsc.default offline_access", as the
            // first assertion checks.
            var provider = new AccessTokenProviderFactory(Config(), _httpClient).CreateResourceOwnerPasswordCredentialAccessTokenProvider(Email, Password, null);

            var first = await provider.GetAuthorizationHeadersAsync();
            Assert.Equal("tsc.default offline_access", first.AccessToken.Scope);
            Assert.False(string.IsNullOrEmpty(first.ObsaDexId));
            Assert.Equal("true", first.AccessToken.IsActivated);

            var second = await provider.GetAuthorizationHeadersAsync();
            // Each refresh returns a new access token and a new refresh token, while the user id
            // stays the same.
            Assert.NotEqual(first.AccessToken.AccessToken, second.AccessToken.AccessToken);
            Assert.NotEqual(first.AccessToken.RefreshToken, second.AccessToken.RefreshToken);
            Assert.Equal(first.ObsaDexId, second.ObsaDexId);
        }

        [Fact]
        public async Task ExistingTokenPair_RefreshesOnlyOnceExpired()
        {
            // A token pair from a password sign-in seeds the existing-pair provider. While the
            // pair is fresh, the provider hands back the same access token without a server call
            // changing it.
            var pair = (await new ResourceOwnerPasswordCredentialAccessTokenProvider(Config(), _httpClient, Email, Password).GetAuthorizationHeadersAsync()).AccessToken;

            var fresh = await new ExistingTokenPairAccessTokenProvider(Config(), _httpClient, pair.Clone()).GetAuthorizationHeadersAsync();
            Assert.Equal(pair.AccessToken, fresh.AccessToken.AccessToken);

            var expired = pair.Clone();
            // Moving CreationTime two hours back ages the pair past its 3600-second life, so
            // IsExpired is true and the provider refreshes it.
            expired.CreationTime = DateTime.Now.AddHours(-2);
            Assert.True(expired.IsExpired());
            var refreshed = await new ExistingTokenPairAccessTokenProvider(Config(), _httpClient, expired).GetAuthorizationHeadersAsync();
            Assert.NotEqual(pair.AccessToken, refreshed.AccessToken.AccessToken);
            Assert.False(refreshed.AccessToken.IsExpired());

            // The refresh token was used up: a second refresh with it is an invalid grant (018 signs out).
            await Assert.ThrowsAsync<InvalidGrantException>(() => new ExistingTokenPairAccessTokenProvider(Config(), _httpClient, expired).GetAuthorizationHeadersAsync());

            // Without a refresh token the expired pair is handed back as it is.
            expired.RefreshToken = null;
            Assert.Equal(pair.AccessToken, (await new ExistingTokenPairAccessTokenProvider(Config(), _httpClient, expired).GetAuthorizationHeadersAsync()).AccessToken.AccessToken);
        }

        [Fact]
        public async Task MemoryCache_GivesCachedTokenUntilItExpires()
        {
            _tokens.ExpiresInSeconds = 51; // cached for 51 - 50 = 1 s
            var factory = new MemoryCacheAccessTokenProviderFactory(NullLoggerFactory.Instance, Config(), _httpClient, new MemoryCache(new MemoryCacheOptions()));

            // Each Create call makes a new provider. The second provider still gets the first
            // token, because both share the factory's MemoryCache.
            var first = await factory.CreateClientCredentialAccessTokenProvider().GetAuthorizationHeadersAsync();
            var cached = await factory.CreateClientCredentialAccessTokenProvider().GetAuthorizationHeadersAsync();
            Assert.Equal(first.AccessToken.AccessToken, cached.AccessToken.AccessToken);

            // Sleeping 1.2 s outlasts the 1 s cache entry, so the next provider fetches a new
            // token from the server.
            Thread.Sleep(1200);
            var renewed = await factory.CreateClientCredentialAccessTokenProvider().GetAuthorizationHeadersAsync();
            Assert.NotEqual(first.AccessToken.AccessToken, renewed.AccessToken.AccessToken);
        }

        [Fact]
        public async Task DistributedCache_SharesClientTokenAcrossOnBehalfOfAndKeysUsersApart()
        {
            IDistributedCache cache = new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions()));
            // "suffix" becomes part of the cache key. The asserted key joins "Client", the client
            // id, a service address and this suffix.
            var factory = new DistributedCacheAccessTokenProviderFactory(NullLoggerFactory.Instance, Config(), _httpClient, cache, "suffix");

            var client = await factory.CreateClientCredentialAccessTokenProvider().GetAuthorizationHeadersAsync();
            var onBehalf = await factory.CreateClientCredentialAccessTokenProvider("user-7").GetAuthorizationHeadersAsync();
            // The on-behalf-of provider reuses the cached client token, and only
            // OnBehalfOfObsaDexId tells the two apart.
            Assert.Equal(client.AccessToken.AccessToken, onBehalf.AccessToken.AccessToken);
            Assert.Null(client.OnBehalfOfObsaDexId);
            Assert.Equal("user-7", onBehalf.OnBehalfOfObsaDexId);
            Assert.NotNull(await cache.GetStringAsync("Client_client_https://apis.vendor.example_suffix"));

            // User tokens are cached under a different key from the client token. A second
            // password provider for the same user gets the cached token back.
            var user = await factory.CreateResourceOwnerPasswordCredentialAccessTokenProvider(Email, Password, null).GetAuthorizationHeadersAsync();
            Assert.NotEqual(client.AccessToken.AccessToken, user.AccessToken.AccessToken);
            Assert.Equal(user.AccessToken.AccessToken, (await factory.CreateResourceOwnerPasswordCredentialAccessTokenProvider(Email, Password, null).GetAuthorizationHeadersAsync()).AccessToken.AccessToken);

            // The same user asking for other scopes gets a token of those scopes, not the cached one.
            var offline = await factory.CreateResourceOwnerPasswordCredentialAccessTokenProvider(Email, Password, new[] { "offline_access" }).GetAuthorizationHeadersAsync();
            Assert.DoesNotContain("tsc.default", offline.AccessToken.Scope);
        }

        [Fact]
        public async Task Pkce_ExchangesCodeOnceWithItsVerifier()
        {
            var redirect = new Uri("http://127.0.0.1:0/");
            // The code is bound to the challenge computed from "verifier-1" and to the redirect
            // string, so exchanging it with "other" throws InvalidGrantException.
            var code = _tokens.IssueCode(Email, TokenService.Challenge("verifier-1"), redirect.OriginalString);
            await Assert.ThrowsAsync<InvalidGrantException>(() => new SimplePkceAccessTokenProvider(code, Config(), redirect, _httpClient, "other").GetAuthorizationHeadersAsync());

            // A new code is issued for the exchange that succeeds. Exchanging that same code again
            // throws InvalidGrantException.
            code = _tokens.IssueCode(Email, TokenService.Challenge("verifier-1"), redirect.OriginalString);
            var headers = await new SimplePkceAccessTokenProvider(code, Config(), redirect, _httpClient, "verifier-1").GetAuthorizationHeadersAsync();
            Assert.False(string.IsNullOrEmpty(headers.AccessToken.RefreshToken));
            Assert.False(string.IsNullOrEmpty(headers.ObsaDexId));
            await Assert.ThrowsAsync<InvalidGrantException>(() => new SimplePkceAccessTokenProvider(code, Config(), redirect, _httpClient, "verifier-1").GetAuthorizationHeadersAsync());
        }

        [Fact]
        public async Task Errors_MapToTheirExceptions()
        {
            // A wrong secret maps to InvalidClientException, a wrong password to
            // AuthenticationFailedException, and a scope the client may not get to
            // InvalidScopeException.
            await Assert.ThrowsAsync<InvalidClientException>(() => new ClientCredentialAccessTokenProvider(Config("wrong"), _httpClient).GetAuthorizationHeadersAsync());
            await Assert.ThrowsAsync<AuthenticationFailedException>(() => new ResourceOwnerPasswordCredentialAccessTokenProvider(Config(), _httpClient, Email, "wrong").GetAuthorizationHeadersAsync());
            await Assert.ThrowsAsync<InvalidScopeException>(() => new ResourceOwnerPasswordCredentialAccessTokenProvider(Config(), _httpClient, Email, Password, "trusted.admin").GetAuthorizationHeadersAsync());

            // An unknown error code, and no server at all, end in the request-failed family, not a NullReferenceException.
            await Assert.ThrowsAsync<UnexpectedServerResponseException>(() => new ClientCredentialAccessTokenProvider(Config(path: "no/such/path"), _httpClient).GetAuthorizationHeadersAsync());
            var closed = new OAuthClientConfig("client", "secret", new Uri("http://127.0.0.1:1/oauth/token"));
            await Assert.ThrowsAsync<UnexpectedServerResponseException>(() => new ClientCredentialAccessTokenProvider(closed, _httpClient).GetAuthorizationHeadersAsync());
        }

        public void Dispose()
        {
            // The server is disposed before the HttpClient that the providers used to reach it.
            _server.Dispose();
            _httpClient.Dispose();
        }
    }
}
