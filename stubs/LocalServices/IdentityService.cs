/*
 * Stand-in for the identity servers of 018 (sign-in, profile, key library and activation services,
 * which can't be had here), under one path prefix (default /identity/) that the setting
 * IDENTITY_SERVICES_URL points at:
 * - GET  authorize?redirect_uri&code_challenge[&login_hint]: the sign-in page; signs in the user (the
 *   first one added unless login_hint names another) and redirects to redirect_uri?code=...
 * - POST oauth/token: the token server (TokenService) exchanging those codes and refresh tokens.
 * - GET  api/v1/profiles/{id}/{name}, GET api/v2/survey/{survey}/{id}, POST api/v2/survey, POST
 *   api/v2/email: the profile service, with the bearer token's account; answers and opt-ins are kept.
 * - api/v1/keys/... and api/v1/activation/...: key and licence requests, always refused (403).
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LocalServices
{
    public sealed class IdentityService : IService
    {
        private readonly string _prefix;
        private readonly TokenService _tokens;
        private readonly List<string> _users = new List<string>();
        private readonly Dictionary<string, string> _displayNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, JObject> _surveyAnswers = new Dictionary<string, JObject>();
        private readonly Dictionary<string, JObject> _emailOptIns = new Dictionary<string, JObject>();

        public IdentityService(string clientId, string clientSecret, string prefix = "/identity/")
        {
            _prefix = prefix;
            _tokens = new TokenService(clientId, clientSecret, prefix + "oauth/token");
        }

        public IdentityService AddUser(string email, string password, string displayName)
        {
            lock (_users)
            {
                _users.Add(email);
                _displayNames[email] = displayName;
            }
            _tokens.AddUser(email, password);
            return this;
        }

        /// <summary>The e-mail opt-in stored for an account, or null.</summary>
        public JObject EmailOptIn(string obsaDexId)
        {
            lock (_users)
            {
                return _emailOptIns.TryGetValue(obsaDexId, out var optIn) ? optIn : null;
            }
        }

        public bool Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            if (!path.StartsWith(_prefix, StringComparison.Ordinal))
            {
                return false;
            }
            var route = path.Substring(_prefix.Length);
            var method = context.Request.HttpMethod;
            if (route == "oauth/token")
            {
                return _tokens.Handle(context);
            }
            if (route.StartsWith("api/v1/keys", StringComparison.Ordinal) || route.StartsWith("api/v1/activation", StringComparison.Ordinal))
            {
                return LocalServer.Reply(context, 403, "{\"error\":\"refused\"}");
            }
            if (method == "GET" && route == "authorize")
            {
                return Authorize(context);
            }
            var claims = Claims(context);
            if (claims == null)
            {
                return LocalServer.Reply(context, 401, "{\"error\":\"invalid_token\"}");
            }
            var id = (string)claims["obsadex_id"];
            var parts = route.Split('/');
            lock (_users)
            {
                if (method == "GET" && parts.Length == 5 && route.StartsWith("api/v1/profiles/", StringComparison.Ordinal) && parts[3] == id)
                {
                    var email = (string)claims["sub"];
                    return LocalServer.Reply(context, 200, JsonConvert.SerializeObject(new Dictionary<string, string>
                    {
                        ["displayName"] = _displayNames.TryGetValue(email, out var name) ? name : email,
                        ["_email"] = email,
                        ["_firstName"] = name,
                        ["_lastName"] = "",
                        ["profileImageUrl"] = null
                    }));
                }
                if (method == "GET" && parts.Length == 5 && route.StartsWith("api/v2/survey/", StringComparison.Ordinal) && parts[4] == id)
                {
                    var responses = new JArray();
                    if (_surveyAnswers.TryGetValue(id + "/" + parts[3], out var answer))
                    {
                        responses.Add(new JObject { ["questionText"] = answer["questionText"], ["answerText"] = answer["answerText"] });
                    }
                    return LocalServer.Reply(context, 200, new JObject { ["surveyId"] = parts[3], ["surveyResponses"] = responses }.ToString());
                }
                if (method == "POST" && (route == "api/v2/survey" || route == "api/v2/email"))
                {
                    var body = JObject.Parse(LocalServer.Body(context));
                    if (route == "api/v2/survey")
                    {
                        _surveyAnswers[id + "/trial"] = body;
                    }
                    else
                    {
                        _emailOptIns[id] = body;
                    }
                    return LocalServer.Reply(context, 204, "");
                }
            }
            return false;
        }

        private bool Authorize(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            string user;
            lock (_users)
            {
                user = query["login_hint"] ?? (_users.Count > 0 ? _users[0] : null);
            }
            if (user == null || string.IsNullOrEmpty(query["redirect_uri"]) || string.IsNullOrEmpty(query["code_challenge"]))
            {
                return LocalServer.Reply(context, 400, "{\"error\":\"invalid_request\"}");
            }
            // Unlike an OAuth 2.0 authorization server, this step shows no page and checks no
            // password. The state parameter is not carried over either: only code is added to
            // redirect_uri's existing query, and login_hint is passed on as given.
            var code = _tokens.IssueCode(user, query["code_challenge"], query["redirect_uri"]);
            var target = new UriBuilder(query["redirect_uri"]);
            var targetQuery = HttpUtility.ParseQueryString(target.Query);
            targetQuery["code"] = code;
            target.Query = targetQuery.ToString();
            context.Response.RedirectLocation = target.Uri.AbsoluteUri;
            return LocalServer.Reply(context, 302, "");
        }

        /// <summary>
        /// Claims of a bearer token this server issued and that has not expired, else null.
        /// </summary>
        private static JObject Claims(HttpListenerContext context)
        {
            try
            {
                // Unlike a server that validates JWTs, this reads the payload without checking the
                // signature. Any token with a future exp and an obsadex_id claim is accepted.
                var parts = context.Request.Headers["Authorization"].Substring("Bearer ".Length).Split('.');
                var payload = parts[1].Replace('-', '+').Replace('_', '/');
                payload += new string('=', (4 - payload.Length % 4) % 4);
                var claims = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
                return (long)claims["exp"] > DateTimeOffset.UtcNow.ToUnixTimeSeconds() && claims["obsadex_id"] != null ? claims : null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
