/*
 * Helpers that take the content headers off HttpClient messages and turn a header dictionary into
 * a JSON object. The wrappers use GetContentHeaders to collect headers stored on the content
 * rather than on the message, and ToJson gives a JSON view of the collected dictionary.
 */
namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Extension methods for HttpMessageWrapper and its derivations.
    /// </summary>
    public static class HttpExtensions
    {
        /// <summary>
        /// Extract the http content headers from the HttpRequestMessage.
        /// </summary>
        /// <param name="request">The http request object.</param>
        /// <returns>The http headers for the request.</returns>
        public static HttpHeaders GetContentHeaders(this HttpRequestMessage request)
        {
            // Returns null when either the request or its Content is null, and CopyHeaders then
            // skips it.
            return request?.Content?.Headers;
        }

        /// <summary>
        /// Extract the http content headers from the HttpResponseMessage.
        /// </summary>
        /// <param name="response">The http response object.</param>
        /// <returns>The http headers for the response.</returns>
        public static HttpHeaders GetContentHeaders(this HttpResponseMessage response)
        {
            return response?.Content?.Headers;
        }

        /// <summary>
        /// Converts an IDictionary of header name and values into a JSON object.
        /// </summary>
        /// <param name="headers">The headers to convert to a JSON object.</param>
        /// <returns>The JSON object.</returns>
        public static JObject ToJson(this IDictionary<string, IEnumerable<string>> headers)
        {
            // Null input and empty input both produce an empty object, never null.
            if (headers == null || !headers.Any())
            {
                return new JObject();
            }

            var json = new JObject();

            foreach (var header in headers)
            {
                // A header with several values becomes a JSON array and a header with one value
                // becomes a plain string; for example, Accept with two entries gives an array and
                // Host with one entry gives a string.
                json[header.Key] = header.Value.Count() > 1 ? new JArray(header.Value) : (JToken) header.Value.FirstOrDefault();
            }

            return json;
        }
    }
}
