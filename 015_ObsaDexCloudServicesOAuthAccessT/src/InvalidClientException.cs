/*
 * Thrown by the token provider when the token endpoint answers with the invalid_client error,
 * meaning the client id or secret was rejected.
 */
using System;
using System.Runtime.Serialization;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    [Serializable]
    public class InvalidClientException : AccessTokenRequestFailedException
    {
        public InvalidClientException() { }
        public InvalidClientException(string message) : base(message) { }
        public InvalidClientException(string message, Exception inner) : base(message, inner) { }
        protected InvalidClientException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
