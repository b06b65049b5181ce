/*
 * Thrown by the token provider when an invalid_request response carries the invalid_scope detail,
 * meaning a requested scope was refused; catching AccessTokenRequestFailedException also catches
 * it.
 */
using System;
using System.Runtime.Serialization;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    [Serializable]
    public class InvalidScopeException : AccessTokenRequestFailedException
    {
        public InvalidScopeException() { }
        public InvalidScopeException(string message) : base(message) { }
        public InvalidScopeException(string message, Exception inner) : base(message, inner) { }
        protected InvalidScopeException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
