using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;

namespace Identity.Product.Services.Impl.TokenConverter
{
    /// <summary>
    /// Reads the claims of a JWT without checking its signature (the token came straight from the
    /// token server); a value that is no JWT has no claims.
    /// </summary>
    internal sealed class JwtSecurityTokenWrapper
    {
        private readonly JwtSecurityTokenHandler _handler = new JwtSecurityTokenHandler();

        public IDictionary<string, string> ReadClaims(string jwt)
        {
            if (string.IsNullOrEmpty(jwt) || !_handler.CanReadToken(jwt))
            {
                return new Dictionary<string, string>();
            }
            return _handler.ReadJwtToken(jwt).Claims
                .GroupBy(c => c.Type)
                .ToDictionary(g => g.Key, g => g.First().Value);
        }
    }
}
