/*
 * Holds the fields of a token endpoint request and turns them into OAuth2 form pairs. ToFormData
 * maps each property to its wire name and leaves out the empty ones, so each grant sets only the
 * fields it needs.
 */
using System.Collections.Generic;
using System.Linq;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    /// <summary>
    /// Fields of a request to the token endpoint; sent as form data under their OAuth2 names.
    /// </summary>
    public class TokenRequest
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string GrantType { get; set; }
        public string RefreshToken { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Joined into one scope value in ToFormData; null means no scope field is sent.
        /// </summary>
        public IEnumerable<string> Scopes { get; set; }
        public string Audience { get; set; }
        public string Code { get; set; }
        public string RedirectUri { get; set; }
        public string CodeVerifier { get; set; }

        /// <summary>
        /// The fields that are set, scopes joined by <see cref="AbstractTokenProvider.ScopesDelimiter"/>.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> ToFormData()
        {
            // Scopes read and write become one value: read, the delimiter, then write. An empty
            // scope list joins to an empty string and is dropped below, like null.
            var fields = new Dictionary<string, string>
            {
                ["grant_type"] = GrantType,
                ["client_id"] = ClientId,
                ["client_secret"] = ClientSecret,
                ["audience"] = Audience,
                ["scope"] = Scopes == null ? null : string.Join(AbstractTokenProvider.ScopesDelimiter, Scopes),
                ["username"] = Username,
                ["password"] = Password,
                ["refresh_token"] = RefreshToken,
                ["code"] = Code,
                ["redirect_uri"] = RedirectUri,
                ["code_verifier"] = CodeVerifier
            };
            // Null and empty values are dropped, so unset fields are not sent at all rather than
            // as empty parameters. ToList takes a snapshot of the values at call time.
            return fields.Where(f => !string.IsNullOrEmpty(f.Value)).ToList();
        }
    }
}
