/*
 * Checks, through small subclasses, how AbstractApiBase builds request headers and handles its
 * base URL. The token from the configuration's resolver goes into the Authorization header under
 * the chosen scheme, and the header is left out when no resolver is given. BaseUrl reads the
 * subclass's field as written and adds a missing trailing slash on write.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ObsaDex.Api.Common;
using Xunit;

namespace ObsaDex.Api.Tests
{
    public class AbstractApiBaseTests
    {
        private class SampleConfiguration : AbstractApiConfiguration
        {
            /// <summary>
            /// Passes the resolver and scheme straight to the base class; the scheme defaults to
            /// DefaultAuthHeaderScheme, which the first test expects to be Bearer.
            /// </summary>
            public SampleConfiguration(Func<Task<string>> resolver = null, string scheme = DefaultAuthHeaderScheme) : base(resolver, scheme) { }
        }

        private class SampleApi : AbstractApiBase
        {
            /// <summary>
            /// Read back by BaseUrl exactly as written here, without a slash added.
            /// </summary>
            private string _baseUrl = "https://example.invalid";

            public SampleApi(AbstractApiConfiguration configuration) : base(configuration) { }

            /// <summary>
            /// Exposes the protected request builder so the tests can inspect its headers.
            /// </summary>
            public Task<System.Net.Http.HttpRequestMessage> Create() => CreateHttpRequestMessageAsync(CancellationToken.None);
        }

        [Fact]
        public async Task Request_CarriesConfiguredAuthorizationHeader()
        {
            var request = await new SampleApi(new SampleConfiguration(() => Task.FromResult("token-1"))).Create();
            Assert.Equal("Bearer", request.Headers.Authorization.Scheme);
            Assert.Equal("token-1", request.Headers.Authorization.Parameter);

            var custom = await new SampleApi(new SampleConfiguration(() => Task.FromResult("k"), "Basic")).Create();
            Assert.Equal("Basic", custom.Headers.Authorization.Scheme);

            var anonymous = await new SampleApi(new SampleConfiguration()).Create();
            Assert.Null(anonymous.Headers.Authorization);
        }

        [Fact]
        public void BaseUrl_ReadsAndWritesConcreteFieldWithTrailingSlash()
        {
            var api = new SampleApi(new SampleConfiguration());
            Assert.Equal("https://example.invalid", api.BaseUrl);
            // A value without a trailing slash gains one, and a value that already ends in a slash
            // keeps just that one.
            api.BaseUrl = "http://127.0.0.1:5000/api";
            Assert.Equal("http://127.0.0.1:5000/api/", api.BaseUrl);
            api.BaseUrl = "http://127.0.0.1:5000/";
            Assert.Equal("http://127.0.0.1:5000/", api.BaseUrl);
        }
    }
}
