/*
 * Base class for the request and response wrappers. It holds the message body as text and a header
 * dictionary that CopyHeaders fills, called by derived constructors once for each header source.
 */
namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http.Headers;

    /// <summary>
    /// Http Message wrapper.
    /// </summary>
    public abstract class HttpMessageWrapper
    {
        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Gets the headers.
        /// </summary>
        public IDictionary<string, IEnumerable<string>> Headers { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected HttpMessageWrapper()
        {
            // Starts empty rather than null, so Headers can be read without a null check.
            Headers = new Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
        }

        /// <summary>
        /// Copy headers from an HttpHeaders object to HttpMessageWrapper headers dictionary.
        /// </summary>
        /// <param name="headers">The headers collection to copy.</param>
        protected void CopyHeaders(HttpHeaders headers)
        {
            // Skips null sources, such as a message that has no content.
            if (headers == null)
            {
                return;
            }

            foreach (var header in headers)
            {
                IEnumerable<string> headerValues = null;
                // When a name is already present, its earlier values are kept and the new ones are
                // appended, so [a] followed by [b] gives [a, b]; names are compared
                // case-sensitively.
                var headerValue = Headers.TryGetValue(header.Key, out headerValues) ? headerValues.Concat(header.Value) : header.Value;
                Headers[header.Key] = headerValue;
            }
        }
    }
}
