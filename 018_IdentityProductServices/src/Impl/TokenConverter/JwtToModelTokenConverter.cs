/*
 * Converts a token-server access token into the profile's Token, copying the token fields and
 * filling in the account id and activation flag. Values already on the response win. Only when
 * either one is empty are the access token's JWT claims read through JwtSecurityTokenWrapper, and
 * only the empty one is taken from them.
 */
using System;
using Identity.Product.Services.Impl.TokenConverter.Metadata;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace Identity.Product.Services.Impl.TokenConverter
{
    /// <summary>
    /// Turns a token-server token into the profile's Token; the account id and activation state come
    /// from the token response, else from the claims of the access token (a JWT).
    /// </summary>
    internal sealed class JwtToModelTokenConverter : IJwtToModelTokenConverter
    {
        private readonly JwtSecurityTokenWrapper _jwt;

        public JwtToModelTokenConverter(JwtSecurityTokenWrapper jwt)
        {
            _jwt = jwt;
        }

        public Token Convert(ObsaDexAccessToken accessToken)
        {
            if (accessToken is null)
            {
                // A null input yields an empty Token instead of throwing, so callers get default
                // fields with IsActivated false.
                return new Token();
            }
            var obsaDexId = accessToken.ObsadexId;
            var isActivated = accessToken.IsActivated;
            if (string.IsNullOrEmpty(obsaDexId) || string.IsNullOrEmpty(isActivated))
            {
                // Claims are read only when needed; an access token that cannot be read as a JWT
                // gives no claims, leaving both values as they were.
                var claims = _jwt.ReadClaims(accessToken.AccessToken);
                // The claim is used only if the response id is empty and the claim exists; a
                // non-empty response id is kept even when the claim differs.
                obsaDexId = string.IsNullOrEmpty(obsaDexId) && claims.TryGetValue(ClaimNames.ObsaDexId, out var id) ? id : obsaDexId;
                isActivated = string.IsNullOrEmpty(isActivated) && claims.TryGetValue(ClaimNames.IsActivated, out var activated) ? activated : isActivated;
            }
            // TryParse accepts "true" or "false" in any letter case; null, empty or any other text
            // leaves activatedFlag false, so a missing state counts as not activated.
            bool.TryParse(isActivated, out bool activatedFlag);
            return new Token
            {
                AccessToken = accessToken.AccessToken,
                RefreshToken = accessToken.RefreshToken,
                CreationTime = accessToken.CreationTime,
                ExpiresIn = accessToken.ExpiresIn,
                Scope = accessToken.Scope,
                TokenType = accessToken.TokenType,
                ObsaDexId = obsaDexId,
                IsActivated = activatedFlag
            };
        }
    }
}
