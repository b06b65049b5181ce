/*
 * Base exception for token requests that the server rejected with a recognized OAuth error; the
 * invalid client, invalid grant, invalid scope and authentication failure exceptions derive from
 * it.
 */
using System;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    [Serializable]
    public class AccessTokenRequestFailedException : Exception
    {
        public AccessTokenRequestFailedException() { }
        public AccessTokenRequestFailedException(string message) : base(message) { }
        public AccessTokenRequestFailedException(string message, Exception inner) : base(message, inner) { }
        protected AccessTokenRequestFailedException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
