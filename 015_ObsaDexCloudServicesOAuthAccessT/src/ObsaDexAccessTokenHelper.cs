using System;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public static class ObsaDexAccessTokenHelper
    {
        /// <summary>
        /// Turns the token server's response body into an access token that starts its lifetime now.
        /// </summary>
        public static ObsaDexAccessToken ConvertFromStsTokenResponseBody(TokenResponse response)
        {
            return new ObsaDexAccessToken
            {
                AccessToken = response.AccessToken,
                RefreshToken = response.RefreshToken,
                CreationTime = DateTime.Now,
                ExpiresIn = response.ExpiresIn,
                Scope = response.Scope,
                TokenType = response.TokenType,
                ObsadexId = response.ObsadexId,
                IsActivated = response.IsActivated
            };
        }
    }
}
