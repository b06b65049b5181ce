/*
 * Exception for a token server answer that can't be used. It adds nothing to
 * AccessTokenRequestFailedException, so handlers of that base also catch it.
 */
using System;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    [Serializable]
    public class UnexpectedServerResponseException : AccessTokenRequestFailedException
    {
        public UnexpectedServerResponseException() { }
        public UnexpectedServerResponseException(string message) : base(message) { }
        public UnexpectedServerResponseException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Serialization constructor that goes with the Serializable attribute.
        /// </summary>
        protected UnexpectedServerResponseException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
