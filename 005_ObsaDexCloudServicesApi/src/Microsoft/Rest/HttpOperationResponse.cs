/*
 * Holds the request and response of one operation and owns them, so disposing this object disposes
 * both. A derived class can override Dispose(bool) to add its own cleanup.
 */
namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System;
    using System.Net.Http;

    /// <summary>
    /// The class used as return type for ServiceClient operations.
    /// </summary>
    public class HttpOperationResponse : IHttpOperationResponse
    {
        /// <summary>
        /// Gets or sets the http request.
        /// </summary>
        public HttpRequestMessage Request { get; set; }

        /// <summary>
        /// Gets or sets the http response.
        /// </summary>
        public HttpResponseMessage Response { get; set; }
        #region IDisposable

        /// <summary>
        /// True: if the object has already been disposed; False otherwise.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Public dispose method.
        /// </summary>
        public void Dispose()
        {
            // Runs the shared cleanup, then tells the GC that no finalizer pass is needed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">parameter</param>
        protected virtual void Dispose(bool disposing)
        {
            // The idea here is to avoid double dispose
            if (!_disposed)
            {
                // The flag is set before anything is disposed, so a second Dispose call does
                // nothing.
                _disposed = true;

                // Either message may be null, and a null one is skipped.
                if (Request != null)
                {
                    Request.Dispose();
                }

                if (Response != null)
                {
                    Response.Dispose();
                }

                // Clearing both properties makes later reads return null instead of disposed
                // messages.
                Request = null;
                Response = null;
            }
        }
        #endregion
    }
}
