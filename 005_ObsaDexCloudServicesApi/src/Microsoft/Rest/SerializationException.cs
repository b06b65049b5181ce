/*
 * The error raised when JSON conversion fails. It derives from RestException, so code that catches
 * that base class also catches it. Besides a message and an inner exception, it can carry the raw
 * text that failed in Content. Only the three-argument constructor sets Content; the other
 * constructors leave it null.
 */
namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    using System;

    /// <summary>
    /// Exception thrown during serialization and deserialization operations
    /// </summary>
    public class SerializationException : RestException
    {
        /// <summary>
        /// Gets or sets Response Content
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Initializes a new instance of the SerializationException class.
        /// </summary>
        public SerializationException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SerializationException class with a specified error message.
        /// </summary>
        /// <param name="message">Error message</param>
        public SerializationException(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SerializationException class with a specified error message and reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="innerException">Inner Exception</param>
        public SerializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SerializationException class with a specified error message and reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="content">Response content</param>
        /// <param name="innerException">Inner Exception</param>
        public SerializationException(string message, string content, Exception innerException) : base(message, innerException)
        {
            // Stores the response text as given, so a handler can inspect exactly what failed to
            // parse; the message and inner exception go to RestException.
            Content = content;
        }
    }
}
