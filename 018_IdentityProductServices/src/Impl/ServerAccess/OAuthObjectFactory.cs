using System.Net.Http;
using Identity.Product.Services.Impl.ServerUri;
using Identity.Product.Services.Model;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace Identity.Product.Services.Impl.ServerAccess
{
    /// <summary>
    /// Builds the OAuth objects for the token server of the current server environment.
    /// </summary>
    internal static class OAuthObjectFactory
    {
        public static OAuthClientConfig OAuthClientConfig(OAuth2Credentials credentials)
        {
            return new OAuthClientConfig(credentials.ClientIdentifier, credentials.ClientSecretKey, Signin.Instance.GetServerUriFromSettings());
        }

        /// <summary>
        /// A provider that hands out the given token pair and refreshes it when it expires.
        /// </summary>
        public static IOauth2AccessTokenProvider AccessTokenProvider(ObsaDexAccessToken accessToken, OAuth2Credentials credentials, HttpClient httpClient)
        {
            return new ExistingTokenPairAccessTokenProvider(OAuthClientConfig(credentials), httpClient, accessToken);
        }

        public static ObsaDexAccessToken ObsaDexAccessToken(UserProfile profile)
        {
            return new ObsaDexAccessToken
            {
                AccessToken = profile.Token.AccessToken,
                RefreshToken = profile.Token.RefreshToken,
                CreationTime = profile.Token.CreationTime,
                ExpiresIn = profile.Token.ExpiresIn,
                Scope = profile.Token.Scope,
                TokenType = profile.Token.TokenType,
                ObsadexId = profile.Token.ObsaDexId,
                IsActivated = profile.Token.IsActivated.ToString().ToLowerInvariant()
            };
        }
    }
}
