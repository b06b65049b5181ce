/*
 * Obtains tokens with the OAuth password grant for one user. It always asks for the offline_access
 * scope, so the server can return a refresh token and the base class tries a refresh before
 * sending the password again. Scopes are fixed at construction, and the cache key hashes the email
 * and the sorted scope list, so distinct users or scope sets get distinct keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public class ResourceOwnerPasswordCredentialAccessTokenProvider : AbstractTokenProvider
    {
        private const string _tscDefaultScope = "tsc.default";
        private readonly string _email;
        private readonly string _password;
        private readonly Lazy<string> _cacheKey;

        public ResourceOwnerPasswordCredentialAccessTokenProvider(OAuthClientConfig config, HttpClient httpClient, string email, string password, params string[] scopes) : this(config, httpClient, DefaultExpirationOffsetInSeconds, email, password, scopes)
        {
        }

        public ResourceOwnerPasswordCredentialAccessTokenProvider(OAuthClientConfig config, HttpClient httpClient, int expirationOffsetInSeconds, string email, string password, params string[] scopes)
            : base(config, httpClient, expirationOffsetInSeconds)
        {
            _email = email;
            _password = password;
            Scopes = scopes;

            // A null or empty scope list becomes the single default scope, so the request never
            // goes out without scopes.
            if (Scopes == null || !Scopes.Any())
            {
                Scopes = new List<string> { _tscDefaultScope };
            }

            // offline_access is appended unconditionally, so passing it in as well yields it
            // twice.
            Scopes = Scopes.Concat(new List<string> { OfflineAccessScope });
            // Example: scopes b and a become b, a, offline_access; ordinal sorting gives a b
            // offline_access, so the same set in any order yields the same key.
            _cacheKey = new Lazy<string>(() => $"User_{ClientId}_{Audience}_{HashEmail(_email)}_{HashEmail(string.Join(" ", Scopes.OrderBy(s => s, StringComparer.Ordinal)))}");
        }

        protected override async Task<ObsaDexAccessToken> GetObsaDexAccessTokenAsync()
        {
            var requestBody = new TokenRequest
            {
                ClientId = ClientId,
                GrantType = "password",
                Username = _email,
                Password = _password,
                ClientSecret = ClientSecret,
                Scopes = Scopes,
                Audience = Audience
            };
            return await SubmitTokenRequestInternalAsync(requestBody).ConfigureAwait(false);
        }

        public override string GetCacheKey(string suffix)
        {
            var key = _cacheKey.Value;
            if (!string.IsNullOrWhiteSpace(suffix))
            {
                key += "_" + suffix;
            }
            return key;
        }

        private static string HashEmail(string email)
        {
            using (var sha256 = SHA256.Create())
            {
                // SHA-256 of the UTF-8 bytes, Base64 encoded: always 44 characters, and the raw
                // email never appears in the key.
                return Convert.ToBase64String(sha256.ComputeHash(Encoding.UTF8.GetBytes(email)));
            }
        }
    }
}
