/*
 * A snapshot of an HttpRequestMessage holding its method, URI, headers, properties and a body
 * string supplied by the caller, kept separate from the live request.
 */
namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;

    /// <summary>
    /// The Http message request wrapper containing all the request related information in the same object.
    /// </summary>
    public class HttpRequestMessageWrapper : HttpMessageWrapper
    {
        /// <summary>
        /// Gets the http method
        /// </summary>
        public HttpMethod Method { get; protected set; }

        /// <summary>
        /// Gets the request uri
        /// </summary>
        public Uri RequestUri { get; protected set; }

        /// <summary>
        /// Gets the register properties
        /// </summary>
        public IDictionary<string, object> Properties { get; private set; }

        /// <summary>
        /// Initializes the Http Request message object.
        /// </summary>
        /// <param name="httpRequest">http request message object.</param>
        /// <param name="content">Serialized http request.</param>
        public HttpRequestMessageWrapper(HttpRequestMessage httpRequest, string content)
        {
            // A null request is rejected before any member is set.
            if (httpRequest == null)
            {
                throw new ArgumentNullException("httpRequest");
            }

            // Message headers are copied first and content headers second, so a name found in both
            // lists the message values before the content values.
            CopyHeaders(httpRequest.Headers);
            CopyHeaders(httpRequest.GetContentHeaders());

            // Runs after both copies, so HttpRequestSanitizer.SanitizerHeaders sees the whole
            // merged set.
            HttpRequestSanitizer.SanitizerHeaders(Headers);

            // The body comes from the caller, not from httpRequest.Content.
            Content = content;
            Method = httpRequest.Method;
            RequestUri = httpRequest.RequestUri;

            // Properties stays null when the request has none; otherwise it is a separate
            // dictionary holding the same value objects.
            if (httpRequest.Properties != null)
            {
                Properties = new Dictionary<string, object>();
                foreach (var property in httpRequest.Properties)
                {
                    Properties[property.Key] = property.Value;
                }
            }
        }
    }
}
