/*
 * Thrown by the token provider when the token endpoint answers with the invalid_grant error; it
 * derives from AccessTokenRequestFailedException, so callers can catch it together with its
 * siblings.
 */
using System;
using System.Runtime.Serialization;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    [Serializable]
    public class InvalidGrantException : AccessTokenRequestFailedException
    {
        public InvalidGrantException() { }
        public InvalidGrantException(string message) : base(message) { }
        public InvalidGrantException(string message, Exception inner) : base(message, inner) { }
        protected InvalidGrantException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
