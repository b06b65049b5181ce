/*
 * Calls the service's folder endpoints: it creates a folder, optionally under a parent, and
 * fetches a user's root folder. Every URL is resolved against one base built in the constructor.
 * Both calls go through the ExecuteRequestAsync extension on HttpClient with the token provider,
 * and read the response body as a FolderDto. HTTP failures are passed to TranslateException, which
 * maps status codes to this namespace's exceptions.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis.Presentation.Model;
using ObsaDex.CloudServices.Api.Microsoft.Rest;
using ObsaDex.CloudServices.Api.SystemExtensions;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Apis.Presentation
{
    public class FolderApi : IFolderApi
    {
        private const string _rootFolder = "root";
        private readonly IOauth2AccessTokenProvider _accessTokenProvider;
        private readonly HttpClient _httpClient;
        private readonly Uri _folderApiBaseUrl;

        public FolderApi(
            IOauth2AccessTokenProvider accessTokenProvider,
            ApiConfig config,
            HttpClient httpClient)
        {
            _accessTokenProvider = accessTokenProvider;
            _httpClient = httpClient;
            // The trailing slash keeps "folder" as the last segment, so relative paths append to
            // it. For example, "root" resolves to ".../api/v1/folder/root" instead of replacing
            // "folder".
            _folderApiBaseUrl = new Uri(new Uri(config.BaseUrl), "api/v1/folder/");
        }

        public async Task<FolderDto> CreateFolderAsync(
            string obsaDexId,
            string name,
            string parentFolderHash = null)
        {
            var createRequest = new CreateFolderRequest
            {
                ObsaDexId = obsaDexId,
                Name = name
            };

            // The parent hash is resolved as a relative segment under the folder base, so the POST
            // goes to ".../folder/{parentFolderHash}".
            var url = new Uri(_folderApiBaseUrl, parentFolderHash);
            using (var response = await _httpClient.ExecuteRequestAsync<FolderDto>(
                url,
                HttpMethod.Post,
                createRequest,
                _accessTokenProvider,
                translateException: TranslateException).ConfigureAwait(false))
            {
                return response.Body;
            }
        }

        public async Task<FolderDto> GetRootFolderAsync(string obsaDexId)
        {
            // The user id is sent as the userId query parameter on the fixed "root" path, not as a
            // path segment.
            var url = new Uri(_folderApiBaseUrl, _rootFolder).AddQueryString("userId", obsaDexId);

            using (var response = await _httpClient.ExecuteRequestAsync<FolderDto>(
                url,
                HttpMethod.Get,
                accessTokenProvider: _accessTokenProvider,
                translateException: TranslateException).ConfigureAwait(false))
            {
                return response.Body;
            }
        }

        private static Exception TranslateException(HttpOperationException ex)
        {
            switch (ex.Response.StatusCode)
            {
                // Both 401 and 403 become UnauthorizedUserException, so callers cannot tell a
                // missing token from a refused one.
                case System.Net.HttpStatusCode.Unauthorized:
                case System.Net.HttpStatusCode.Forbidden:
                    return new UnauthorizedUserException(
                        $"user is not authorized. status code: {ex.Response.StatusCode} content: {ex.Response.Content}", ex);
                // A 400 is reported as not found too, the same as a 404.
                case System.Net.HttpStatusCode.BadRequest:
                case System.Net.HttpStatusCode.NotFound:
                    return new EntityNotFoundException(
                        $"folder was not found. status code: {ex.Response.StatusCode} content: {ex.Response.Content}", ex);
                // Every other status becomes the base PresentApiException; each message carries
                // the status code and response content, and wraps the original exception.
                default:
                    return new PresentApiException(
                        $"request failed. status code: {ex.Response.StatusCode} content: {ex.Response.Content}", ex);
            }
        }
    }
}
