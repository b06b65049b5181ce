/*
 * Sends one REST request with HttpClient: the body as JSON, the provider's authorization headers and
 * any extra headers. A 2xx answer comes back as an HttpOperationResponse holding the body (the raw
 * text when T is string); any other status becomes an HttpOperationException, which the caller's
 * translator may turn into its own exception.
 */
namespace ObsaDex.CloudServices.Api.SystemExtensions
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using ObsaDex.CloudServices.Api.Microsoft.Rest;
    using ObsaDex.CloudServices.OAuthAccessTokenProvider;

    public static class HttpClientExtensions
    {
        /// <summary>
        /// Sends a request and deserializes the JSON answer into T.
        /// </summary>
        public static async Task<HttpOperationResponse<T>> ExecuteRequestAsync<T>(
            this HttpClient httpClient,
            Uri uri,
            HttpMethod method,
            object body = null,
            IOauth2AccessTokenProvider accessTokenProvider = null,
            IEnumerable<(string name, string value)> headers = null,
            Func<HttpOperationException, Exception> translateException = null)
        {
            // The request built here goes into the returned result on success; on a non-success
            // status SendAsync disposes it before throwing.
            var request = new HttpRequestMessage(method, uri);
            // The serialized text is kept as well as sent, so that SendAsync can record it in a
            // failure exception; a null body sends no content and records null.
            var requestContent = body == null ? null : SafeJsonConvert.SerializeObject(body, null);
            if (requestContent != null)
            {
                request.Content = new StringContent(requestContent, Encoding.UTF8, "application/json");
            }

            if (headers != null)
            {
                foreach (var (name, value) in headers)
                {
                    // TryAddWithoutValidation skips format checks and returns false rather than
                    // throwing when a name does not belong on request headers (such as a content
                    // header), so such a header is dropped without notice; a name given twice
                    // carries both values.
                    request.Headers.TryAddWithoutValidation(name, value);
                }
            }

            return await SendAsync<T>(httpClient, request, requestContent, accessTokenProvider, translateException).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a request and keeps the answer as text.
        /// </summary>
        public static Task<HttpOperationResponse<string>> ExecuteRequestAsync(
            this HttpClient httpClient,
            Uri uri,
            HttpMethod method,
            object body = null,
            IOauth2AccessTokenProvider accessTokenProvider = null,
            IEnumerable<(string name, string value)> headers = null,
            Func<HttpOperationException, Exception> translateException = null)
        {
            // Passing string as T makes SendAsync hand back the raw response text with no JSON
            // parsing.
            return httpClient.ExecuteRequestAsync<string>(uri, method, body, accessTokenProvider, headers, translateException);
        }

        /// <summary>
        /// Sends files as multipart form data, one part per (name, fileName, content); content is a
        /// byte array or a stream.
        /// </summary>
        public static async Task<HttpOperationResponse<string>> ExecuteFileUploadRequestAsync(
            this HttpClient httpClient,
            Uri uri,
            HttpMethod method,
            IEnumerable<(string name, string fileName, object content)> files,
            IOauth2AccessTokenProvider accessTokenProvider = null,
            Func<HttpOperationException, Exception> translateException = null)
        {
            var multipartContent = new MultipartFormDataContent();
            foreach (var (name, fileName, content) in files)
            {
                // Content that is not a Stream is cast to byte[], so any other type throws
                // InvalidCastException here, before anything is sent.
                multipartContent.Add(content is Stream stream ? new StreamContent(stream) : new ByteArrayContent((byte[])content), name, fileName);
            }

            var request = new HttpRequestMessage(method, uri) { Content = multipartContent };
            // This fixed text is what a failure exception records as the request body, so the file
            // bytes are not copied into it.
            return await SendAsync<string>(httpClient, request, "file content (excluded)", accessTokenProvider, translateException).ConfigureAwait(false);
        }

        private static async Task<HttpOperationResponse<T>> SendAsync<T>(
            HttpClient httpClient,
            HttpRequestMessage request,
            string requestContent,
            IOauth2AccessTokenProvider accessTokenProvider,
            Func<HttpOperationException, Exception> translateException)
        {
            // The provider is asked for its authorization headers on every call, just before
            // sending.
            if (accessTokenProvider != null)
            {
                (await accessTokenProvider.GetAuthorizationHeadersAsync().ConfigureAwait(false)).PopulateRequestHeaders(request);
            }

            var response = await httpClient.SendAsync(request).ConfigureAwait(false);
            // The whole body is read as text before the status is checked, so both the failure and
            // the success path have it; a response without content yields an empty string.
            var responseContent = response.Content != null
                ? await response.Content.ReadAsStringAsync().ConfigureAwait(false)
                : string.Empty;

            if (!response.IsSuccessStatusCode)
            {
                // The wrappers get the texts already read, because the request and response
                // messages are disposed right after.
                var exception = new HttpOperationException($"Operation returned an invalid status code '{response.StatusCode}'")
                {
                    Request = new HttpRequestMessageWrapper(request, requestContent),
                    Response = new HttpResponseMessageWrapper(response, responseContent),
                };
                request.Dispose();
                response.Dispose();
                // A translator may swap in its own exception type; without one the
                // HttpOperationException itself is thrown.
                throw translateException != null ? translateException(exception) : exception;
            }

            var result = new HttpOperationResponse<T> { Request = request, Response = response };
            // For T string the text is returned as it is, even when empty; for any other T an
            // empty or whitespace body leaves Body unset rather than failing.
            if (typeof(T) == typeof(string))
            {
                result.Body = (T)(object)responseContent;
            }
            else if (!string.IsNullOrWhiteSpace(responseContent))
            {
                try
                {
                    result.Body = SafeJsonConvert.DeserializeObject<T>(responseContent);
                }
                catch (JsonException ex)
                {
                    // The result is disposed because the caller never receives it, and the raw
                    // text goes into the SerializationException so the bad payload can be
                    // inspected.
                    result.Dispose();
                    throw new SerializationException("Unable to deserialize the response.", responseContent, ex);
                }
            }

            return result;
        }
    }
}
