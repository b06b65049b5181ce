/*
 * Stand-in for the account site's profile service (005 ProfileApi and AccountClient, /api/v1/profiles).
 * Keeps each user's named profiles as key/value sets (a value is a string or an array), creates
 * (409 when the profile exists), merges on PATCH, deletes (404 when missing), answers one profile as
 * a flat object and queries by user id or by the "_email" key of the "default" profile in the query
 * shape [{"obsaDexId": id, key: [{"profile": name, "value": value}]}], filtered by profile names and keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LocalServices
{
    public sealed class ProfileService : IService
    {
        private readonly Dictionary<string, Dictionary<string, JObject>> _users = new Dictionary<string, Dictionary<string, JObject>>();

        public bool Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var match = Regex.Match(request.Url.AbsolutePath, "^/api/v1/profiles(?:/([^/]+)(?:/([^/]+))?)?$");
            if (!match.Success)
            {
                return false;
            }
            // Only the presence of an Authorization header is checked here, and its value is never
            // read. So any caller with such a header can read or change any user's profiles.
            if (request.Headers["Authorization"] == null)
            {
                return LocalServer.Reply(context, 401, "{\"error\":\"unauthorized\"}");
            }
            var id = match.Groups[1].Success ? Uri.UnescapeDataString(match.Groups[1].Value) : null;
            var name = match.Groups[2].Success ? Uri.UnescapeDataString(match.Groups[2].Value) : null;
            var body = request.HasEntityBody ? JToken.Parse(LocalServer.Body(context)) : null;
            lock (_users)
            {
                Dictionary<string, JObject> profiles;
                _users.TryGetValue(id ?? "", out profiles);
                JObject profile = null;
                profiles?.TryGetValue(name ?? "", out profile);
                switch (request.HttpMethod + (id == null ? "" : name == null ? " {id}" : " {id}/{name}"))
                {
                    case "POST":
                        var ids = Split(body?["obsaDexIds"]);
                        if (body?["emailAddresses"] != null)
                        {
                            var emails = Split(body["emailAddresses"]);
                            ids = _users.Where(u => u.Value.ContainsKey("default") && emails.Contains((string)u.Value["default"]["_email"], StringComparer.OrdinalIgnoreCase)).Select(u => u.Key).ToArray();
                        }
                        var found = ids.Where(_users.ContainsKey).Select(userId => Query(userId, Split(body?["profiles"]), Split(body?["keys"])));
                        return LocalServer.Reply(context, 200, new JArray(found).ToString(Formatting.None));
                    case "GET {id}":
                        return profiles == null
                            ? NotFound(context)
                            : LocalServer.Reply(context, 200, Query(id, Split(request.QueryString["profiles"]), Split(request.QueryString["keys"])).ToString(Formatting.None));
                    case "GET {id}/{name}":
                        return profile == null ? NotFound(context) : LocalServer.Reply(context, 200, profile.ToString(Formatting.None));
                    case "POST {id}/{name}":
                        if (profile != null)
                        {
                            return LocalServer.Reply(context, 409, "{\"error\":\"profile_exists\"}");
                        }
                        Profiles(id)[name] = (JObject)body;
                        return LocalServer.Reply(context, 200, "");
                    case "PATCH {id}/{name}":
                        if (profile == null)
                        {
                            Profiles(id)[name] = (JObject)body;
                        }
                        else
                        {
                            profile.Merge(body, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                        }
                        return LocalServer.Reply(context, 200, "");
                    case "DELETE {id}/{name}":
                        if (profile == null)
                        {
                            return NotFound(context);
                        }
                        profiles.Remove(name);
                        return LocalServer.Reply(context, 200, "");
                }
            }
            return LocalServer.Reply(context, 405, "{\"error\":\"method_not_allowed\"}");
        }

        private Dictionary<string, JObject> Profiles(string id)
        {
            Dictionary<string, JObject> profiles;
            if (!_users.TryGetValue(id, out profiles))
            {
                _users[id] = profiles = new Dictionary<string, JObject>();
            }
            return profiles;
        }

        private JObject Query(string id, string[] profileNames, string[] keys)
        {
            var result = new JObject { ["obsaDexId"] = id };
            foreach (var profile in _users[id].Where(p => profileNames.Length == 0 || profileNames.Contains(p.Key)))
            {
                foreach (var item in profile.Value.Properties().Where(p => keys.Length == 0 || keys.Contains(p.Name)))
                {
                    var values = (JArray)result[item.Name] ?? (JArray)(result[item.Name] = new JArray());
                    values.Add(new JObject { ["profile"] = profile.Key, ["value"] = item.Value });
                }
            }
            return result;
        }

        private static string[] Split(JToken list)
        {
            return ((string)list ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static bool NotFound(HttpListenerContext context)
        {
            return LocalServer.Reply(context, 404, "{\"error\":\"profile_not_found\"}");
        }
    }
}
