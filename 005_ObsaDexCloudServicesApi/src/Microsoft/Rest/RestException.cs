namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System;

    /// <summary>
    /// Exception representing base class for all SDK errors.
    /// </summary>
    public class RestException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the RestException class.
        /// </summary>
        public RestException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RestException class.
        /// </summary>
        /// <param name="message">Error message</param>
        public RestException(string message) : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RestException class.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="innerException">Inner exception</param>
        public RestException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
