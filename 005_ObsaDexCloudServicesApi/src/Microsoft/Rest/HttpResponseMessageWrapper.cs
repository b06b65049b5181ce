/*
 * A snapshot of an HttpResponseMessage holding its status code, reason phrase, merged headers and
 * a body string the caller has already read.
 */
namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System;
    using System.Net;
    using System.Net.Http;

    /// <summary>
    /// Wrapper class for Http Response Message which stores all the necessary Http response properties in one object.
    /// </summary>
    public class HttpResponseMessageWrapper : HttpMessageWrapper
    {
        /// <summary>
        /// Gets or sets Http response code.
        /// </summary>
        public HttpStatusCode StatusCode { get; protected set; }

        /// <summary>
        /// Gets or sets Http response reason phrase.
        /// </summary>
        public string ReasonPhrase { get; protected set; }

        /// <summary>
        /// Initializes the Http Response message object.
        /// </summary>
        /// <param name="httpResponse">Http response message.</param>
        /// <param name="content">Serialized http response content.</param>
        public HttpResponseMessageWrapper(HttpResponseMessage httpResponse, string content)
        {
            // A null response throws before any member is set.
            if (httpResponse == null)
            {
                throw new ArgumentNullException("httpResponse");
            }

            // Uses the same order as the request wrapper, message headers before content headers,
            // but no sanitizing step follows here.
            CopyHeaders(httpResponse.Headers);
            CopyHeaders(httpResponse.GetContentHeaders());

            // Content is the caller's text; the response stream is not read here.
            Content = content;
            StatusCode = httpResponse.StatusCode;
            ReasonPhrase = httpResponse.ReasonPhrase;
        }
    }
}
