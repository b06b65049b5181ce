/*
 * Client for a metadata web API rooted at api/v5/ under the given base URL. It reads metadata for
 * one id or for a batch of ids, replaces the metadata entries of an id, and updates an id from an
 * XMP id. Every call goes through the ExecuteRequestAsync extension on the current HttpClient with
 * the stored token provider. Failed HTTP responses are turned by TranslateException into an
 * exception type chosen by status code.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis.Errors;
using ObsaDex.CloudServices.Api.Apis.Exceptions;
using ObsaDex.CloudServices.Api.Microsoft.Rest;
using ObsaDex.CloudServices.Api.SystemExtensions;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class FileMetadataApi : IFileMetadataApi
    {
        private readonly IOauth2AccessTokenProvider _oauth2AccessTokenProvider;
        private readonly Uri _baseUri;

        private HttpClient _httpClient;

        private readonly string _ownerObsaDexId;
        public HttpClient HttpClient
        {
            get { return _httpClient; }
            // The client can be replaced after construction but not with null; the constructor
            // assigns its argument without this check.
            set { _httpClient = value ?? throw new ArgumentNullException(nameof(value)); }
        }

        public FileMetadataApi(IOauth2AccessTokenProvider oauth2AccessTokenProvider, Uri metadataApiBaseUrl, HttpClient httpClient, string ownerObsaDexId = null)
        {
            _oauth2AccessTokenProvider = oauth2AccessTokenProvider;
            _httpClient = httpClient;
            // Relative resolution replaces the last segment of a base path that lacks a trailing
            // slash, so a base path of /meta gives /api/v5/ while /meta/ gives /meta/api/v5/. The
            // trailing slash on api/v5/ lets the later relative paths append to it.
            _baseUri = new Uri(metadataApiBaseUrl, "api/v5/");
            _ownerObsaDexId = ownerObsaDexId;
        }

        public async Task<MetadataResponse> GetAsync(string id)
        {
            var builder = new UriBuilder(_baseUri);
            // Appending works because _baseUri ends in a slash, which gives api/v5/{id}.
            builder.Path += id;
            using (var response = await HttpClient.ExecuteRequestAsync<MetadataResponse>(
                builder.Uri,
                HttpMethod.Get,
                accessTokenProvider: _oauth2AccessTokenProvider,
                translateException: TranslateException
                ).ConfigureAwait(false))
            {
                // The body is read before the using block disposes the response.
                return response.Body;
            }
        }

        public async Task<List<MetadataResponse>> GetAsync(IEnumerable<string> ids)
        {
            // Ids are sent as one comma-joined Ids field, so ids a and b become "a,b".
            var uri = new Uri(_baseUri, "batchQuery");
            var body = new
            {
                Ids = string.Join(",", ids)
            };

            using (var response = await HttpClient.ExecuteRequestAsync<List<MultipleMetadataResponse>>(
                uri,
                HttpMethod.Post,
                body,
                _oauth2AccessTokenProvider,
                translateException: TranslateException
                ).ConfigureAwait(false))
            {
                // Only items with an Ok status are kept. Ids that failed one by one are dropped,
                // so the list can be shorter than the input and out of step with it.
                return response.Body
                    .Where(r => r.StatusCode == BatchItemResultStatusEnum.Ok)
                    .Select(r => r.Result)
                    .ToList();
            }
        }

        public async Task SetAsync(string id, MetadataEntry metadata)
        {
            // Wraps the single entry in an array and uses the collection overload.
            await SetAsync(id, new[] { metadata }).ConfigureAwait(false);
        }

        public async Task SetAsync(string id, IEnumerable<MetadataEntry> metadata)
        {
            // This method stops before any request when no token provider was given; the other
            // methods pass the provider on as it is.
            if (_oauth2AccessTokenProvider == null)
            {
                throw new InvalidOperationException("Set calls to Metadata API requires an AccessTokenProvider.");

            }
            // Builds api/v5/{id}/metadata and sends the whole entry collection as the PUT body.
            var uri = new Uri(_baseUri, id + "/metadata");

            await HttpClient.ExecuteRequestAsync(
                uri,
                HttpMethod.Put,
                metadata,
                _oauth2AccessTokenProvider,
                translateException: TranslateException
                ).ConfigureAwait(false);
        }

        public async Task UpdateFromXmpAsync(string id, string xmpId)
        {
            var uri = new Uri(_baseUri, id + "/xmp");
            var body = new
            {
                XmpId = xmpId
            };

            // The typed result is not used; the call either completes or throws a translated
            // exception.
            await HttpClient.ExecuteRequestAsync<List<MultipleMetadataResponse>>(
                uri,
                HttpMethod.Put,
                body,
                _oauth2AccessTokenProvider,
                translateException: TranslateException
                ).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the exception from the failed response's content as message and the original as
        /// inner exception: 401 gives UnauthorizedException, 422 RequestFormatException, 404
        /// IdNotFoundException, 403 ForbiddenException, and any other status
        /// FileMetadataApiException.
        /// </summary>
        private static Exception TranslateException(HttpOperationException ex)
        {
            switch (ex.Response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    return new UnauthorizedException(ex.Response.Content, ex);
                case (HttpStatusCode)422:
                    return new RequestFormatException(ex.Response.Content, ex);
                case HttpStatusCode.NotFound:
                    return new IdNotFoundException(ex.Response.Content, ex);
                case HttpStatusCode.Forbidden:
                    return new ForbiddenException(ex.Response.Content, ex);
                default:
                    return new FileMetadataApiException(ex.Response.Content, ex);
            }
        }
    }
}
