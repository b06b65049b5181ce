/*
 * Immutable set of client id, secret, token endpoint and audience; every provider copies these
 * values at construction.
 */
using System;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    /// <summary>
    /// Class containing properties for retrieving access tokens for clients.
    /// </summary>
    public class OAuthClientConfig
    {
        /// <summary>
        /// Used only by the three-argument constructor.
        /// </summary>
        private const string _defaultAuth0Audience = "https://apis.vendor.example";
        public string Audience { get; }
        public string ClientId { get; }
        public string ClientSecret { get; }
        public Uri TokenUrl { get; }

        public OAuthClientConfig(string clientId, string clientSecret, Uri tokenUrl, string audience)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
            TokenUrl = tokenUrl;
            Audience = audience;
        }

        /// <summary>
        /// Omitting the audience uses the built-in default audience constant.
        /// </summary>
        public OAuthClientConfig(string clientId, string clientSecret, Uri tokenUrl) : this(clientId, clientSecret, tokenUrl, _defaultAuth0Audience) { }
    }
}
