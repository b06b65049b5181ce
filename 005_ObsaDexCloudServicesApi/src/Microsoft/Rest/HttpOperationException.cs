namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System;

    /// <summary>
    /// The class for custom exception of http response.
    /// </summary>
    public class HttpOperationException : RestException
    {
        /// <summary>
        /// Gets or sets the http request.
        /// </summary>
        public HttpRequestMessageWrapper Request { get; set; }

        /// <summary>
        /// Gets or sets the http response.
        /// </summary>
        public HttpResponseMessageWrapper Response { get; set; }

        /// <summary>
        /// Gets or sets the body object.
        /// </summary>
        public object Body { get; set; }

        /// <summary>
        /// Initializes a new instance of the HttpOperationException class.
        /// </summary>
        public HttpOperationException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the HttpOperationException class.
        /// </summary>
        /// <param name="message">Error message</param>
        public HttpOperationException(string message) : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the HttpOperationException class.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="innerException">Inner exception</param>
        public HttpOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
