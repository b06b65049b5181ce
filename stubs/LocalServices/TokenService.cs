/*
 * Stand-in for the OAuth2 token server (the sign-in service's token endpoint, which can't be had here).
 * POST <path> with form fields: checks the client id/secret and the user/password it was given, issues
 * access tokens (unsigned JWTs) with an expiry and refresh tokens (for the offline_access scope),
 * exchanges refresh tokens and PKCE authorization codes, and answers the OAuth error codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace LocalServices
{
    public sealed class TokenService : IService
    {
        private static readonly string[] KnownScopes = { "tsc.default", "offline_access" };
        private readonly string _clientId;
        private readonly string _clientSecret;
        private readonly string _path;
        private readonly Dictionary<string, User> _users = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Grant> _refreshTokens = new Dictionary<string, Grant>();
        private readonly Dictionary<string, Code> _codes = new Dictionary<string, Code>();

        public TokenService(string clientId, string clientSecret, string path = "/oauth/token")
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
            _path = path;
        }

        /// <summary>Lifetime of the access tokens handed out from now on.</summary>
        public int ExpiresInSeconds { get; set; } = 3600;

        public TokenService AddUser(string username, string password)
        {
            lock (_users)
            {
                _users[username] = new User { Password = password, Id = Guid.NewGuid().ToString("N") };
            }
            return this;
        }

        /// <summary>
        /// Hands out a one-time authorization code for a signed-in user, as the sign-in page would
        /// after the browser sign-in; the token request must bring the verifier of the S256 challenge.
        /// </summary>
        public string IssueCode(string username, string codeChallenge, string redirectUri)
        {
            var code = NewSecret();
            lock (_users)
            {
                _codes[code] = new Code { Grant = new Grant { Subject = username, Scope = "tsc.default offline_access", ForUser = true }, Challenge = codeChallenge, RedirectUri = redirectUri };
            }
            return code;
        }

        public bool Handle(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != _path)
            {
                return false;
            }
            var form = HttpUtility.ParseQueryString(LocalServer.Body(context));
            // Client credentials are read from the form only; an HTTP Basic Authorization header,
            // which OAuth 2.0 token servers must support, is not looked at and gives
            // invalid_client.
            if (form["client_id"] != _clientId || form["client_secret"] != _clientSecret)
            {
                return Error(context, 401, "invalid_client", null);
            }
            lock (_users)
            {
                switch (form["grant_type"])
                {
                    case "client_credentials":
                        return Issue(context, new Grant { Subject = _clientId, Scope = form["scope"] ?? "" });
                    case "password":
                        User user;
                        if (!_users.TryGetValue(form["username"] ?? "", out user) || user.Password != form["password"])
                        {
                            // Wrong user credentials give invalid_request with a detail, where
                            // standard OAuth 2.0 uses invalid_grant.
                            return Error(context, 400, "invalid_request", "invalid_user_credentials");
                        }
                        return Issue(context, new Grant { Subject = form["username"], Scope = form["scope"] ?? "", ForUser = true });
                    case "refresh_token":
                        Grant grant;
                        if (form["refresh_token"] == null || !_refreshTokens.TryGetValue(form["refresh_token"], out grant))
                        {
                            return Error(context, 400, "invalid_grant", null);
                        }
                        _refreshTokens.Remove(form["refresh_token"]);
                        // A scope field on a refresh request is ignored and the stored grant is
                        // reissued as is, where OAuth 2.0 lets the client narrow the scope.
                        return Issue(context, grant);
                    case "authorization_code":
                        Code code;
                        if (form["code"] == null || !_codes.TryGetValue(form["code"], out code))
                        {
                            return Error(context, 400, "invalid_grant", null);
                        }
                        // Codes never expire here and a reused code is only refused, where OAuth
                        // 2.0 asks for short-lived codes and suggests revoking tokens issued from
                        // a reused one.
                        _codes.Remove(form["code"]);
                        if (code.RedirectUri != form["redirect_uri"] || code.Challenge != Challenge(form["code_verifier"] ?? ""))
                        {
                            return Error(context, 400, "invalid_grant", null);
                        }
                        return Issue(context, code.Grant);
                    default:
                        return Error(context, 400, "unsupported_grant_type", null);
                }
            }
        }

        /// <summary>S256 challenge of a PKCE code verifier (base64url of its SHA-256).</summary>
        public static string Challenge(string codeVerifier)
        {
            using (var sha = SHA256.Create())
            {
                return Base64Url(sha.ComputeHash(Encoding.ASCII.GetBytes(codeVerifier)));
            }
        }

        private bool Issue(HttpListenerContext context, Grant grant)
        {
            var scopes = grant.Scope.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (grant.ForUser && scopes.Any(s => !KnownScopes.Contains(s)))
            {
                // Unknown scopes give invalid_request with detail invalid_scope; OAuth 2.0 names
                // invalid_scope as the error code itself.
                return Error(context, 400, "invalid_request", "invalid_scope");
            }
            User user = null;
            if (grant.ForUser && !_users.TryGetValue(grant.Subject, out user))
            {
                return Error(context, 400, "invalid_grant", null);
            }
            var expires = DateTimeOffset.UtcNow.AddSeconds(ExpiresInSeconds).ToUnixTimeSeconds();
            var claims = JsonConvert.SerializeObject(new { sub = grant.Subject, obsadex_id = user?.Id, is_activated = user == null ? null : "true", scope = grant.Scope, exp = expires, jti = NewSecret() });
            string refreshToken = null;
            if (scopes.Contains("offline_access"))
            {
                refreshToken = NewSecret();
                _refreshTokens[refreshToken] = grant;
            }
            var body = new Dictionary<string, object>
            {
                ["access_token"] = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"none\",\"typ\":\"JWT\"}")) + "." + Base64Url(Encoding.UTF8.GetBytes(claims)) + ".",
                ["refresh_token"] = refreshToken,
                ["expires_in"] = ExpiresInSeconds,
                ["token_type"] = "Bearer",
                ["scope"] = grant.Scope,
                ["obsadex_id"] = user?.Id,
                ["is_activated"] = user == null ? null : "true"
            };
            return LocalServer.Reply(context, 200, JsonConvert.SerializeObject(body));
        }

        private static bool Error(HttpListenerContext context, int status, string error, string detail)
        {
            // The detail goes under error_detail, not the standard error_description.
            return LocalServer.Reply(context, status, JsonConvert.SerializeObject(new { error, error_detail = detail }));
        }

        private static string NewSecret()
        {
            var bytes = new byte[24];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            return Base64Url(bytes);
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private sealed class User
        {
            public string Password;
            public string Id;
        }

        private sealed class Grant
        {
            public string Subject;
            public string Scope;
            public bool ForUser;
        }

        private sealed class Code
        {
            public Grant Grant;
            public string Challenge;
            public string RedirectUri;
        }
    }
}
