namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System;
    using System.Net.Http;

    /// <summary>
    /// The request and response of one operation.
    /// </summary>
    public interface IHttpOperationResponse : IDisposable
    {
        /// <summary>
        /// Gets the http request.
        /// </summary>
        HttpRequestMessage Request { get; }

        /// <summary>
        /// Gets the http response.
        /// </summary>
        HttpResponseMessage Response { get; }
    }

    /// <summary>
    /// The request and response of one operation, with the deserialized response body.
    /// </summary>
    /// <typeparam name="T">Type of the body.</typeparam>
    public interface IHttpOperationResponse<T> : IHttpOperationResponse
    {
        /// <summary>
        /// Gets the deserialized response body.
        /// </summary>
        T Body { get; }
    }
}
