/*
 * Calls the profile service over HTTP, authorised with a token from the OAuth token provider.
 * ProfileApiConfiguration gives the base class a delegate that reads the access token from the
 * provider's authorization headers. Every ProfileApi call goes through SendAsync, which takes a
 * request from the base class, resolves the path against BaseUrl, attaches a JSON body when there
 * is one and returns the response text. A non-success status surfaces as HttpRequestException to
 * the caller.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ObsaDex.Api.Common;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace Identity.Product.Services.Impl.ServerAccess.Profile
{
    internal sealed class ProfileApiConfiguration : AbstractApiConfiguration
    {
        /// <summary>
        /// The delegate awaits the provider each time it runs, so a refreshed token is picked up
        /// without rebuilding the configuration.
        /// </summary>
        public ProfileApiConfiguration(IOauth2AccessTokenProvider tokenProvider)
            : base(async () => (await tokenProvider.GetAuthorizationHeadersAsync().ConfigureAwait(false)).AccessToken.AccessToken)
        {
        }
    }

    /// <summary>
    /// The profile service: a user's profile, the trial survey and the e-mail opt-in.
    /// </summary>
    internal sealed class ProfileApi : AbstractApiBase
    {
        private readonly HttpClient _httpClient;
        private string _baseUrl;

        public ProfileApi(ProfileApiConfiguration configuration, HttpClient httpClient) : base(configuration)
        {
            _httpClient = httpClient;
        }

        /// <summary>
        /// The profile as a JSON object.
        /// </summary>
        public async Task<object> GetProfileAsync(string obsaDexId, string profileName)
        {
            // A null id becomes an empty path segment, but a null profileName makes
            // EscapeDataString throw; the result is Newtonsoft's untyped parse, a JObject for an
            // object body.
            return JsonConvert.DeserializeObject(await SendAsync(HttpMethod.Get, $"api/v1/profiles/{Uri.EscapeDataString(obsaDexId ?? "")}/{Uri.EscapeDataString(profileName)}", null).ConfigureAwait(false));
        }

        public async Task<SurveyControllerResponseModel> GetSurveyAsync(string surveyId, string obsaDexId, string product)
        {
            // Every path piece and the product query value are escaped, so an id containing '/' or
            // '?' stays inside one segment; for example, survey "a b" becomes a%20b.
            var json = await SendAsync(HttpMethod.Get, $"api/v2/survey/{Uri.EscapeDataString(surveyId)}/{Uri.EscapeDataString(obsaDexId ?? "")}?product={Uri.EscapeDataString(product ?? "")}", null).ConfigureAwait(false);
            return JsonConvert.DeserializeObject<SurveyControllerResponseModel>(json);
        }

        public Task StoreSurveyAsync(TrialSurveyRequestModel request)
        {
            return SendAsync(HttpMethod.Post, "api/v2/survey", request);
        }

        public Task StoreEmailAsync(TrialEmailRequestModel request)
        {
            return SendAsync(HttpMethod.Post, "api/v2/email", request);
        }

        private async Task<string> SendAsync(HttpMethod method, string path, object body)
        {
            using (var request = await CreateHttpRequestMessageAsync(CancellationToken.None).ConfigureAwait(false))
            {
                request.Method = method;
                // Paths have no leading slash, so they append to BaseUrl's path only when it ends
                // with '/'; a base path /svc/ gives /svc/api/v2/survey, but /svc gives
                // /api/v2/survey.
                request.RequestUri = new Uri(new Uri(BaseUrl), path);
                if (body != null)
                {
                    // Serialized with Newtonsoft, so the JsonProperty names of the request models
                    // are used.
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                }
                using (var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    // Throws on any non-2xx status; the using blocks still dispose the response
                    // and the request.
                    response.EnsureSuccessStatusCode();
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
        }
    }
}
