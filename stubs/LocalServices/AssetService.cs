/*
 * Stand-in for the asset service (005 AssetClient through CollectionApi and AssetApi, base +
 * api/v1/collections/). Keeps named collections and their assets; lists answer OData style
 * {"value": [...]}, and an asset list takes a $filter of the form "<Field> eq '<text>'"
 * (joined by "and"). Reading is open; creating and deleting need a bearer token.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LocalServices
{
    public sealed class AssetService : IService
    {
        private readonly Dictionary<string, Collection> _collections = new Dictionary<string, Collection>();

        private sealed class Collection
        {
            public JObject Description;
            public readonly Dictionary<string, JObject> Assets = new Dictionary<string, JObject>();
        }

        public bool Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var match = Regex.Match(request.Url.AbsolutePath, "^/(?:.*/)?api/v1/collections/(?:([^/]+)(?:/assets/([^/]*))?)?$");
            if (!match.Success)
            {
                return false;
            }
            if (request.HttpMethod != "GET" && request.Headers["Authorization"] == null)
            {
                return LocalServer.Reply(context, 401, "{\"error\":\"unauthorized\"}");
            }
            var name = match.Groups[1].Success ? Uri.UnescapeDataString(match.Groups[1].Value) : null;
            var key = match.Groups[2].Success ? Uri.UnescapeDataString(match.Groups[2].Value) : null;
            var route = request.HttpMethod + " " + (name == null ? "collections" : key == null ? "collection" : key == "" ? "assets" : "asset");
            var body = request.HasEntityBody ? JObject.Parse(LocalServer.Body(context)) : null;
            lock (_collections)
            {
                Collection collection = null;
                JObject asset = null;
                if (name != null && !_collections.TryGetValue(name, out collection)
                    || !string.IsNullOrEmpty(key) && !collection.Assets.TryGetValue(key, out asset))
                {
                    return LocalServer.Reply(context, 404, "{\"error\":\"not_found\"}");
                }
                switch (route)
                {
                    case "GET collections":
                        return Value(context, _collections.Values.Select(c => c.Description));
                    case "POST collections":
                        if (_collections.ContainsKey((string)body["Name"] ?? ""))
                        {
                            return LocalServer.Reply(context, 409, "{\"error\":\"collection_exists\"}");
                        }
                        _collections[(string)body["Name"]] = new Collection { Description = new JObject { ["Name"] = body["Name"], ["Title"] = body["Title"], ["Description"] = body["Description"] } };
                        return LocalServer.Reply(context, 201, "");
                    case "DELETE collection":
                        _collections.Remove(name);
                        return LocalServer.Reply(context, 200, "");
                    case "GET assets":
                        var filter = request.QueryString["$filter"];
                        var terms = (filter ?? "").Split(new[] { " and " }, StringSplitOptions.RemoveEmptyEntries).Select(t => Regex.Match(t.Trim(), "^(\\w+) eq '(.*)'$")).ToList();
                        if (terms.Any(t => !t.Success))
                        {
                            return LocalServer.Reply(context, 400, "{\"error\":\"unsupported filter\"}");
                        }
                        return Value(context, collection.Assets.Values.Where(a => terms.All(t => (string)a[t.Groups[1].Value] == t.Groups[2].Value.Replace("''", "'"))));
                    case "POST assets":
                        asset = new JObject
                        {
                            ["AssetKey"] = Guid.NewGuid().ToString("N"),
                            ["CollectionName"] = name,
                            ["Name"] = body["Name"],
                            ["IsTextContent"] = body["IsTextContent"],
                            ["Content"] = body["Content"],
                            ["Start"] = Date(body["Start"]),
                            ["End"] = Date(body["End"])
                        };
                        collection.Assets[(string)asset["AssetKey"]] = asset;
                        return LocalServer.Reply(context, 200, asset.ToString(Formatting.None));
                    case "GET asset":
                        return LocalServer.Reply(context, 200, asset.ToString(Formatting.None));
                    case "DELETE asset":
                        collection.Assets.Remove(key);
                        return LocalServer.Reply(context, 200, "");
                }
            }
            return LocalServer.Reply(context, 405, "{\"error\":\"method_not_allowed\"}");
        }

        /// <summary>The request's month/day/year date as an ISO date.</summary>
        private static string Date(JToken date)
        {
            return DateTime.ParseExact((string)date, "MM/dd/yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd'T'00:00:00");
        }

        private static bool Value(HttpListenerContext context, IEnumerable<JObject> items)
        {
            return LocalServer.Reply(context, 200, new JObject { ["value"] = new JArray(items) }.ToString(Formatting.None));
        }
    }
}
